/*
 * Manages the docking layout, teardown and caption refresh of installed module panels in the main
 * window's dock manager. ArrangeModuleDocking sorts loaded modules into groups by the type of
 * their Module and hands each group to DockModulePanels, which docks the group's first visible
 * panel on one side and tabs the rest onto it; unmatched modules become tabbed documents. The
 * AnotherModuleAdd flag switches every panel lookup from CaptionControl to PanelControl. Closing
 * handles linked modules before their owner, and an exception while closing one installed module
 * is logged so the loop goes on to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DataViewer;
using ZennoDor.UI.Modules.StagesViewer;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using CommonFields = ZennoDor.Classes.GlobalSettings.CommonFields;

internal static partial class AppBootstrap {

    internal static void CloseAllModules() {
        foreach (InstalledModule m in Settings.installedModules) {
            try {
                if (m.LinkedModules != null) {
                    // Linked modules whose Module is null are skipped, and all linked modules are
                    // closed before the owning module itself.
                    foreach (InstalledModule module in m.LinkedModules.Where(lm => lm.Module != null)) {
                        CloseModule(module);
                    }
                }

                CloseModule(m);
            }
            catch (Exception e) {
                ZennoDor.Classes.GlobalSettings.LogFatal(CommonFields.str_ClosingModuleFailed, e, m);
            }
        }
    }

    private static void CloseModule(InstalledModule ikm) {
        var module = ikm.Module;
        var shellProvider = ikm.ShellProvider;

        // The module is closed through its own ShellProvider before the content controls of its
        // non-null captions are disposed.
        module.Close(shellProvider);
        if (ikm.ModuleCaptions != null) {
            foreach (var moduleControl in ikm.ModuleCaptions.Where(c => c != null)
                                             .Select(c => c.ContentControl))
                moduleControl.Dispose();
        }
    }

    private static void RefreshDockPanels() {
        // The update bracket is opened and closed only when the dock manager has a form, so panel
        // changes in the loop are batched into one layout pass.
        if (MainWindow.dockManager.Form != null)
            MainWindow.dockManager.BeginUpdate();

        foreach (InstalledModule m in Settings.installedModules) {
            MainWindow.RemoveModuleBar(m);
            if (m.ModuleCaptions == null)
                continue;

            foreach (ModuleCaption caption in m.ModuleCaptions.Where(c => c != null))
                MainWindow.ReleasePanelBinding(caption);

            // With ModuleCaptions null, the docking and caption methods below skip this module for
            // as long as it stays null.
            m.ModuleCaptions = null;
        }

        if (MainWindow.dockManager.Form != null)
            MainWindow.dockManager.EndUpdate();
    }

    private static bool IsSchemeFromNewerBuild() {
        if (Settings.CurrentScheme is null)
            return false;

        // A missing scheme or an unparsable CreatedByVersion counts as not newer.
        if (!Version.TryParse(Settings.CurrentScheme.CreatedByVersion, out var rev))
            return false;

        if (rev.Revision <= Assembly.GetExecutingAssembly().GetName().Version.Revision)
            return false;

        return true;
    }

    private static bool ConfirmOpenNewerScheme() {
        // Only an explicit Yes returns true; No or dismissing the box returns false.
        if (XtraMessageBox.Show(CommonFields.str_OpenNewerSchemeQuestion,
                                Settings.GetLocalizedApplicationName(),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes)
            return false;

        return true;
    }

    internal static void ArrangeModuleDocking(CustomDockManager dockManager, List<InstalledModule> loadedModules, bool isNewScheme, bool AnotherModuleAdd = false) {
        List<DockPanel> dockPanels = new List<DockPanel>();
        foreach (InstalledModule ikm in loadedModules) {
            if (ikm.ModuleCaptions != null)
                dockPanels.AddRange(ikm.ModuleCaptions.Select<ModuleCaption, Control>(m => AnotherModuleAdd ? m.PanelControl : m.CaptionControl).OfType<DockPanel>());
        }

        // If any of these panels is already attached to a dock manager, the whole arrangement is
        // skipped.
        if (dockPanels.Any(d => d.DockManager != null))
            return;

        List<InstalledModule> selectorUIs = new List<InstalledModule>();
        List<InstalledModule> timeSpanUIs = new List<InstalledModule>();
        List<InstalledModule> tripsUIs = new List<InstalledModule>();
        List<InstalledModule> playerUIs = new List<InstalledModule>();
        List<InstalledModule> stagesUIs = new List<InstalledModule>();
        List<InstalledModule> dataUIs = new List<InstalledModule>();
        List<InstalledModule> documentUIs = new List<InstalledModule>();

        foreach (InstalledModule ikm in loadedModules) {
            if (ikm.Module == null)
                continue;

            // Selectors are tested first, so a module that is also, for example, an
            // ITimeSpanSelector still goes left with the selectors; below, the first matching type
            // wins.
            if (ikm.Module is IDeviceSelector || ikm.Module is IGeoFenceSelector) {
                selectorUIs.Add(ikm);
                continue;
            }

            if (ikm.Module is ITimeSpanSelector)
                timeSpanUIs.Add(ikm);
            else if (ikm.Module is ITripsSelector)
                tripsUIs.Add(ikm);
            else if (ikm.Module is IViewersPlayer)
                playerUIs.Add(ikm);
            else if (ikm.Module is StagesViewer)
                stagesUIs.Add(ikm);
            else if (ikm.Module is DataViewer)
                dataUIs.Add(ikm);
            else
                documentUIs.Add(ikm);
        }

        // A width or height of -1 leaves that dimension unchanged; the groups are added to the
        // dock manager in this order.
        DockModulePanels(dockManager, dataUIs, DockingStyle.Bottom, isNewScheme, -1, -1, AnotherModuleAdd);
        DockModulePanels(dockManager, selectorUIs, DockingStyle.Left, isNewScheme, -1, -1, AnotherModuleAdd);
        // Time span panels get height 90 in a new scheme and 60 otherwise; the player below gets
        // 80 or 50.
        DockModulePanels(dockManager, timeSpanUIs, DockingStyle.Top, isNewScheme, -1, 90, AnotherModuleAdd);
        DockModulePanels(dockManager, tripsUIs, DockingStyle.Top, isNewScheme, -1, -1, AnotherModuleAdd);
        DockModulePanels(dockManager, playerUIs, DockingStyle.Bottom, isNewScheme, -1, 80, AnotherModuleAdd);
        DockModulePanels(dockManager, stagesUIs, DockingStyle.Left, isNewScheme, 400, -1, AnotherModuleAdd);
        foreach (InstalledModule installedModule in documentUIs) {
            if (installedModule.ModuleCaptions == null)
                continue;

            foreach (ModuleCaption ucm in installedModule.ModuleCaptions) {
                DockPanel dp = AnotherModuleAdd ? ucm.PanelControl as DockPanel : ucm.CaptionControl as DockPanel;
                if (dp is null)
                    continue;

                // Hidden panels stay hidden and are not turned into tabbed documents.
                if (dp.Visibility == DockVisibility.Hidden)
                    continue;

                dp.Options.AllowDockAsTabbedDocument = true;
                dp.DockedAsTabbedDocument = true;
                // Visibility comes from the content control's DefaultVisible, not from the panel's
                // prior state.
                dp.Visible = ucm.ContentControl.DefaultVisible;
            }
        }
    }

    /// <summary>
    /// The analyse flag carries AnotherModuleAdd and chooses PanelControl over CaptionControl.
    /// </summary>
    private static void DockModulePanels(CustomDockManager dockManager,
                                         IEnumerable<InstalledModule> controls,
                                         DockingStyle dockingStyle,
                                         bool isNewScheme,
                                         int width,
                                         int height,
                                         bool analyse) {
        DockPanel firstDocking = null;
        foreach (InstalledModule ikm in controls) {
            if (ikm.ModuleCaptions == null)
                continue;
            foreach (DockPanel dockPanel in ikm.ModuleCaptions.Select<ModuleCaption, Control>(m => analyse ? m.PanelControl : m.CaptionControl).OfType<DockPanel>().Where(d => d.Visibility != DockVisibility.Hidden)) {
                // The first visible panel across all modules of the group becomes the anchor; an
                // empty group or one with only hidden panels docks nothing.
                if (firstDocking is null) {
                    firstDocking = dockPanel;
                    dockManager.AddPanel(dockingStyle, dockPanel);
                    // For a new scheme height 90 is used as is; otherwise 30 is subtracted, giving
                    // 60.
                    if (height != -1) dockPanel.Height =
                                isNewScheme ? height : height - 30;
                    if (width != -1) dockPanel.Width = width;
                }
                else {
                    // Every later panel of the group joins the anchor as a tab, so the group
                    // occupies one docked area.
                    dockPanel.DockAsTab(firstDocking);
                }
            }
        }
    }

    /// <summary>
    /// Scheme-related refreshes run only when a scheme is loaded, while MarkChanged runs in every
    /// case.
    /// </summary>
    internal static void ApplySchemeChanges() {
        if (Settings.CurrentScheme is not null) {
            Settings.CurrentScheme.WasModified = true;
            MainWindow.cxo();
            MainWindow.OnSchemeRenamed();
            MainWindow.UpdateCaptions(Settings.CurrentScheme);
        }

        MainWindow.MarkChanged();
    }

    internal static void SetModulePanelsVisible(InstalledModule module, bool isRtl) {
        if (module.ModuleCaptions == null)
            return;

        // Captions that are null or lack a ContentControl are filtered out before the caption
        // update.
        foreach (var moduleControl in module.ModuleCaptions.Where(m => {
            if (m == null)
                return false;

            if (m.ContentControl == null)
                return false;

            return true;
        })) {
            MainWindow.UpdatePanelCaption(moduleControl, isRtl);
        }
    }

    internal static void OnDockPanelPaint(object sender, PaintEventArgs e) {
        DockPanel dp = (DockPanel)sender;
        // The panel's Tag is expected to be null or a Tuple of the owning InstalledModule and an
        // object; a null Tag draws nothing.
        var tag = (Tuple<InstalledModule, object>)dp.Tag;
        if (tag == null)
            return;

        // The border is drawn from the owning module, the panel and the currently active module,
        // on this paint event's Graphics.
        InstalledModuleExtenders.DrawPanelBorder(tag.Item1, dp, (InstalledModule)Settings.activeModule, e.Graphics);
    }
}
