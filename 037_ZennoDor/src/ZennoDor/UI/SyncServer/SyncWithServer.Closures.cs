/*
 * Holds helpers for the server sync dialog. Grid cell-change handlers route each sync mode into
 * one shared button-state update, and a web client applies a short request timeout. Small
 * state-holder classes carry captured values into predicates and callbacks: matchers by host,
 * login, GUID or file name; error popups; progress reporting; enabling controls for online state;
 * and offering to open a scheme after a sync. DelegateCache keeps one shared instance whose
 * methods are cached lazily in static delegate fields. The progress and opener classes act on the
 * owning form through its fields, so they only work while that form exists.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.Controls;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
		/// <summary>
		/// Resolved once, when the type initializes, through ResourceStrings.Decrypt. It is a
		/// static field rather than a constant, so code elsewhere in the class can reassign it at
		/// runtime.
		/// </summary>
		internal static string ServerBaseUrl = global::ResourceStrings.Decrypt("", 57773);

		/// <summary>
		/// Six strings resolved through ResourceStrings.Decrypt during type initialization. The
		/// array is readonly, but its elements can still be written.
		/// </summary>
		private static readonly string[] presetNames = new string[]
		{
			global::ResourceStrings.Decrypt("", 58506),
			global::ResourceStrings.Decrypt("", 63517),
			global::ResourceStrings.Decrypt("", 63628),
			global::ResourceStrings.Decrypt("", 59598),
			global::ResourceStrings.Decrypt("", 58557),
			global::ResourceStrings.Decrypt("", 62886)
		};

		/// <summary>
		/// Each of the four cell-change handlers differs only in the SyncMode it passes on. All
		/// their grids therefore share one routine for recomputing whether syncing is possible.
		/// </summary>
		private void OnPassiveSyncCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.UpdateSyncButtonState(sender, e, SyncWithServer.SyncMode.PassiveSync);
		}

		private void OnMapSyncCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.UpdateSyncButtonState(sender, e, SyncWithServer.SyncMode.MapSync);
		}

		private void OnReportSyncCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.UpdateSyncButtonState(sender, e, SyncWithServer.SyncMode.ReportSync);
		}

		private void OnSchemeSyncCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.UpdateSyncButtonState(sender, e, SyncWithServer.SyncMode.SchemeSync);
		}

		/// <summary>
		/// The position is reset before hiding, so the next time the bar is shown it starts empty
		/// rather than at the last transfer's value.
		/// </summary>
		private void ResetProgressBar()
		{
			this.eww.Position = 0;
			this.eww.Visible = false;
		}

		/// <summary>
		/// Assumes ewc is non-null and its Module implements IReporter. Otherwise the `as` cast
		/// yields null and the call throws.
		/// </summary>
		private void ReloadReportTemplates()
		{
			(this.ewc.Module as IReporter).TemplateDirectoryReload();
		}

		/// <summary>
		/// Compares a saved connection against the live editor state: the text of exq and exr and
		/// the checked state of exm. All three must match exactly, and the string comparison is
		/// case-sensitive.
		/// </summary>
		private bool MatchesCurrentConnection(RecentConnectionInfo e)
		{
			return e.Host == this.exq.Text && e.Login == this.exr.Text && e.IsWeb == this.exm.Checked;
		}

		private class WebUploader : WebClient
		{
			protected override WebRequest GetWebRequest(Uri e)
			{
				WebRequest webRequest = base.GetWebRequest(e);
				// The timeout is in milliseconds, so each request made through this client is
				// limited to 3 seconds.
				webRequest.Timeout = 3000;
				return webRequest;
			}
		}

		/// <summary>
		/// The static delegate fields start null. Each one is filled on first use with a method of
		/// Instance using the `??` pattern, as ReportProgress does for LocalVersionOf, and then
		/// reused.
		/// </summary>
		[Serializable]
		private sealed class DelegateCache
		{
			public static readonly SyncWithServer.DelegateCache Instance = new SyncWithServer.DelegateCache();

			public static Func<InstalledModule, bool> ModuleIsReporter;

			public static Func<RecentConnectionInfo, string> ConnectionHost;

			public static Func<SyncFileItem, bool> IsItemChecked;

			public static Func<SyncFileItem, bool> IsItemSelected;

			public static Func<SyncFileItem, bool> IsItemMarked;

			public static Func<SyncFileItem, bool> IsItemIncluded;

			public static Func<SyncFileItem, bool> IsItemPending;

			public static Func<SyncFileItem, bool> IsItemQueued;
			
			public static Func<SyncFileItem, IEnumerable<SyncFileItem>> LinkedFilesOf;
			
			public static Func<SyncFileItem, int> ServerLengthOf;

			public static Func<SyncFileItem, ResponseFileItem> ResponseItemSelector;

			public static Func<SyncFileItem, int> LocalVersionOf;

			public static Func<SchemeOpeningResult, bool> SchemeIsCurrent;

			public static Func<string, string, string> TwoLineJoiner;

			public static Func<SyncFileItem, bool> IsItemAvailable;

			public static Func<SyncFileItem, string> ItemDisplayName;

			public static Func<SyncFileItem, bool> IsSchemeFile;

			public static Func<SyncFileItem, string> ItemSchemaName;

			public static Func<SyncFileItem, bool> IsItemEnabled;
			
			public static Func<ServerMapItem, SyncFileItem> MapItemConverter;
			
			public static Func<ServerSchemaItem, SyncFileItem> SchemaItemConverter;

			public static Func<SyncFileItem, bool> IsItemVisible;
			
			public static Func<SyncFileItem, string> ItemOwnerText;

			public static Func<SyncFileItem, bool> IsItemReadOnly;
			
			public static Func<SyncFileItem, bool> IsItemLocked;
			
			public static Func<SyncFileItem, string> ItemUidText;

			public static Func<SyncFileItem, bool> IsReportEntry;

			public static Func<SyncFileItem, string> ItemSchemaText;

			public static Func<string, UserItem> UserItemConverter;

			public static Func<RecentConnectionInfo, string> ConnectionLogin;

			internal bool IsReporterModule(InstalledModule e)
			{
				return e.Module is IReporter;
			}

			internal string GetHost(RecentConnectionInfo e)
			{
				return e.Host;
			}

			internal bool IsChecked(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsChecked2(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsChecked3(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsChecked4(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsChecked5(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsChecked6(SyncFileItem e)
			{
				return e.IsChecked;
			}

			/// <summary>
			/// Places the item itself before its linked files. Union drops duplicates, so an item
			/// that also appears among its own linked files is yielded only once.
			/// </summary>
			internal IEnumerable<SyncFileItem> LinkedItemsWithSelf(SyncFileItem e)
			{
				return new SyncFileItem[]
				{
					e
				}.Union(e.LinkedFiles);
			}

			/// <summary>
			/// A missing server length counts as 0, so summing over items never fails on a null.
			/// </summary>
			internal int ServerLength(SyncFileItem e)
			{
				int? serverLength = e.ServerLength;
				return (!serverLength.HasValue) ? 0 : serverLength.GetValueOrDefault();
			}

			/// <summary>
			/// Copies only the server path and owner. Nothing else from the item reaches the
			/// response entry.
			/// </summary>
			internal ResponseFileItem BuildResponseItem(SyncFileItem e)
			{
				return new ResponseFileItem
				{
					FileName = e.ServerFullName, 
					User = e.Owner
				};
			}

			/// <summary>
			/// Returns sortIndex. ReportProgress sums this value over all files to set the bar
			/// position.
			/// </summary>
			internal int LocalVersion(SyncFileItem e)
			{
				return e.sortIndex;
			}

			/// <summary>
			/// Tells whether an opened scheme is the one currently active in the app settings, by
			/// GUID.
			/// </summary>
			internal bool IsCurrentScheme(SchemeOpeningResult e)
			{
				return e.SchemeStore.GUID == global::AppBootstrap.Settings.CurrentScheme.GUID;
			}

			/// <summary>
			/// For example, "a" and "b" give "a", then Environment.NewLine, then "b". The separator
			/// depends on the platform.
			/// </summary>
			internal string JoinWithNewLine(string e, string f)
			{
				return e + Environment.NewLine + f;
			}

			internal bool IsChecked7(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal string VersionText(SyncFileItem e)
			{
				return e.itemId.ToString();
			}

			internal bool IsChecked8(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal string SchemaNameOf(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal bool IsChecked9(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal SyncFileItem ToSyncMapItem(ServerMapItem e)
			{
				return new SyncFileItem(e);
			}

			/// <summary>
			/// The constructor's result is then given the schema UID as itemId, the same rule
			/// ApplyEnumResults applies to schema lists.
			/// </summary>
			internal SyncFileItem ToSyncSchemaItem(ServerSchemaItem e)
			{
				return new SyncFileItem(e)
				{
					itemId = e.UID
				};
			}

			internal bool IsSchemeItem(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Scheme;
			}

			internal string SchemaLabel(SyncFileItem e)
			{
				return e.SchemaName;
			}

			/// <summary>
			/// The comparison uses EndsWith with a decrypted suffix. EndsWith(string) compares
			/// according to the current culture.
			/// </summary>
			internal bool HasSuffixMatch(SyncFileItem e)
			{
				return e.ServerFullName.EndsWith(global::ResourceStrings.Decrypt("", 61955));
			}

			internal bool IsMapItem(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Map;
			}

			internal string SchemaTitle(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal bool IsReportItem(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Report;
			}

			internal string SchemaCaption(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal UserItem ToUserItem(string e)
			{
				return new UserItem(e);
			}

			internal string GetLogin(RecentConnectionInfo e)
			{
				return e.Login;
			}
		}

		private sealed class CellChangeState
		{
			public CellValueChangedEventArgs CellEvent;

			/// <summary>
			/// The item argument is ignored. Only the row handle is compared with the changed
			/// cell's row, so the result is true for every row except the one that changed.
			/// </summary>
			internal bool IsOtherRow(SyncFileItem e, int f)
			{
				return f != this.CellEvent.RowHandle;
			}
		}

		private sealed class ControlStateUpdater
		{
			public SyncWithServer Owner;

			public bool Online;

			/// <summary>
			/// The chained assignment sets both exr and exp to Online. portSpin, exq and
			/// loginDropDown then copy that value. The scheme group also requires that the local
			/// server is not in use, and the task group also requires a non-null ewc.
			/// </summary>
			internal void UpdateControlStates()
			{
				bool flag;
				this.Owner.exr.Enabled = (flag = (this.Owner.exp.Enabled = this.Online));
				this.Owner.portSpin.Enabled = flag;
				this.Owner.exq.Enabled = flag;
				this.Owner.loginDropDown.Enabled = flag;
				this.Owner.deviceGroup.Enabled = this.Online;
				this.Owner.geoFenceGroup.Enabled = this.Online;
				this.Owner.schemeGroup.Enabled = (!this.Owner.useLocalServer && this.Online);
				this.Owner.taskGroup.Enabled = (this.Online && this.Owner.ewc != null);
			}
		}

		private sealed class SyncContext
		{
			public SyncWithServer Owner;

			public SyncFileItem[] SyncFiles;

			/// <summary>
			/// Arguments f and n are ignored. Only e, g and i are forwarded to eyk, together with
			/// the captured SyncFiles.
			/// </summary>
			internal bool RunSyncStep(string e, int f, int g, int i, object n)
			{
				return this.Owner.eyk(e, g, i, this.SyncFiles);
			}

			/// <summary>
			/// Passes the finished download task on with the same file array that was captured when
			/// the sync started.
			/// </summary>
			internal void OnFetchCompleted(Task<IEnumerable<GetFileItem>> e)
			{
				this.Owner.OnFilesDownloaded(e, this.SyncFiles);
			}
		}

		private sealed class ProgressReporter
		{
			public string TargetPath;

			public SyncWithServer Owner;

			public SyncFileItem[] SyncFiles;

			internal bool MatchesTarget(SyncFileItem e)
			{
				return e.ServerFullName == this.TargetPath;
			}

			/// <summary>
			/// For example, a sum of 51200 after 10 s gives a rate of 5120 per second, which the
			/// tooltip shows divided by 1024. With a maximum of 102400, the remaining time is
			/// (102400 - 51200) / 5120 = 10 s.
			/// </summary>
			internal void ReportProgress()
			{
				this.Owner.eww.Text = this.TargetPath;
				Func<SyncFileItem, int> num = SyncWithServer.DelegateCache.LocalVersionOf ?? (SyncWithServer.DelegateCache.LocalVersionOf = new Func<SyncFileItem, int>(SyncWithServer.DelegateCache.Instance.LocalVersion));
				int num2 = this.SyncFiles.Sum(num);
				this.Owner.eww.Position = num2;
				DateTime now = DateTime.Now;
				TimeSpan t = now.Subtract(this.Owner.lastSyncTime);
				double num3 = (double)num2 / t.TotalSeconds;
				this.Owner.eww.ToolTip = string.Format(GlobalSettings.CommonFields.str_KBSec, (num3 / 1024.0).ToString(global::ResourceStrings.Decrypt("", 62718), CultureInfo.InvariantCulture));
				// A rate that is zero or negative stops here, before the remaining-time division,
				// and leaves the status label unchanged.
				if (num3 <= 0.0)
				{
					return;
				}
				TimeSpan timeSpan = TimeSpan.FromSeconds((double)(this.Owner.eww.Properties.Maximum - num2) / num3);
				// The check reads the Seconds component, not TotalSeconds. A span whose seconds
				// component is zero clears the label.
				this.Owner.statusLabel.Text = ((timeSpan.Seconds > 0) ? string.Format(GlobalSettings.CommonFields.str_Remaining, global::TimeSpanExtensions.FormatShort(timeSpan)) : string.Empty);
			}
		}

		private sealed class SyncResult2
		{
			public List<SchemeOpeningResult> OpenResults;

			public SyncWithServer Owner;

			/// <summary>
			/// The dialog is hidden and closed, and the local scheme list is refreshed, before any
			/// check. The prompt only appears when exactly one scheme was opened and that scheme is
			/// found in includedSchemes by GUID. Loading starts only after the user answers Yes.
			/// </summary>
			internal void OpenSchemes()
			{
				SyncWithServer.SchemeGuidMatcher matcher = new SyncWithServer.SchemeGuidMatcher();
				this.Owner.Hide();
				this.Owner.Close();
				global::AppBootstrap.Settings.RefreshLocalSchemesList();
				if (this.OpenResults.Count != 1)
				{
					return;
				}
				matcher.SchemeGuid = this.OpenResults[0].SchemeStore.GUID;
				AGScheme aGScheme = global::AppBootstrap.Settings.includedSchemes.FirstOrDefault(new Func<AGScheme, bool>(matcher.MatchesSchemeGuid));
				if (aGScheme == null)
				{
					return;
				}
				if (XtraMessageBox.Show(this.Owner, string.Concat(this.Owner.str_OpenSchemeQuestion, global::ResourceStrings.Decrypt("", 60590), aGScheme.Name, global::ResourceStrings.Decrypt("", 58627)), this.Owner.str_FileLoaded, MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
				global::AppBootstrap.LoadSchemeAsync(aGScheme.GUID, default(SchemeLoadMode), null);
			}
		}

		private sealed class FileJob
		{
			public GetFileItem FileInfo;

			public SyncWithServer.SyncResult2 Opener;

			internal bool MatchesFile(SyncFileItem e)
			{
				return e.ServerFullName == this.FileInfo.FileName;
			}
		}

		private sealed class FileTarget2
		{
			public string FileName;

			public SyncWithServer.FileJob Matcher;

			/// <summary>
			/// Shows the unpacking prefix followed by only the file name. For example,
			/// "maps/x/a.zip" is shown as "a.zip". The prefix is reached through the Matcher,
			/// Opener and Owner links, so all of them must be set.
			/// </summary>
			internal void ShowUnpacking()
			{
				global::AppBootstrap.Settings.progressBar.Text = this.Matcher.Opener.Owner.str_FileUnpacking + Path.GetFileName(this.FileName);
			}
		}

		private sealed class SchemeGuidMatcher
		{
			public Guid SchemeGuid;

			internal bool MatchesSchemeGuid(AGScheme e)
			{
				return e.GUID == this.SchemeGuid;
			}
		}

		private sealed class DataLoaderErrorState
		{
			public DataLoaderException Exception;

			/// <summary>
			/// Unboxes the lookup item's Value as ServerErrorCode and compares it with the
			/// exception's code to find that code's display text.
			/// </summary>
			internal bool MatchesErrorCode(LookUpEditItem e)
			{
				return (ServerErrorCode)e.Value == this.Exception.ErrorCode;
			}
		}

		private sealed class ErrorState
		{
			public LookUpEditItem LookUpItem;

			public SyncWithServer.DataLoaderErrorState ErrorHandler;

			internal void ShowError()
			{
				// Prefers the lookup entry's display text. The raw exception message is used only
				// when no entry matched.
				XtraMessageBox.Show((this.LookUpItem == null) ? this.ErrorHandler.Exception.Message : this.LookUpItem.Display);
			}
		}

		private sealed class AggregateErrorItem
		{
			public Exception Error;

			internal void ShowErrorMessage()
			{
				XtraMessageBox.Show(this.Error.Message);
			}
		}

		private sealed class GeneralErrorState
		{
			public Exception Fault;

			internal void ShowFaultMessage()
			{
				XtraMessageBox.Show(this.Fault.Message);
			}
		}

		private sealed class SchemeDownloadState
		{
			public SyncWithServer Owner;

			public SchemaOperationResult OperationResult;

			public ServerSchemaEnumResult EnumResult;

			internal void ShowOperationError()
			{
				UserLookAndFeel arg_69_0 = DevExpress.LookAndFeel.UserLookAndFeel.Default;
				string arg_69_1 = this.Owner.str_Error;
				object arg_69_2;
				// Falls back to the invalid-response text when there is no result or its message
				// is null or empty. The chosen text is inserted into the str_Error format.
				if (this.OperationResult == null || string.IsNullOrEmpty(this.OperationResult.msg))
				{
					arg_69_2 = this.Owner.str_InvalidResponse;
				}
				else
				{
					arg_69_2 = this.OperationResult.msg;
				}
				XtraMessageBox.Show(arg_69_0, string.Format(arg_69_1, arg_69_2));
			}

			internal void ShowInvalidResponse()
			{
				XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, string.Format(this.Owner.str_Error, this.Owner.str_InvalidResponse));
			}

			/// <summary>
			/// Remote maps fill remoteFiles, and schemas fill deviceFileList with itemId taken from
			/// each UID. The geofence and added lists become empty arrays rather than null. The
			/// connection is saved only after all four lists are assigned.
			/// </summary>
			internal void ApplyEnumResults()
			{
				this.Owner.remoteFiles.SyncFiles = (from map in this.EnumResult.Maps
				select new SyncFileItem(map)).ToArray<SyncFileItem>();
				this.Owner.deviceFileList.SyncFiles = (from schema in this.EnumResult.Schemas
				select new SyncFileItem(schema)
				{
					itemId 
					= schema.UID
				}).ToArray<SyncFileItem>();
				this.Owner.geoFenceFileList.SyncFiles = new SyncFileItem[0];
				this.Owner.addedFiles.SyncFiles = new SyncFileItem[0];
				this.Owner.SaveRecentConnection();
			}
		}

		private sealed class RecentItemState
		{
			public DevExpress.XtraEditors.Controls.AddingMRUItemEventArgs EventArgs;

			internal bool MatchesRecentHost(RecentConnectionInfo e)
			{
				// Casts the new list entry to string. An entry that is not a string throws, and a
				// null entry matches only a null host.
				return e.Host == (string)this.EventArgs.Item;
			}
		}

		private sealed class HostMatcher
		{
			public string Host;

			internal bool MatchesHost(RecentConnectionInfo e)
			{
				return e.Host == this.Host;
			}
		}

		private sealed class HostLoginMatcher
		{
			public string Host;

			public string Login;

			public bool IsWeb;

			/// <summary>
			/// Checks the same three keys as MatchesCurrentConnection, but against values captured
			/// when the matcher was built rather than against the live editors.
			/// </summary>
			internal bool MatchesHostLogin(RecentConnectionInfo e)
			{
				return e.Host == this.Host && e.Login == this.Login && e.IsWeb == this.IsWeb;
			}
		}

		private sealed class SchemeLoader
		{
			public ISchemeStorage Storage;

			internal SchemeOpeningResult LoadScheme(AGScheme e)
			{
				// Loads the scheme from the captured storage by the scheme's GUID alone.
				return this.Storage.Load(e.GUID);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private partial struct ProcessSyncState : IAsyncStateMachine
		{
			/// <summary>
			/// Holds the resume point of the async sync routine. The fields below keep its locals
			/// alive across each await, and awaiter holds the await that is still pending.
			/// </summary>
			public int state;

			public AsyncTaskMethodBuilder builder;

			public SyncWithServer owner;

			private string currentPath;

			private string[] firstNames;

			private string[] secondNames;

			private string[] thirdNames;

			private int index;

			private TaskAwaiter awaiter;
		}
	}
}
