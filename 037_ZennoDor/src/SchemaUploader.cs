/*
 * Exports the current scheme into an in-memory ZIP archive and sends it to the server with a
 * WebClient. StartAsync logs the scheme, shows a progress popup and runs ExportSchemeArchive on a
 * background task. A continuation of that task then hides the popup, builds the client and runs
 * the upload steps. ExportSchemeArchive saves a copy of the scheme into a fresh temporary folder,
 * zips that copy and deletes the folder. WebClientCompletedLoad turns an upload response into a
 * message box or a main-window popup. NotifyMultipartResult signals a shared event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Logger;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SyncServer;
using DevExpress.XtraEditors;
using DryIoc;
using Ionic.Zip;
using Newtonsoft.Json;

internal partial class SchemaUploader : UploadOperation
{
	private const string MultipartUploadPath = "Api/SchemaUploadMultipart";

	private const string CompletedUploadPath = "Api/SchemaUploadCompleted";

	/// <summary>
	/// Created unsignaled; NotifyMultipartResult sets it, and it stays set until something resets
	/// it.
	/// </summary>
	private readonly ManualResetEvent _multipartFormResultEvent = new ManualResetEvent(false);

	internal SchemaUploader(string schemeName, int schemeGuid, string userName, string hashPassword) : base(schemeName, schemeGuid, userName, hashPassword)
	{
	}

	/// <summary>
	/// The export and upload run on a background task and its continuation, so this method returns
	/// before either of them finishes.
	/// </summary>
	internal override Task<UploadOperation> StartAsync(string[] invisibleButtons, DesktopStore desktopStore, CancellationToken cancellationToken = default(CancellationToken))
	{
		GlobalSettings.LogInfo(string.Format(ResourceStrings.Decrypt("", 58473),
			AppBootstrap.Settings.CurrentScheme.Name,
			AppBootstrap.Settings.CurrentScheme.GUID.ToString(),
			AppBootstrap.Settings.GetElementsCountsForLogger()));
		Uri multipart = new Uri(Host.NormalizeServerUrl(Port, "Api/SchemaUploadMultipart"));
		ProgressPopup.ButtonVisible = true;
		ProgressPopup.Show(ResourceStrings.Decrypt("", 63001), ResourceStrings.Decrypt("", 60399), ProgressTitle);

		// The progress callback passed to the export always returns true.
		Task
			.Factory
			.StartNew(() => ExportSchemeArchive((GlobalSettings)AppBootstrap.Settings, (current, total) => true), cancellationToken)
			.ContinueWith(delegate (Task<MemoryStream> contentTask)
			{
				// Hiding the popup first closes it whatever the outcome of the export.
				ProgressPopup.Hide();
				// The continuation runs even when the export task failed, so this check stops
				// Result from rethrowing. An exception from the export, such as a failed temporary
				// save, ends the work here without a message.
				if (contentTask.IsFaulted || contentTask.IsCanceled)
				{
					return;
				}

				WebClient wc = new ZennoDor.UI.Classes.ShellProvider()
					.ProxyProvider
					.CreateWebClient(ProxyTarget.Upload);
				// Result is null when the scheme storage could not load the current scheme.
				if (contentTask.Result == null)
				{
					GlobalSettings
						.LogWarn("Не удалось сформировать файл с данными схемы для отправки в облако");
					return;
				}
				MemoryStream contentStream = contentTask.Result;

				HttpExtenders.AddStandardHeaders(wc, UserName, Password);

				// The archive length is cast to int before it is passed for progress reporting.
				SetUploadProgress(wc, (int)contentStream.Length);

				// The second upload step runs only when the first one returns true.
				if (TryPerformUploadCompleteSchemeScenario(wc, multipart, contentStream))
				{
					PerformUploadOnlyCompleteSchemeScenario(wc);
				}
			}, cancellationToken);

		return null;
	}

	internal MemoryStream ExportSchemeArchive(GlobalSettings globalSettings, Func<int, int, bool> messageRedirection)
	{
		AGScheme scheme = ((ZennoDor.UI.Classes.GlobalSettings)(object)globalSettings).CurrentScheme;
		SchemeOpeningResult schemeOpeningResult = AppBootstrap.SchemeStorage.Load(scheme.GUID);
		if (schemeOpeningResult == null)
		{
			return null;
		}
		string tempFolderPath;
		// Draws random names under the system temp path until one does not exist yet. The folder
		// itself is not created by this loop.
		do
		{
			tempFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		}
		while (Directory.Exists(tempFolderPath));

		// Services come from the container's current scope. IfUnresolved.Throw makes a missing
		// registration raise an exception, which faults the calling task.
		IResolverContext resolverContext = GlobalSettings.Container
			.WithCurrentScope(GlobalSettings.Container.CurrentScope);
		ConstPrefixLogger logger = new ConstPrefixLogger(resolverContext
			.Resolve<NLog.ILogger>(IfUnresolved.Throw), ResourceStrings.Decrypt("", 60340));
		// Both file storages get names from this generator, so everything they write lands under
		// the temporary folder.
		ManualFullSchemeFileNameGenerator schemeFileNameGenerator = new ManualFullSchemeFileNameGenerator(tempFolderPath);

		// Выгружаем во временную папку
		FilesSchemeContentStorage fileSchemesContentStorage = new FilesSchemeContentStorage(logger, schemeFileNameGenerator);

		// Загружаем во временную папку
		FilesSchemeContentStorage tempSchemesContentStorage = new FilesSchemeContentStorage(logger,
			new SyncFullSchemeFileNameGenerator(schemeFileNameGenerator));

		ZennoDor.SchemeStorage.ISchemeSerializer schemeSerializer =
			resolverContext.Resolve<ZennoDor.SchemeStorage.ISchemeSerializer>(IfUnresolved.Throw);
		ZennoDor.SchemeStorage.IElementSerializer elementSerializer =
			resolverContext.Resolve<ZennoDor.SchemeStorage.IElementSerializer>(IfUnresolved.Throw);

		// The quant storage is wrapped in a logging storage, and CanSaveToSync is set to false on
		// it.
		LogTimeSchemeStorage temporarySchemeStoage
			= new LogTimeSchemeStorage(logger,
			new QuantSchemeStorage(logger,
			schemeFileNameGenerator,
			fileSchemesContentStorage,
			tempSchemesContentStorage,
			schemeSerializer,
			elementSerializer)
			{
				CanSaveToSync = false
			});

		try
		{
			// The loaded result is changed in place, so the temporary copy is saved without its
			// desktop view store.
			schemeOpeningResult.DesktopViewStore = null;
			if (!temporarySchemeStoage.Save(scheme.GUID, schemeOpeningResult))
			{
				throw new Exception("Ошибка при сохранении схемы во временном файле при выгрузке;");
			}

			MemoryStream memoryStream = new MemoryStream();
			// Code page 1251 is used for entry names, which allows Cyrillic names.
			// CompressionLevel.None stores the files without compression.
			using (ZipFile zipFile = new ZipFile(Encoding.GetEncoding(1251)) { CompressionLevel = Ionic.Zlib.CompressionLevel.None })
			{
				string schemeFolder = schemeFileNameGenerator.GetSchemeDirectory(schemeFileNameGenerator.SchemesDir, scheme.GUID);
				zipFile.AddDirectory(schemeFolder);
				zipFile.Save(memoryStream);
			}

			return memoryStream;
		}
		finally
		{
			// Runs on success and on failure, and recursively removes everything the temporary
			// save wrote.
			Directory.Delete(tempFolderPath, true);
		}
	}

	private void WebClientCompletedLoad(object sender, UploadDataCompletedEventArgs args)
	{
		IAsyncProgressPopup popup = ProgressPopup;
		popup.Hide();
		Exception exp = args.Error;
		if (exp != null)
		{
			XtraMessageBox.Show(
				StatusText + ResourceStrings.Decrypt("", 57461) + Environment.NewLine + args.Error.Message,
				System.Windows.Forms.Application.ProductName,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Hand);
			return;
		}
		// The response bytes are converted from UTF-8 into the default code page before they are
		// decoded.
		string answer = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, args.Result));
		GarraTix.Classes.SchemaOperationResult schemaOperationResult = null;
		// A response that cannot be parsed is ignored here. It leaves the result null, so
		// StatusText is shown below.
		try
		{
			schemaOperationResult = Serializer.Deserialize(new JsonTextReader(new StringReader(answer)), typeof(GarraTix.Classes.SchemaOperationResult)) as GarraTix.Classes.SchemaOperationResult;
		}
		catch (Exception)
		{
		}

		// Success needs both a parsed result and its ok flag.
		if (schemaOperationResult != null && schemaOperationResult.ok)
		{
			AppBootstrap.MainWindow.ShowPopup(PopupTitle, String.Format(PopupMessageFormat + Environment.NewLine, UserName, ((MultiCaption)AppBootstrap.Settings.CurrentScheme).Caption, Environment.NewLine), PopupType.Info, null);
			return;
		}

		System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
		System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Hand;
		// The server's msg is shown when it sent a result that is not ok.
		string message = schemaOperationResult == null ? StatusText : schemaOperationResult.msg;

		XtraMessageBox.Show(
			message,
			System.Windows.Forms.Application.ProductName,
			buttons,
			icon);
	}

	/// <summary>
	/// The percent argument is ignored. The method signals the event and always returns true.
	/// </summary>
	private bool NotifyMultipartResult(int percent)
	{
		this._multipartFormResultEvent.Set();
		return true;
	}
}
