/*
 * Partial main-form logic for the docked toolbars, the status bar, window captions, full-screen
 * mode and the classic module menu, plus click handlers that open dialogs. refreshDragControlBars
 * collects every visible module bar and the form's own control bar, finds neighbours in the same
 * dock row that touch or overlap, and pushes each one along so it starts where the previous one
 * ends. saveClassicControl and restoreClassicMenu form a pair through
 * ClassicControlState.topPanels: the first records which module panels are checked in the classic
 * menu, and the second re-opens matching panels later. Several overrides finish by calling the
 * base implementation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.RemoteSupport;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.SyncServer;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DryIoc;
using GarraTix;

namespace ZennoDor.UI;
using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;

public partial class MainForm : CustomMainForm, IProgressStatus
{
	/// <summary>
	/// Syncs the drag option to the menu item and to every bar, then removes gaps and overlaps
	/// between neighbouring bars along each dock edge.
	/// </summary>
	internal override void refreshDragControlBars()
    {
	    var dragEnabled = dragBarsItem.Checked = PanelSettings.dragControlBars;
	    barManager.BeginUpdate();
	    // Each installed module is mapped to its bar by BarDelegates.Instance.SelectModuleBar, and
	    // modules without a bar (null) are dropped before the form's own controlBar is added.
	    var current = (from z in AppBootstrap.AppSettings.installedModules.Cast<InstalledModule>().Select(BarDelegates.Instance.SelectModuleBar) where z != null select z).ToList();
        current.Add(controlBar);
        var list = new List<Tuple<Bar, Bar>>();
        var list2 = new List<Tuple<Bar, Bar>>();
        var enumerator = current.GroupBy(y => y.DockStyle).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                var current2 = enumerator.Current;
                switch (current2.Key)
                {
                    case BarDockStyle.Top:
                    case BarDockStyle.Bottom:
                    {
                        // Bars on the same edge are split by DockRow and ordered by DockCol, so
                        // only bars that sit side by side in one row are compared.
                        var enumerator2 = current2.GroupBy(y => y.DockRow).GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                var current3 = enumerator2.Current;
                                var array = current3.OrderBy(y => y.DockCol).ToArray();
                                for (var i = 0; i + 1 < array.Length; i++)
                                {
                                    var bar = array[i];
                                    var next = array[i + 1];
                                    // A pair is recorded when the first bar's end reaches the next
                                    // bar's Offset. For example, with a computed start of 0, a
                                    // width of 120 and a next Offset of 100, 120 is not below 100,
                                    // so the pair is kept and the next bar later moves to 120.
                                    // ComputeHorizontalOffset receives the pairs found so far.
                                    if (ComputeHorizontalOffset(bar, list) + bar.Size.Width < next.Offset) continue;
                                    list.Add(new Tuple<Bar, Bar>(bar, next));
                                }
                            }

                            // This break leaves the switch only after every row on this edge has
                            // been processed.
                            break;
                        }
                        finally
                        {
                            enumerator2?.Dispose();
                        }
                    }
                    case BarDockStyle.Left:
                    case BarDockStyle.Right:
                    {
                        var enumerator2 = current2.GroupBy(y => y.DockRow).GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                var current3 = enumerator2.Current;
                                var array = current3.OrderBy(y => y.DockCol).ToArray();
                                for (var i = 0; i + 1 < array.Length; i++)
                                {
                                    var bar = array[i];
                                    var next = array[i + 1];
                                    // This is the vertical counterpart of the check above and uses
                                    // heights; its pairs go to list2.
                                    if (ComputeVerticalOffset(bar, list2) + bar.Size.Height < next.Offset)
                                    {
                                        continue;
                                    }

                                    list2.Add(new Tuple<Bar, Bar>(bar, next));
                                }
                            }

                            break;
                        }
                        finally
                        {
                            enumerator2?.Dispose();
                        }
                    }
                }
            }
        }
        finally
        {
            enumerator?.Dispose();
        }

        var enumerator3 = current.GetEnumerator();
        try
        {
            while (enumerator3.MoveNext())
            {
                // The drag border is set inside the BeginUpdate/EndUpdate batch, so the bar
                // manager applies all of these changes together.
                enumerator3.Current.OptionsBar.DrawDragBorder = dragEnabled;
            }
        }
        finally
        {
            enumerator3.Dispose();
        }

        barManager.EndUpdate();
        // Offsets are assigned after EndUpdate, in the order the pairs were recorded. In a chain
        // A→B→C, C is therefore placed from B's already-updated Offset.
        var enumerator4 = list.GetEnumerator();
        try
        {
            while (enumerator4.MoveNext())
            {
                var current4 = enumerator4.Current;
                var source = current4.Item1;
                var target = current4.Item2;
                target.Offset = source.Offset + source.Size.Width;
            }
        }
        finally
        {
            enumerator4.Dispose();
        }

        var enumerator5 = list2.GetEnumerator();
        try
        {
            while (enumerator5.MoveNext())
            {
                var current5 = enumerator5.Current;
                var source = current5.Item1;
                var target = current5.Item2;
                target.Offset = source.Offset + source.Size.Height;
            }
        }
        finally
        {
            enumerator5.Dispose();
        }

        base.refreshDragControlBars();
	}

	internal override void refreshShowStatusBar()
	{
		// The status-bar setting drives both the check state of debugModeCheckItem and the
		// visibility of statusBar.
		debugModeCheckItem.Checked = PanelSettings.showStatusBar;
		statusBar.Visible = PanelSettings.showStatusBar;
		base.refreshShowStatusBar();
	}

	/// <summary>
	/// The getter returns a new BarStore snapshot on every read, so changing it does not move the
	/// bar. Setting null puts the bar back at the top, at column, row and offset 0.
	/// </summary>
	internal BarStore ControlBarLayout
	{
		get
		{
			return new BarStore
			{
				DockStyle = controlBar.DockStyle,
				DockCol = controlBar.DockCol,
				DockRow = controlBar.DockRow,
				Offset = controlBar.Offset
			};
		}
		set
		{
			var store = value;
			if (store == null)
			{
				controlBar.DockStyle = BarDockStyle.Top;
				controlBar.DockCol = 0;
				controlBar.DockRow = 0;
				controlBar.Offset = 0;
			}
			else
			{
				controlBar.DockStyle = value.DockStyle;
				controlBar.DockCol = value.DockCol;
				controlBar.DockRow = value.DockRow;
				controlBar.Offset = value.Offset;
			}
		}
	}

	private void OpenSyncWithServer(object sender, ItemClickEventArgs e)
	{
		// The using block disposes the dialog once its modal session ends.
		using (var customForm = new SyncWithServer())
		{
			customForm.TranslateForm();
			customForm.ShowDialog(this);
		}
	}

	private void OpenSchemesManager(object sender, ItemClickEventArgs e)
	{
		using (var customForm = new SchemesManagerForm())
		{
			customForm.TranslateForm();
			customForm.ShowDialog(this);
		}
	}

	private void OpenUserRightsManager(object sender, ItemClickEventArgs e)
	{
		// The form is shown modeless and owned by this form. It is not disposed here.
		var form = new SchemeUserRightsManagerForm();
		form.TranslateForm();
		form.Show(this);
	}

	internal override void ShowPopup(string e, string f, PopupType g = PopupType.Info, object i = null)
	{
		// Maps the PopupType to its image with GetImageBy and forwards to the image-based
		// overload.
		ShowPopup(e, f, GetImageBy(g), i);
	}

	/// <summary>
	/// Builds "AppName - Project", prefixed by the scheme caption when a scheme is given. With a
	/// modification date and a last revision of 3, the title becomes "Caption - &lt;local
	/// time&gt;&lt;str_Revision&gt;3 - AppName - Project". The full-screen title only gets the
	/// scheme caption prefix.
	/// </summary>
	internal override void UpdateCaptions(AGScheme e)
	{
		var caption = AppBootstrap.AppSettings.GetLocalizedApplicationName() + " - " + AppBootstrap.CurrentProjectName;
		var fullScreenCaption = GlobalSettings.CommonFields.str_FullScreen;
		if (e != null)
		{
			var index = GlobalSettings.Container.Resolve<ISchemeItemsStorage>().GetSchemeLastRevision(e.GUID);
			// The revision text is added only for positive revision numbers, so 0 and negative
			// values leave it out.
			var revision = index > 0 ? "" + str_Revision + "" + index : "";
			string schemeCaption;
			// DateTime.MinValue marks a scheme without a modification date. In that case both the
			// timestamp and the revision are left out of the title.
			if (e.Modified == DateTime.MinValue)
			{
				schemeCaption = e.Caption + " - " + caption;
			}
			else
			{
				schemeCaption = e.Caption + " - " + e.Modified.ToLocalTime().ToString(ResourceStrings.DecryptString("", 62009)) + revision + " - " + caption;
			}

			caption = schemeCaption;
			fullScreenCaption = e.Caption + " - " + fullScreenCaption;
		}
		Text = caption;
		AppBootstrap.FullScreenWindow.Text = fullScreenCaption;
	}

	internal override bool FullScreen
	{
		get
		{
			return AppBootstrap.FullScreenWindow.Visible;
		}
		set
		{
			// ToggleFullScreen runs only when the requested state differs, so setting the current
			// value does nothing.
			if (AppBootstrap.FullScreenWindow.Visible != value)
			{
				ToggleFullScreen();
			}
		}
	}

	/// <summary>
	/// Walks the classic menu links up to the first one that starts a group and records the module
	/// name and index of each checked item. Each checked BarCheckItem's Tag must be a
	/// ModuleCaption, or the cast throws.
	/// </summary>
	internal override void saveClassicControl()
    {
        base.saveClassicControl();
        var list = new List<ClassicPanelStore>();
        var enumerator = classicMenu.LinksPersistInfo.GetEnumerator();
        try
        {
	        while (enumerator.MoveNext())
	        {
		        var linkPersistInfo = enumerator.Current;
		        if (linkPersistInfo.BeginGroup)
		        {
			        break;
		        }

		        if (linkPersistInfo.Item is not BarCheckItem { Checked: true }) continue;
		        var moduleCaption = (ModuleCaption)linkPersistInfo.Item.Tag;
		        list.Add(new ClassicPanelStore
		        {
			        moduleName = moduleCaption.OwnerModule.Name,
			        index = moduleCaption.ModuleIndex
		        });
	        }
        }
        finally
        {
	        if (enumerator is IDisposable disposable)
	        {
		        disposable.Dispose();
	        }
        }

        // An empty selection is stored as null rather than as an empty array, which
        // restoreClassicMenu treats as nothing to restore.
        ClassicControlState.topPanels = list.Any() ? list.ToArray() : null;
    }

	/// <summary>
	/// For each unchecked item before the first group, clicks it when any saved panel has the same
	/// module name, so the item's own handler opens the panel. The saved index is not compared.
	/// </summary>
	internal override void restoreClassicMenu()
    {
        if (ClassicControlState.topPanels != null)
        {
	        var enumerator = classicMenu.LinksPersistInfo.GetEnumerator();
	        try
	        {
		        while (enumerator.MoveNext())
		        {
			        var current = enumerator.Current;
			        if (current.BeginGroup)
			        {
				        break;
			        }

			        if (current.Item is not BarCheckItem { Checked: false })
			        {
				        continue;
			        }

			        var module = (ModuleCaption)current.Item.Tag;
			        if (ClassicControlState.topPanels.Any(MatchesPanel))
			        {
				        current.Item.PerformClick();
			        }
			        continue;

			        // This local function captures the current item's module for the Any test
			        // above.
			        bool MatchesPanel(ClassicPanelStore z)
			        {
				        return z.moduleName == module.OwnerModule.Name;
			        }
		        }
	        }
	        finally
	        {
		        if (enumerator is IDisposable disposable)
		        {
			        disposable.Dispose();
		        }
	        }
        }
    }

	/// <summary>
	/// Has no body, so wiring it to an item makes the click do nothing.
	/// </summary>
	private void HandleNoOpItemClick(object sender, ItemClickEventArgs e)
	{
	}

	private void HandleNoOpEvent(object sender, EventArgs e)
	{
	}

    private void UpdateSizeCaption()
    {
        // Shows the form's current size in the bar, for example "1024 x 768".
        SetSizeCaption(Width, Height);
    }

    private void SetSizeCaption(int width, int height)
	{
		sizeItem.Caption = width + " x " + height;
	}

	private void OpenRemoteSupport(object sender, ItemClickEventArgs e)
    {
        var customForm = new RemoteSupportPanel(GlobalSettings.shellFolder, AppBootstrap.SchemeStorageService);
        customForm.TranslateForm();
	    // The locale used for the logo is resolved from the container's current scope. The panel
	    // is shown modally and is not disposed here.
	    customForm.SetLogo(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
        customForm.ShowDialog(this);
    }

	private void CopyStatusText(object sender, ItemClickEventArgs e)
	{
		// Copies the status item's caption to the clipboard as plain text.
		System.Windows.Forms.Clipboard.SetText(statusInfoItem.Caption, System.Windows.Forms.TextDataFormat.Text);
	}

	private void ShowAbout(object sender, ItemClickEventArgs e)
	{
		using var about = new About();
		about.ShowDialog(this);
	}

	private void ShowAlerts()
	{
		// Existing alerts on alertControl are closed before ResetAlerts runs.
		CloseAlerts(alertControl);
		ResetAlerts();
	}
}
