/*
 * Turns the running UI into store objects that can be saved: scheme stores, desktop stores, the
 * security store, window settings, and a compressed dock layout. BuildSchemeStore and
 * BuildDesktopStore first read layout strings through GetLayoutStrings and window state through
 * BuildSchemeSettingsStore. They then hand the installed modules to ApplySchemeCaptions,
 * ApplyDesktopModules and ApplyCustomModule. Those methods copy each module's settings, bar
 * placement, captions and dock panel IDs into store entries matched to modules by array index.
 * SaveDockLayout separately packs the dock manager and tabbed view layouts into one gzip stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using ZennoDor.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using ZennoDor.UI;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using UIGlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using UIInstalledModule = ZennoDor.UI.Classes.InstalledModule;

internal static partial class StoreExtensions
{
    public static void ApplyDesktopModules(this DesktopStore storeObject, IList<InstalledModule> modules, SortedDictionary<InstalledModule, Guid[]> moduleControlsID, SortedDictionary<InstalledModule, Guid[]> FSModuleControlID, SettingsType settingsType)
    {
        var installedModules = modules;

        List<InstalledModule> InstalledModules = null;

        if (settingsType == SettingsType.DesktopSettings)
        {
            // For desktop settings, only modules that have caption items or view settings are
            // kept.
            InstalledModules = installedModules.Where(s => ((UIInstalledModule)s).CaptionItems != null || s.ViewSettings != null).ToList();
        }
        else if (settingsType == SettingsType.PlanOptions)
        {
            InstalledModules = installedModules.ToList();
        }

        // Any other settings type, such as ClassOptions, leaves the list null, so the method
        // returns here without assigning Modules.
        if (InstalledModules == null || !InstalledModules.Any()) return;

        if (settingsType == SettingsType.DesktopSettings)
        {
            foreach (var module in InstalledModules)
            {
                if (((UIInstalledModule)module).CaptionItems == null) continue;

                // Only the first view setting is passed on, and it is null when the array is
                // missing or empty.
                var setting = module.ViewSettings != null && module.ViewSettings.Length >= 1 ? module.ViewSettings[0] : null;

                foreach (var control in ((UIInstalledModule)module).GetModuleControls().Where(c => c != null))
                {
                    // Pending edits on each non-null control are ended before SetSettings pushes
                    // the module's setting onto it as a canvas element.
                    control.bs.EndEdit();
                    control.SetSettings(module.ShellProvider, setting, ElementType.CanvasElement, Guid.Empty);
                }
            }
        }

        // Modules is built in the same order as InstalledModules, so index i pairs each store
        // entry with its source module in the loop below.
        storeObject.Modules = InstalledModules.Select(s => new CustomStoreModule(s)).ToArray(InstalledModules.Count);

        for (int i = 0; i < InstalledModules.Count; i++)
        {
            storeObject.Modules[i].ApplyCustomModule(InstalledModules[i], settingsType, moduleControlsID, FSModuleControlID);
        }
    }

    // the module's settings the store keeps, by the kind stored: the class's common settings, the scheme's individual
    // settings, the desktop's view settings (as GlobalSettingsConstructor reads them back into the module)
    private static void SetModuleOptions(CustomStoreModuleClass storeObject, InstalledModule module, SettingsType settingsType)
    {
        // ClassOptions maps to CommonSettings and PlanOptions to IndividualSettings; every other
        // type, DesktopSettings included, maps to ViewSettings.
        var settings = settingsType == SettingsType.ClassOptions ? module.CommonSettings
            : settingsType == SettingsType.PlanOptions ? module.IndividualSettings : module.ViewSettings;
        // A null settings array gives a null NewSettings instead of an empty array.
        storeObject.NewSettings = settings?.Select(s => new AutoGRAPHSettings(s)).ToArray();
    }

    public static void ApplyCustomModule(this CustomStoreModule storeObject, InstalledModule module, SettingsType settingsType, SortedDictionary<InstalledModule, Guid[]> moduleControlsID, SortedDictionary<InstalledModule, Guid[]> FSModuleControlID)
    {
        SetModuleOptions(storeObject, module, settingsType);

        var uiModule = (UIInstalledModule)module;

        if (uiModule.ModuleBar != null)
        {
            storeObject.Bar = new BarStore() { DockStyle = uiModule.ModuleBar.DockStyle, DockCol = uiModule.ModuleBar.DockCol, DockRow = uiModule.ModuleBar.DockRow, Offset = uiModule.ModuleBar.Offset };

            // An undocked bar (None) is stored as docked at the bottom.
            if (storeObject.Bar.DockStyle == BarDockStyle.None)
                storeObject.Bar.DockStyle = BarDockStyle.Bottom;
        }

        // Panel IDs are recorded only for top-level modules that have captions; child modules keep
        // no IDs.
        if (uiModule.CaptionItems != null && module.parentModule == null)
        {
            storeObject.ModuleControlsID = new Guid[uiModule.CaptionItems.Length];
            storeObject.FSModuleControlsID = new Guid[uiModule.CaptionItems.Length];
            // flag counts non-null captions. A caption whose host or panel control is not a
            // DockPanel leaves Guid.Empty in that slot.
            int flag = 0;

            Guid[] nodesGuid;

            for (int i = 0; i < uiModule.CaptionItems.Length; i++)
            {
                ModuleCaption sctDefinition = uiModule.CaptionItems[i];
                if (sctDefinition == null) continue;

                if (sctDefinition.HostControl is DockPanel)
                {
                    storeObject.ModuleControlsID[i] = ((DockPanel) sctDefinition.HostControl).ID;
                }

                if (sctDefinition.PanelControl is DockPanel)
                {
                    storeObject.FSModuleControlsID[i] = ((DockPanel) sctDefinition.PanelControl).ID;
                }

                flag++;
            }

            if (flag == 0)
            {
                // When every caption is null, both ID arrays are dropped rather than kept as
                // all-empty arrays.
                storeObject.ModuleControlsID = storeObject.FSModuleControlsID = null;
            }

            // IDs found in the passed-in maps replace the arrays built above, and this happens
            // even after they were nulled for having no captions.
            if (moduleControlsID != null && moduleControlsID.TryGetValue(module, out nodesGuid))
            {
                storeObject.ModuleControlsID = nodesGuid;
            }

            if (FSModuleControlID != null && FSModuleControlID.TryGetValue(module, out var FSModuleControlsGUIDs))
            {
                storeObject.FSModuleControlsID = FSModuleControlsGUIDs;
            }
        }
    }

    public static void ApplySchemeCaptions(this SchemeStoreModule storeObject, UIInstalledModule module)
    {
        if (module.CaptionItems == null) return;

        // Same pattern as the ID arrays: one slot per caption, with null slots for null captions.
        // The whole array becomes null if no caption is set.
        int flag = 0;
        storeObject.ModuleControlsCaption = new StorePanel[module.CaptionItems.Length];
        for ( int i = 0; i < module.CaptionItems.Length; i++ )
        {
            var sctDefinition = module.CaptionItems[i];

            if ( sctDefinition != null )
            {
                storeObject.ModuleControlsCaption[i] = sctDefinition.GetStoreCaption();
                flag++;
            }
        }

        if ( flag == 0 ) storeObject.ModuleControlsCaption = null;
    }

    public static SchemeStore BuildSchemeStore(GlobalSettings settings,
        MainForm mainForm, FullScreenForm fullScreenForm)
    {
        GetLayoutStrings(mainForm, fullScreenForm, out var layoutScreen, out var layoutCaption, out var activeWindowCaption );

        // The list includes auto-added modules, and its order is the index order used for Modules
        // below.
        var installedModules = settings.GetModulesIncludesAutoAdded().ToList();
        var uniqueModules = new List<InstalledModule>();

        foreach (var installedModule in installedModules)
        {
            // Deduplicates by reference to ModuleInfo, keeping the first instance. Example: A1 and
            // A2 share info X and B has info Y, so uniqueModules is [A1, B].
            if (uniqueModules.All(m => !ReferenceEquals(m.ModuleInfo, installedModule.ModuleInfo)))
                uniqueModules.Add(installedModule);
        }

        // The scheme ID maps are passed only while a classic control host exists; otherwise
        // ApplyCustomModule gets null and keeps the IDs it read from the captions.
        var schemeModuleControlsGuids = mainForm.ClassicControlHost != null ? mainForm.ModuleSchemeMap : null;
        var fsSchemeModuleControlsGuids = mainForm.ClassicControlHost != null ? mainForm.ModuleSchemeBackup : null;

        var storeObject = new SchemeStore(
            ((UIGlobalSettings)settings).CurrentScheme,
            BuildSchemeSettingsStore(),
            installedModules,
            uniqueModules,
            mainForm.ClassicDesktopIsOn,
            AppBootstrap.Layouts,
            layoutScreen,
            layoutCaption,
            activeWindowCaption,
            mainForm.DesktopCaption,
            AppBootstrap.BuildDesktopStore());

        // ModulesSettings covers only top-level modules, and entry i matches modules[i].
        var modules = installedModules.Where(module => module.parentModule == null).ToArray();
        storeObject.ModulesSettings = modules.Select(module => new SchemeStoreModule(module)).ToArray(modules.Length);

        for (int i = 0; i < storeObject.ModulesSettings.Length; i++)
        {
            storeObject.ModulesSettings[i].ApplySchemeCaptions((UIInstalledModule)modules[i]);
        }

        if (storeObject.Modules != null)
        {
            for (int i = 0; i < storeObject.Modules.Length; i++)
            {
                // Each Modules entry is paired with the installedModules entry at the same index,
                // using the plan (individual) settings.
                storeObject.Modules[i].ApplyCustomModule(installedModules[i],
                    SettingsType.PlanOptions,
                    schemeModuleControlsGuids,
                    fsSchemeModuleControlsGuids);
            }
        }

        // When ClassesSettings is null, i < null is false and the loop is skipped. Otherwise entry
        // i takes the common settings of uniqueModules[i].
        for (int i = 0; i < storeObject.ClassesSettings?.Length; i++)
        {
            SetModuleOptions(storeObject.ClassesSettings[i], uniqueModules[i], SettingsType.ClassOptions);
        }

        return storeObject;
    }

    public static DesktopStore BuildDesktopStore(GlobalSettings settings, MainForm mainForm, FullScreenForm fullScreenForm, StoreMultiCaption caption)
    {
        GetLayoutStrings(mainForm, fullScreenForm, out var layoutScreen, out var layoutCaption, out var activeWindowCaption );

        var store = new DesktopStore(BuildSchemeSettingsStore(), mainForm.ClassicDesktopIsOn, mainForm.ClassicControlState, layoutScreen, layoutCaption, activeWindowCaption, caption);
        // Desktop stores use view settings, and the scheme ID maps are passed only when a classic
        // control host exists.
        store.ApplyDesktopModules(settings.GetModulesIncludesAutoAdded().ToList(), mainForm.ClassicControlHost != null ? mainForm.ModuleSchemeMap : null, mainForm.ClassicControlHost != null ? mainForm.ModuleSchemeBackup : null, SettingsType.DesktopSettings);
        return store;
    }

    public static void GetLayoutStrings(MainForm mainForm, FullScreenForm fullScreenForm,
        out string layoutScreen, out string layoutCaption, out string activeWindowCaption)
    {
        // With a classic control host, the buffered desktop name, scheme name and saved panel text
        // are stored as they are.
        layoutScreen = mainForm.DesktopNameBuffer;
        layoutCaption = mainForm.SchemeNameBuffer;
        activeWindowCaption = mainForm.SavedPanelText;

        if ( mainForm.ClassicControlHost == null )
        {
            // Without that host, the live layout strings of both forms and the full-screen form's
            // active document caption are used instead.
            layoutScreen = mainForm.GetLayoutString();
            layoutCaption = fullScreenForm.GetLayoutString();
            activeWindowCaption = fullScreenForm.GetActiveDocumentCaption();
        }
    }

    public static SecurityStore BuildSecurityStore(GlobalSettings settings)
    {
        return new SecurityStore(settings.installedModules);
    }

    public static SchemeSettingsStore BuildSchemeSettingsStore()
    {
        var mainForm = AppBootstrap.MainWindow;

        return new SchemeSettingsStore(
            (ZennoDor.FormWindowState)mainForm.SavableWindowState,
            GetUsableBounds(mainForm),
            mainForm.PanelSettings,
            mainForm.ControlBarLayout,
            AppBootstrap.OptionsViewSettings);
    }

    private static Rectangle GetUsableBounds(Form form)
    {
        // A maximized or minimized window saves its restore rectangle, so the stored bounds are
        // always the normal-state size and position.
        return form.WindowState == System.Windows.Forms.FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
    }

    public static MemoryStream SaveDockLayout(DockManager dockManager, TabbedView view)
    {
        // Stream layout, all inside gzip: a single 0x00 byte, then an 8-byte length (BitConverter,
        // machine byte order) and the dock manager layout, then another 8-byte length and the
        // tabbed view layout.
        var resultStream = new MemoryStream();

        var container = dockManager.Form;

        // Layout of the dock manager's form is suspended while both layouts are written and
        // resumed afterwards.
        container.SuspendLayout();

        // The gzip stream leaves resultStream open, and disposing it at the end of this block
        // flushes the compressed data. The stream is returned positioned at its end, so a reader
        // must rewind it first.
        using (var zipst = new GZipStream(resultStream, CompressionMode.Compress, true))
        {
            using (var memoryLayoutStream = new MemoryStream())
            {
                zipst.WriteByte(0x00);

                dockManager.SaveLayoutToStream(memoryLayoutStream);

                var sizeLayoutByffer = BitConverter.GetBytes(memoryLayoutStream.Length);

                zipst.Write(sizeLayoutByffer, 0, sizeLayoutByffer.Length);
                memoryLayoutStream.WriteTo(zipst);
                // The buffer is emptied so the second layout can reuse it and its length prefix
                // counts only the view data.
                memoryLayoutStream.SetLength(0);

                view.SaveLayoutToStream(memoryLayoutStream);

                sizeLayoutByffer = BitConverter.GetBytes(memoryLayoutStream.Length);

                zipst.Write(sizeLayoutByffer, 0, sizeLayoutByffer.Length);
                memoryLayoutStream.WriteTo(zipst);
            }
        }

        container.ResumeLayout();

        return resultStream;
    }

}
