/*
 * Base for upload operations. It holds the host, port and credentials from the constructor, a
 * progress popup, the part size and the message texts that subclasses fill in. One JSON
 * serializer, built once in the static constructor, is shared for reading the host's answers.
 */
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor;
using Newtonsoft.Json;

internal abstract class UploadOperationBase
{
protected string BaseUrl;
protected int Port;
protected string UserName;
protected string Password;
protected IAsyncProgressPopup ProgressPopup = new AlertProgressPopup();
/// <summary>
/// Part size in bytes used by the multipart upload loop.
/// </summary>
protected const int ChunkSize = 100000;
protected ManualResetEvent CompletionEvent = new ManualResetEvent(false);
internal static readonly JsonSerializer Serializer;
internal string RequestUrl;
internal string RequestMethod;
internal string SchemeFileName;
internal string ContentType;
internal string SchemaName;
internal string PopupTitle;
internal string SuccessMessageFormat;
internal string ErrorMessagePrefix;
internal string SchemaVersion;
internal string ResponseText;
internal string ProgressMessage;
internal abstract Task<UploadOperationBase> ExecuteAsync(string[] args, DesktopStore persistentView, CancellationToken token = default(CancellationToken));

internal UploadOperationBase(string host, int port, string userName, string password)
{
	BaseUrl = host;
	Port = port;
	UserName = userName;
	Password = password;
	CompletionEvent.Reset();
}

static UploadOperationBase()
{
	// Reference loops are ignored, dates use ISO format, and type names are written for all
	// objects with simple assembly names.
	Serializer = JsonSerializer.Create(new JsonSerializerSettings
	{
		ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		DateFormatHandling = DateFormatHandling.IsoDateFormat,
		TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
		TypeNameHandling = TypeNameHandling.All
	});
}
}
