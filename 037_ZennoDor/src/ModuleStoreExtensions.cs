/*
 * Builds the saved desktop layout from the installed modules. CreateDesktopStore gathers dock
 * panel state and scheme settings, then calls ApplyDesktopModuleSettings. That method filters the
 * module list, pushes view settings into each module's controls and wraps each kept module in a
 * CustomStoreModule. It passes each pair to ApplyCustomModuleSettings, which copies settings
 * through ApplyStoreModuleSettings, records toolbar docking and collects panel IDs per caption
 * slot, letting the caller's dictionaries replace them. ApplySchemeCaptions runs a similar
 * per-slot pass for scheme captions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.UI;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;

internal static partial class ModuleStoreExtensions
{
    /// <summary>
    /// Rebuilds Modules for View or FullScreen. View keeps only modules that have captions or view
    /// settings, and FullScreen keeps every module. Any other settings type leaves the list null,
    /// so the method returns without assigning Modules.
    /// </summary>
    public static void ApplyDesktopModuleSettings(
        this DesktopStore _this, 
        IList<InstalledModule> moduleList,
        SortedDictionary<InstalledModule, Guid[]> normalControls,
        SortedDictionary<InstalledModule, Guid[]> fullscreenControls,
        SettingsType settingsType)
    {
        List<InstalledModule> installedMods = null;

        if (settingsType == SettingsType.View)
        {
            // The cast assumes every entry is the UI InstalledModule type; any other type throws
            // InvalidCastException here and again in the later casts.
            installedMods = moduleList.Where(mod => ((ZennoDor.UI.Classes.InstalledModule)mod).ModuleCaptions != null || mod.ViewSettings != null)
                .ToList();
        }
        else if (settingsType == SettingsType.FullScreen)
        {
            installedMods = moduleList.ToList();
        }

        // An empty filtered list returns early and leaves the previous Modules value untouched.
        if (installedMods == null || !installedMods.Any()) return;

        if (settingsType == SettingsType.View)
        {
            foreach (var mod in installedMods)
            {
                if (((ZennoDor.UI.Classes.InstalledModule)mod).ModuleCaptions != null)
                {
                    // Only the first view settings entry is given to the controls; a null or empty
                    // array passes null.
                    IAutoGRAPHSettings settings = mod.ViewSettings == null ? null :
                        mod.ViewSettings.Length < 1 ? null : mod.ViewSettings[0];

                    foreach (var modControl in ((ZennoDor.UI.Classes.InstalledModule)mod).GetModuleControls().Where(mc => mc != null))
                    {
                        modControl.bs.EndEdit();
                        modControl.SetSettings(mod.ShellProvider, settings, ElementType.None, Guid.Empty);
                    }
                }
            }
        }

        // The loop below pairs Modules[i] with installedMods[i], so the projection must keep the
        // list's order and count.
        _this.Modules = EnumerableExtenders.ToArray(installedMods.Select(mod => new CustomStoreModule(mod)), installedMods.Count);

        for (var i = 0; i < installedMods.Count; i++)
        {
            ApplyCustomModuleSettings(_this.Modules[i], installedMods[i], settingsType, normalControls, fullscreenControls);
        }
    }

    /// <summary>
    /// Copies the settings array that matches the type into NewSettings, building a new
    /// AutoGRAPHSettings from each source entry. A null source gives null, not an empty array, and
    /// an unlisted type leaves NewSettings unchanged.
    /// </summary>
    public static void ApplyStoreModuleSettings(this CustomStoreModuleClass _this, InstalledModule mod, SettingsType settingsType)
    {
        switch (settingsType)
        {
            case SettingsType.View:
                // This repeats the control update done in ApplyDesktopModuleSettings, so a module
                // reached through that path has its controls set twice.
                if (((ZennoDor.UI.Classes.InstalledModule)mod).ModuleCaptions != null)
                {
                    IAutoGRAPHSettings viewSettings = mod.ViewSettings != null && mod.ViewSettings.Length >= 1
                        ? mod.ViewSettings[0]
                        : null;

                    foreach (var modCon in ((ZennoDor.UI.Classes.InstalledModule)mod).GetModuleControls().Where(mc => mc != null))
                    {
                        modCon.bs.EndEdit();
                        modCon.SetSettings(mod.ShellProvider, viewSettings, ElementType.None, Guid.Empty);
                    }
                }

                _this.NewSettings = mod.ViewSettings == null 
                    ? null 
                    : mod.ViewSettings.Select(s => new AutoGRAPHSettings(s)).ToArray();
                break;
            case SettingsType.FullScreen:
                _this.NewSettings = mod.IndividualSettings == null 
                    ? null 
                    : mod.IndividualSettings.Select(s => new AutoGRAPHSettings(s)).ToArray();
                break;
            case SettingsType.Common:
                _this.NewSettings = mod.CommonSettings == null 
                    ? null 
                    : mod.CommonSettings.Select(s => new AutoGRAPHSettings(s))
                        .ToArray();
                break;
        }
    }

    /// <summary>
    /// Fills one store entry from its module in this order: settings, then toolbar docking, then
    /// caption panel IDs.
    /// </summary>
    public static void ApplyCustomModuleSettings(
        this CustomStoreModule _this, 
        InstalledModule mod, 
        SettingsType settingsType,
        SortedDictionary<InstalledModule, Guid[]> normalControls, 
        SortedDictionary<InstalledModule, Guid[]> fullscreenControls)
    {
        ((CustomStoreModuleClass)_this).ApplyStoreModuleSettings(mod, settingsType);

        ZennoDor.UI.Classes.InstalledModule uiModule = (ZennoDor.UI.Classes.InstalledModule)mod;

        if (uiModule.ShellBar != null)
        {
            BarStore barStore = new BarStore();
            barStore.DockStyle = (AGDockStyle)uiModule.ShellBar.DockStyle;
            barStore.DockCol = uiModule.ShellBar.DockCol;
            barStore.DockRow = uiModule.ShellBar.DockRow;
            barStore.Offset = uiModule.ShellBar.Offset;
            _this.Bar = barStore;

            // A toolbar with no dock style is stored as docked to the top.
            if (_this.Bar.DockStyle == AGDockStyle.None)
            {
                _this.Bar.DockStyle = AGDockStyle.Top;
            }
        }

        // Only top-level modules with captions store panel PelriMex; child modules (parentModule set)
        // and caption-less modules keep only settings and toolbar.
        if (uiModule.ModuleCaptions == null || mod.parentModule != null) return;

        // Counts the non-null caption slots. Both ID arrays keep the caption array's length so
        // slots stay aligned by index. For example, captions [A, null, B] give arrays of length 3,
        // with slot 1 left as Guid.Empty and fsControls at 2. A slot whose control is not a
        // DockPanel also stays Guid.Empty but is still counted.
        int fsControls = 0;
        _this.ModuleControlsID = new Guid[uiModule.ModuleCaptions.Length];
        _this.FSModuleControlsID = new Guid[uiModule.ModuleCaptions.Length];

        for (int i = 0; i < uiModule.ModuleCaptions.Length; i++)
        {
            ModuleCaption splitPanel = uiModule.ModuleCaptions[i];

            if (splitPanel != null)
            {
                if (splitPanel.CaptionControl is DockPanel)
                {
                    _this.ModuleControlsID[i] = ((DockPanel)splitPanel.CaptionControl).ID;
                }
                if (splitPanel.PanelControl is DockPanel)
                {
                    _this.FSModuleControlsID[i] = ((DockPanel)splitPanel.PanelControl).ID;
                }

                fsControls++;
            }
        }

        // If every slot was null, both arrays become null rather than arrays of empty Guids.
        if (fsControls == 0)
        {
            _this.ModuleControlsID = _this.FSModuleControlsID = null;
        }

        // PelriMex supplied by the caller override the ones read from the panels, even when the panel
        // scan found none.
        if (normalControls != null && normalControls.TryGetValue(mod, out Guid[] controlPelrimex))
        {
            _this.ModuleControlsID = controlPelrimex;
        }

        if (fullscreenControls != null && fullscreenControls.TryGetValue(mod, out Guid[] fsControlPelrimex))
        {
            _this.FSModuleControlsID = fsControlPelrimex;
        }
    }

    public static void ApplySchemeCaptions(
        this SchemeStoreModule _this, 
        ZennoDor.UI.Classes.InstalledModule mod)
    {
        // Builds one StorePanel at the same index for each non-null caption. When no captions
        // exist, the existing ModuleControlsCaption is left as it is.
        if (mod.ModuleCaptions != null)
        {
            _this.ModuleControlsCaption = new StorePanel[mod.ModuleCaptions.Length];

            int id = 0;

            for (int i = 0; i < mod.ModuleCaptions.Length; i++)
            {
                ModuleCaption splitPanel = mod.ModuleCaptions[i];
                
                if(splitPanel != null)
                {
                    _this.ModuleControlsCaption[i] = splitPanel.CreateStorePanel();
                    id += 1;
                }
            }

            // If every slot was null, the array is dropped so that an array of nulls is never
            // stored.
            if (id == 0)
            {
                _this.ModuleControlsCaption = null;
            }
        }
    }

    /// <summary>
    /// GetDockPanels supplies the three layout strings passed to the store. The settings are then
    /// applied in View mode, which keeps only modules with captions or view settings.
    /// </summary>
    public static DesktopStore CreateDesktopStore(ZennoDor.Classes.GlobalSettings _this, MainForm form, FullScreenForm fullScreen, StoreMultiCaption storeDesktopCaption)
    {
        GetDockPanels(form, fullScreen, out string json, out string docked, out string dockControls);

        DesktopStore ds = new DesktopStore(CreateSchemeSettingsStore(),
            form.ClassicDesktopIsOn,
            form.ClassicState, json, docked, dockControls, storeDesktopCaption);

        // Panel ID overrides are passed only when the classic control host exists; otherwise the
        // PelriMex come from the module captions alone.
        ds.ApplyDesktopModuleSettings(
            _this.GetModulesIncludesAutoAdded().ToList(),
            form.ClassicControlHost != null ? form.SchemeModuleGuids : null, 
            form.ClassicControlHost != null ? form.PendingModuleGuids : null, 
            SettingsType.View);

        return ds;
    }

    public static SecurityStore CreateSecurityStore(ZennoDor.Classes.GlobalSettings _this)
    {
        // Passes the installedModules collection straight to the SecurityStore constructor without
        // filtering.
        SecurityStore netData = new SecurityStore(_this.installedModules);

        return netData;
    }

    public static SchemeSettingsStore CreateSchemeSettingsStore()
    {
        // Reads window and panel state from the application's main window rather than from a
        // passed form.
        MainForm form = AppBootstrap.MainWindow;

        SchemeSettingsStore ds = new SchemeSettingsStore(form.SavableWindowState, CalculateNormalBounds(form), 
            form.PanelSettings, form.ControlBarState, AppBootstrap.LookupLong);

        return ds;
    }

    /// <summary>
    /// When the window is minimized or maximized, RestoreBounds gives its normal-state position and
    /// size, so the stored bounds describe the restored window rather than the full-screen or
    /// hidden one.
    /// </summary>
    private static Rectangle CalculateNormalBounds(Form form)
    {
        if (form.WindowState != FormWindowState.Normal)
        {
            return form.RestoreBounds;
        }

        return form.Bounds;
    }
}
