/*
 * Holds the sync form's column titles, its server path prefix, its per-grid cell-change handlers
 * and small helper classes that carry captured state (the owner form, file arrays, a host, an
 * error) into the delegates used by the form's LINQ queries, task continuations and UI callbacks.
 * DelegateCache keeps one shared instance, and its methods are assigned to static Func fields the
 * first time they are needed, so later queries reuse the same delegate. The helpers read and set
 * the owner form's controls and fields directly: ControlStateUpdater enables or disables the
 * connection and group controls, SearchState updates the progress bar and remaining-time label
 * during a transfer, FileSyncState fills the form's file lists from a server enumeration, and
 * SchemeOpener closes the form and offers to open a downloaded scheme.
 */
using SyncFileType = ZennoDor.Classes.SyncFileType;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix.UI;
using ZennoDor.Classes;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.SyncServer
{
  public partial class SyncWithServer : XtraForm
  {
	 /// <summary>
	 /// Resolved once, when the class is first used, and internal so other code in the assembly can
	 /// read it.
	 /// </summary>
	 internal static string serverPathPrefix =
	 ResourceStrings.DecryptString(
  "", 57790);
     /// <summary>
     /// Six grid column captions, also resolved once for all instances of the form.
     /// </summary>
     private static readonly string[] columnTitles = { ResourceStrings.DecryptString("", 58724) , ResourceStrings.DecryptString("", 61155) , ResourceStrings.DecryptString("", 59833) , ResourceStrings.DecryptString("", 62532) , ResourceStrings.DecryptString("", 59719) , ResourceStrings.DecryptString("", 60537) };
	 /// <summary>
	 /// The four grid handlers differ only in the SyncMode they pass, so the sync button state is
	 /// recomputed for the grid whose cell changed.
	 /// </summary>
	 private void OnMapCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) => UpdateSyncButtonState(sender , e , SyncMode.Maps);
	 private void OnSchemaCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) => UpdateSyncButtonState(sender , e , SyncMode.Schemas);
	 private void OnReportCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) => UpdateSyncButtonState(sender , e , SyncMode.Reports);
	 private void OnScriptCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) => UpdateSyncButtonState(sender , e , SyncMode.Scripts);
	 /// <summary>
	 /// Rewinds and hides the bar so the next transfer starts from an empty display.
	 /// </summary>
	 private void ResetProgressBar()
	 {
		progressBar.Position =
		0;
		this.progressBar.Visible =
		false;
	 }

	 /// <summary>
	 /// Requires the installed module to implement IReporter; otherwise the as cast yields null and
	 /// the call throws NullReferenceException.
	 /// </summary>
	 private void ReloadTemplates() => (this.installedModule.Module as IReporter).TemplateDirectoryReload();
	 /// <summary>
	 /// Matches a saved connection against the current form input, with the overwrite check box
	 /// standing for the IsWeb flag, so all three values must agree.
	 /// </summary>
	 private bool IsMatchingConnection(RecentConnectionInfo e)
	 {
		return
		e.Host == HostEdit.Text && e.Login == LoginEdit.Text && e.IsWeb == overwriteCheck.Checked;
	 }

	 /// <summary>
	 /// Limits each request made through this client to 3000 ms, instead of the 100-second default
	 /// of WebRequest.
	 /// </summary>
	 private sealed class ConnectionWebClient : WebClient
	 {
		protected override WebRequest GetWebRequest(Uri e)
		{
		   WebRequest f =
		   base.GetWebRequest(e);
		   f.Timeout =
		   3000;
		   return f;
		}

	 }

	 /// <summary>
	 /// Each static Func field stays null until a caller assigns it with the `??` pattern on first
	 /// use, after which that delegate is reused. Several filters here share the same IsChecked
	 /// test under different names.
	 /// </summary>
	 private sealed class DelegateCache {
		public static readonly DelegateCache Instance = new DelegateCache();
		public static Func<InstalledModule,bool> HasReporterModule;
		internal bool IsReporterModule(InstalledModule e)
		{
		   return
		   e.Module is IReporter;
		}
		public static Func<RecentConnectionInfo,string> HostSelector;
		internal string GetHost(RecentConnectionInfo e) => e.Host;
		public static Func<SyncFileItem, bool> CheckedItemFilter;
		internal bool IsItemChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, bool> CheckedMapItemFilter;
		internal bool IsFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, bool> CheckedSchemaItemFilter;
		internal bool IsMapFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, bool> CheckedScriptItemFilter;
		internal bool IsSchemaFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, bool> CheckedReportItemFilter;
		internal bool IsScriptFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, bool> CheckedDataItemFilter;
		internal bool IsReportFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem,IEnumerable<SyncFileItem>> LinkedFilesSelector;
		/// <summary>
		/// Puts the item ahead of its linked files; Union drops repeats under SyncFileItem's
		/// equality, so an item that also appears among its own links is listed once.
		/// </summary>
		internal IEnumerable<SyncFileItem> GetFileWithLinks(SyncFileItem e) => new[] { e }.Union(e.LinkedFiles);
		public static Func<SyncFileItem,int> ServerLengthSelector;
		/// <summary>
		/// An unknown server length counts as 0 in any sum built from this selector.
		/// </summary>
		internal int GetServerLength(SyncFileItem e) =>
		e.ServerLength.GetValueOrDefault();
		public static Func<SyncFileItem, ResponseFileItem> ResponseItemSelector;
		internal ResponseFileItem ToResponseFileItem(SyncFileItem e) => new ResponseFileItem { FileName = e.ServerFullName ,
							    User = e.Owner };
		public static Func<SyncFileItem,int> VersionSelector;
		/// <summary>
		/// Summed by SearchState.ReportTransferProgress to give the progress bar position.
		/// </summary>
		internal int GetVersion(SyncFileItem e) => e.itemNumber;
		public static Func<SchemeOpeningResult,bool> SchemeResultFilter;
		/// <summary>
		/// Reads AppSettings.CurrentScheme on every call, so a current scheme must be set while
		/// this filter runs.
		/// </summary>
		internal bool IsCurrentScheme(SchemeOpeningResult e) => e.SchemeStore.GUID == AppBootstrap.AppSettings.CurrentScheme.GUID;
		public static Func<string,string,string> StringJoiner;
		/// <summary>
		/// Used as an aggregator: "a" and "b" become "a", a line break, then "b", with the line
		/// break taken from Environment.NewLine.
		/// </summary>
		internal string JoinWithNewLine(string e, string f) => e + Environment.NewLine + f;
		public static Func<SyncFileItem, bool> CheckedAssetFilter;
		internal bool IsDataFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, string> SchemaNameSelector;
		internal string GetVlcText(SyncFileItem e) => e.itemGuid.ToString();
		public static Func<SyncFileItem, bool> CheckedLayoutFilter;
		internal bool IsTemplateFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<SyncFileItem, string> LayoutSchemaNameSelector;
		internal string GetSchemaName(SyncFileItem e) => e.SchemaName;
		public static Func<SyncFileItem, bool> CheckedSchemeFilter;
		internal bool IsOtherFileChecked(SyncFileItem e) => e.IsChecked;
		public static Func<ServerMapItem, SyncFileItem> MapItemConverter;
		internal SyncFileItem CreateFromMap(ServerMapItem e) => new SyncFileItem(e);
		public static Func<ServerSchemaItem,SyncFileItem> SchemaItemConverter;
		/// <summary>
		/// Sets itemGuid from the server item's UID after the constructor has run.
		/// </summary>
		internal SyncFileItem CreateFromSchema(ServerSchemaItem e) => new SyncFileItem(e) { itemGuid = e.UID };
		public static Func<SyncFileItem, bool> SchemeFileFilter;
		internal bool IsSchemeFile(SyncFileItem e) => e.FileType == SyncFileType.Scheme;
		public static Func<SyncFileItem, string> SchemeNameSelector;
		internal string GetSchemaLabel(SyncFileItem e) => e.SchemaName;
		public static Func<SyncFileItem, bool> MapFileFilter;
		/// <summary>
		/// The single-argument EndsWith compares using the current culture.
		/// </summary>
		internal bool HasExpectedExtension(SyncFileItem e) => e.ServerFullName.EndsWith(ResourceStrings.DecryptString("", 57460));
		public static Func<SyncFileItem, bool> ReportFileFilter;
		internal bool IsMapFile(SyncFileItem e) => e.FileType == SyncFileType.Map;
		public static Func<SyncFileItem, string> ReportNameSelector;
		internal string GetMapSchemaName(SyncFileItem e) => e.SchemaName;
		public static Func<SyncFileItem, bool> TemplateFileFilter;
		internal bool IsReportFile(SyncFileItem e) => e.FileType == SyncFileType.Report;
		public static Func<SyncFileItem, string> TemplateNameSelector;
		internal string GetReportSchemaName(SyncFileItem e) => e.SchemaName;
		public static Func<string,UserItem> UserItemConverter;
		internal UserItem CreateUserItem(string e) => new UserItem(e);
		public static Func<RecentConnectionInfo,string> LoginSelector;
		internal string GetLogin(RecentConnectionInfo e) => e.Login;
	 }

	 /// <summary>
	 /// Compares the element's position in the sequence with the edited row handle, so it relies on
	 /// row handles matching list positions.
	 /// </summary>
	 private sealed class RowChangeFilter
	 {
		public DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs CellEventArgs;
		internal bool IsNotCurrentRow(SyncFileItem e, int f) => f != CellEventArgs.RowHandle;
	 }

	 private sealed class ControlStateUpdater
	 {
		public SyncWithServer Owner;
		public bool IsEnabled;
		/// <summary>
		/// The chained assignment gives IsEnabled to the password, login, port and host fields, the
		/// options button, the maps group and the options layout group. Example: with IsEnabled
		/// true, localMode true and no installed module, the connection fields are enabled while
		/// the module group and file group stay disabled.
		/// </summary>
		internal void UpdateControlEnabledState()
		{
		   bool e;
		   Owner.optionsButton.Enabled =
		   (Owner.HostEdit.Enabled =
		   (Owner.PortEdit.Enabled =
		   (e =
		   (Owner.LoginEdit.Enabled =
		   Owner.PasswordEdit.Enabled =
		   this.IsEnabled))));
		   Owner.mapsGroup.Enabled =
		   (Owner.optionsLayoutGroup.Enabled =
		   e);
		   // The non-short-circuit & evaluates both operands, but the result is the same as with
		   // &&.
		   Owner.moduleGroup.Enabled =
		   (!Owner.localMode &
		   this.IsEnabled);
		   var @do =
		   Owner.fileGroup;
		   int id;
		   // id 0 stands for enabled; only that value, together with an installed module, enables
		   // the file group.
		   if (IsEnabled)
		   {
			  id =
			  0;
		   } else
		   {
			  id =
			  1;
		   }

		   var dt =
		   id ==
		   0 &&
		   (Owner.installedModule !=
		   null);
		   @do.Enabled =
		   dt;
		}

	 }

	 /// <summary>
	 /// Pairs the owner form with the file array so that a progress callback and a task
	 /// continuation can both reach it.
	 /// </summary>
	 private sealed class SyncContext
	 {
		public SyncWithServer Owner;
		public SyncFileItem[] Files;
		/// <summary>
		/// Ignores the last two arguments and forwards the name and two counts to TryMarkFile with
		/// the captured files.
		/// </summary>
		internal bool ProcessSyncProgress(string e, int f, int g, int i, object n) => Owner.TryMarkFile(e , f , g , Files);
		internal void OnSyncCompleted(Task<IEnumerable<GetFileItem>> e) => Owner.RunSync(e , Files);
	 }

	 private sealed class SearchState
	 {
		public string ServerFullName;
		public SyncWithServer Owner;
		public SyncFileItem[] Files;
		internal bool MatchesServerName(SyncFileItem e) => e.ServerFullName == ServerFullName;
		/// <summary>
		/// The position is the sum of itemNumber over all files, and the rate is that sum divided
		/// by the seconds elapsed since lastSyncTime. Example: a sum of 204800 after 10 s gives
		/// 20480 per second and a tooltip of 20 KB; with Maximum 409600 the remaining time is
		/// (409600 - 204800) / 20480 = 10 s.
		/// </summary>
		internal void ReportTransferProgress()
		{
		   ProgressBarControl y = Owner.progressBar;
		   string @as = ServerFullName;
		   y.Text =
		   @as;
		   SyncFileItem[] bs =
		   Files;
		   int e =
		   bs.Sum(DelegateCache.VersionSelector ?? (DelegateCache.VersionSelector = DelegateCache.Instance.GetVersion));
		   Owner.progressBar.Position =
		   e;
		   double fs =
		   e;
		   var i =
		   DateTime.Now;
		   var n =
		   i.Subtract(Owner.lastSyncTime);
		   double f =
		   fs /
		   n.TotalSeconds;
		   ProgressBarControl gv =
		   Owner.progressBar;
		   string id =
		   ZennoDor.Classes.GlobalSettings.CommonFields.str_KBSec;
		   var p =
		   f / 1024;
		   gv.ToolTip =
		   string.Format(id,
						 p.ToString(ResourceStrings.DecryptString("", 57522),
									CultureInfo.InvariantCulture));
		   // With no measurable rate, the method returns before touching the status label, which
		   // keeps its previous text.
		   if (f <=
		   0)
		   {
			  return;
		   }

		   var g =
		   TimeSpan.FromSeconds((Owner.progressBar.Properties.Maximum -
								 e) /
		                        f);
		   Owner.statusLabel.Text =
		   g.TotalSeconds >
		   0
			  ? string.
			    Format(ZennoDor.Classes.GlobalSettings.CommonFields.str_Remaining,
					   TimeSpanFormatter.ToDurationText(g))
			  : string.Empty;
		}

	 }

	 private sealed class SchemeOpener
	 {
		public List<SchemeOpeningResult> Schemes;
		public SyncWithServer Owner;
		/// <summary>
		/// Hides and closes the form, then refreshes the local scheme list. It prompts only when
		/// exactly one scheme was loaded and that scheme's GUID is among the included schemes, and
		/// it opens the scheme in default mode only if the user answers Yes.
		/// </summary>
		internal void OpenSchemeAfterSync()
		{
		   var e =
		   new
		   SchemeGuidMatcher();
		   Owner.Hide();
		   Owner.Close();
		   AppBootstrap.AppSettings.RefreshLocalSchemesList();
		   if (Schemes.Count !=
		   1)
		   {
			  return;
		   }

		   e.SchemeGuid =
		   Schemes[0].SchemeStore.GUID;
		   AGScheme f =
		   AppBootstrap.AppSettings.includedSchemes.FirstOrDefault(e.MatchesSchemeGuid);
		   if (f ==
		   null)
		   {
			  return;
		   }

		   var p =
		   DialogResult.Yes;
		   var r =
		   MessageBoxButtons.YesNo;
		   var s =
		   XtraMessageBox.Show(Owner,
							   Owner.str_OpenSchemeQuestion
							   +
							   ResourceStrings.DecryptString("", 61605) +
							   f.Name +
							   ResourceStrings.DecryptString("", 61880),
							   Owner.str_FileLoaded, r);
		   if (s !=
		   p)
		   {
			  return;
		   }

		   AppBootstrap.OpenScheme(f.GUID, LoadMode.Default, null);
		}

	 }

	 /// <summary>
	 /// Links a downloaded file entry to the opener, so FileWriteItem can reach the owner form
	 /// through Matcher.Opener.Owner.
	 /// </summary>
	 private sealed class DownloadedFileMatcher
	 {
		public GetFileItem FileItem;
		public SyncWithServer.SchemeOpener Opener;
		internal bool MatchesFileName(SyncFileItem e) => e.ServerFullName == FileItem.FileName;
	 }

	 private sealed class FileWriteItem
	 {
		public string FileName;
		public SyncWithServer.DownloadedFileMatcher Matcher;
		/// <summary>
		/// Writes to the application-wide progress bar, not the form's own bar, and shows only the
		/// file-name part of the path.
		/// </summary>
		internal void ShowUnpackingStatus()
		{
		   AppBootstrap.AppSettings.progressBar.Text =
		   Matcher.Opener.Owner.str_FileUnpacking + Path.GetFileName(FileName);
		}

	 }

	 private sealed class SchemeGuidMatcher
	 {
		public Guid SchemeGuid;
		internal bool MatchesSchemeGuid(AGScheme e) => e.GUID == SchemeGuid;
	 }

	 private sealed class DownloadErrorInfo
	 {
		public DataLoaderException ServerError;
		/// <summary>
		/// Value must hold a boxed ServerErrorCode or its underlying integer; otherwise unboxing
		/// throws InvalidCastException.
		/// </summary>
		internal bool MatchesErrorCode(LookUpEditItem e) => (ServerErrorCode)e.Value == ServerError.ErrorCode;
	 }

	 private sealed class LookUpErrorDisplay
	 {
		public LookUpEditItem LookUpItem;
		public SyncWithServer.DownloadErrorInfo ErrorMatcher;
		/// <summary>
		/// Shows the matching lookup entry's display text when one was found, and otherwise falls
		/// back to the server's exception message.
		/// </summary>
		internal void ShowLookUpError() => XtraMessageBox.Show(((LookUpItem == null ? 0 : 1) != 0 ? LookUpItem.Display : ErrorMatcher.ServerError.Message));
	 }

	 private sealed class AggregateErrorItem
	 {
		public Exception Error;
		internal void ShowMessage() => XtraMessageBox.Show(Error.Message);
	 }

	 private sealed class ExceptionItem
	 {
		public Exception Failure;
		internal void ShowFailureMessage() => XtraMessageBox.Show(Failure.Message);
	 }

	 private sealed class FileSyncState
	 {
		public SyncWithServer Owner;
		public SchemaOperationResult Result;
		public ServerSchemaEnumResult EnumResult;
		/// <summary>
		/// Uses the server's msg when it is present and non-empty, and otherwise the generic
		/// invalid-response text; either one is formatted into str_Error.
		/// </summary>
		internal void ShowSchemaResultError() => XtraMessageBox.Show(UserLookAndFeel.Default,
												   string.
												   Format(Owner.str_Error,
														  (Result !=
														   null &&
														   (!string.
															IsNullOrEmpty(Result.
																		  msg)))
														     ? Result.msg
														     : Owner.
														     str_InvalidResponse));
		internal void ShowInvalidResponse() => XtraMessageBox.Show(UserLookAndFeel.Default,
												   string.
												   Format(Owner.str_Error,
														  Owner.
														  str_InvalidResponse));
		/// <summary>
		/// Converts the server's maps into downloadCandidates and its schemas into moduleFiles, and
		/// empties mapFiles and deleteCandidates. Both arrays in EnumResult must be non-null for
		/// the Select calls, and the recent-connection list is updated only after the lists are
		/// set.
		/// </summary>
		internal void ApplyServerItems()
		{
		   FileList i =
		   Owner.downloadCandidates;
		   ServerMapItem[] n =
		   EnumResult.Maps;
		   var r =
		   DelegateCache.MapItemConverter ?? (DelegateCache.MapItemConverter = DelegateCache.Instance.CreateFromMap);
		   var s =
		   n.Select(r).ToArray();
		   i.FileItems =
		   s;
		   FileList x =
		   Owner.moduleFiles;
		   ServerSchemaItem[] y =
		   EnumResult.Schemas;
		   var bs =
		   DelegateCache.SchemaItemConverter ?? (DelegateCache.SchemaItemConverter = DelegateCache.Instance.CreateFromSchema);
		   var ct =
		   y.Select(bs).ToArray();
		   x.FileItems =
		   ct;
		   Owner.mapFiles.FileItems =
		   new
		   SyncFileItem[0];
		   Owner.deleteCandidates.FileItems =
		   new
		   SyncFileItem[0];
		   Owner.UpdateRecentConnections();
		}

	 }

	 private sealed class MruHostMatcher
	 {
		public AddingMRUItemEventArgs Args;
		/// <summary>
		/// Casts the MRU item to string, so a host matches only on exact, case-sensitive equality.
		/// </summary>
		internal bool MatchesMruHost(RecentConnectionInfo e) => (string)Args.Item == e.Host;
	 }

	 private sealed class HostFilterState
	 {
		public string TargetHost;
		internal bool MatchesHost(RecentConnectionInfo e) => e.Host == TargetHost;
	 }

	 private sealed class ConnectionFormState
	 {
		public string ConnectionHost;
		public string ConnectionLogin;
		public bool ConnectionIsWeb;
		internal bool MatchesConnection(RecentConnectionInfo e)
		{
		   return
		   e.Host == ConnectionHost && e.Login == ConnectionLogin && e.IsWeb == ConnectionIsWeb;
		}

	 }

	 /// <summary>
	 /// Loads a scheme from the captured storage by that scheme's GUID.
	 /// </summary>
	 private sealed class SchemeLoadState
	 {
		public ISchemeStorage Storage;
		internal SchemeOpeningResult LoadScheme(AGScheme e) => Storage.Load(e.GUID);
	 }

  }

}
