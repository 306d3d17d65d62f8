/*
 * Uploads the current scheme's local files to a server for each user name given, first deleting
 * that user's server-side element files whose local copies are gone. ExecuteAsync builds the list
 * of put requests once, shows the progress popup and starts Process on a background task. Process
 * then, for each user, deletes stale files, retargets the same requests at that user and sends
 * them. While sending, it updates the popup's bytes, speed and time left. CompletionEvent is
 * shared between the popup's cancel button and the send loop, and it is what stops the upload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Classes.Storage;
using ZennoDor.UI.Properties;
using ZennoDor.UI.SchemesSynchronization;
using DataLoader;
using DevExpress.XtraEditors;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Сервис записи всей схемы на сервер
/// </summary>
sealed class SchemeUploader : UploadOperationBase
{
	/// <summary>
	/// Set in ExecuteAsync before the requests are built. SchemeFilesForDelete reads it later on
	/// the background task and returns an empty list while it is null.
	/// </summary>
	private IFullSchemeFileNameGenerator fileGenr;

	internal SchemeUploader(string host, int port, string userName, string password)
		: base(host, port, userName, password)
	{
	}

	/// <summary>
	/// Puts the scheme's files (security, info, elements by section, the desktop given, the scheme) into the folders
	/// of each user named, in the background; the popup shows the bytes sent and its cancel stops the upload.
	/// </summary>
	internal override Task<UploadOperationBase> ExecuteAsync(string[] args, DesktopStore persistentView, CancellationToken token = default(CancellationToken))
	{
		// Must be assigned before Process runs, because SchemeFilesForDelete uses this field
		// rather than a parameter.
		this.fileGenr = AppBootstrap.FileNameGenerator;
		FileUploadState state = new FileUploadState
		{
			FileNames = args,
			PutFileRequests = this.GetSchemeForUpload(persistentView, this.fileGenr),
			ProgressPopup = this.ProgressPopup
		};
		// Clears a signal left by an earlier cancel, which would otherwise be read as a cancel in
		// this run.
		this.CompletionEvent.Reset();
		this.ProgressPopup.OnCancelClick += this.ProgressOperation;
		this.ProgressPopup.ButtonVisible = true;
		this.ProgressPopup.Show(this.ContentType, AppBootstrap.AppSettings.CurrentScheme.Caption, this.RequestMethod);
		// Sum of all request sizes times the number of users; Process computes the same figure as
		// totalBytes so the popup value can reach this maximum.
		this.ProgressPopup.Maximum = state.PutFileRequests.Sum(x => x.Data.Length) * args.Length;
		return Task.Factory.StartNew(this.Process, state, token);
	}

	/// <summary>
	/// Cancel handler for the popup. It signals CompletionEvent, yields the rest of the thread's
	/// time slice and always returns true; the send loop polls the event to stop.
	/// </summary>
	private bool ProgressOperation(int percentProgress)
	{
		CompletionEvent.Set();

		System.Threading.Thread.Sleep(0);

		return true;
	}

	/// <summary>
	/// Runs on the background task and returns this as the task result. Errors are shown in message
	/// boxes on the main window's thread rather than rethrown. The finally block hides the popup in
	/// every case, including success, cancel and error.
	/// </summary>
	private UploadOperationBase Process(object arg)
	{
		FileUploadState parameters = arg as FileUploadState;

		if (parameters == null)
			throw new ArgumentNullException("Не определены аргументы для процесса скачивания расписания на сервер.");

		IDataLoader dataLoader = (new ZennoDor.UI.Classes.ShellProvider()).ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.V5,
			BaseUrl, Port, UserName, Password, false), ProxyTarget.Network);

		int bytesUploaded = 0;

		DateTime startTime = DateTime.MinValue;

		int totalBytes = 0;

		try
		{
			bytesUploaded = 0;

			startTime = DateTime.Now;

			// Example: requests totalling 300000 bytes sent to 2 users give 600000.
			totalBytes = 
				parameters.PutFileRequests.Sum(x => x.Data.Length) * parameters.FileNames.Length;

			foreach (string fileName in parameters.FileNames)
			{
				AGScheme currentScheme = AppBootstrap.AppSettings.CurrentScheme;

				// Runs inside the try, so any exception from listing or parsing server files ends
				// the whole upload through the catch blocks below.
				List<string> filesToDelete = this.SchemeFilesForDelete(dataLoader, fileName, currentScheme);

				if(filesToDelete.Any())
					dataLoader.DeleteFile(fileName, filesToDelete.ToArray());

				// The same request objects are reused for every user; only User changes between
				// passes.
				for (int i = 0; i < parameters.PutFileRequests.Length; i++)
					parameters.PutFileRequests[i].User = fileName;

				int batchSize = 0;

				ResponsePutFile[] responsePutFiles = dataLoader.PutFile(parameters.PutFileRequests,
					delegate(RequestPutFile fileGetPut, ResponsePutFile responsePutFile, int curBlock, int durStatus)
					{
						// Sent summed over all requests gives the bytes sent so far for the
						// current user only.
						batchSize = parameters.PutFileRequests.Sum(x => x.Sent);

						int uploaded = bytesUploaded + batchSize;

						// Bytes per second since the start across all users; for example, 204800
						// bytes after 4 s gives 51200, shown as 50 KB/s after division by 1024.
						double page = (bytesUploaded + batchSize) / DateTime.Now.Subtract(startTime).TotalSeconds;

						parameters.ProgressPopup.Value = uploaded;

						parameters.ProgressPopup.ProgressTooltip = string.Format(this.SchemaVersion,
							(page / 1024d).ToString(Resources.FirstElem));

						parameters.ProgressPopup.Text = string.Format(this.SchemaName, fileName,
							(uploaded / 1024d).ToString(Resources.FirstElem),
							(totalBytes / 1024d).ToString(Resources.FirstElem));

						// The time-left text is added only when the speed is positive; remaining
						// seconds are (totalBytes - uploaded) / page.
						parameters.ProgressPopup.Caption = this.ContentType + (page > 0 ? Resources.IncapTextFirst +
							string.Format(this.ResponseText, TimeSpanFormatter.ToDurationText(
							TimeSpan.FromSeconds((totalBytes - uploaded) / page)))
							+ Resources.IncapTextEnd : "");

						// Returns false once cancel has been pressed, and true otherwise.
						return !this.CompletionEvent.WaitOne(0);

					}).ToArray();

				// Adds this user's final sent total so the next user's progress starts on top of
				// it. For example, after the first of two 300000-byte passes, the value is 300000.
				bytesUploaded += batchSize;

				// Stops before Sent is reset and before the success popup for this user.
				if (this.CompletionEvent.WaitOne(0))
					break;

				// Sent is zeroed so the next user's callback sums start from zero.
				for (int i = 0; i < parameters.PutFileRequests.Length; i++)
					parameters.PutFileRequests[i].Sent = 0;

				// The info popup is shown for each finished user before the responses are checked;
				// only the first failing result is then reported in an error box.
				AppBootstrap.MainWindow.ShowPopup(this.PopupTitle, string.Format(this.SuccessMessageFormat + Environment.NewLine,
					fileName, AppBootstrap.AppSettings.CurrentScheme.Caption, Environment.NewLine), PopupType.Info, null);

				if (responsePutFiles.Any(x => !x.IsOK))
				{
					AppBootstrap.MainWindow.Invoke(delegate ()
					{
						XtraMessageBox.Show(this.RequestUrl
							+ responsePutFiles.First(x => !x.IsOK).Result.ToString(), Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					});
				}
			}
		}
		catch (DataLoaderException e)
		{
			// Maps the server error code to a display text from the shared error list, falling
			// back to the exception message when no entry matches.
			var errorCode = ZennoDor.Classes.GlobalSettings.CommonFields.DataLoaderErrors
				.FirstOrDefault(x => (ServerErrorCode)x.Value == e.ErrorCode);

			// Any failure while showing the box is swallowed so that finally still hides the
			// popup.
			try 
			{
				AppBootstrap.MainWindow.Invoke(delegate ()
				{
					XtraMessageBox.Show(errorCode != null ? errorCode.Display : e.Message,
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				});
			}
			catch { }
		}
		catch (Exception e)
		{
			try 
			{
				AppBootstrap.MainWindow.Invoke(delegate ()
				{
					XtraMessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				});
			}
			catch { }
		}
		finally
		{
			parameters.ProgressPopup.Hide();
		}

		return this;
	}

	/// <summary>
	/// Lists the user's server files. It keeps those filed as section/scheme caption whose section
	/// is one of the five element folders and whose local element file, identified by the GUID
	/// before the first '.' in the name, no longer exists.
	/// </summary>
	private List<string> SchemeFilesForDelete(IDataLoader dataLoader, string desktopName, AGScheme agScheme)
	{
		List<string> filesToDelete = new List<string>();

		GetFileListResult fileList = dataLoader.GetFileList(desktopName);

		string schemeCaption = agScheme.Caption;

		// The server list has already been fetched at this point; only the comparison is skipped.
		if (this.fileGenr == null)
			return filesToDelete;

		Guid schemeGUID = agScheme.GUID;

		string schemesDir = this.fileGenr.SchemesDir;

		ResponseFileItem[] response = fileList.Items;

		for (int i = 0; i < response.Length; i++)
		{
			ResponseFileItem item = response[i];

			// Only two-part paths belong to an element section of this scheme; all other items are
			// left untouched.
			if (item.Path.Length != 2 || item.Path[1] != schemeCaption)
				continue;

			string fileName = Path.GetFileName(item.FileName);

			SectionType sectionType = GetSectionType(item.Path[0]);

			// A name without '.' or with a prefix that is not a GUID throws here. Items in folders
			// that map to Unknown are never deleted.
			if (sectionType != SectionType.Unknown &&
				!File.Exists(this.fileGenr.GetElementFileName(schemesDir, schemeGUID,
				sectionType, Guid.Parse(fileName.Substring(0, fileName.IndexOf('.'))))))
			{
				filesToDelete.Add(item.FileName);
			}
		}

		return filesToDelete;
	}

	/// <summary>
	/// Maps a server folder name to its section; any other folder gives Unknown.
	/// </summary>
	private static SectionType GetSectionType(string folder)
	{
		switch (folder)
		{
			case StorageHelper.olddevicesFolder:
				{
					return SectionType.Device;
				}
			case StorageHelper.oldgeoFencesFolder:
				{
					return SectionType.GeoFence;
				}
			case StorageHelper.olddriversFolder:
				{
					return SectionType.Driver;
				}
			case StorageHelper.oldimplementsFolder:
				{
					return SectionType.Implements;
				}
			case StorageHelper.oldtasksFolder:
				{
					return SectionType.Task;
				}
			default:
				{
					return SectionType.Unknown;
				}
		}
	}

	/// <summary>
	/// Reads every file of the current scheme into memory and builds one put request per file, each
	/// addressed as folder/scheme caption/file name. The order is security, info, then devices,
	/// geofences, drivers, implements and tasks, then desktop and scheme. The third constructor
	/// argument is 100000 for data over 100000 bytes and 0 otherwise: a 250000-byte file gets
	/// 100000, and an 80000-byte file gets 0.
	/// </summary>
	private RequestPutFile[] GetSchemeForUpload(DesktopStore desktopStore,
		IFullSchemeFileNameGenerator fileNameGenr)
	{
		AGScheme agScheme = AppBootstrap.AppSettings.CurrentScheme;

		List<RequestPutFile> transferSchemeFiles = new List<RequestPutFile>();

		string schemesDir = fileNameGenr.SchemesDir;

		Guid schemeGUID = agScheme.GUID;

		string schemeSecurityFile = fileNameGenr.GetSecurityFileName(schemesDir, schemeGUID);

		if (File.Exists(schemeSecurityFile))
		{
			byte[] schemeSecurityData = File.ReadAllBytes(schemeSecurityFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.oldSchemesFolder, agScheme.Caption, Path.GetFileName(schemeSecurityFile)),
				schemeSecurityData, schemeSecurityData.Length > 100000 ?
				100000 : 0));
		}

		string schemeInfoFile = fileNameGenr.GetInfoFileName(schemesDir, schemeGUID);

		if (File.Exists(schemeInfoFile))
		{
			byte[] infoData = File.ReadAllBytes(schemeInfoFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(StorageHelper.oldSchemesFolder,
				agScheme.Caption, Path.GetFileName(schemeInfoFile)), infoData,
				infoData.Length > 100000 ?
				100000 : 0));
		}

		// Unlike the security, info and scheme files, each element directory is read without an
		// existence check.
		string[] elementsFiles = Directory.GetFiles(fileNameGenr.GetElementsDirectory(schemesDir,
			schemeGUID, SectionType.Device));

		for (int i = 0; i < elementsFiles.Length; i++)
		{
			string elementFile = elementsFiles[i];

			byte[] elementData = File.ReadAllBytes(elementFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.olddevicesFolder, agScheme.Caption, Path.GetFileName(elementFile)),
				elementData, elementData.Length > 100000 ?
				100000 : 0));
		}

		elementsFiles = Directory.GetFiles(fileNameGenr.GetElementsDirectory(schemesDir,
			schemeGUID, SectionType.GeoFence));

		for (int i = 0; i < elementsFiles.Length; i++)
		{
			string elementFile = elementsFiles[i];

			byte[] elementData = File.ReadAllBytes(elementFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.oldgeoFencesFolder, agScheme.Caption, Path.GetFileName(elementFile)),
				elementData, elementData.Length > 100000 ?
				100000 : 0));
		}

		elementsFiles = Directory.GetFiles(fileNameGenr.GetElementsDirectory(schemesDir,
			schemeGUID, SectionType.Driver));

		for (int i = 0; i < elementsFiles.Length; i++)
		{
			string elementFile = elementsFiles[i];

			byte[] elementData = File.ReadAllBytes(elementFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.olddriversFolder, agScheme.Caption, Path.GetFileName(elementFile)),
				elementData, elementData.Length > 100000 ?
				100000 : 0));
		}

		elementsFiles = Directory.GetFiles(fileNameGenr.GetElementsDirectory(schemesDir,
			schemeGUID, SectionType.Implements));

		for (int i = 0; i < elementsFiles.Length; i++)
		{
			string elementFile = elementsFiles[i];

			byte[] elementData = File.ReadAllBytes(elementFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.oldimplementsFolder, agScheme.Caption, Path.GetFileName(elementFile)),
				elementData, elementData.Length > 100000 ?
				100000 : 0));
		}

		elementsFiles = Directory.GetFiles(fileNameGenr.GetElementsDirectory(schemesDir,
			schemeGUID, SectionType.Task));

		for (int i = 0; i < elementsFiles.Length; i++)
		{
			string elementFile = elementsFiles[i];

			byte[] elementData = File.ReadAllBytes(elementFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.oldtasksFolder, agScheme.Caption, Path.GetFileName(elementFile)),
				elementData, elementData.Length > 100000 ?
				100000 : 0));
		}

		// The desktop entry is added only when a store is passed and its local file exists. Its
		// data comes from the store's GetBytes, and the file supplies only the name.
		if (desktopStore != null)
		{
			string deskopStoreFile = fileNameGenr.GetDesktopFileName(schemeGUID);

			if(File.Exists(deskopStoreFile))
			{
				byte[] desktopStoreData = desktopStore.GetBytes();

				transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
					StorageHelper.oldSchemesFolder, agScheme.Caption, Path.GetFileName(deskopStoreFile)),
					desktopStoreData, desktopStoreData.Length > 100000 ?
					100000 : 0));
			}
		}

		string schemeFile = fileNameGenr.GetSchemeFileName(schemesDir, schemeGUID);

		if (File.Exists(schemeFile))
		{
			byte[] schemeData = File.ReadAllBytes(schemeFile);

			transferSchemeFiles.Add(new RequestPutFile(Path.Combine(
				StorageHelper.oldSchemesFolder, agScheme.Caption, Path.GetFileName(schemeFile)),
				schemeData, schemeData.Length > 100000 ?
				100000 : 0));
		}

		// Computed once in ExecuteAsync; its sizes fix both the popup maximum and totalBytes.
		return transferSchemeFiles.ToArray();
	}
}
