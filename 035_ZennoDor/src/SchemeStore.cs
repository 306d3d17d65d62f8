/*
 * Builds a serializable snapshot of a scheme. The constructor copies identity and timestamps from
 * an AGScheme and passes settings and layout strings to the DesktopStore base. When modules exist,
 * it also records module and class settings and a layout list. If a layout caption and both layout
 * strings are present, the current strings plus desktopStore's settings and modules go into the
 * matching layout, or into a new one, and the base layout fields are then cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor;

[Serializable]
public class SchemeStore : DesktopStore, ISchemeInfo
{
    public Guid GUID { get; set; }
    public DateTime Created { get; set; }
    public DateTime Modified { get; set; }
    public string CreatedByVersion { get; set; }

    public StoreMultiCaption Caption { get; set; }
    public bool ForceUpdate { get; set; }

    public SchemeStoreModule[] ModulesSettings { get; set; }
    public CustomStoreModuleClass[] ClassesSettings { get; set; }

    public List<Layout> LayoutList { get; set; }

    /// <summary>
    /// Leaves every property at its default value.
    /// </summary>
    public SchemeStore()
    {

    }

    public SchemeStore(AGScheme scheme, SchemeSettingsStore settings, List<InstalledModule> modules,
        List<InstalledModule> modulesClasses, bool classicDesktopIsOn, List<Layout> layoutList, string layoutString,
        string maximizeLayoutString, string maximizeActiveDocumentCaption = null, StoreMultiCaption layoutCaption = null, DesktopStore desktopStore = null) : base(settings, classicDesktopIsOn, null,
        layoutString, maximizeLayoutString, maximizeActiveDocumentCaption, null)
    {
        if (modules != null && modules.Any())
        {
            Modules = modules.Select(m => new CustomStoreModule(m)).ToArray(modules.Count);
        }

        GUID = scheme.GUID;
        CreatedByVersion = scheme.CreatedByVersion;
        Created = scheme.Created;
        Modified = scheme.Modified;
        ForceUpdate = scheme.ForceUpdate;

        if (!scheme.IsEmpty)
        {
            Caption = scheme.CreateStore();
        }

        // With no modules the constructor ends here, so ClassesSettings, ModulesSettings and
        // LayoutList stay null while Caption and the timestamps are already set.
        if (modules == null || !modules.Any())
        {
            return;
        }

        ClassesSettings = modulesClasses.Select(m => new CustomStoreModuleClass(m)).ToArray(modulesClasses.Count);
        // Only top-level modules, those whose parentModule is null, become SchemeStoreModule
        // entries.
        ModulesSettings = modules.Where(m => m.parentModule == null).Select(m => new SchemeStoreModule(m)).ToArray(modules.Count);

        LayoutList = new List<Layout>();

        if (layoutList != null && layoutList.Any())
        {
            LayoutList.AddRange(layoutList);
        }

        // A merge needs a non-blank individual caption and both base layout strings; otherwise the
        // strings stay on the base store.
        if (layoutCaption == null || string.IsNullOrWhiteSpace(layoutCaption.IndividualCaption) || string.IsNullOrWhiteSpace(LayoutString) ||
            string.IsNullOrWhiteSpace(MaximizeLayoutString))
        {
            return;
        }

        // When several layouts share a caption, the first match is the one updated.
        var layout = LayoutList.FirstOrDefault(l => l.LayoutCaption.IndividualCaption == layoutCaption.IndividualCaption);

        if (layout != null)
        {
            layout.LayoutString = LayoutString;
            layout.MaximizeLayoutString = MaximizeLayoutString;
            layout.Settings = desktopStore.Settings.CloneObject();
            layout.Modules = desktopStore.Modules.CloneObject();
        }
        else
        {
            LayoutList.Add(new Layout(layoutCaption, layoutString, maximizeLayoutString, maximizeActiveDocumentCaption)
            {
                Settings = desktopStore.Settings.CloneObject(),
                Modules = desktopStore.Modules.CloneObject()
            });
        }

        // The layout data now lives in LayoutList, so the base copies are cleared.
        LayoutName = null;
        LayoutString = MaximizeLayoutString = null;
    }
}
