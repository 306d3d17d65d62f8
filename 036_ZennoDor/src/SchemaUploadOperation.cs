/*
 * Uploads the current scheme to the sync host in stages. A background task saves the scheme into a
 * fresh temp directory and zips it into memory. The continuation then posts the zip in fixed-size
 * parts on that same thread, and after the last accepted part it sends an empty asynchronous
 * completion request whose answer brings a success popup or an error box. The popup's cancel
 * button and the part loop share unitProcessedEvent, so PrepareUpload must run before UploadParts
 * to clear the event and attach the handler; UploadParts detaches it again on every exit.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix.Classes;
using GarraTix.Logger;
using ZennoDor;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SyncServer;
using DevExpress.XtraEditors;
using DryIoc;
using Ionic.Zip;
using Ionic.Zlib;
using Newtonsoft.Json;

internal partial class SchemaUploadOperation : UploadOperationBase
{
private const string MultipartUploadPath = "Api/SchemaUploadMultipart";
private const string UploadCompletedPath = "Api/SchemaUploadCompleted";
/// <summary>
/// Set by the popup's cancel button through OnUnitProcessed and polled without waiting before each
/// part; it stays set until PrepareUpload resets it.
/// </summary>
private readonly ManualResetEvent unitProcessedEvent = new ManualResetEvent(false);

internal SchemaUploadOperation(string host, int port, string userName, string password)
	: base(host, port, userName, password)
{
}

// The scheme's upload to the web host: its zip is built in the background, then posted in parts of ChunkSize
// bytes to the multipart address, each under the headers of its offset, its length and the zip's length; the host
// answers each part with the operation's result.
internal override Task<UploadOperationBase> ExecuteAsync(string[] args, DesktopStore persistentView, CancellationToken token = default(CancellationToken))
{
	// The continuation carries this operation and the multipart address from the background zip
	// step to the upload step.
	UploadContinuation continuation = new UploadContinuation
	{
		Owner = this,
		TargetUri = new Uri(BaseUrl.NormalizeServerUrl(Port, MultipartUploadPath))
	};
	ProgressPopup.ButtonVisible = true;
	ProgressPopup.Show(ContentType, AppBootstrap.AppSettings.CurrentScheme.Caption, RequestMethod);
	// The returned task finishes once the parts are sent or refused; the completion request
	// started at the end runs on its own, so its answer may arrive after this task is done.
	return Task.Factory.StartNew(continuation.CreateZipStream, token)
		.ContinueWith(task =>
		{
			continuation.HandleZipCompleted(task);
			return (UploadOperationBase)this;
		}, token);
}

/// <summary>The zip's length goes with each part; the popup shows the bytes sent and its cancel stops the parts.</summary>
internal void PrepareUpload(WebClient client, int length)
{
	// This header, named by a resource string, gives the host the zip's total length; it stays on
	// the client for every part and is removed in SendUploadCompleted.
	client.Headers[ResourceStrings.DecryptString("", 57430)] = length.ToString();
	// Cleared here so that a cancel from an earlier upload does not stop this one at its first
	// part.
	unitProcessedEvent.Reset();
	ProgressPopup.OnCancelClick += OnUnitProcessed;
	ProgressPopup.ButtonVisible = true;
	ProgressPopup.Show(ContentType, AppBootstrap.AppSettings.CurrentScheme.Caption, RequestMethod);
	// The popup's range is in bytes, so UploadParts can set its value to the end offset of each
	// part it sends.
	ProgressPopup.Maximum = length;
	ProgressPopup.Value = 0;
}

/// <summary>Posts the zip part by part; false when the host refuses a part, the post fails or the user cancels.</summary>
internal bool UploadParts(WebClient client, Uri targetUri, MemoryStream zip)
{
	// The whole zip is copied into one array and sliced; ToArray ignores the stream's position,
	// which is left at the end after saving.
	byte[] data = zip.ToArray();
	try
	{
		// With ChunkSize 100000 and a 250000-byte zip, parts go at offsets 0, 100000 and 200000
		// with lengths 100000, 100000 and 50000; an empty zip posts no part and returns true.
		for (int offset = 0; offset < data.Length; offset += ChunkSize)
		{
			// The check happens only between parts, so a cancel takes effect after the part in
			// flight has been answered.
			if (unitProcessedEvent.WaitOne(0))
				return false;
			int length = Math.Min(ChunkSize, data.Length - offset);
			byte[] part = new byte[length];
			Buffer.BlockCopy(data, offset, part, 0, length);
			// The offset and length headers are overwritten for each part, so the host gets the
			// position of every slice.
			client.Headers[ResourceStrings.DecryptString("", 60888)] = offset.ToString();
			client.Headers[ResourceStrings.DecryptString("", 60922)] = length.ToString();
			// UploadData blocks this worker thread until the host answers the part.
			byte[] answer = client.UploadData(targetUri, part);
			SchemaOperationResult result = null;
			try
			{
				// The UTF-8 answer is recoded to the default ANSI code page and then read as text
				// before JSON parsing.
				string text = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, answer));
				// A parse failure is swallowed and leaves result null, which is reported below
				// with the generic error prefix.
				result = Serializer.Deserialize(new JsonTextReader(new StringReader(text)), typeof(SchemaOperationResult)) as SchemaOperationResult;
			}
			catch (Exception)
			{
			}
			if (result == null || !result.ok)
			{
				ShowError(result == null ? ErrorMessagePrefix : result.msg);
				return false;
			}
			// Progress rises to the end of the accepted part and reaches the zip's length after
			// the last one.
			ProgressPopup.Value = offset + length;
		}
		return true;
	}
	catch (Exception e)
	{
		// Network and other failures show the request URL and the exception's message together.
		ShowError(RequestUrl + Environment.NewLine + e.Message);
		return false;
	}
	finally
	{
		// Runs on every exit (success, refusal, cancel or exception), so a later PrepareUpload
		// does not attach the cancel handler twice.
		ProgressPopup.OnCancelClick -= OnUnitProcessed;
		ProgressPopup.Hide();
	}
}

private static void ShowError(string message)
{
	// The box is marshalled to the main window's thread because UploadParts runs on a thread-pool
	// continuation; Invoke waits until the box is closed.
	AppBootstrap.MainWindow.Invoke((Action)delegate
	{
		DevExpress.XtraEditors.XtraMessageBox.Show(message, System.Windows.Forms.Application.ProductName,
			System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
	});
}

private void SendUploadCompleted(WebClient client)
{
	// The completion step offers no cancel, so the popup's button is hidden.
	ProgressPopup.ButtonVisible = false;
	ProgressPopup.Show(BaseUrl, ProgressMessage, null);
	// The per-part headers are removed so the completion request carries only the credentials and
	// the scheme details added next.
	client.Headers.Remove(ResourceStrings.DecryptString("", 60888));
	client.Headers.Remove(ResourceStrings.DecryptString("", 60922));
	client.Headers.Remove(ResourceStrings.DecryptString("", 57430));
	// The scheme caption is sent Base64-encoded, and the next header's value depends on whether
	// the scheme uses the new format.
	client.Headers.Add(ResourceStrings.DecryptString("", 57888), AppBootstrap.AppSettings.CurrentScheme.Caption.ToBase64());
	client.Headers.Add(ResourceStrings.DecryptString("", 61039), (!AppBootstrap.AppSettings.CurrentScheme.NewFormat) ? ResourceStrings.DecryptString("", 61134) : ResourceStrings.DecryptString("", 61822));
	client.UploadDataCompleted += OnUploadDataCompleted;
	// Posted with an empty body and without blocking; the answer is handled in
	// OnUploadDataCompleted.
	client.UploadDataAsync(new Uri(BaseUrl.NormalizeServerUrl(Port, ResourceStrings.DecryptString("", 61189))), new byte[0]);
}

/// <summary>
/// Returns null only when the scheme storage cannot load the current scheme; otherwise the stream
/// holds an uncompressed zip of the scheme's saved directory.
/// </summary>
internal MemoryStream BuildSchemeZip(ZennoDor.Classes.GlobalSettings globalSettings, Func<int, int, bool> unitOfWorkComplete)
{
	AGScheme scheme = ((ZennoDor.UI.Classes.GlobalSettings)globalSettings).CurrentScheme;
	SchemeOpeningResult schemeOpeningResult = AppBootstrap.SchemeStorageService.Load(scheme.GUID);
	if (schemeOpeningResult == null)
	{
		return null;
	}
	string text;
	// Random names are drawn until one does not exist yet, so the save writes into a directory of
	// its own.
	do
	{
		text = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	}
	while (Directory.Exists(text));
	// The loggers and serializers come from the container's current scope.
	IResolverContext resolverContext = ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope);
	ConstPrefixLogger logger = new ConstPrefixLogger(resolverContext.Resolve<NLog.ILogger>(), ResourceStrings.DecryptString("", 61372));
	ManualFullSchemeFileNameGenerator schemeFileNameGenerator = new ManualFullSchemeFileNameGenerator(text);
	ISchemeSerializer serializer = resolverContext.Resolve<ISchemeSerializer>();
	IElementSerializer elementSerializer = resolverContext.Resolve<IElementSerializer>();
	// A storage chain built over the temp directory writes the scheme's files there, with sync
	// saving switched off.
	LogTimeSchemeStorage schemeStorage = new LogTimeSchemeStorage(logger, new QuantSchemeStorage(logger, schemeFileNameGenerator, new FilesSchemeContentStorage(logger, schemeFileNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(schemeFileNameGenerator)), serializer, elementSerializer)
	{
		CanSaveToSync = false
	});
	try
	{
		// The desktop view is cleared on the loaded result so that it is not written into the
		// upload.
		schemeOpeningResult.DesktopViewStore = null;
		bool num = schemeStorage.Save(scheme.GUID, schemeOpeningResult);
		if (!num)
		{
			// A failed save is raised as an exception, and the finally block then deletes the temp
			// directory.
			throw new Exception(ResourceStrings.DecryptString("", 61219));
		}
		MemoryStream memoryStream = new MemoryStream();
		// Entry names are encoded with code page 1251, and files are stored without compression.
		using (ZipFile zipFile = new ZipFile(Encoding.GetEncoding(1251))
		{
			CompressionLevel = CompressionLevel.None
		})
		{
			string schemeDirectory = schemeFileNameGenerator.GetSchemeDirectory(schemeFileNameGenerator.SchemesDir, scheme.GUID);
			zipFile.AddDirectory(schemeDirectory);
			zipFile.Save(memoryStream);
		}
		return memoryStream;
	}
	finally
	{
		// The temporary copy is deleted recursively whether or not the zip was built; the zip
		// remains only in memory.
		Directory.Delete(text, recursive: true);
	}
}

/// <summary>
/// Handles the answer to the completion request: it hides the popup, then shows the transport
/// error, the success popup or the host's message.
/// </summary>
private void OnUploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
{
	ProgressPopup.Hide();
	if (e.Error != null)
	{
		DevExpress.XtraEditors.XtraMessageBox.Show(ErrorMessagePrefix + ResourceStrings.DecryptString("", 58946) + Environment.NewLine + e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		return;
	}
	string text = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, e.Result));
	string jsonStr = text;
	SchemaOperationResult schemaOperationResult = null;
	try
	{
		schemaOperationResult = Serializer.Deserialize(new JsonTextReader(new StringReader(jsonStr)), typeof(SchemaOperationResult)) as SchemaOperationResult;
	}
	catch (Exception)
	{
	}
	// Only a parsed answer with ok set counts as success; the format's placeholders receive the
	// user name, the scheme caption and a line break.
	if (schemaOperationResult != null && schemaOperationResult.ok)
	{
		AppBootstrap.MainWindow.ShowPopup(PopupTitle, string.Format(SuccessMessageFormat + Environment.NewLine, UserName, AppBootstrap.AppSettings.CurrentScheme.Caption, Environment.NewLine), PopupType.Info, null);
		return;
	}
	// A null result means the answer could not be parsed, so the generic prefix is shown instead
	// of a host message.
	DevExpress.XtraEditors.XtraMessageBox.Show((schemaOperationResult == null) ? ErrorMessagePrefix : schemaOperationResult.msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
}

/// <summary>
/// Attached as the cancel handler, it only raises the event, and the part loop stops before its
/// next part.
/// </summary>
private bool OnUnitProcessed(int processed)
{
	unitProcessedEvent.Set();
	return true;
}
}
