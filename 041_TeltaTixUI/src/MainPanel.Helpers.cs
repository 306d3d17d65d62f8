/*
 * Helper members and small nested state classes for the main panel. They scan a data folder for
 * files, parse each one into a file record, build chart data from activity items, and hold the
 * context that background tasks and their continuations need to call back into the panel. Each
 * nested class captures values such as the owner panel, loader, nodes or a timestamp, so one of
 * its methods can be passed as a parameterless task body, a LINQ delegate or a continuation. The
 * file-list request keeps a last-request time: it decides which remote files count as new, and it
 * moves forward once a fetch is started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using Tacho.Downloader;
using Tachograph;
using Tacho;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraCharts;
using GarraTix;
using GarraTix.UI;
using System.Windows.Forms;

namespace TeltaTix.UI
{
	public partial class MainPanel: ModuleControl
	{
		/// <summary>
		/// Pairs the parsed file records with a name to preselect. ApplyFileList matches that name
		/// without its extension and ignoring case, and falls back to the first record when the
		/// name is null or empty.
		/// </summary>
		private class DownloadOutcome
		{
			internal readonly DFileInfo[] Files;
			internal readonly string SelectedFileName;
			internal DownloadOutcome(DFileInfo[] _downloadedFiles, string _filename)
			{
				Files = _downloadedFiles;
				SelectedFileName = _filename;
			}
		}

		/// <summary>
		/// Loads the shared search pattern, extensions and output suffix from string resources
		/// once, before any static member is read. The extension checks in FileListRequest depend
		/// on these values.
		/// </summary>
		static MainPanel()
		{
			OutputSuffix = StringResources.GetString(26963);
			SearchPattern = StringResources.GetString(26958);
			DataFileExtension = StringResources.GetString(26948);
			AltFileExtension = StringResources.GetString(26947);
		}

		/// <summary>
		/// Lists the files in DataFolder that match SearchPattern, without going into subfolders.
		/// ToArray finishes the directory scan before loading starts, and null is passed as the
		/// second argument.
		/// </summary>
		private DownloadOutcome ReadFileList()
		{
			string[] filenames = Directory
				.EnumerateFiles(DataFolder, SearchPattern)
				.ToArray();
			return loadDDDFiles(filenames, null);
		}

		/// <summary>
		/// Reads the whole file into memory and parses it. Any exception from reading or parsing is
		/// logged as a warning with the file name and message and turned into null, so callers must
		/// skip null results; DelegateCache.HasFile is the matching non-null test.
		/// </summary>
		private DDDFile ParseDddFile(string filename)
		{
			try
			{
				return new DDDFile(File.ReadAllBytes(filename), filename);
			}
			catch (Exception ex)
			{
				Shell.Logger.LogWarn(StringResources.GetString(27006), filename, ex.Message);
				return null;
			}
		}

		private DFileInfo CreateFileInfo(DDDFile file)
		{
			// Target-typed construction; every record gets str_NoActivity as its text.
			return new(file, str_NoActivity);
		}

		/// <summary>
		/// Turns one group of same-type activity items into a chart slice: a label from
		/// ActivityColors, the summed seconds, and two palette colors indexed by the enum's integer
		/// value. Example: items of 30 and 90 minutes give 7200 seconds. ActivityPalette needs an
		/// entry at every activity type value that can occur.
		/// </summary>
		private Quadruple<string, double, System.Drawing.Color, System.Drawing.Color> MakeActivitySeries(IGrouping<TA_ActivityType, CalculatedDriverActivityItem> p)
		{
			var _text = ActivityColors[p.Key];
			return new Quadruple<string, double, System.Drawing.Color, System.Drawing.Color>(_text, p.Sum(item => item.Duration.TotalSeconds), ActivityPalette[(int)p.Key].Color, ActivityPalette[(int)p.Key].Color2);
		}

		/// <summary>
		/// Unit nodes need a serial number from Shell, and the node becomes null when none is
		/// found, so callers can filter it out. Other node types keep a null serial, so any code
		/// that reads Serial.Value must only receive unit nodes.
		/// </summary>
		private ENode CreateNode(GroupOrElementInfo p)
		{
			int? serial = null;
			if (p.Type == GroupNodeType.Unit)
			{
				serial = Shell.GetSerialNumber(p.GUID);
				if (serial == null)
					return null;
			}
			return new ENode(p, serial);
		}

		/// <summary>
		/// Binds the lookup to FileNames and keeps the selection valid. The current value stays if
		/// it is still listed; otherwise the first name is chosen. Example: value "a" with names
		/// {"b","c"} becomes "b". With an empty list the lookup is disabled and the value cleared.
		/// </summary>
		private void UpdateFileLookUp()
		{
			FileLookUp.DataSource = FileNames;
			FileLookUp.Enabled = FileNames.Any();
			if (FileNames.Any())
			{
				if (FilePathItem.EditValue is null || !FileNames.Contains(FilePathItem.EditValue as string))
					FilePathItem.EditValue = FileNames.First();
			}
			else
			{
				FilePathItem.EditValue = null;
			}
		}

		private DDDFileDownloadResult ReadDownloadResult()
		{
			// Passes BuildOutputFileName as a delegate, so the downloader decides when to build
			// each name.
			return Downloader.Read(BuildOutputFileName);
		}

		private void OnDownloadCompleted(Task<DDDFileDownloadResult> _task)
		{
			var waiter = new DownloadWaiter();
			waiter.Owner = this;
			waiter.DownloadTask = _task;
			// Runs Complete through Invoke, so the completion work happens on the control's
			// thread. The continuation thread waits until it returns.
			this.Invoke(new Action(waiter.Complete));
		}

		private void ShowStartPopup()
		{
			Shell.ShowPopup(StringResources.GetString(26908), StringResources.GetString(26897), false);
			// Availability is rechecked after the popup has been raised.
			RefreshDownloadAvailability();
		}

		private void ShowErrorPopup()
		{
			Shell.ShowPopup(StringResources.GetString(26884), StringResources.GetString(26937), false);
		}

		/// <summary>
		/// One shared instance whose methods serve as selector and filter delegates for the static
		/// Func slots. Each method is a single field read or test.
		/// </summary>
		private sealed class DelegateCache
		{
			public static Func<DDDFile, bool> HasFileFilter;
			public static Func<CalculatedDriverActivityItem, DateTime> ActivityDateSelector;
			public static Func<CalculatedDriverActivityItem, DateTime> ActivityStartDateSelector;
			public static Func<CalculatedDriverActivityItem, TA_ActivityType> ActivityTypeSelector;
			public static Func<CalculatedDriverActivityItem, double> ActivityDurationSelector;
			public static Func<CalculatedDriverActivityDay, DFileItemDay> DayItemSelector;
			public static Func<DFileItemDay, IEnumerable<CalculatedDriverActivityItem>> DayActivitySelector;
			public static Func<TA_Place, bool> PlaceFilter;
			public static Func<TA_Place, PlaceItem> PlaceItemSelector;
			public static Func<PlaceItem, DateTime?> PlaceDateSelector;
			public static Func<DFileItemDay, IEnumerable<CalculatedDriverActivityItem>> DayActivitySelectorAlt;
			public static Func<IAutoGRAPHModule, bool> ServerInfoFilter;
			public static Func<ENode, bool> NodeFilter;
			public static Func<ENode, IEnumerable<ResponseFileItem>> NodeFilesSelector;
			public static Func<ResponseFileItem, int> FileLengthSelector;
			public static Func<ResponsePutFile, bool> PutFileFilter;
			public static Func<ENode, int> NodeSerialSelector;
			public static Func<KeyValuePair<int, GetFileListResult>, bool> FileListFilter;
			public static Func<KeyValuePair<int, GetFileListResult>, int> FileListKeySelector;
			public static Func<GetFileListResult, IEnumerable<ResponseFileItem>> FileListItemsSelector;
			public static Func<KeyValuePair<int, ResponseFileItem[]>, bool> FileBatchFilter;
			public static Func<ResponseFileItem[], IEnumerable<ResponseFileItem>> FileBatchFlattener;
			public static Func<ResponseFileItem, int> FileLengthSumSelector;
			public static Func<GetFileItem, string> FileNameSelector;
			public static Func<string, string> IdentitySelector;
			public static readonly DelegateCache Instance = new DelegateCache();

			internal bool HasFile(DDDFile file)
			{
				return file != null;
			}

			internal DateTime ActivityDate(CalculatedDriverActivityItem item)
			{
				return item.DT;
			}

			internal DateTime ActivityStartDate(CalculatedDriverActivityItem item)
			{
				return item.DT;
			}

			internal TA_ActivityType GetActivityType(CalculatedDriverActivityItem item)
			{
				return item.Activity;
			}

			internal double GetDurationSeconds(CalculatedDriverActivityItem item)
			{
				return item.Duration.TotalSeconds;
			}

			internal DFileItemDay ToDayItem(CalculatedDriverActivityDay day)
			{
				return new DFileItemDay(day);
			}

			internal IEnumerable<CalculatedDriverActivityItem> GetDayItems(DFileItemDay day)
			{
				return day.From.Items;
			}

			/// <summary>
			/// A zero odometer reading counts as having no odometer.
			/// </summary>
			internal bool HasOdometer(TA_Place place)
			{
				return place.Odometer != 0;
			}

			internal PlaceItem ToPlaceItem(TA_Place place)
			{
				return new PlaceItem(place);
			}

			internal DateTime? GetPlaceDate(PlaceItem place)
			{
				return place.DT;
			}

			internal IEnumerable<CalculatedDriverActivityItem> GetDayActivities(DFileItemDay day)
			{
				return day.From.Items;
			}

			internal bool IsServerInfoModule(IAutoGRAPHModule module)
			{
				return module is IServerInfo;
			}

			internal bool HasNode(ENode node)
			{
				return node != null;
			}

			internal IEnumerable<ResponseFileItem> GetNodeFiles(ENode node)
			{
				return node.Files;
			}

			internal int GetFileLength(ResponseFileItem item)
			{
				return item.Length;
			}

			/// <summary>
			/// Any nonzero result counts as a successful upload.
			/// </summary>
			internal bool IsPutFileSuccess(ResponsePutFile response)
			{
				return response.Result != 0;
			}

			internal int GetSerialValue(ENode node)
			{
				// Throws InvalidOperationException when the node has no serial.
				return node.Serial.Value;
			}

			internal bool HasAnyFiles(KeyValuePair<int, GetFileListResult> entry)
			{
				// A null Items array means there is no list. The array overload below calls Any,
				// which needs a non-null array.
				return entry.Value.Items != null;
			}

			internal int GetKey(KeyValuePair<int, GetFileListResult> entry)
			{
				return entry.Key;
			}

			internal IEnumerable<ResponseFileItem> GetListItems(GetFileListResult result)
			{
				return result.Items;
			}

			internal bool HasAnyFiles(KeyValuePair<int, ResponseFileItem[]> entry)
			{
				return entry.Value.Any();
			}

			internal IEnumerable<ResponseFileItem> AsFileEnumerable(ResponseFileItem[] items)
			{
				return items;
			}

			internal int GetFileSize(ResponseFileItem item)
			{
				return item.Length;
			}

			internal string GetFileName(GetFileItem item)
			{
				return item.FileName;
			}

			internal string GetText(string text)
			{
				return text;
			}
		}

		/// <summary>
		/// Captures the panel, paths and folder, so BuildFileList can run as a parameterless task
		/// body.
		/// </summary>
		private sealed class FileScanContext
		{
			public MainPanel Panel;
			public string[] Files;
			public string Folder;

			internal DownloadOutcome BuildFileList()
			{
				return Panel.loadDDDFiles(Files, Folder);
			}
		}

		private sealed class FileListApplier
		{
			public MainPanel Owner;
			public Task<DownloadOutcome> FileListTask;

			/// <summary>
			/// Hides the marquee, detaches the old data source before assigning the new array, and
			/// returns to the first tab. Result blocks until the task ends and rethrows its failure
			/// as AggregateException; any exception stops the remaining steps in this try block.
			/// </summary>
			internal void ApplyFileList()
			{
				try
				{
					Owner.marqueeProgressItem.Visibility = BarItemVisibility.Never;
					Owner.FileLookUpEdit.DataSource = null;
					Owner.FileLookUpEdit.DataSource = FileListTask.Result.Files;
					Owner.infoTabbedGroup.SelectedTabPageIndex = 0;
					if (!string.IsNullOrEmpty(FileListTask.Result.SelectedFileName))
					{
						var filename = Path.GetFileNameWithoutExtension(FileListTask.Result.SelectedFileName);
						// Example: a selected "12345.DDD" matches a record file "12345.ddd". When
						// nothing matches, FirstOrDefault leaves the value null.
						Owner.FileSelectorItem.EditValue = FileListTask.Result.Files.FirstOrDefault(p => String.Compare(Path.GetFileNameWithoutExtension(p.From.FileName), filename, true) == 0);
					}
					else if (FileListTask.Result.Files.Any())
						Owner.FileSelectorItem.EditValue = FileListTask.Result.Files.First();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Holds the activity type to match. Owner gives the series builder access to the palette.
		/// </summary>
		private sealed class ActivityFilter
		{
			public TA_ActivityType ActivityType;
			public MainPanel Owner;

			internal bool MatchesActivity(CalculatedDriverActivityItem item)
			{
				return item.Activity == ActivityType;
			}
		}

		private sealed class ActivitySeriesBuilder
		{
			public string SeriesName;
			public ActivityFilter Filter;

			/// <summary>
			/// Each point spans from DT to DT plus Duration; 08:00 with 45 minutes spans 08:00 to
			/// 08:45. Tag keeps the source item, and the color comes from the filter's activity
			/// type.
			/// </summary>
			internal SeriesPoint CreateSeriesPoint(CalculatedDriverActivityItem item)
			{
				return new SeriesPoint(SeriesName, new DateTime[] { item.DT, item.DT.Add(item.Duration) })
				{
					Tag = item,
					Color = Filter.Owner.ActivityPalette[(int)Filter.ActivityType].Color
				};
			}
		}

		private sealed class PopupContext
		{
			public IAsyncProgressPopup Popup;
			public MainPanel Owner;

			/// <summary>
			/// Forwards the progress values with the captured popup and passes back the panel's
			/// boolean answer.
			/// </summary>
			internal bool OnProgress(string message, int current, int total, int percent, object state)
			{
				return Owner.ReportDownloadProgress(message, current, total, percent, state, Popup);
			}

			internal void OnFilesFetched(Task<IEnumerable<GetFileItem>> task)
			{
				Owner.HandleDownloadResult(task, Popup);
			}
		}

		private sealed class FilePutRequestBuilder
		{
			public string FileNameBase;
			public byte[] Content;
			public MainPanel Owner;
			public Func<ENode, RequestPutFile> RequestFactory;

			/// <summary>
			/// Builds the remote name from the serial formatted by a resource format, a resource
			/// separator, FileNameBase and OutputSuffix. The same Content goes to every node, and
			/// Serial.Value requires a unit node.
			/// </summary>
			internal RequestPutFile CreatePutRequest(ENode node)
			{
				return new RequestPutFile(node.Serial.Value, node.Serial.Value.ToString(StringResources.GetString(26927)) + StringResources.GetString(26920) + FileNameBase + OutputSuffix, Content, FileSource.Tachograph, 0, -1);
			}
		}

		private sealed class PutLoaderContext
		{
			public IDataLoader Loader;
			public HostSetting Settings;
			public ENode[] Nodes;
			public FilePutRequestBuilder Request;

			/// <summary>
			/// Hands the finished uploads back to the panel together with the loader, settings and
			/// nodes captured at start.
			/// </summary>
			internal void UploadCompleted(Task<IEnumerable<ResponsePutFile>> task)
			{
				Request.Owner.HandleUploadResult(task, Loader, Settings, Nodes);
			}
		}

		private sealed class DownloadStarter
		{
			public MainPanel Owner;
			public IDataLoader Loader;
			public ENode[] Nodes;
			public System.Action Action;

			/// <summary>
			/// Shows the status and load items, binds RunDownload once on first call, and stores
			/// the started task in loadTask.
			/// </summary>
			internal void StartDownload()
			{
				Owner.moduleStatusItem.Visibility = Owner.loadButtonItem.Visibility = BarItemVisibility.Always;
				if (Action == null)
					Action = RunDownload;
				Owner.loadTask = Task.Factory.StartNew(Action);
			}

			internal void RunDownload()
			{
				Owner.FetchFileList(Loader, Nodes);
			}
		}

		private sealed class FileListRequest
		{
			public DateTime LastRequestTime;
			public MainPanel Owner;
			public IDataLoader Loader;
			public Func<ResponseFileItem, bool> FileFilter;
			public Func<KeyValuePair<int, GetFileListResult>, ResponseFileItem[]> FileListSelector;
			public Func<ResponseFileItem, bool> ZipFilter;
			public Action<Task<IEnumerable<GetFileItem>>> Continuation;

			/// <summary>
			/// Defaults the filter to IsNewDddFile on first use and keeps it afterwards.
			/// entry.Value.Items must not be null.
			/// </summary>
			internal ResponseFileItem[] SelectNewFiles(KeyValuePair<int, GetFileListResult> entry)
			{
				ResponseFileItem[] items = entry.Value.Items;
				if (FileFilter == null)
					FileFilter = IsNewDddFile;
				return items.Where(FileFilter).ToArray();
			}

			internal bool IsNewDddFile(ResponseFileItem item)
			{
				// A file is new only when it was modified strictly after LastRequestTime and its
				// extension equals DataFileExtension, ignoring case. A file modified exactly at
				// LastRequestTime is excluded.
				return item.Modified > LastRequestTime && string.Compare(Path.GetExtension(item.FileName), DataFileExtension, true) == 0;
			}

			internal bool IsNewZipFile(ResponseFileItem item)
			{
				return item.Modified > LastRequestTime && string.Compare(Path.GetExtension(item.FileName), AltFileExtension, true) == 0;
			}

			internal void OnFetchCompleted(Task<IEnumerable<GetFileItem>> task)
			{
				Owner.HandleDownloadResult(task, null);
			}
		}

		private sealed class FileListResultState
		{
			public Dictionary<int, ResponseFileItem[]> FilesByKey;
			public bool Transferring;
			public FileListRequest Owner;

			/// <summary>
			/// Nothing changes unless the user answers Yes. Otherwise all batches are flattened,
			/// and the count and total length are shown. The fetch's continuation defaults to
			/// OnFetchCompleted, which passes a null popup. LastRequestTime then moves to now, so
			/// later requests skip these files; after a No, the same files are offered again.
			/// </summary>
			internal void PromptForNewFiles()
			{
				if (XtraMessageBox.Show(UserLookAndFeel.Default, Owner.Owner.str_NewFilesArrived, string.Concat(Owner.Loader.Host, StringResources.GetString(26922), Owner.Loader.Port.ToString()), MessageBoxButtons.YesNo) != DialogResult.Yes)
					return;
				ResponseFileItem[] files = FilesByKey.Values.SelectMany(items => items).ToArray();
				Owner.Owner.statusTextItem.Caption = string.Format(Owner.Owner.str_Downloading, files.Length, files.Sum(item => item.Length));
				Task<IEnumerable<GetFileItem>> fetchTask = Owner.Loader.GetFileAsync(files, null);
				if (Owner.Continuation == null)
					Owner.Continuation = Owner.OnFetchCompleted;
				fetchTask.ContinueWith(Owner.Continuation);
				Owner.LastRequestTime = DateTime.UtcNow;
			}

			internal void ShowLastRequestStatus()
			{
				// Transferring chooses which text fills the last-request template.
				Owner.Owner.statusTextItem.Caption = string.Format(Owner.Owner.str_LastRequest, Transferring ? Owner.Owner.str_Transferring : Owner.Owner.str_NoNewFiles);
			}
		}

		private sealed class FileListErrorState
		{
			public Exception Error;
			public FileListRequest Owner;

			internal void ShowRequestError()
			{
				// Puts the exception message into the same last-request template.
				Owner.Owner.statusTextItem.Caption = string.Format(Owner.Owner.str_LastRequest, Error.Message);
			}
		}

		private sealed partial class FileBatch
		{
			/// <summary>
			/// The fetched items and the panel that handles them.
			/// </summary>
			public GetFileItem[] Files;
			public MainPanel Owner;
		}
	}
}
