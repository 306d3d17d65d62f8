/*
 * Shows scheme-update notifications and info/warning alerts for the main form, and holds small
 * helper classes whose fields carry captured state for callbacks. ShowInfoMessage and
 * ShowWarningMessage move themselves onto the UI thread when needed, close any open alerts, then
 * show one alert whose tag is the caller's Action<bool, int>. When an alert form loads,
 * OnAlertFormLoad2 moves the alert's caption and text into a SchemeUpdatedNotificationControl and
 * sizes the form to fit it. The control's Choise event goes to OnChoiceSelected, which closes the
 * alert and passes the user's result and mode to the tagged action. BarDelegates pairs static
 * delegate fields with a shared Instance whose methods filter and select modules, bars, captions
 * and dock panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DryIoc;
using global::BINParser;
using Microsoft.WindowsAPICodePack.Taskbar;
using MsgPack.Serialization;
using Newtonsoft.Json;
using NLog;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using Exception = System.Exception;
using System.Reflection;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		/// <summary>
		/// Read once per type load and shared by every form instance.
		/// </summary>
		private static readonly bool IsTaskbarSupported = TaskbarManager.IsPlatformSupported;

		/// <summary>
		/// Left 5, top 24, right 5, bottom 5, so Horizontal is 10 and Vertical is 29 in the sizing
		/// below.
		/// </summary>
		private static readonly Padding NotificationPadding = new Padding(5, 24, 5, 5);

		/// <summary>
		/// Alert forms take their content from this custom control. Caption and text are moved into
		/// it and then cleared on the alert, so the alert form itself keeps neither.
		/// </summary>
		private void OnAlertFormLoad2(object sender, AlertFormLoadEventArgs args)
		{
			global::ZennoDor.UI.Controls.SchemeUpdatedNotificationControl schemeUpdatedNotificationControl = new global::ZennoDor.UI.Controls.SchemeUpdatedNotificationControl();
			ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(schemeUpdatedNotificationControl);
			schemeUpdatedNotificationControl.Caption = args.AlertForm.Info.Caption;
			schemeUpdatedNotificationControl.Description = args.AlertForm.Info.Text;
			args.AlertForm.Info.Caption = default(string);
			args.AlertForm.Info.Text = default(string);
			// Sync is offered only when SyncCaption is null or empty.
			schemeUpdatedNotificationControl.CanSync = string.IsNullOrEmpty(SyncCaption);
			schemeUpdatedNotificationControl.Choise += new EventHandler(OnChoiceSelected);
			args.AlertForm.Controls.Add(schemeUpdatedNotificationControl);
			schemeUpdatedNotificationControl.Location = new Point(global::ZennoDor.UI.MainForm.NotificationPadding.Left, global::ZennoDor.UI.MainForm.NotificationPadding.Top);
			// The control is fitted to the alert's inner width. With a client width of 300 it is
			// measured at 290. If it then wants a height of 80, the form's client height becomes
			// 80 + 29 = 109.
			Size size = schemeUpdatedNotificationControl.GetPreferredSize(args.AlertForm.ClientSize.Width - global::ZennoDor.UI.MainForm.NotificationPadding.Horizontal);
			schemeUpdatedNotificationControl.Size = size;
			args.AlertForm.ClientSize = new Size(args.AlertForm.ClientSize.Width, size.Height + global::ZennoDor.UI.MainForm.NotificationPadding.Vertical);
		}

		/// <summary>
		/// MinSize width plus the 10 pixels of horizontal padding, e.g. 250 gives 260.
		/// </summary>
		private static int GetNotificationWidth(global::ZennoDor.UI.Controls.SchemeUpdatedNotificationControl control)
		{
			return control.MinSize.Width + global::ZennoDor.UI.MainForm.NotificationPadding.Horizontal;
		}

		/// <summary>
		/// Other senders are ignored. The callback runs only when the control sits in an AlertForm
		/// whose tag is an Action&lt;bool, int&gt;. The alert is closed before the callback runs.
		/// </summary>
		private void OnChoiceSelected(object sender, EventArgs args)
		{
			Action<bool, int> action = default(Action<bool, int>);
			global::ZennoDor.UI.Controls.SchemeUpdatedNotificationControl schemeUpdatedNotificationControl = sender as global::ZennoDor.UI.Controls.SchemeUpdatedNotificationControl;
			if (schemeUpdatedNotificationControl == null)
			{
				return;
			}
			AlertForm alertForm = schemeUpdatedNotificationControl.Parent as AlertForm;
			if (alertForm != null)
			{
				alertForm.Close();
				// The tag is the last argument given to Show in ShowInfoMessage or
				// ShowWarningMessage.
				action = alertForm.AlertInfo.Tag as Action<bool, int>;
			}
			if (action != null)
			{
				// Only DialogResult.OK counts as accepted. Any other result, including a
				// dismissal, passes false.
				bool value = schemeUpdatedNotificationControl.DialogResult == DialogResult.OK;
				int mode = schemeUpdatedNotificationControl.Mode;
				action(value, mode);
			}
		}

		/// <summary>
		/// From another thread, the arguments are packed into an AlertRequest and Invoke runs its
		/// ApplyChange on the UI thread, blocking the caller until it finishes. On the UI thread,
		/// open alerts are closed first so only one shows at a time. When the form cannot take
		/// focus nothing is shown, and completed is never called.
		/// </summary>
		private void ShowInfoMessage(string caption, string text, Action<bool, int> completed)
		{
			MainForm.AlertRequest request = new MainForm.AlertRequest();
			request.Owner = this;
			request.PrimaryText = caption;
			request.SecondaryText = text;
			request.Completed = completed;
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(request.ApplyChange));
				return;
			}
			ResetAlerts();
			if (base.CanFocus)
			{
				InfoAlert.Show(this, request.PrimaryText, request.SecondaryText, null, null, request.Completed);
			}
		}

		/// <summary>
		/// Same path as ShowInfoMessage, but the arguments are carried by a DeferredCallClosure and
		/// the warning alert control is used.
		/// </summary>
		private void ShowWarningMessage(string caption, string text, Action<bool, int> completed)
		{
			MainForm.DeferredCallClosure closure = new MainForm.DeferredCallClosure();
			closure.Owner = this;
			closure.PrimaryText = caption;
			closure.SecondaryText = text;
			closure.Completed = completed;
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(closure.ApplyDeferredChange));
				return;
			}
			ResetAlerts();
			if (base.CanFocus)
			{
				WarningAlert.Show(this, closure.PrimaryText, closure.SecondaryText, null, null, closure.Completed);
			}
		}

		/// <summary>
		/// Closes the warning alerts first and then the info alerts.
		/// </summary>
		internal void ResetAlerts()
		{
			CloseAlerts(WarningAlert);
			CloseAlerts(InfoAlert);
		}

		/// <summary>
		/// One-shot handler. It unsubscribes before clicking so later focus events do not click
		/// FirstFocusButton again.
		/// </summary>
		private void OnFirstFocus(object sender, EventArgs args)
		{
			base.GotFocus -= OnFirstFocus;
			FirstFocusButton.PerformClick();
		}

		/// <summary>
		/// Instance holds no state, so its methods act as plain functions. Several methods run the
		/// same test: HasCaptionItems, HasModuleItems and IsModuleLoaded all check CaptionItems for
		/// null.
		/// </summary>
		[Serializable]
		private sealed class BarDelegates
		{
			public static Func<InstalledModule, bool> ModuleWithItemsFilter;

			public static Func<InstalledModule, IEnumerable<global::ModuleCaption>> ModuleItemsSelector;

			public static Func<global::ModuleCaption, bool> ItemPresentFilter;

			public static Func<InstalledModule, bool> ModuleWithItemsFilterAlt;

			public static Func<InstalledModule, IEnumerable<global::ModuleCaption>> ModuleEntriesSelector;

			public static Func<global::ModuleCaption, bool> EntryPresentFilter;

			public static FormClosedEventHandler FormClosedHandler;

			public static Func<KeyValuePair<string, ServerSecurityInfo>, bool> SecurityHiddenFilter;

			public static Func<InstalledModule, Bar> ModuleBarSelector;

			public static Func<Bar, bool> BarPresentFilter;

			public static Func<InstalledModule, Bar> ModuleBarSelectorAlt;

			public static Func<Bar, bool> BarPresentFilterAlt;

			public static Func<Bar, BarDockStyle> BarDockStyleSelector;

			public static Func<Bar, int> BarDockRowSelector;

			public static Func<Bar, int> BarDockColumnSelector;

			public static Func<Bar, int> BarDockRowIndexSelector;

			public static Func<Bar, int> BarDockColIndexSelector;

			public static Comparison<Layout> LayoutCaptionComparer;

			public static Func<InstalledModule, bool> ModuleLoadedFilter;

			public static Func<global::ModuleCaption, bool> EntryAvailableFilter;

			public static Func<DockPanel, bool> DockFillFilter;

			public static readonly MainForm.BarDelegates Instance = new MainForm.BarDelegates();

			internal bool HasCaptionItems(InstalledModule module)
			{
				return module.CaptionItems != null;
			}

			internal IEnumerable<global::ModuleCaption> SelectModuleItems(InstalledModule module)
			{
				return module.CaptionItems;
			}

			internal bool IsEntryPresent(global::ModuleCaption caption)
			{
				return caption != null;
			}

			internal bool HasModuleItems(InstalledModule module)
			{
				return module.CaptionItems != null;
			}

			internal IEnumerable<global::ModuleCaption> SelectModuleEntries(InstalledModule module)
			{
				return module.CaptionItems;
			}

			internal bool IsEntryNonNull(global::ModuleCaption caption)
			{
				return caption != null;
			}

			/// <summary>
			/// Drops the static reference to the constructor window once it has closed.
			/// </summary>
			internal void ResetFormClosed(object sender, FormClosedEventArgs args)
			{
				global::AppBootstrap.ConstructorWindow = null;
			}

			/// <summary>
			/// True for entries whose showSecurity flag is false.
			/// </summary>
			internal bool IsSecurityHidden(KeyValuePair<string, ServerSecurityInfo> pair)
			{
				return !pair.Value.showSecurity;
			}

			internal Bar SelectModuleBar(InstalledModule module)
			{
				return module.ModuleBar;
			}

			internal bool IsBarPresent(Bar bar)
			{
				return bar != null;
			}

			internal Bar SelectModuleBarAlt(InstalledModule module)
			{
				return module.ModuleBar;
			}

			internal bool IsBarNonNull(Bar bar)
			{
				return bar != null;
			}

			internal BarDockStyle GetBarDockStyle(Bar bar)
			{
				return bar.DockStyle;
			}

			internal int GetBarDockRow(Bar bar)
			{
				return bar.DockRow;
			}

			internal int GetBarDockColumn(Bar bar)
			{
				return bar.DockCol;
			}

			/// <summary>
			/// Returns DockRow, the same value as GetBarDockRow. GetBarDockColIndex likewise
			/// matches GetBarDockColumn.
			/// </summary>
			internal int GetBarDockRowIndex(Bar bar)
			{
				return bar.DockRow;
			}

			internal int GetBarDockColIndex(Bar bar)
			{
				return bar.DockCol;
			}

			/// <summary>
			/// Culture-sensitive compare of individual captions. Used as a Comparison, it sorts
			/// layouts in ascending caption order.
			/// </summary>
			internal int CompareLayoutCaptions(Layout first, Layout second)
			{
				return string.Compare(first.LayoutCaption.IndividualCaption, second.LayoutCaption.IndividualCaption, StringComparison.CurrentCulture);
			}

			internal bool IsModuleLoaded(InstalledModule module)
			{
				return module.CaptionItems != null;
			}

			internal bool IsEntryAvailable(global::ModuleCaption caption)
			{
				return caption != null;
			}

			internal bool IsDockFill(DockPanel panel)
			{
				return panel.Dock == DockingStyle.Fill;
			}
		}

		/// <summary>
		/// Continuation target for a task. It focuses the first link of clearEditItem and then the
		/// editor, so the editor ends up with focus. The task argument is not read.
		/// </summary>
		private sealed class EditFocusContext
		{
			public MainForm Owner;

			public ButtonEdit Editor;

			internal void FocusControlsOnCompleted(Task task)
			{
				Owner.clearEditItem.Links[0].Focus();
				Editor.Focus();
			}
		}

		/// <summary>
		/// Holds ShowPopup's arguments so the call can run later as a parameterless Action.
		/// </summary>
		private sealed class PopupClosure
		{
			public MainForm Owner;

			public string Caption;

			public string Description;

			public Image Icon;

			public object Tag;

			internal void ShowPopup2()
			{
				Owner.ShowPopup(Caption, Description, Icon, Tag);
			}
		}

		/// <summary>
		/// Carries the argument for CloseSearchUpdatesPopup into a parameterless call.
		/// </summary>
		private sealed class RefreshClosure
		{
			public MainForm Owner;

			public object Argument;

			internal void RefreshOwner()
			{
				Owner.CloseSearchUpdatesPopup(Argument);
			}
		}

		private sealed class ClassicPanelMatcher
		{
			public global::ModuleCaption Module;

			/// <summary>
			/// A panel store matches only when both the module name and the module index are equal.
			/// </summary>
			internal bool MatchesPanel(ClassicPanelStore store)
			{
				return store.moduleName == Module.OwnerModule.Name && store.index == Module.ModuleIndex;
			}
		}

		private sealed class CaptionMatcher
		{
			public Layout Layout;

			/// <summary>
			/// String == compares ordinally, and two null captions count as equal.
			/// </summary>
			internal bool HasSameCaption(Layout layout)
			{
				return layout.LayoutCaption.IndividualCaption == Layout.LayoutCaption.IndividualCaption;
			}
		}

		private sealed class CaptionTextMatcher
		{
			public string Caption;

			internal bool HasCaption(Layout layout)
			{
				// Unlike ==, this throws NullReferenceException if the layout's caption is null.
				return layout.LayoutCaption.IndividualCaption.Equals(Caption);
			}
		}

		private sealed class SchemeIdMatcher
		{
			public Guid SchemeId;

			/// <summary>
			/// Matches a scheme by its GUID.
			/// </summary>
			internal bool HasSchemeId(AGScheme scheme)
			{
				return scheme.GUID == SchemeId;
			}
		}

		private sealed class StoreCaptionMatcher
		{
			public StoreMultiCaption Caption;

			internal bool HasMatchingCaption(Layout layout)
			{
				return layout.LayoutCaption.IndividualCaption == Caption.IndividualCaption;
			}
		}

		/// <summary>
		/// Carries the flag for CheckForSchemeUpdates into a parameterless call.
		/// </summary>
		private sealed class StateClosure
		{
			public MainForm Owner;

			public bool Visible;

			internal void ApplyVisible()
			{
				Owner.CheckForSchemeUpdates(Visible);
			}
		}

		/// <summary>
		/// Carries the flag for EnableMainForm into a parameterless call.
		/// </summary>
		private sealed class ValueClosure
		{
			public MainForm Owner;

			public bool Enabled;

			internal void ApplyEnabled()
			{
				Owner.EnableMainForm(Enabled);
			}
		}

		/// <summary>
		/// One scheme, synchronizer and loader are shared by the match predicate and both click
		/// handlers. Synchronize calls SynchronizeScheme, while Load calls
		/// StartSchemeSynchronization.
		/// </summary>
		private sealed class SchemeSyncContext
		{
			public AGScheme Scheme;

			public SchemesSynchronizer Synchronizer;

			public MainForm Owner;

			public ISchemeLoader Loader;

			internal bool MatchesScheme(SchemeInfo info)
			{
				return info.Id == Scheme.GUID;
			}

			internal void OnSynchronizeClick(object sender, ItemClickEventArgs args)
			{
				Owner.SynchronizeScheme(Synchronizer, Loader);
			}

			internal void OnLoadClick(object sender, ItemClickEventArgs args)
			{
				Owner.StartSchemeSynchronization(Synchronizer, Loader);
			}

			/// <summary>
			/// async void, so callers cannot await the scheme opening or observe its exceptions. It
			/// opens the synchronizer's scheme from the server.
			/// </summary>
			internal async void LoadScheme()
			{
				await global::AppBootstrap.OpenScheme(Synchronizer.SchemeGuid, global::LoadMode.Server, null);
			}
		}

		private sealed partial class DownloadClosure
		{
			public MainForm Owner;

			public SchemesSynchronizer Synchronizer;

			public ISchemeLoader Loader;

			public Action Callback;
		}
	}
}
