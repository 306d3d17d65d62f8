// The panel's other jobs that run on the shell's thread (InvokeMethod / ExecuteByAnotherProvider), which no file
// holds, written from the panel's calls: the frame options of a listed map (by file name, by key, the Platon map,
// all of them), the always-centre switch, the address provider read, the full-screen form's closing, and the
// signals to the other map modules after a map was loaded or applied.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;

namespace JallaDex.UI;

public partial class ucModulMap
{
    /// <summary>The draw options of a listed map, or null when the panel lists none under that test.</summary>
    private DrawFrameMapOptions GetFrameOptions(Func<MapCandidate, bool> match)
    {
        foreach (MapCandidate candidate in mapRows)
        {
            if (candidate.Classes == null || !match(candidate))
                continue;
            var options = new DrawFrameMapOptions();
            FillDrawOptions(options, candidate, candidate.Classes[candidate.Index], moduleCommon);
            return options;
        }
        return null;
    }

    private DrawFrameMapOptions GetFrameOptionsByFile(string name) =>
        GetFrameOptions(c => string.Equals(c.AbsFileName, name, StringComparison.OrdinalIgnoreCase));

    // The map the Platon reports read their streets from (the panel's default map file).
    private DrawFrameMapOptions GetDefaultFrameOptions() =>
        GetFrameOptions(c => string.Equals(Path.GetFileName(c.AbsFileName), DefaultMapFileName, StringComparison.OrdinalIgnoreCase));

    private string GetMapPath(string fileName)
    {
        var shell = (GarraTix.IZennoDor)mapViewer.shell;
        return shell.GetAbsoluteFileName(shell.CommonDataFolder, fileName, true);
    }

    /// <summary>Adds a map file to the local maps (once) and loads it (the module's AddLocalMap signal).</summary>
    internal void AddLocalMap(string fileName)
    {
        if (moduleCommon == null || string.IsNullOrEmpty(fileName))
            return;
        string path = GetMapPath(fileName);
        moduleCommon.LocalListMaps ??= new System.Collections.Generic.List<ClassWithGeneralInformationMap>();
        if (moduleCommon.LocalListMaps.Exists(m => string.Equals(m.AbsFileName, path, StringComparison.OrdinalIgnoreCase)))
            return;
        var map = new ClassWithGeneralInformationMap(Path.GetFileName(path), path, BaseFolderLocalMap.Shell);
        map.IsVectorMap = CheckedItemHelper.IsSupportedMapFormat(Path.GetExtension(path).ToLower());
        moduleCommon.LocalListMaps.Add(map);
        StartMapWorker(map);
        LoadMapLists(moduleCommon);
    }

    /// <summary>Takes a map file out of the local maps (the module's DeleteLocalMap signal).</summary>
    internal void DeleteLocalMap(string fileName)
    {
        if (moduleCommon?.LocalListMaps == null || string.IsNullOrEmpty(fileName))
            return;
        string path = GetMapPath(fileName);
        if (moduleCommon.LocalListMaps.RemoveAll(m => string.Equals(m.AbsFileName, path, StringComparison.OrdinalIgnoreCase)) > 0)
            LoadMapLists(moduleCommon);
    }

    /// <summary>Shows every geofence (the module's ShowAllGeoFence signal).</summary>
    internal void ShowAllGeoFences()
    {
        mapViewer.CarSettingsValue.IsVisible = chpVisibleCheck.Checked = true;
        SetGeoFenceMode(ModeViewGeoFence.All, true);
        displayCheckItems[(int)ModeViewGeoFence.All].Checked = true;
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }

    /// <summary>The Platon streets report's map: the panel's default map, when it lists it.</summary>
    internal ReportPlatonOptions GetReportPlatonOptions()
    {
        DrawFrameMapOptions options = GetDefaultFrameOptions();
        return new ReportPlatonOptions { IsReportPlaton = options != null && options.IsFindMap, HandleVectorMap = options?.objectMap };
    }

    /// <summary>Closes the panel's windows and stops its map loads (the module is closed).</summary>
    internal void CloseWindows()
    {
        downloadMapForm?.Close();
        convertVectorMapForm?.Close();
        chpEditForm?.Close();
        checkGeoFenceForm?.Close();
        foreach (ProgressWorker worker in loadWorkers.ToArray())
            worker.CancelAsync();
    }

    private sealed class FrameOptionsLoader
    {
        internal ucModulMap owner;
        internal string name;
        internal DrawFrameMapOptions frameOptions;
        internal MapSettings source;

        internal void LoadFrameOptions() => frameOptions = owner.GetFrameOptionsByFile(name);
    }

    private sealed class FrameOptionsNameLoader
    {
        internal ucModulMap owner;
        internal string name;
        internal DrawFrameMapOptions frameOptions;

        internal void LoadNamedFrameOptions() => frameOptions = owner.GetFrameOptionsByFile(name);
    }

    private sealed class FrameOptionsLabelLoader
    {
        internal ucModulMap owner;
        internal string name;
        internal DrawFrameMapOptions frameOptions;

        internal void LoadLabelFrameOptions() => frameOptions = owner.GetFrameOptionsByFile(name);
    }

    private sealed class FrameOptionsDefaultLoader
    {
        internal ucModulMap owner;
        internal DrawFrameMapOptions frameOptions;

        internal void LoadDefaultFrameOptions() => frameOptions = owner.GetDefaultFrameOptions();
    }

    private sealed class FrameOptionsKeyLoader
    {
        internal ucModulMap owner;
        internal string key;
        internal DrawFrameMapOptions frameOptions;

        // The key is a map's file name, as listed (short) or full.
        internal void LoadFrameOptionsByKey() => frameOptions = owner.GetFrameOptions(c =>
            string.Equals(c.ShortFileName, key, StringComparison.OrdinalIgnoreCase)
            || string.Equals(c.AbsFileName, key, StringComparison.OrdinalIgnoreCase));
    }

    private sealed class FrameOptionsListLoader
    {
        internal ucModulMap owner;
        internal DrawFrameMapOptions[] frameOptionsList;

        internal void LoadFrameOptionsList()
        {
            var list = new System.Collections.Generic.List<DrawFrameMapOptions>();
            foreach (MapCandidate candidate in owner.mapRows)
            {
                if (candidate.Classes == null)
                    continue;
                var options = new DrawFrameMapOptions();
                owner.FillDrawOptions(options, candidate, candidate.Classes[candidate.Index], owner.moduleCommon);
                list.Add(options);
            }
            frameOptionsList = list.ToArray();
        }
    }

    /// <summary>The Platon map's options, read for IsFindMapActive.</summary>
    private sealed class FindMapState
    {
        internal ucModulMap owner;
        internal DrawFrameMapOptions map;

        internal void ReadViewOptions() => map = owner.GetDefaultFrameOptions();
    }

    /// <summary>Adds the named map file to the panel's local maps.</summary>
    private sealed class MapTitleState
    {
        internal ucModulMap owner;
        internal string name;

        internal void BindVecMap() => owner.AddLocalMap(name);
    }

    /// <summary>Shows the named map file of the panel's list.</summary>
    private sealed class MapNameApplier
    {
        internal ucModulMap owner;
        internal string name;

        internal void ApplyMapName() => owner.SelectMapFile(name);
    }

    /// <summary>Keeps the vehicle in the centre of the screen (the always-centre item) or not.</summary>
    private sealed class MapVisibilityUpdater
    {
        internal ucModulMap owner;
        internal bool flag;
        internal bool result;

        internal void UpdateVisibility()
        {
            result = owner.alwaysCenterCheck.Checked != flag;
            owner.displayToggled = owner.alwaysCenterCheck.Checked = flag;
        }
    }

    /// <summary>Reads the address provider chosen in the panel.</summary>
    private sealed class AddressLookup
    {
        internal ucModulMap owner;
        internal AddressMode addressMode;
        internal string address;

        internal void LoadAddressMode() => addressMode = owner.addressSettings.Provider;
    }

    /// <summary>Puts the panel back where it was when its full-screen form closes.</summary>
    private sealed class FormClosingHandler
    {
        internal Control panel;
        internal Point location;
        internal DockStyle dock;
        internal Control parentPanel;
        internal Control popup;

        internal void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            panel.Parent = parentPanel;
            panel.Location = location;
            panel.Dock = dock;
            popup.Show();
        }
    }

    /// <summary>Tells another map module that a map was loaded.</summary>
    private sealed class EndLoadMapNotifier
    {
        internal ucModulMap owner;
        internal ClassWithGeneralInformationMap currentMap;

        internal bool IsForeignSignalModule(GarraTix.IAutoGRAPHModule module) => owner.IsForeignSignalModule(module);

        internal object NotifyEndLoadMap(GarraTix.IZennoDor provider)
        {
            (provider.module as GarraTix.UI.ISignalModuleMap)?.SignalEndLoadMap(provider as GarraTix.UI.IZennoDor, currentMap);
            return null;
        }
    }

    /// <summary>Tells another map module that the map applied to the modules was reloaded.</summary>
    private sealed class MapBinding
    {
        internal ClassWithGeneralInformationMap generalInformation;

        internal object NotifySignalReload(GarraTix.IZennoDor provider)
        {
            (provider.module as GarraTix.UI.ISignalModuleMap)?.SignalReloadMap(provider as GarraTix.UI.IZennoDor, generalInformation);
            return null;
        }
    }
}

/// <summary>A reader of the program's words by their key; the words are not in the code, so the key is returned.</summary>
internal static class Lang
{
    internal static string l(string key) => key;
}
