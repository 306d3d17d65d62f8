/*
 * Turns the host's device and geofence trees, their latest online records and the module settings
 * into cars, KML geofences and map lists, and hands them to the ucModulMap panel found through
 * GetMapPanel. Host notifications (FireChanges, InvalidSources) decide how much to redo.
 * RefreshCurrentSource or SelectCurrentDevice set currentSource, and RefreshVehicles rebuilds or
 * updates the shared cars list and carBounds through AddVehicles or AddGroupVehicles.
 * RefreshGeoFences refills geoFenceFile through AddGeoFenceGroup and AddGeoFence. LoadMaps
 * prepares local and online map lists from common settings, reusing map objects loaded for the
 * previous settings, while the remaining interface members forward to the panel with fixed
 * fallbacks when there is none.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using JallaDex;
using JallaDex.UI.Classes;
using InternetMaps;
using KML;
namespace JallaDex.UI;

internal partial class VehicleMapModule : MapsViewer, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer, GarraTix.UI.IBarItems, GarraTix.UI.ISignalModuleMap
{
    /// <summary>
    /// Car highlighted on the map. AddVehicles, AddGroupVehicles, SelectCurrentDevice and
    /// UpdateVehiclePositions set it, and every vehicle reload clears it. Outside trip mode it is
    /// the active car passed to the panel and the one whose statuses fill visibilityInfos.
    /// </summary>
    private CarInfoForMap currentCar;
    /// <summary>
    /// True when any car in cars blinks. It is reset on reload and in UpdateVehiclePositions, set
    /// again while cars are added or updated, and passed to ShowTripsOnMap.
    /// </summary>
    private bool hasBlinkingCars;
    /// <summary>
    /// Whether the last RefreshVehicles found a device element, not a group, selected. A non-reload
    /// refresh that sees this switch from true to a non-device selection marks the group as
    /// changed, so the view can be fitted again.
    /// </summary>
    private bool deviceSelected;
    /// <summary>
    /// Data source returned with the current DS selection. Non-null puts RefreshVehicles in trip
    /// mode. ResetSourceIfTripSelected drops it whenever the viewer reports no TS group or device.
    /// </summary>
    private SourceInfo currentSource;
    /// <summary>
    /// Geofence KML object whose id matched the selection during the last geofence reload.
    /// AddGeoFence sets it, a reload clears it, and its ID answers GetCurrentGroupOrGeoFence.
    /// </summary>
    private KMLBaseObject currentGeoFence;
    /// <summary>
    /// The vehicle mode, grouping flag and geofence mode are written by the panel callbacks set up
    /// in GetModuleControls. They steer which cars and geofences each refresh gathers.
    /// </summary>
    private ModeViewVehicle vehicleMode;
    private bool groupingMode;
    private ModeViewGeoFence geoFenceMode;
    /// <summary>
    /// Geofences and property tables used when the geofence mode is Trip. In trip mode they come
    /// from the TS selection. Otherwise they are copied from the collected dictionaries, which
    /// AddVehicles and AddGroupVehicles fill from each group's properties during a vehicle reload.
    /// </summary>
    private Dictionary<GroupOrElementInfo, bool> tripGeoFences;
    private Dictionary<GroupOrElementInfo, bool> collectedGeoFences;
    private Dictionary<PropertyTable, bool> tripPropertyTables;
    private Dictionary<PropertyTable, bool> collectedPropertyTables;
    /// <summary>
    /// Bar check created by GetModuleBarItems and bound to the panel in GetModuleControls; Close
    /// clears it.
    /// </summary>
    private GarraTix.AGBarCheck mapBarCheck;
    /// <summary>
    /// The single background map download in progress, or null. StartBackgroundLoad starts one only
    /// while this is null.
    /// </summary>
    private ProgressWorker mapWorker;

    /// <summary>
    /// Routing and geocoding service entries. They are shown on the panel and on the routing keys
    /// control, and on the first LoadMaps they are passed to ReadFromFile with a file in the user
    /// data folder and then to UpdateCore.
    /// </summary>
    [Translatable]
    public InternetServiceMapParam[] arrayInternetServiceMap = new InternetServiceMapParam[]
    {
        new InternetServiceMapParam(InternetServiceMapType.Routing, StringTable.Lookup(18159), new Bitmap(Properties.Resources.ResourceBitmap11)),
        new InternetServiceMapParam(InternetServiceMapType.Geocoding, StringTable.Lookup(18128), new Bitmap(Properties.Resources.ResourceBitmap19))
    };
    /// <summary>
    /// Level choices with indexes 0 to 5. They are given to the panel as index names and to the
    /// vector map settings control as its index name items.
    /// </summary>
    [Translatable]
    public classIndexName[] arrayTypeLevel = new classIndexName[]
    {
        new classIndexName() { name = StringTable.Lookup(18137), index = 0 },
        new classIndexName() { name = StringTable.Lookup(18115), index = 1 },
        new classIndexName() { name = StringTable.Lookup(18123), index = 2 },
        new classIndexName() { name = StringTable.Lookup(18124), index = 3 },
        new classIndexName() { name = StringTable.Lookup(18111), index = 4 },
        new classIndexName() { name = StringTable.Lookup(18082), index = 5 }
    };
    /// <summary>
    /// Projection choices with indexes 0 to 2. They are given to the panel as class index entries
    /// and to the vector map settings control as secondary names.
    /// </summary>
    [Translatable]
    public classIndexName[] arrayTypeProjectionVectorMap = new classIndexName[]
    {
        new classIndexName() { name = StringTable.Lookup(18091), index = 0 },
        new classIndexName() { name = StringTable.Lookup(18072), index = 1 },
        new classIndexName() { name = StringTable.Lookup(18061), index = 2 }
    };
    /// <summary>
    /// Hint texts for the car, track and stages object kinds, shown on the default device settings
    /// page.
    /// </summary>
    [Translatable]
    public string captionHintCar = StringTable.Lookup(18017);
    [Translatable]
    public string captionHintTrack = StringTable.Lookup(18000);
    [Translatable]
    public string captionHintStages = StringTable.Lookup(17985);

    /// <summary>
    /// Status captions built by UpdateVisibilityInfo for visibilityCarGuid and passed to the panel
    /// with every vehicle update.
    /// </summary>
    private List<VisibilityInfo> visibilityInfos = new List<VisibilityInfo>();
    private List<CarInfoForMap> cars = new List<CarInfoForMap>();
    /// <summary>
    /// Car the visibility list was last built for. It is Guid.Empty when no car was active, and
    /// then the list is empty.
    /// </summary>
    private Guid visibilityCarGuid = Guid.Empty;
    /// <summary>
    /// Fit boxes for cars and geofences. While IsVisible is true nothing has been gathered into the
    /// box, and RefreshVehicles and RefreshGeoFences then pass null instead of the box.
    /// </summary>
    private ViewBounds carBounds = new ViewBounds();
    private ViewBounds geoFenceBounds = new ViewBounds();
    /// <summary>
    /// KML document holding every displayed geofence and the styles they use. It is cleared and
    /// refilled on each geofence reload, and its ID is set to the root group shown.
    /// </summary>
    private KMLFile geoFenceFile = new KMLFile(StringTable.Lookup(17969), new KMLBaseObject[0]);
    /// <summary>
    /// Trip mode of the previous vehicle update. A change forces a geofence reload in Trip geofence
    /// mode.
    /// </summary>
    private bool lastTripMode = true;
    private bool backgroundLoadEnabled = true;
    /// <summary>
    /// Fallback geofence style: red fill at alpha 128 and a green line of width 1. AddGeoFence uses
    /// the same values to fill in a fill or line missing from a host style.
    /// </summary>
    private KMLStyle defaultGeoFenceStyle = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 1);

    public event EventHandler BarItemsChanged;

    public override void FireChanges(GarraTix.IZennoDor e, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates prevSettings, Guid guid)
    {
        // Base handling runs first. The four blocks below are independent, so one notification
        // with combined flags can run several of them.
        base.FireChanges(e, settingsType, elementType, prevSettings, guid);
        // A view property change rebuilds everything: the source is re-read, vehicles reload with
        // fitting, and geofences reload with a redraw only when the viewer has no DS.
        if (settingsType.HasFlag(SettingsType.ViewProperties))
        {
            // True when there is no current DS item and no source. It is passed as showTrip, so
            // trip data is still read in that case.
            bool nothingSelected = RefreshCurrentSource(e);
            RefreshVehicles(e, true, true, true, nothingSelected);
            RefreshGeoFences(e, true, false, !((IViewerProvider)e.Viewer).IsDSPresent());
            var panel = GetMapPanel(e);
            if (panel != null)
            {
                panel.RefreshPanel();
            }
        }
        // Device settings matter here only in grouping mode, because AddGroupVehicles reads
        // IsTaskGroup from them to decide which groups gather cars.
        if (elementType == ElementType.Device && settingsType.HasFlag(SettingsType.DeviceSettings) && groupingMode)
        {
            bool nothingSelected = RefreshCurrentSource(e);
            RefreshVehicles(e, true, true, true, nothingSelected);
            RefreshGeoFences(e, true, false, !((IViewerProvider)e.Viewer).IsDSPresent());
            var panel = GetMapPanel(e);
            if (panel != null)
            {
                panel.RefreshPanel();
            }
        }
        if (elementType == ElementType.Global && (settingsType.HasFlag(SettingsType.Individual) || settingsType.HasFlag(SettingsType.IndividualSettings)))
        {
            // Only the first settings object is used. A missing one, or one of another type,
            // reaches the panel as null.
            IAutoGRAPHSettings[] settings = e.GetMySettings(SettingsType.Individual, ElementType.Global, default(Guid), InheritType.ParentCache);
            setModuleIndividual individual = settings != null && settings.Length != 0 ? settings[0] as setModuleIndividual : null;
            var panel = GetMapPanel(e);
            if (panel != null)
            {
                panel.ApplyIndividualSettings(individual);
            }
        }
        // Common settings changes are compared with the previous settings. LoadMaps can then reuse
        // maps already loaded, and the panel is told whether any palette differs.
        if (elementType == ElementType.Global && (settingsType.HasFlag(SettingsType.Global) || settingsType.HasFlag(SettingsType.CommonSettings)))
        {
            IAutoGRAPHSettings[] settings = prevSettings.getMyPrevSettings(SettingsType.Global, ElementType.Global, Guid.Empty, InheritType.ParentCache);
            setModuleCommon previous = settings != null && settings.Length != 0 ? settings[0] as setModuleCommon : null;
            settings = e.GetMySettings(SettingsType.Global, ElementType.Global, default(Guid), InheritType.ParentCache);
            setModuleCommon current = settings != null && settings.Length != 0 ? settings[0] as setModuleCommon : null;
            // LoadMaps runs first, so current carries resolved paths, load states, handles and map
            // lists by the time it reaches the panel.
            LoadMaps(current, previous, e);
            var panel = GetMapPanel(e);
            if (panel != null)
            {
                panel.ApplyCommonSettings(current, PalettesChanged(current, previous));
            }
        }
    }

    public GarraTix.AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor e, GarraTix.ModuleControlsFlags flags, int index)
    {
        // Each call makes a new check and replaces the field, so a panel built afterwards in
        // GetModuleControls binds the latest one. If no call has happened since Close, the panel
        // is bound to null.
        mapBarCheck = new GarraTix.AGBarCheck(StringTable.Lookup(18221), Properties.Resources.ResourceSvg15, new Size(32, 32), false, 0, true, true, false);
        return new GarraTix.AGBarCheck[] { mapBarCheck };
    }

    public virtual void ServerLog(GarraTix.UI.IZennoDor e, GarraTix.ServerLog log, HostSetting host, Guid guid)
    {
    }

    /// <summary>
    /// The panel (asked as AGDocument, as the host asks every module's panel) gets its choice lists and settings. Local maps are resolved to
    /// absolute paths, and online maps use their file name as their path. The callbacks then store
    /// the modes and refresh the vehicles or geofences.
    /// </summary>
    public GarraTix.ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor e, SettingsType settingsType, ElementType elementType, GarraTix.ModuleControlsFlags flags, object commonSettings, object individualSettings, object extra1, object extra2)
    {
        // The settings page asked for picks the controls returned. Any page, or element type, not
        // matched below yields null.
        switch (settingsType)
        {
            case SettingsType.AGDocument:
                // The main panel is set up in this order: choice lists and services, shell, bar
                // check, individual settings, common settings, and finally the callbacks.
                var panel = new ucModulMap();
                panel.ClassIndexEntries = arrayTypeProjectionVectorMap;
                panel.SetIndexNames(arrayTypeLevel);
                panel.SetInternetServiceParams(arrayInternetServiceMap);
                panel.InitializeShell(e);
                panel.BindBarCheck(mapBarCheck);
                // Settings arrive as plain objects. Only the first entry of an IAutoGRAPHSettings
                // array is used, and anything else is applied as null.
                var settings = individualSettings as IAutoGRAPHSettings[];
                panel.ApplyIndividualSettings(settings != null && settings.Length != 0 ? settings[0] as setModuleIndividual : null);
                settings = commonSettings as IAutoGRAPHSettings[];
                var common = settings != null && settings.Length != 0 ? settings[0] as setModuleCommon : null;
                if (common != null)
                {
                    // Each local map's extension is lower-cased before the format check, so ".ABC"
                    // and ".abc" are judged alike. Its path is then resolved against the map's
                    // base folder.
                    if (common.LocalListMaps != null)
                    {
                        for (int i = 0; i < common.LocalListMaps.Count; i++)
                        {
                            ClassWithGeneralInformationMap map = common.LocalListMaps[i];
                            string fileName = map.FileName;
                            map.IsVectorMap = CheckedItemHelper.IsSupportedMapFormat(Path.GetExtension(fileName).ToLower());
                            map.AbsFileName = MapControl2.ResolveMapFile(e, fileName, map.baseFolderLocalMap);
                        }
                    }
                    if (common.OnLineListMap != null)
                    {
                        for (int i = 0; i < common.OnLineListMap.Count; i++)
                        {
                            ClassWithGeneralInformationMap map = common.OnLineListMap[i];
                            map.AbsFileName = map.FileName;
                        }
                    }
                }
                // The second argument is the palette-changed flag that FireChanges fills from
                // PalettesChanged. A freshly built panel has no earlier palette to compare with,
                // so false is passed.
                panel.ApplyCommonSettings(common, false);
                // The callbacks capture e, so refreshes triggered later from the panel use the
                // shell given here. The mode and grouping callbacks only store the value, while
                // ResetRequested and GeoFenceModeSettled run the refresh.
                panel.VehicleModeChanged = new ucModulMap.MapLayerOptions(mode => vehicleMode = mode);
                panel.CheckChanged = new ucModulMap.CheckChangedHandler(grouping => groupingMode = grouping);
                panel.ResetRequested = new ucModulMap.MapLayerSlot(() =>
                {
                    // A reset re-reads the source and reloads the cars with fitting, using the
                    // mode stored by the callbacks above.
                    bool nothingSelected = RefreshCurrentSource(e);
                    RefreshVehicles(e, true, true, true, nothingSelected);
                });
                panel.GeoFenceModeChanged = new ucModulMap.GeoFenceModeChangedHandler(mode => geoFenceMode = mode);
                // Geofences reload with fitting, and with a redraw only when the viewer has no DS,
                // the same call FireChanges makes.
                panel.GeoFenceModeSettled = new ucModulMap.MapLayerSlot(() => RefreshGeoFences(e, true, false, !((IViewerProvider)e.Viewer).IsDSPresent()));
                return new GarraTix.ModuleControl[] { panel };
            case SettingsType.DefaultDeviceSettings:
                // Default device settings show one hint per object kind; other element types get
                // nothing.
                if (elementType == ElementType.Device)
                {
                    return new GarraTix.ModuleControl[]
                    {
                        new ucDeviceCommonSettingsHint() { ObjectKind = HitKind.Car, Text = captionHintCar },
                        new ucDeviceCommonSettingsHint() { ObjectKind = HitKind.Track, Text = captionHintTrack },
                        new ucDeviceCommonSettingsHint() { ObjectKind = HitKind.Stages, Text = captionHintStages }
                    };
                }
                return null;
            case SettingsType.CommonSettings:
            case SettingsType.Global:
                // Common and global pages share the six common controls. The vector map control
                // reuses the same level and projection arrays as the panel, and the routing keys
                // control gets the service entries.
                if (elementType == ElementType.Global)
                {
                    return new GarraTix.ModuleControl[]
                    {
                        new ucModuleCommonVecMaps() { indexNameItems = arrayTypeLevel, secondaryIndexNames = arrayTypeProjectionVectorMap },
                        new ucModuleCommonInternetMaps(),
                        new ucModuleCommonInternetMapsCache(),
                        new ucModuleCommonPaletteVecMaps(),
                        new ucModuleCommonPrm(),
                        new ucModuleCommonRoutingKeys() { ServiceMapParams = arrayInternetServiceMap }
                    };
                }
                return null;
            case SettingsType.IndividualSettings:
            case SettingsType.Individual:
                // Individual pages show the per-object controls, and only for the global element.
                if (elementType == ElementType.Global)
                {
                    return new GarraTix.ModuleControl[]
                    {
                        new ucModuleIndividualVehicle(),
                        new ucModuleIndividualTrack(),
                        new ucModuleIndividualImageCursor(),
                        new ucModuleIndividualSegments(),
                        new ucModuleIndividualGeoFence(),
                        new ucModuleIndividualPrm()
                    };
                }
                return null;
            case SettingsType.DeviceSettings:
                // Per-device settings show one control, and only for devices.
                if (elementType == ElementType.Device)
                {
                    return new GarraTix.ModuleControl[] { new ucDeviceSettings() };
                }
                return null;
            default:
                return null;
        }
    }

    public override void Close(GarraTix.IZennoDor e)
    {
        // The panel's windows close and the background download is cancelled before the bar check
        // is dropped.
        base.Close(e);
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.CloseWindows();
        }
        StopBackgroundLoad();
        mapBarCheck = null;
    }

    public override void InvalidSources(GarraTix.IZennoDor e, SourceChangeType changeType, Guid guid)
    {
        base.InvalidSources(e, changeType, guid);
        bool flag;
        // Each change kind picks how much of the vehicles or geofences to redo. The bool arguments
        // of RefreshVehicles are reload, update, fitBounds and showTrip.
        switch (changeType)
        {
            case SourceChangeType.Setting:
                // Setting changes update the cars in place. UpdateVehiclePositions returns false,
                // so the list is not rebuilt, and the panel is updated only when there is no data
                // source.
                flag = UpdateVehiclePositions(e);
                RefreshVehicles(e, flag, currentSource == null, false, false);
                return;
            case SourceChangeType.GroupModuleSetting:
                // Group module settings rebuild and redraw the cars without fitting.
                RefreshVehicles(e, true, true, false, false);
                return;
            case SourceChangeType.InitTask:
                // An init task for another guid reloads the geofences. For this module's own guid,
                // only UpdateGeoFenceSelection runs.
                if (guid != e.Guid)
                {
                    RefreshGeoFences(e, true, false, !((IViewerProvider)e.Viewer).IsDSPresent());
                    return;
                }
                UpdateGeoFenceSelection(e);
                return;
            case SourceChangeType.DeviceSettings:
                // The source from before SelectCurrentDevice is kept, so the cars are redrawn when
                // either the old or the new source is null. SelectCurrentDevice's result decides
                // whether the cars are rebuilt.
                SourceInfo previousSource = currentSource;
                flag = SelectCurrentDevice(e);
                RefreshVehicles(e, flag, currentSource == null || previousSource == null, true, false);
                return;
            case SourceChangeType.CoordsChange:
                // Coordinate changes reload geofences only when UpdateGeoFenceSelection returns
                // true, and always redraw them.
                flag = UpdateGeoFenceSelection(e);
                RefreshGeoFences(e, flag, false, true);
                return;
            case SourceChangeType.ContainerListChange:
            case SourceChangeType.DataSourceChange:
                // The source is re-read only when there is none, and flag is true only when that
                // finds nothing selected. Cars are never rebuilt here. Example: no source and no
                // DS item gives flag true, so update and showTrip are both true.
                flag = currentSource == null && RefreshCurrentSource(e);
                RefreshVehicles(e, false, currentSource != null | flag, false, flag);
                return;
            case SourceChangeType.SelectedDevices:
                // Device selection matters only in Selected mode, where the selection is the
                // vehicle filter.
                if (vehicleMode == ModeViewVehicle.Selected)
                {
                    flag = RefreshCurrentSource(e);
                    RefreshVehicles(e, true, true, true, flag);
                }
                return;
            case SourceChangeType.Grouping:
                // Grouping matters only outside the Selected and All modes, where RefreshVehicles
                // takes its filter from the grouped DS devices.
                if (vehicleMode != ModeViewVehicle.Selected && vehicleMode != ModeViewVehicle.All)
                {
                    flag = RefreshCurrentSource(e);
                    RefreshVehicles(e, true, true, true, flag);
                }
                return;
            case SourceChangeType.SelectedGeoFences:
                // Geofence selection matters only in Selected geofence mode, where the selection
                // is the filter; the geofences reload without fitting and redraw.
                if (geoFenceMode == ModeViewGeoFence.Selected)
                {
                    RefreshGeoFences(e, true, false, true);
                }
                return;
            default:
                return;
        }
    }

    void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor e, int index, DateTime time, PositionType positionType, bool isFirst, bool isLast, ReportTimeSpanAndType timeSpan)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // Only the time reaches the panel; the other arguments are not used.
            panel.UpdateCarPosition(time);
        }
    }

    void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor e, int index, DateTime time, PositionType positionType, bool isFirst, bool isLast, ReportTimeSpanAndType timeSpan)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // The time, the first and last flags and the span are forwarded; the index and
            // position type are not.
            panel.UpdateTimeSpan(time, isFirst, isLast, timeSpan);
        }
    }

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // The panel's map id answers for the current group or device, and Guid.Empty is
            // returned without a panel.
            return panel.GetMapId();
        }
        return Guid.Empty;
    }

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor e)
    {
        // The ID of the geofence highlighted during the last reload, or Guid.Empty when none
        // matched.
        if (currentGeoFence != null)
        {
            return currentGeoFence.ID;
        }
        return Guid.Empty;
    }

    void GarraTix.UI.ISignalModuleMap.SignalReloadMap(GarraTix.UI.IZennoDor e, object map)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // Map signals go straight to the panel and are ignored when there is none.
            panel.HandleGeneralInformation(map);
        }
    }

    void GarraTix.UI.ISignalModuleMap.SignalEndLoadMap(GarraTix.UI.IZennoDor e, object map)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.NotifyLayerChanged(map);
        }
    }

    void GarraTix.UI.ISignalModuleMap.ShowAllGeoFence(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.ShowAllGeoFences();
        }
    }

    void GarraTix.UI.ISignalModuleMap.AddLocalMap(GarraTix.UI.IZennoDor e, string fileName)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // Adding a map only sets the title. AddAndShowLocalMap below sets both the title and
            // the note.
            panel.SetMapTitle(fileName);
        }
    }

    void GarraTix.UI.ISignalModuleMap.DeleteLocalMap(GarraTix.UI.IZennoDor e, string fileName)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.DeleteLocalMap(fileName);
        }
    }

    void GarraTix.UI.ISignalModuleMap.ShowLocalMap(GarraTix.UI.IZennoDor e, string fileName)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.SetMapNote(fileName);
        }
    }

    void GarraTix.UI.ISignalModuleMap.AddAndShowLocalMap(GarraTix.UI.IZennoDor e, string fileName)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.SetMapTitle(fileName);
            panel.SetMapNote(fileName);
        }
    }

    void GarraTix.UI.ISignalModuleMap.RefreshCurrentMap(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.PerformRefreshClick();
        }
    }

    bool GarraTix.UI.ISignalModuleMap.SetVehicleToCenterScreen(GarraTix.UI.IZennoDor e, bool center)
    {
        var panel = GetMapPanel(e);
        // False without a panel; otherwise the panel's result for the requested centring.
        return panel != null && panel.ToggleMapMode(center);
    }

    int[] GarraTix.UI.ISignalModuleMap.GetArraySpeedLimit(GarraTix.UI.IZennoDor e, ExternalMapOptions options, Coordinates[] coordinates, double radius)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // Speed limits, vector streets, external options and street reports come from the
            // panel, and null is returned without one.
            return panel.GetSpeedLines(options, coordinates, radius);
        }
        return null;
    }

    void GarraTix.UI.ISignalModuleMap.MapMatching(GarraTix.UI.IZennoDor e, ExternalMapOptions options, Coordinates[] coordinates, double radius)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.UpdateTrackPoints(options, coordinates, radius);
        }
    }

    VectorMapStreets GarraTix.UI.ISignalModuleMap.GetVectorMapStreetsPlaton(GarraTix.UI.IZennoDor e, CancellationToken token)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GetVectorStreets(token);
        }
        return null;
    }

    VectorMapStreets GarraTix.UI.ISignalModuleMap.GetVectorMapStreets(GarraTix.UI.IZennoDor e, string fileName, CancellationToken token)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GetVectorStreetsByName(fileName, token);
        }
        return null;
    }

    VectorMapStreets[] GarraTix.UI.ISignalModuleMap.GetVectorMapsStreets(GarraTix.UI.IZennoDor e, CancellationToken token)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GetAllVectorStreets(token);
        }
        return null;
    }

    ExternalMapOptions[] GarraTix.UI.ISignalModuleMap.GetArrayExternalMapOptions(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GetExternalMapOptions();
        }
        return null;
    }

    Bitmap GarraTix.UI.ISignalModuleMap.GetFrameMap(GarraTix.UI.IZennoDor e, ExternalMapOptions options, int width, int height, SettingsFrameMap frameSettings)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // The frame is drawn at the requested size with fixed extra arguments; null is
            // returned without a panel.
            return panel.RenderMapBitmap(options, width, height, -1, frameSettings, false, true, false, false, true);
        }
        return null;
    }

    bool GarraTix.UI.ISignalModuleMap.IsReportPlaton(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        return panel != null && panel.IsFindMapActive();
    }

    Coordinates GarraTix.UI.ISignalModuleMap.GetGeoLocationCenterScreen(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            // Without a panel, both location queries return the same fixed coordinates, -777 on
            // every axis, instead of null.
            return panel.GetCoordinatesFromMap();
        }
        return new Coordinates(-777d, -777d, -777d);
    }

    Coordinates GarraTix.UI.ISignalModuleMap.GetGeoLocationFromAddress(GarraTix.UI.IZennoDor e, string address)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GeocodeAddress(address);
        }
        return new Coordinates(-777d, -777d, -777d);
    }

    ReportPlatonOptions GarraTix.UI.ISignalModuleMap.GetReportPlatonOptions(GarraTix.UI.IZennoDor e)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.GetReportPlatonOptions();
        }
        // Without a panel, a new default options object is returned rather than null.
        return new ReportPlatonOptions();
    }

    ReportStreetsMap[] GarraTix.UI.ISignalModuleMap.ReportPlaton(GarraTix.UI.IZennoDor e, ReportPlatonOptions options, Coordinates[] coordinates, double radius, CancellationPending cancellation)
    {
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            return panel.BuildStreetsReport(options, coordinates, radius, cancellation);
        }
        return null;
    }

    private void StartBackgroundLoad(string folder, GarraTix.IZennoDor shell)
    {
        // Only one download runs at a time, so a call while mapWorker is set does nothing.
        // Cancellation is enabled so that StopBackgroundLoad can request it.
        if (mapWorker == null && backgroundLoadEnabled)
        {
            mapWorker = new ProgressWorker();
            mapWorker.WorkerSupportsCancellation = true;
            mapWorker.DoWork += new DoWorkEventHandler(OnBackgroundLoadDoWork);
            mapWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundLoadCompleted);
            // The folder and shell travel in MapWorkArgs, which DoWork hands back as the result.
            mapWorker.StartWork(new MapWorkArgs(folder, shell), 0);
        }
    }

    private void OnBackgroundLoadCompleted(object sender, RunWorkerCompletedEventArgs args)
    {
        // Clearing mapWorker first allows a later StartBackgroundLoad, whatever the outcome below.
        mapWorker = null;
        MapWorkArgs workArgs = args.Result as MapWorkArgs;
        // A result that is not MapWorkArgs ends here without logging.
        if (workArgs == null)
        {
            return;
        }
        // When the args report IsActive, their log is written as an error and nothing is unzipped.
        if (workArgs.IsActive)
        {
            workArgs.Shell.Logger.LogError(workArgs.Log);
            return;
        }
        // After a successful unzip, the map URL lists are loaded again from the user data and
        // shell folders, the same calls LoadMaps makes on first load.
        if (BackgroundMapPanel.TryUnzipArchive(workArgs))
        {
            GarraTix.IZennoDor shell = workArgs.Shell;
            BackgroundMapPanel.TryLoadMapsUrls(shell.UserDataFolder, shell);
            BackgroundMapPanel.TryLoadServerMapsUrls(shell.ShellFolder, shell);
        }
        else if (workArgs.IsActive)
        {
            workArgs.Shell.Logger.LogError(workArgs.Log);
        }
    }

    private void OnBackgroundLoadDoWork(object sender, DoWorkEventArgs args)
    {
        // Runs on the worker thread. The args are returned as the result even when null, so the
        // completion handler sees what was started.
        MapWorkArgs workArgs = args.Argument as MapWorkArgs;
        if (workArgs != null)
        {
            BackgroundMapPanel.DownloadFileIfNewer(workArgs, sender as ProgressWorker);
        }
        args.Result = workArgs;
    }

    private void StopBackgroundLoad()
    {
        if (mapWorker != null)
        {
            // The completion handler is removed before cancelling, so a cancelled or late worker
            // no longer calls back into this module. Removing a new delegate instance works
            // because delegates compare by target and method.
            mapWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundLoadCompleted);
            mapWorker.RequestCancel();
            mapWorker = null;
        }
    }

    private ucModulMap GetMapPanel(GarraTix.IZennoDor e)
    {
        // The first panel of this module is taken as the map panel. The result is null when the
        // host reports no panels or when the first panel is of another type.
        GarraTix.ModuleControl[] panels = ((GarraTix.UI.IZennoDor)e).GetMyPanels();
        if (panels != null)
        {
            return panels[0] as ucModulMap;
        }
        return null;
    }

    private bool RefreshCurrentSource(GarraTix.IZennoDor e)
    {
        // Reads the current DS item and its source into currentSource, then drops the source if
        // there is no TS item. Returns true only when nothing is selected, meaning no source and
        // an empty id, and callers pass that on as showTrip.
        Guid currentId = ((IViewerProvider)e.Viewer).GetCurrentDSGroupOrDevice(out currentSource);
        ResetSourceIfTripSelected(e);
        return currentSource == null && currentId == Guid.Empty;
    }

    private bool PalettesChanged(setModuleCommon current, setModuleCommon previous)
    {
        // Missing current or previous settings count as unchanged.
        if (current == null || previous == null)
        {
            return false;
        }
        // The three palette lists (polygons, polylines, pointers) are compared in order, by length
        // and then element by element with Equals, and the first difference returns true. Example:
        // polygon lists of 3 and 4 entries return true without looking at the other lists.
        AllPaletteVectorMaps currentPalette = AllPaletteVectorMaps.DeserializeObject(current.paletteVectorMaps);
        AllPaletteVectorMaps previousPalette = AllPaletteVectorMaps.DeserializeObject(previous.paletteVectorMaps);
        classPaletteVectorMaps[] currentItems = currentPalette.paletteVMPolygone;
        classPaletteVectorMaps[] previousItems = previousPalette.paletteVMPolygone;
        if (currentItems.Length != previousItems.Length)
        {
            return true;
        }
        for (int i = 0; i < currentItems.Length; i++)
        {
            if (!currentItems[i].Equals(previousItems[i]))
            {
                return true;
            }
        }
        currentItems = currentPalette.paletteVMPolyline;
        previousItems = previousPalette.paletteVMPolyline;
        if (currentItems.Length != previousItems.Length)
        {
            return true;
        }
        for (int i = 0; i < currentItems.Length; i++)
        {
            if (!currentItems[i].Equals(previousItems[i]))
            {
                return true;
            }
        }
        currentItems = currentPalette.paletteVMPointers;
        previousItems = previousPalette.paletteVMPointers;
        if (currentItems.Length != previousItems.Length)
        {
            return true;
        }
        for (int i = 0; i < currentItems.Length; i++)
        {
            if (!currentItems[i].Equals(previousItems[i]))
            {
                return true;
            }
        }
        return false;
    }

    private void LoadMaps(setModuleCommon current, setModuleCommon previous, GarraTix.IZennoDor shell)
    {
        // Null current settings leave everything untouched, including the online maps.
        if (current == null)
        {
            return;
        }
        if (current.LocalListMaps != null)
        {
            // New lists are built on every call and replace current's lists at the end. An entry's
            // IndexArrayHandle is its pointer's position in the list it joins; entries without a
            // map object get no handle.
            List<ClassWithPointerMap> vectorMaps = new List<ClassWithPointerMap>();
            List<ClassWithPointerMap> rasterMaps = new List<ClassWithPointerMap>();
            // With previous settings, map objects are taken over from them where the paths match,
            // instead of being read again.
            if (previous != null)
            {
                List<ClassWithPointerMap> previousVectorMaps = previous.arrayVectorMaps;
                List<ClassWithPointerMap> previousRasterMaps = previous.arrayRasterMaps;
                for (int i = 0; i < current.LocalListMaps.Count; i++)
                {
                    // Each map is handled in its own try block. An exception marks only that entry
                    // as Error with the exception message, and the loop goes on.
                    try
                    {
                        string fileName = current.LocalListMaps[i].FileName;
                        current.LocalListMaps[i].IsVectorMap = CheckedItemHelper.IsSupportedMapFormat(Path.GetExtension(fileName).ToLower());
                        current.LocalListMaps[i].AbsFileName = MapControl2.ResolveMapFile(shell, fileName, current.LocalListMaps[i].baseFolderLocalMap);
                        // A map marked for preloading gets an object from the previous vector
                        // list, else from the previous raster list, else by reading it from disk.
                        if (current.LocalListMaps[i].preloadingMap)
                        {
                            double loadTime = 0d;
                            string errorMessage = string.Empty;
                            ClassWithPointerMap pointer = new ClassWithPointerMap(i);
                            AGMapType mapType = AGMapType.Error;
                            bool mustLoad = true;
                            // Paths are matched case-insensitively by IndexOfMap. The load time
                            // and message come from the previous LocalListMaps entry at the reused
                            // pointer's Index.
                            int index = IndexOfMap(previousVectorMaps, current.LocalListMaps[i]);
                            if (index != -1)
                            {
                                mustLoad = false;
                                pointer.AbsFileName = previousVectorMaps[index].AbsFileName;
                                pointer.objectMap = previousVectorMaps[index].objectMap;
                                mapType = AGMapType.Vector;
                                loadTime = previous.LocalListMaps[previousVectorMaps[index].Index].timeLoadMap;
                                errorMessage = previous.LocalListMaps[previousVectorMaps[index].Index].strErrorMessage;
                            }
                            else
                            {
                                index = IndexOfMap(previousRasterMaps, current.LocalListMaps[i]);
                                if (index != -1)
                                {
                                    mustLoad = false;
                                    pointer.AbsFileName = previousRasterMaps[index].AbsFileName;
                                    pointer.objectMap = previousRasterMaps[index].objectMap;
                                    mapType = AGMapType.Raster;
                                    loadTime = previous.LocalListMaps[previousRasterMaps[index].Index].timeLoadMap;
                                    errorMessage = previous.LocalListMaps[previousRasterMaps[index].Index].strErrorMessage;
                                }
                            }
                            if (mustLoad)
                            {
                                // ReadFileInfo's Name is kept as the message, its Tag as the
                                // object and its Scale as the load time. A null Tag leaves the
                                // pointer empty, and the entry is marked Error below.
                                FileLoadResult result = MapControl2.ReadFileInfo(current.LocalListMaps[i].AbsFileName);
                                errorMessage = result.Name;
                                object loadedMap = result.Tag;
                                if (loadedMap != null)
                                {
                                    mapType = result.MapType;
                                    pointer.AbsFileName = current.LocalListMaps[i].AbsFileName;
                                    pointer.objectMap = loadedMap;
                                    loadTime = result.Scale;
                                }
                            }
                            if (pointer.objectMap != null)
                            {
                                current.LocalListMaps[i].typeMapFile = mapType;
                                current.LocalListMaps[i].timeLoadMap = loadTime;
                                current.LocalListMaps[i].strErrorMessage = errorMessage;
                                // The handle is the position in the list the pointer joins.
                                // Example: the third vector map found gets 2, whatever its index
                                // in LocalListMaps.
                                switch (mapType)
                                {
                                    case AGMapType.Vector:
                                        current.LocalListMaps[i].IndexArrayHandle = vectorMaps.Count;
                                        vectorMaps.Add(pointer);
                                        break;
                                    case AGMapType.Raster:
                                        current.LocalListMaps[i].IndexArrayHandle = rasterMaps.Count;
                                        rasterMaps.Add(pointer);
                                        break;
                                }
                            }
                            else
                            {
                                // A preload that produced no object is marked Error and its
                                // message is logged.
                                current.LocalListMaps[i].typeMapFile = AGMapType.Error;
                                current.LocalListMaps[i].strErrorMessage = errorMessage;
                                shell.Logger.LogError(errorMessage);
                            }
                        }
                        else
                        {
                            // A map that is not preloaded stays NotLoaded unless a previous entry
                            // has the same path, case-insensitively; that entry's type, message
                            // and object carry over. The object is found through the previous
                            // IndexArrayHandle, which relies on previous.arrayVectorMaps and
                            // arrayRasterMaps having been built by this method together with those
                            // handles.
                            double loadTime = 0d;
                            string errorMessage = string.Empty;
                            AGMapType mapType = AGMapType.NotLoaded;
                            ClassWithPointerMap pointer = new ClassWithPointerMap(i);
                            if (previous.LocalListMaps != null)
                            {
                                for (int j = 0; j < previous.LocalListMaps.Count; j++)
                                {
                                    ClassWithGeneralInformationMap previousMap = previous.LocalListMaps[j];
                                    if (current.LocalListMaps[i].AbsFileName.ToLower() == previousMap.AbsFileName.ToLower())
                                    {
                                        mapType = previousMap.typeMapFile;
                                        errorMessage = previousMap.strErrorMessage;
                                        if (mapType == AGMapType.Vector)
                                        {
                                            int handle = previousMap.IndexArrayHandle;
                                            pointer.AbsFileName = previousVectorMaps[handle].AbsFileName;
                                            pointer.objectMap = previousVectorMaps[handle].objectMap;
                                            loadTime = previousMap.timeLoadMap;
                                        }
                                        else if (mapType == AGMapType.Raster)
                                        {
                                            int handle = previousMap.IndexArrayHandle;
                                            pointer.AbsFileName = previousRasterMaps[handle].AbsFileName;
                                            pointer.objectMap = previousRasterMaps[handle].objectMap;
                                            loadTime = previousMap.timeLoadMap;
                                        }
                                        // Only the first previous entry with a matching path is
                                        // used.
                                        break;
                                    }
                                }
                            }
                            current.LocalListMaps[i].typeMapFile = mapType;
                            current.LocalListMaps[i].strErrorMessage = errorMessage;
                            if (pointer.objectMap != null)
                            {
                                current.LocalListMaps[i].timeLoadMap = loadTime;
                                switch (mapType)
                                {
                                    case AGMapType.Vector:
                                        current.LocalListMaps[i].IndexArrayHandle = vectorMaps.Count;
                                        vectorMaps.Add(pointer);
                                        break;
                                    case AGMapType.Raster:
                                        current.LocalListMaps[i].IndexArrayHandle = rasterMaps.Count;
                                        rasterMaps.Add(pointer);
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        current.LocalListMaps[i].typeMapFile = AGMapType.Error;
                        current.LocalListMaps[i].strErrorMessage = ex.Message;
                    }
                }
            }
            else
            {
                // First load, with no previous settings: palette defaults are ensured, preloaded
                // maps are read from disk, and the other maps are marked NotLoaded with an empty
                // message.
                CheckedItemHelper.EnsurePaletteDefaults(current);
                for (int i = 0; i < current.LocalListMaps.Count; i++)
                {
                    try
                    {
                        string fileName = current.LocalListMaps[i].FileName;
                        current.LocalListMaps[i].IsVectorMap = CheckedItemHelper.IsSupportedMapFormat(Path.GetExtension(fileName).ToLower());
                        current.LocalListMaps[i].AbsFileName = MapControl2.ResolveMapFile(shell, fileName, current.LocalListMaps[i].baseFolderLocalMap);
                        if (current.LocalListMaps[i].preloadingMap)
                        {
                            FileLoadResult result = MapControl2.ReadFileInfo(current.LocalListMaps[i].AbsFileName);
                            object loadedMap = result.Tag;
                            AGMapType mapType = result.MapType;
                            if (loadedMap != null)
                            {
                                ClassWithPointerMap pointer = new ClassWithPointerMap(i);
                                pointer.AbsFileName = current.LocalListMaps[i].AbsFileName;
                                pointer.objectMap = loadedMap;
                                current.LocalListMaps[i].timeLoadMap = result.Scale;
                                current.LocalListMaps[i].typeMapFile = mapType;
                                current.LocalListMaps[i].strErrorMessage = result.Name;
                                if (mapType == AGMapType.Vector)
                                {
                                    current.LocalListMaps[i].IndexArrayHandle = vectorMaps.Count;
                                    vectorMaps.Add(pointer);
                                }
                                else if (mapType == AGMapType.Raster)
                                {
                                    current.LocalListMaps[i].IndexArrayHandle = rasterMaps.Count;
                                    rasterMaps.Add(pointer);
                                }
                            }
                            else
                            {
                                current.LocalListMaps[i].typeMapFile = AGMapType.Error;
                                current.LocalListMaps[i].strErrorMessage = result.Name;
                                shell.Logger.LogError(result.Name);
                            }
                        }
                        else
                        {
                            current.LocalListMaps[i].typeMapFile = AGMapType.NotLoaded;
                            current.LocalListMaps[i].strErrorMessage = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        current.LocalListMaps[i].typeMapFile = AGMapType.Error;
                        current.LocalListMaps[i].strErrorMessage = ex.Message;
                    }
                }
            }
            // The lists are replaced together with the handles written above, so every handle
            // indexes into them.
            current.arrayVectorMaps = vectorMaps;
            current.arrayRasterMaps = rasterMaps;
        }
        // Only the first load reads the URL lists, the API key file and the service parameters
        // from files, and starts the background download.
        if (previous == null)
        {
            BackgroundMapPanel.TryLoadMapsUrls(shell.UserDataFolder, shell);
            BackgroundMapPanel.TryLoadServerMapsUrls(shell.ShellFolder, shell);
            BackgroundMapPanel.TryLoadApiKeyFile(shell.ShellFolder, shell.UserDataFolder, shell);
            // Service parameters are read from a file in the user data folder into
            // arrayInternetServiceMap, and UpdateCore is then called with them.
            InternetServiceMapParam.ReadFromFile(Path.Combine(shell.UserDataFolder, StringTable.Lookup(18179)), arrayInternetServiceMap, shell);
            InternetServiceMapParam.UpdateCore(arrayInternetServiceMap);
            StartBackgroundLoad(shell.UserDataFolder, shell);
        }
        // The online list is rebuilt for the shell's two-letter language. A null result ends the
        // method and leaves arrayInternetMaps unchanged.
        current.OnLineListMap = BackgroundMapPanel.BuildMapInfoList(current.OnLineListMap, shell.TwoLetterLang);
        if (current.OnLineListMap == null)
        {
            return;
        }
        List<ClassWithPointerMap> onlineMaps = new List<ClassWithPointerMap>();
        // Each online map pointer holds its InternetMapType value as its object, and the entry's
        // FileName doubles as its path, with no load time or message.
        for (int i = 0; i < current.OnLineListMap.Count; i++)
        {
            ClassWithPointerMap pointer = new ClassWithPointerMap(i);
            InternetMapType mapType = (InternetMapType)current.OnLineListMap[i].TypeOnLineMap;
            pointer.objectMap = mapType;
            pointer.AbsFileName = BackgroundMapPanel.GetMapName(mapType);
            current.OnLineListMap[i].AbsFileName = current.OnLineListMap[i].FileName;
            current.OnLineListMap[i].typeMapFile = AGMapType.Online;
            current.OnLineListMap[i].IndexArrayHandle = onlineMaps.Count;
            current.OnLineListMap[i].timeLoadMap = 0d;
            current.OnLineListMap[i].strErrorMessage = string.Empty;
            onlineMaps.Add(pointer);
        }
        current.arrayInternetMaps = onlineMaps;
    }

    private bool SelectCurrentDevice(GarraTix.IZennoDor e)
    {
        // Returns true when the cars must be rebuilt, and false when the existing list can stay
        // and only the highlight changes. An unknown item, or a device outside the shown group
        // when the view is neither grouped nor All, asks for a rebuild. Grouped views (Selected
        // mode or DS grouping) never ask for one.
        bool result = true;
        Guid currentId = ((IViewerProvider)e.Viewer).GetCurrentDSGroupOrDevice(out currentSource);
        // Whether a source existed is captured before ResetSourceIfTripSelected may clear it.
        bool noSource = currentSource == null;
        ResetSourceIfTripSelected(e);
        GroupOrElementInfo node = e.GetElementNodeInfo(ElementType.Device, currentId);
        if (node == null)
        {
            return result;
        }
        // For a device the group is its parent, and for a group it is the id itself. The shown
        // group is read from cars[0].DeviceGuid.
        Guid groupId = node.Type == GroupNodeType.Element ? node.Parent.GUID : currentId;
        bool grouped = vehicleMode == ModeViewVehicle.Selected || ((IViewerProvider)e.Viewer).IsDSGrouping();
        bool sameGroup = (cars.Count > 0 && cars[0].DeviceGuid == groupId) || vehicleMode == ModeViewVehicle.All;
        if (!(sameGroup | grouped))
        {
            return result;
        }
        if (currentCar != null)
        {
            // The old highlight is cleared before a new one is picked.
            currentCar.IsHighlighted = false;
            currentCar = null;
        }
        if (node.Type == GroupNodeType.Element)
        {
            OnlineInfo info = GetLatestOnlineInfo(e, currentId);
            Coordinates coordinates = default(Coordinates);
            bool hasCoordinates = TryGetCoordinates(info, ref coordinates);
            // A car matching the id keeps the list, returning false. It is highlighted only when
            // it has valid coordinates.
            for (int i = 0; i < cars.Count; i++)
            {
                if (cars[i].CarGuid == currentId)
                {
                    result = false;
                    if (hasCoordinates)
                    {
                        currentCar = cars[i];
                        currentCar.IsHighlighted = true;
                    }
                    break;
                }
            }
            // A device missing from a grouped view with no data source is passed to the panel by
            // name (SetVehicleWarning shows it as not included).
            if (result & grouped & noSource)
            {
                var panel = GetMapPanel(e);
                if (panel != null)
                {
                    panel.SetVehicleWarning(node.Name);
                }
            }
        }
        else
        {
            // A group selection never needs a rebuild here.
            result = false;
        }
        if (grouped)
        {
            result = false;
        }
        return result;
    }

    private void RefreshVehicles(GarraTix.IZennoDor e, bool reload, bool update, bool fitBounds, bool showTrip)
    {
        bool notDevice = true;
        bool groupChanged = false;
        // A reload empties everything derived from the last build, including the collected
        // geofences and property tables, which AddVehicles and AddGroupVehicles refill.
        if (reload)
        {
            collectedPropertyTables = null;
            currentCar = null;
            hasBlinkingCars = false;
            collectedGeoFences = null;
            Guid selectedId = ((IViewerProvider)e.Viewer).GetCurrentDSGroupOrDevice(out currentSource);
            ResetSourceIfTripSelected(e);
            GroupOrElementInfo selectedNode = e.GetElementNodeInfo(ElementType.Device, selectedId);
            // The group shown before is read from the first car before the list is cleared, to
            // detect a group change.
            Guid previousGroup = cars.Count > 0 ? cars[0].DeviceGuid : Guid.Empty;
            cars.Clear();
            if (selectedNode != null)
            {
                Guid groupId = Guid.Empty;
                // A device selection shows its parent group with the device highlighted. A group
                // selection shows that group with no highlight, and other node types leave groupId
                // empty so nothing is added.
                if (selectedNode.Type == GroupNodeType.Element)
                {
                    notDevice = false;
                    groupId = selectedNode.Parent.GUID;
                }
                else
                {
                    if (selectedNode.Type == GroupNodeType.Group)
                    {
                        groupId = selectedId;
                    }
                    selectedId = Guid.Empty;
                }
                if (groupId != Guid.Empty)
                {
                    HashSet<Guid> filter = null;
                    // All uses no filter. Selected uses the DS selection, where a null selection
                    // becomes an empty set and so adds no cars. Other modes use the grouped DS
                    // devices, and only while the DS is grouping; the Group mode flag is passed
                    // along.
                    if (vehicleMode != ModeViewVehicle.All)
                    {
                        if (vehicleMode == ModeViewVehicle.Selected)
                        {
                            IEnumerable<Guid> selectedDevices = ((IViewerProvider)e.Viewer).GetSelectedDSDevices(false);
                            filter = selectedDevices != null ? new HashSet<Guid>(selectedDevices) : new HashSet<Guid>();
                        }
                        else if (((IViewerProvider)e.Viewer).IsDSGrouping())
                        {
                            IEnumerable<Guid> groupedDevices = ((IViewerProvider)e.Viewer).GetGroupedDSDevices(vehicleMode == ModeViewVehicle.Group);
                            filter = groupedDevices != null ? new HashSet<Guid>(groupedDevices) : new HashSet<Guid>();
                        }
                    }
                    // Without grouping mode, All or a filter widens the view to the tree root by
                    // walking parents until one has none.
                    if (!groupingMode)
                    {
                        if (vehicleMode == ModeViewVehicle.All || filter != null)
                        {
                            GroupOrElementInfo node = e.GetElementNodeInfo(ElementType.Device, groupId);
                            while (node.Parent != null)
                            {
                                groupId = node.Parent.GUID;
                                node = e.GetElementNodeInfo(ElementType.Device, groupId);
                            }
                        }
                        // Any filter counts as a group change, so filtered views are offered for
                        // fitting on every reload.
                        if (groupId != previousGroup || filter != null)
                        {
                            groupChanged = true;
                        }
                        // Setting IsVisible before adding resets carBounds, so the first group
                        // gathered replaces it.
                        carBounds.IsVisible = true;
                        // expand lets AddVehicles descend into subgroups.
                        bool expand = vehicleMode == ModeViewVehicle.All || vehicleMode == ModeViewVehicle.Group || filter != null;
                        AddVehicles(e, groupId, groupId, selectedId, expand, filter);
                    }
                    else
                    {
                        // Grouping mode always finds the root, because the walk in
                        // AddGroupVehicles starts there to reach task groups anywhere in the tree.
                        // The start group becomes the root only for All or a filter.
                        Guid rootId = groupId;
                        GroupOrElementInfo node = e.GetElementNodeInfo(ElementType.Device, rootId);
                        while (node.Parent != null)
                        {
                            rootId = node.Parent.GUID;
                            node = e.GetElementNodeInfo(ElementType.Device, rootId);
                        }
                        if (vehicleMode == ModeViewVehicle.All || filter != null)
                        {
                            groupId = rootId;
                        }
                        if (groupId != previousGroup || filter != null)
                        {
                            groupChanged = true;
                        }
                        carBounds.IsVisible = true;
                        bool expand = vehicleMode == ModeViewVehicle.All || vehicleMode == ModeViewVehicle.Group || filter != null;
                        AddGroupVehicles(e, groupId, rootId, groupId, selectedId, expand, groupingMode, filter);
                    }
                }
            }
        }
        else
        {
            // Without a reload the cars stay as they are, and only the kind of selection is
            // checked again.
            Guid currentId = ((IViewerProvider)e.Viewer).GetCurrentDSGroupOrDevice(out currentSource);
            ResetSourceIfTripSelected(e);
            GroupOrElementInfo currentNode = e.GetElementNodeInfo(ElementType.Device, currentId);
            notDevice = currentNode == null || currentNode.Type != GroupNodeType.Element;
            if (deviceSelected & notDevice)
            {
                groupChanged = true;
            }
        }
        deviceSelected = !notDevice;
        // Without update the refreshed state is kept, but nothing is sent to the panel.
        if (!update)
        {
            return;
        }
        // Bounds are passed only when the group changed, fitting is allowed, no car is highlighted
        // and some coordinates were gathered; otherwise null is passed.
        ViewBounds bounds = groupChanged && fitBounds && currentCar == null && !carBounds.IsVisible ? carBounds : null;
        TripInfo tripInfo = null;
        Dictionary<Guid, TripInfo> multiTripInfo = null;
        CarInfoForMap tripCar = null;
        bool tripMode = false;
        // Trip mode reads the trip data and the TS device, whose geofences and property tables
        // replace the trip dictionaries. A TS device element becomes tripCar, built with no
        // position and the selected flag set.
        if (currentSource != null | showTrip)
        {
            tripMode = true;
            multiTripInfo = ((IViewerProvider)e.Viewer).GetCurrentMultiTripInfo();
            tripInfo = ((IViewerProvider)e.Viewer).GetCurrentTripInfo();
            Guid tripDeviceId = ((IViewerProvider)e.Viewer).GetCurrentTSGroupOrDevice(out tripGeoFences, out tripPropertyTables);
            GroupOrElementInfo tripNode = e.GetElementNodeInfo(ElementType.Device, tripDeviceId);
            if (tripNode != null && tripNode.Type == GroupNodeType.Element)
            {
                ViewProperties properties = ((IViewerProvider)e.Viewer).GetGroupOrElementProps(ElementType.Device, tripDeviceId, null);
                OnlineInfo info = GetLatestOnlineInfo(e, tripDeviceId);
                bool stationary = info != null ? info.stationary : false;
                int? serial = e.GetSerialNumber(tripDeviceId);
                int serialNumber = serial.GetValueOrDefault();
                string name = tripNode.Name;
                tripCar = new CarInfoForMap(null, properties, true, tripDeviceId, Guid.Empty, Guid.Empty, serialNumber, name, null, null, null, stationary);
            }
        }
        else
        {
            // Outside trip mode, the dictionaries gathered during the last reload are used.
            tripPropertyTables = collectedPropertyTables;
            tripGeoFences = collectedGeoFences;
        }
        if (geoFenceMode == ModeViewGeoFence.Trip)
        {
            // In Trip geofence mode, geofences reload after any vehicle reload, while in trip
            // mode, or when trip mode flips. Fitting is off and no redraw is forced.
            RefreshGeoFences(e, (reload | tripMode) || lastTripMode != tripMode, true, false);
        }
        lastTripMode = tripMode;
        // The active car is tripCar in trip mode and the highlighted car otherwise; its id decides
        // which statuses fill visibilityInfos.
        CarInfoForMap activeCar = tripMode ? tripCar : currentCar;
        bool visibilityChanged = UpdateVisibilityInfo(e, activeCar != null ? activeCar.CarGuid : Guid.Empty, tripMode, reload);
        var panel = GetMapPanel(e);
        if (panel != null)
        {
            panel.ShowTripsOnMap(cars, activeCar, bounds, tripMode, tripInfo, visibilityInfos, visibilityChanged, currentSource, multiTripInfo, hasBlinkingCars);
        }
    }

    private bool UpdateVehiclePositions(GarraTix.IZennoDor e)
    {
        Guid groupGuid = Guid.Empty;
        // Refreshes the position, route, photos and look of the existing cars without rebuilding
        // the list, then replaces carBounds with the box of all cars that have coordinates. The DS
        // item is read only when no car is highlighted, so an existing highlight stays; otherwise
        // the car with the selected id is highlighted below.
        Guid selectedId = currentCar == null ? ((IViewerProvider)e.Viewer).GetCurrentDSGroupOrDevice(out currentSource) : Guid.Empty;
        ResetSourceIfTripSelected(e);
        Coordinates coordinates = Coordinates.Empty;
        Dictionary<Guid, OnlineInfo> onlineInfos = new Dictionary<Guid, OnlineInfo>();
        Dictionary<Guid, ViewProperties> propertiesById = null;
        hasBlinkingCars = false;
        double maxLongitude = double.MinValue;
        double maxLatitude = double.MinValue;
        double minLongitude = double.MaxValue;
        double minLatitude = double.MaxValue;
        for (int i = 0; i < cars.Count; i++)
        {
            CarInfoForMap car = cars[i];
            // Online records and properties are fetched for each DriverGuid value and reused while
            // consecutive cars share it. A change of value between cars triggers a new fetch.
            if (groupGuid != car.DriverGuid)
            {
                groupGuid = car.DriverGuid;
                onlineInfos = new Dictionary<Guid, OnlineInfo>();
                FillLatestOnlineInfo(onlineInfos, ((IViewerProvider)e.Viewer).GetChildrenOnlineInfoArrays(groupGuid));
                propertiesById = ((IViewerProvider)e.Viewer).GetGroupChildrenProps(ElementType.Device, groupGuid, onlineInfos);
            }
            Guid carGuid = car.CarGuid;
            OnlineInfo info = null;
            onlineInfos.TryGetValue(carGuid, out info);
            // propertiesById is indexed directly, so each car needs an entry whenever the
            // dictionary exists.
            ViewProperties properties = propertiesById != null ? propertiesById[carGuid] : null;
            if (TryGetCoordinates(info, ref coordinates))
            {
                if (selectedId == carGuid)
                {
                    currentCar = car;
                    currentCar.IsHighlighted = true;
                }
                FinalFields fields = info.finalFields;
                double course = fields.Course;
                // Photos are the small images of all switch statuses that have any, and null when
                // the record has no statuses.
                car.Photos = info.finalStatuses == null ? null : info.finalStatuses.Values
                    .Where(status => status is GarraTix.DevSwitchPrmStatusInfo uiStatus && uiStatus.smallImages != null)
                    .SelectMany(status => status.smallImages)
                    .ToArray();
                car.BuildRoute(fields.TrailCoords);
                car.Distances = fields.TrailCourse;
                double latitude = coordinates.latitude;
                double longitude = coordinates.longitude;
                double speed = fields.Speed;
                if (maxLongitude < longitude)
                {
                    maxLongitude = longitude;
                }
                if (minLongitude > longitude)
                {
                    minLongitude = longitude;
                }
                if (maxLatitude < latitude)
                {
                    maxLatitude = latitude;
                }
                if (minLatitude > latitude)
                {
                    minLatitude = latitude;
                }
                // A negative course or speed is stored as 0. Example: a speed of -1 becomes 0.
                car.Record = new CarPosition(latitude, longitude, course > 0d ? course : 0d, fields.IsTrueTime, fields.LastUDT, fields.ParkTime, fields.OnlineTripInfo, speed > 0d ? speed : 0d, 0d);
                car.UpdatePosition();
                car.SetMarker(null);
            }
            else
            {
                // Cars without valid coordinates are reset rather than moved.
                car.Reset();
            }
            if (properties != null)
            {
                car.Images = MapOverlayBase.ToUiImageProperties(properties.images);
                car.ApplyColorScheme(properties.cursorColor, -1);
                car.IsBlinking = properties.blinking;
                if (car.IsBlinking)
                {
                    hasBlinkingCars = true;
                }
            }
            else
            {
                car.Images = null;
                car.IsBlinking = false;
            }
            // IsActive follows the record's stationary flag, and is false without a record.
            car.IsActive = info != null ? info.stationary : false;
        }
        // This box replaces carBounds. IsVisible ends true when no car had coordinates, because
        // the extremes then still hold their starting values.
        carBounds.MinLatitude = maxLatitude;
        carBounds.MinLongitude = minLatitude;
        carBounds.MaxLatitude = maxLongitude;
        carBounds.MaxLongitude = minLongitude;
        carBounds.IsVisible = maxLongitude == double.MinValue || maxLatitude == double.MinValue || minLongitude == double.MaxValue || minLatitude == double.MaxValue;
        return false;
    }

    private bool TryGetCoordinates(OnlineInfo info, ref Coordinates coordinates)
    {
        // Copies the record's coordinates and returns true only when true or LBS coordinates are
        // flagged. Otherwise coordinates keep their previous value, so callers read them only
        // after a true result.
        FinalFields fields = info == null ? null : info.finalFields;
        if (fields == null)
        {
            return false;
        }
        if (fields.IsTrueCoords || fields.IsTrueLBSCoords)
        {
            coordinates = fields.Coords;
            return true;
        }
        return false;
    }

    internal static OnlineInfo GetLatestOnlineInfo(GarraTix.IZennoDor e, Guid deviceId)
    {
        // Fetches every online record of one device and keeps the latest, as chosen by
        // SelectLatestOnlineInfo.
        return SelectLatestOnlineInfo(((IViewerProvider)e.Viewer).GetOnlineInfoArray(deviceId));
    }

    private static OnlineInfo SelectLatestOnlineInfo(OnlineInfo[] infos)
    {
        // Null input gives null, while an empty array makes Last throw.
        if (infos == null)
        {
            return null;
        }
        // The latest LastUDT wins. Ties go to the lowest sourceType, then the highest
        // binFormatType, then the lowest dataBaseGuid, because the sort runs ascending on time
        // with the other keys reversed and Last is taken. Example: two records with the same time
        // and sourceType 1 and 2 yield the one with 1.
        return infos
            .OrderBy(info => info.finalFields.LastUDT)
            .ThenByDescending(info => info.sourceType)
            .ThenBy(info => info.binFormatType)
            .ThenByDescending(info => info.dataBaseGuid)
            .Last();
    }

    private void FillLatestOnlineInfo(Dictionary<Guid, OnlineInfo> target, Dictionary<Guid, OnlineInfo[]> source)
    {
        // Adds the chosen record for each device and skips devices whose array is null. The target
        // must not already hold those keys, since Add throws on duplicates.
        if (source != null)
        {
            foreach (KeyValuePair<Guid, OnlineInfo[]> pair in source.Where(item => item.Value != null))
            {
                target.Add(pair.Key, SelectLatestOnlineInfo(pair.Value));
            }
        }
    }

    private bool UpdateVisibilityInfo(GarraTix.IZennoDor e, Guid carGuid, bool tripMode, bool force)
    {
        // Rebuilds the status caption list for the active car and returns whether it changed.
        // Without a car, the list is cleared once and true is returned only on that change.
        if (carGuid == Guid.Empty)
        {
            if (visibilityCarGuid != Guid.Empty)
            {
                visibilityCarGuid = Guid.Empty;
                visibilityInfos.Clear();
                return true;
            }
            return false;
        }
        // The same car keeps its list unless force is set.
        if (!(carGuid != visibilityCarGuid | force))
        {
            return false;
        }
        visibilityCarGuid = carGuid;
        visibilityInfos.Clear();
        // Trip mode asks for the trip's status groups, and otherwise for those of the given car.
        DevPrmsGroupInfo[] groups = tripMode
            ? ((IViewerProvider)e.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.Statuses, ImagesSize.Small)
            : e.Viewer.GetDevPrmsGroupInfoArray(carGuid, DevPrmsType.Statuses, ImagesSize.Small);
        if (groups != null)
        {
            for (int i = 0; i < groups.Length; i++)
            {
                DevPrmsGroupInfo group = groups[i];
                // A single parameter with statuses gets one entry flagged true. Its caption is
                // combined with its status descriptions through a format string when there are
                // any.
                if (group is DevPrmInfo parameter)
                {
                    if (parameter.hasStatuses)
                    {
                        string description = GetStatusesDescription(parameter);
                        string caption = description.Length > 0 ? string.Format(StringTable.Lookup(18171), parameter.caption, description) : parameter.caption;
                        visibilityInfos.Add(new VisibilityInfo(caption, parameter.name, true));
                    }
                }
                else
                {
                    // Entries of a group get the group caption as a prefix, and only the first
                    // listed parameter with statuses is flagged true.
                    bool first = true;
                    string prefix = group.caption + StringTable.Lookup(18145);
                    foreach (DevPrmInfo item in group.devPrmInfoArray.Where(prm => prm.hasStatuses))
                    {
                        string description = GetStatusesDescription(item);
                        string caption = description.Length > 0 ? string.Format(StringTable.Lookup(18171), item.caption, description) : item.caption;
                        visibilityInfos.Add(new VisibilityInfo(prefix + caption, item.name, first));
                        if (first)
                        {
                            first = false;
                        }
                    }
                }
            }
        }
        return true;
    }

    private void RefreshGeoFences(GarraTix.IZennoDor e, bool reload, bool noFit, bool redraw)
    {
        // reload rebuilds geoFenceFile from the geofence tree or from the trip geofences, noFit
        // stops geoFenceBounds from being passed, and redraw is handed to the panel. Without
        // reload the existing file is shown again.
        if (reload)
        {
            // Resetting IsVisible lets the first geofence added replace the bounds.
            geoFenceBounds.IsVisible = true;
            currentGeoFence = null;
            geoFenceFile.Items.Clear();
            geoFenceFile.Styles.Clear();
            Guid selectedId = ((IViewerProvider)e.Viewer).GetCurrentGSGroupOrGeoFence();
            // With no selection but a GS present, the first root node serves as the selection.
            if (selectedId == Guid.Empty && ((IViewerProvider)e.Viewer).IsGSPresent())
            {
                GroupOrElementInfo[] roots = e.GetElementNodes(ElementType.GeoFence, default(Guid), true);
                if (roots != null && roots.Length != 0 && roots[0] != null)
                {
                    selectedId = roots[0].GUID;
                }
            }
            GroupOrElementInfo selectedNode = e.GetElementNodeInfo(ElementType.GeoFence, selectedId);
            if (geoFenceMode == ModeViewGeoFence.Trip)
            {
                // Trip mode shows only tripGeoFences, and nothing when they are null. A selection
                // that is not an element is dropped, so no group is highlighted.
                if (tripGeoFences != null)
                {
                    if (selectedNode == null || selectedNode.Type != GroupNodeType.Element)
                    {
                        selectedId = Guid.Empty;
                    }
                    // The path holds the element's ancestors from the root down. One list is
                    // reused and rebuilt for each element.
                    List<Guid> parentPath = new List<Guid>(20);
                    foreach (KeyValuePair<GroupOrElementInfo, bool> pair in tripGeoFences)
                    {
                        GroupOrElementInfo geoFence = pair.Key;
                        if (geoFence == null)
                        {
                            continue;
                        }
                        Guid geoFenceId = geoFence.GUID;
                        if (geoFence.Type == GroupNodeType.Element)
                        {
                            ViewProperties properties = ((IViewerProvider)e.Viewer).GetGroupOrElementProps(ElementType.GeoFence, geoFenceId, null);
                            parentPath.Clear();
                            for (GroupOrElementInfo parent = geoFence.Parent; parent != null; parent = parent.Parent)
                            {
                                parentPath.Insert(0, parent.GUID);
                            }
                            AddGeoFence(geoFence, geoFence.Parent.GUID, properties, selectedId, geoFence.GUID, parentPath.ToArray(), e);
                            continue;
                        }
                        // The dictionary value decides whether a trip geofence group is added
                        // together with its subgroups.
                        if (geoFence.Type == GroupNodeType.Group)
                        {
                            AddGeoFenceGroup(e, geoFenceId, selectedId, pair.Value, null);
                        }
                    }
                }
            }
            else
            {
                HashSet<Guid> filter = null;
                // Selected mode filters by the selected geofences. A null selection becomes an
                // empty filter, which adds none.
                if (geoFenceMode == ModeViewGeoFence.Selected)
                {
                    IEnumerable<Guid> selectedGeoFences = ((IViewerProvider)e.Viewer).GetSelectedGeoFences(false);
                    filter = selectedGeoFences != null ? new HashSet<Guid>(selectedGeoFences) : new HashSet<Guid>();
                }
                Guid rootId = Guid.Empty;
                // All or a filter start at the first root and keep the selection only when it is
                // an element. Otherwise a selected element shows its parent group, and a selected
                // group shows itself with no highlight.
                if (geoFenceMode == ModeViewGeoFence.All || filter != null)
                {
                    GroupOrElementInfo[] roots = e.GetElementNodes(ElementType.GeoFence, default(Guid), true);
                    if (roots != null && roots.Length != 0 && roots[0] != null)
                    {
                        rootId = roots[0].GUID;
                    }
                    if (!(selectedNode != null && selectedNode.Type == GroupNodeType.Element))
                    {
                        selectedId = Guid.Empty;
                    }
                }
                else if (selectedNode != null)
                {
                    if (selectedNode.Type == GroupNodeType.Element)
                    {
                        rootId = selectedNode.Parent.GUID;
                    }
                    else
                    {
                        if (selectedNode.Type == GroupNodeType.Group)
                        {
                            rootId = selectedId;
                        }
                        selectedId = Guid.Empty;
                    }
                }
                if (rootId != Guid.Empty)
                {
                    geoFenceFile.ID = rootId;
                    // Subgroups are included for All, GroupAndChildren or a filter.
                    bool recursive = geoFenceMode == ModeViewGeoFence.All || geoFenceMode == ModeViewGeoFence.GroupAndChildren || filter != null;
                    AddGeoFenceGroup(e, rootId, selectedId, recursive, filter);
                }
            }
        }
        var panel = GetMapPanel(e);
        if (panel == null)
        {
            return;
        }
        // Bounds are passed only after a reload that gathered any geofence and only when fitting
        // is allowed. Trip property tables are passed only in Trip mode.
        ViewBounds bounds = !geoFenceBounds.IsVisible && reload && !noFit ? geoFenceBounds : null;
        panel.ShowKmlObject(geoFenceFile, currentGeoFence, reload, geoFenceMode == ModeViewGeoFence.Trip ? tripPropertyTables : null, bounds, redraw);
    }

    private void AddGeoFenceGroup(GarraTix.IZennoDor e, Guid groupId, Guid selectedId, bool recursive, HashSet<Guid> filter)
    {
        // Adds the group's element children as geofences, skipping ids outside the filter, and
        // descends into subgroups when recursive; from there the descent always stays recursive.
        // Each element gets the group's path from the root down, including the group itself.
        GroupOrElementInfo group = e.GetElementNodeInfo(ElementType.GeoFence, groupId);
        if (group == null)
        {
            return;
        }
        List<Guid> path = new List<Guid>(20);
        for (GroupOrElementInfo node = group; node != null; node = node.Parent)
        {
            path.Insert(0, node.GUID);
        }
        Guid[] pathArray = path.ToArray();
        GroupOrElementInfo[] children = group.Children;
        if (children == null)
        {
            return;
        }
        Dictionary<Guid, ViewProperties> propertiesById = ((IViewerProvider)e.Viewer).GetGroupChildrenProps(ElementType.GeoFence, groupId, null);
        for (int i = 0; i < children.Length; i++)
        {
            GroupOrElementInfo child = children[i];
            if (child.Type == GroupNodeType.Element)
            {
                Guid childId = child.GUID;
                if (filter != null && !filter.Contains(childId))
                {
                    continue;
                }
                // propertiesById is indexed directly, so each added element needs an entry
                // whenever the dictionary exists.
                ViewProperties properties = propertiesById != null ? propertiesById[childId] : null;
                AddGeoFence(child, groupId, properties, selectedId, childId, pathArray, e);
            }
            else if (child.Type == GroupNodeType.Group && recursive)
            {
                AddGeoFenceGroup(e, child.GUID, selectedId, true, filter);
            }
        }
    }

    private void AddGeoFence(GroupOrElementInfo info, Guid parentId, ViewProperties properties, Guid selectedId, Guid id, Guid[] path, GarraTix.IZennoDor shell)
    {
        // Adds one geofence to geoFenceFile with a bounds snapshot as its Tag and a complete
        // style. It also widens geoFenceBounds and records the geofence as currentGeoFence when
        // its id matches the selection. Geofences for which the shell gives no plain KML object
        // are skipped entirely.
        KMLBaseObject plainObject = ((GarraTix.UI.IZennoDor)shell).GetKMLObjectWithOutStyle(info, ElementType.None);
        if (plainObject == null)
        {
            return;
        }
        KMLBaseObject kmlObject = ((GarraTix.UI.IZennoDor)shell).GetKMLObjectWithStyleAndSettings(info, ElementType.None);
        PointSnapshot snapshot = KmlSelectionEditor.ComputeBounds(kmlObject, null);
        // The snapshot carries the parent id and the ancestor path, and images are added when
        // properties exist.
        snapshot.Id = parentId;
        snapshot.ChildPelrimex = path;
        if (properties != null)
        {
            snapshot.Images = MapOverlayBase.ToUiImageProperties(properties.images);
        }
        KMLSinglePoint pivot = snapshot.Pivot;
        KMLSinglePoint anchor = snapshot.Anchor;
        // Both corners must exist to touch geoFenceBounds. The first geofence writes the corners
        // straight into the box; later ones keep the larger of the values written from Pivot and
        // the smaller of those written from Anchor.
        if (pivot != null && anchor != null)
        {
            if (geoFenceBounds.IsVisible)
            {
                geoFenceBounds.IsVisible = false;
                geoFenceBounds.MinLatitude = pivot.Lat;
                geoFenceBounds.MaxLatitude = pivot.Lng;
                geoFenceBounds.MinLongitude = anchor.Lat;
                geoFenceBounds.MaxLongitude = anchor.Lng;
            }
            else
            {
                if (geoFenceBounds.MinLatitude < pivot.Lat)
                {
                    geoFenceBounds.MinLatitude = pivot.Lat;
                }
                if (geoFenceBounds.MaxLatitude < pivot.Lng)
                {
                    geoFenceBounds.MaxLatitude = pivot.Lng;
                }
                if (geoFenceBounds.MinLongitude > anchor.Lat)
                {
                    geoFenceBounds.MinLongitude = anchor.Lat;
                }
                if (geoFenceBounds.MaxLongitude > anchor.Lng)
                {
                    geoFenceBounds.MaxLongitude = anchor.Lng;
                }
            }
        }
        kmlObject.Tag = snapshot;
        KMLStyle style = ((GarraTix.UI.IZennoDor)shell).GetKMLStyle(info, ElementType.None);
        // Without a host style the object points to the default style. A host style that lacks a
        // fill or a line gets the default's fill or line values.
        if (style == null)
        {
            style = defaultGeoFenceStyle;
            KMLGeoObject geoObject = kmlObject as KMLGeoObject;
            if (geoObject != null)
            {
                geoObject.StyleID = style.ID;
            }
        }
        else
        {
            if (style.Fill == null)
            {
                style.Fill = new KMLStylePolygon();
                style.Fill.Color = Color.FromArgb(128, 255, 0, 0);
            }
            if (style.Line == null)
            {
                style.Line = new KMLStyleLine();
                style.Line.Color = Color.Green;
                style.Line.Width = 1d;
            }
        }
        // Styles are keyed by ID, and the first style stored under an ID is kept.
        if (!geoFenceFile.Styles.ContainsKey(style.ID))
        {
            geoFenceFile.Styles.Add(style.ID, style);
        }
        geoFenceFile.Items.Add(kmlObject);
        // The object just added is the last item, so it becomes currentGeoFence.
        if (selectedId == id)
        {
            currentGeoFence = geoFenceFile.Items.Last();
        }
    }

    private void AddGroupVehicles(GarraTix.IZennoDor e, Guid startGroupId, Guid nodeId, Guid ownerGroupId, Guid selectedId, bool expand, bool grouping, HashSet<Guid> filter)
    {
        // Walks the device tree from nodeId and adds cars for the groups that should show them:
        // the start group, any group when a filter is given, and, in grouping mode, groups whose
        // device settings mark a task group. Other groups are only searched for such groups below
        // them.
        bool isStartGroup = startGroupId == nodeId;
        // An unfiltered, expanded start group is added in full through AddVehicles, subgroups
        // included.
        if (isStartGroup & expand && filter == null)
        {
            AddVehicles(e, nodeId, ownerGroupId, selectedId, expand, null);
            return;
        }
        GroupOrElementInfo node = e.GetElementNodeInfo(ElementType.Device, nodeId);
        if (node == null)
        {
            return;
        }
        GroupOrElementInfo[] children = node.Children;
        if (children == null)
        {
            return;
        }
        // Device settings are read for each node with parent inheritance, and only the first entry
        // is used.
        IAutoGRAPHSettings[] settings = e.GetMySettings(SettingsType.DeviceSettings, ElementType.Device, nodeId, InheritType.ParentCache);
        setModuleMapsDevice deviceSettings = settings != null && settings.Length != 0 ? settings[0] as setModuleMapsDevice : null;
        // A task group needs both the setting and grouping mode.
        bool taskGroup = (deviceSettings != null && deviceSettings.IsTaskGroup) & grouping;
        if ((isStartGroup | taskGroup) || filter != null)
        {
            Dictionary<Guid, OnlineInfo> onlineInfos = new Dictionary<Guid, OnlineInfo>();
            FillLatestOnlineInfo(onlineInfos, ((IViewerProvider)e.Viewer).GetChildrenOnlineInfoArrays(nodeId));
            Dictionary<GroupOrElementInfo, bool> geoFences;
            Dictionary<PropertyTable, bool> propertyTables;
            // Task groups ignore the filter, both when properties are fetched and when children
            // are picked, so all their devices are shown.
            Dictionary<Guid, ViewProperties> propertiesById = ((IViewerProvider)e.Viewer).GetGroupChildrenProps(nodeId, onlineInfos, taskGroup ? null : filter, out geoFences, out propertyTables);
            // Each group's geofences and property tables gathered here are merged into the
            // collected dictionaries used outside trip mode.
            if (geoFences != null && geoFences.Count > 0)
            {
                if (collectedGeoFences != null)
                {
                    MergeGeoFences(collectedGeoFences, geoFences);
                }
                else
                {
                    collectedGeoFences = geoFences;
                }
            }
            if (propertyTables != null && propertyTables.Count > 0)
            {
                if (collectedPropertyTables != null)
                {
                    MergePropertyTables(collectedPropertyTables, propertyTables);
                }
                else
                {
                    collectedPropertyTables = propertyTables;
                }
            }
            Coordinates coordinates = Coordinates.Empty;
            double maxLongitude = double.MinValue;
            double maxLatitude = double.MinValue;
            double minLongitude = double.MaxValue;
            double minLatitude = double.MaxValue;
            for (int i = 0; i < children.Length; i++)
            {
                GroupOrElementInfo child = children[i];
                if (child.Type == GroupNodeType.Element)
                {
                    Guid childId = child.GUID;
                    if (!taskGroup && filter != null && !filter.Contains(childId))
                    {
                        continue;
                    }
                    ViewProperties properties = propertiesById != null ? propertiesById[childId] : null;
                    OnlineInfo info = null;
                    onlineInfos.TryGetValue(childId, out info);
                    CarPosition position = null;
                    Coordinates[] trailCoords = null;
                    double[] trailCourse = null;
                    Image[] images = null;
                    if (TryGetCoordinates(info, ref coordinates))
                    {
                        if (info.finalStatuses != null)
                        {
                            images = info.finalStatuses.Values
                                .Where(status => status is GarraTix.DevSwitchPrmStatusInfo uiStatus && uiStatus.smallImages != null)
                                .SelectMany(status => status.smallImages)
                                .ToArray();
                        }
                        FinalFields fields = info.finalFields;
                        trailCoords = fields.TrailCoords;
                        trailCourse = fields.TrailCourse;
                        double course = fields.Course;
                        double latitude = coordinates.latitude;
                        double longitude = coordinates.longitude;
                        double speed = fields.Speed;
                        if (maxLongitude < longitude)
                        {
                            maxLongitude = longitude;
                        }
                        if (minLongitude > longitude)
                        {
                            minLongitude = longitude;
                        }
                        if (maxLatitude < latitude)
                        {
                            maxLatitude = latitude;
                        }
                        if (minLatitude > latitude)
                        {
                            minLatitude = latitude;
                        }
                        position = new CarPosition(latitude, longitude, course > 0d ? course : 0d, fields.IsTrueTime, fields.LastUDT, fields.ParkTime, fields.OnlineTripInfo, speed > 0d ? speed : 0d, 0d);
                    }
                    bool stationary = info != null ? info.stationary : false;
                    int? serial = e.GetSerialNumber(child.GUID);
                    int serialNumber = serial.GetValueOrDefault();
                    bool selected = selectedId == childId;
                    CarInfoForMap car = new CarInfoForMap(position, properties, selected, childId, nodeId, ownerGroupId, serialNumber, child.Name, trailCoords, trailCourse, images, stationary);
                    cars.Add(car);
                    if (selected)
                    {
                        currentCar = car;
                    }
                    if (car.IsBlinking)
                    {
                        hasBlinkingCars = true;
                    }
                }
                else if (child.Type == GroupNodeType.Group)
                {
                    // Subgroups are visited with the same start and owner, and each one decides
                    // for itself whether to add cars.
                    AddGroupVehicles(e, startGroupId, child.GUID, ownerGroupId, selectedId, expand, grouping, filter);
                }
            }
            // A group without any valid coordinates leaves carBounds untouched.
            bool empty = maxLongitude == double.MinValue || maxLatitude == double.MinValue || minLongitude == double.MaxValue || minLatitude == double.MaxValue;
            if (empty)
            {
                return;
            }
            // With expand or grouping, and bounds already gathered, the box grows: each field
            // keeps the larger maximum or the smaller minimum of what the replace branch below
            // writes into it. Otherwise this group's box replaces carBounds.
            if ((expand | grouping) && !carBounds.IsVisible)
            {
                if (carBounds.MinLatitude < maxLatitude)
                {
                    carBounds.MinLatitude = maxLatitude;
                }
                if (carBounds.MinLongitude > minLatitude)
                {
                    carBounds.MinLongitude = minLatitude;
                }
                if (carBounds.MaxLatitude < maxLongitude)
                {
                    carBounds.MaxLatitude = maxLongitude;
                }
                if (carBounds.MaxLongitude > minLongitude)
                {
                    carBounds.MaxLongitude = minLongitude;
                }
                return;
            }
            carBounds.MinLatitude = maxLatitude;
            carBounds.MinLongitude = minLatitude;
            carBounds.MaxLatitude = maxLongitude;
            carBounds.MaxLongitude = minLongitude;
            carBounds.IsVisible = empty;
            return;
        }
        // A group that adds no cars is only searched for subgroups.
        for (int i = 0; i < children.Length; i++)
        {
            GroupOrElementInfo child = children[i];
            if (child.Type == GroupNodeType.Group)
            {
                AddGroupVehicles(e, startGroupId, child.GUID, ownerGroupId, selectedId, expand, grouping, filter);
            }
        }
    }

    private void AddVehicles(GarraTix.IZennoDor e, Guid groupId, Guid ownerGroupId, Guid selectedId, bool expand, HashSet<Guid> filter)
    {
        // Adds a car for each device child of groupId that passes the filter, with its latest
        // online position, route, photos and properties, and descends into subgroups when expand
        // is set. It merges the group's geofences and property tables into the collected
        // dictionaries and fits carBounds to the cars that have coordinates.
        GroupOrElementInfo group = e.GetElementNodeInfo(ElementType.Device, groupId);
        if (group == null)
        {
            return;
        }
        GroupOrElementInfo[] children = group.Children;
        if (children == null)
        {
            return;
        }
        Dictionary<Guid, OnlineInfo> onlineInfos = new Dictionary<Guid, OnlineInfo>();
        FillLatestOnlineInfo(onlineInfos, ((IViewerProvider)e.Viewer).GetChildrenOnlineInfoArrays(groupId));
        Dictionary<GroupOrElementInfo, bool> geoFences;
        Dictionary<PropertyTable, bool> propertyTables;
        Dictionary<Guid, ViewProperties> propertiesById = ((IViewerProvider)e.Viewer).GetGroupChildrenProps(groupId, onlineInfos, filter, out geoFences, out propertyTables);
        if (geoFences != null && geoFences.Count > 0)
        {
            if (collectedGeoFences != null)
            {
                MergeGeoFences(collectedGeoFences, geoFences);
            }
            else
            {
                collectedGeoFences = geoFences;
            }
        }
        if (propertyTables != null && propertyTables.Count > 0)
        {
            if (collectedPropertyTables != null)
            {
                MergePropertyTables(collectedPropertyTables, propertyTables);
            }
            else
            {
                collectedPropertyTables = propertyTables;
            }
        }
        Coordinates coordinates = Coordinates.Empty;
        double maxLongitude = double.MinValue;
        double maxLatitude = double.MinValue;
        double minLongitude = double.MaxValue;
        double minLatitude = double.MaxValue;
        for (int i = 0; i < children.Length; i++)
        {
            GroupOrElementInfo child = children[i];
            if (child.Type == GroupNodeType.Element)
            {
                Guid childId = child.GUID;
                // Devices outside a non-null filter are skipped, so an empty filter adds no cars.
                if (filter != null && !filter.Contains(childId))
                {
                    continue;
                }
                ViewProperties properties = propertiesById != null ? propertiesById[childId] : null;
                OnlineInfo info = null;
                onlineInfos.TryGetValue(childId, out info);
                CarPosition position = null;
                Coordinates[] trailCoords = null;
                double[] trailCourse = null;
                Image[] images = null;
                // Cars without valid coordinates are still added, just with no position, route or
                // images.
                if (TryGetCoordinates(info, ref coordinates))
                {
                    if (info.finalStatuses != null)
                    {
                        images = info.finalStatuses.Values
                            .Where(status => status is GarraTix.DevSwitchPrmStatusInfo uiStatus && uiStatus.smallImages != null)
                            .SelectMany(status => status.smallImages)
                            .ToArray();
                    }
                    FinalFields fields = info.finalFields;
                    trailCoords = fields.TrailCoords;
                    trailCourse = fields.TrailCourse;
                    double course = fields.Course;
                    double speed = fields.Speed;
                    double latitude = coordinates.latitude;
                    double longitude = coordinates.longitude;
                    if (maxLongitude < longitude)
                    {
                        maxLongitude = longitude;
                    }
                    if (minLongitude > longitude)
                    {
                        minLongitude = longitude;
                    }
                    if (maxLatitude < latitude)
                    {
                        maxLatitude = latitude;
                    }
                    if (minLatitude > latitude)
                    {
                        minLatitude = latitude;
                    }
                    // A negative course or speed is stored as 0.
                    position = new CarPosition(latitude, longitude, course > 0d ? course : 0d, fields.IsTrueTime, fields.LastUDT, fields.ParkTime, fields.OnlineTripInfo, speed > 0d ? speed : 0d, 0d);
                }
                bool stationary = info != null ? info.stationary : false;
                int? serial = e.GetSerialNumber(child.GUID);
                int serialNumber = serial.GetValueOrDefault();
                // The car matching selectedId becomes currentCar, and the same flag is passed to
                // the car.
                bool selected = selectedId == childId;
                CarInfoForMap car = new CarInfoForMap(position, properties, selected, childId, groupId, ownerGroupId, serialNumber, child.Name, trailCoords, trailCourse, images, stationary);
                cars.Add(car);
                if (selected)
                {
                    currentCar = car;
                }
                // IsBlinking is read from the car after it is built.
                if (car.IsBlinking)
                {
                    hasBlinkingCars = true;
                }
            }
            else if (child.Type == GroupNodeType.Group && expand)
            {
                // Once entered, subgroups are always expanded fully.
                AddVehicles(e, child.GUID, ownerGroupId, selectedId, true, filter);
            }
        }
        bool empty = maxLongitude == double.MinValue || maxLatitude == double.MinValue || minLongitude == double.MaxValue || minLatitude == double.MaxValue;
        if (empty)
        {
            return;
        }
        // With expand and bounds already gathered, the box grows in the same way as in
        // AddGroupVehicles; otherwise this group's box replaces it.
        if (expand && !carBounds.IsVisible)
        {
            if (carBounds.MinLatitude < maxLatitude)
            {
                carBounds.MinLatitude = maxLatitude;
            }
            if (carBounds.MinLongitude > minLatitude)
            {
                carBounds.MinLongitude = minLatitude;
            }
            if (carBounds.MaxLatitude < maxLongitude)
            {
                carBounds.MaxLatitude = maxLongitude;
            }
            if (carBounds.MaxLongitude > minLongitude)
            {
                carBounds.MaxLongitude = minLongitude;
            }
            return;
        }
        carBounds.MinLatitude = maxLatitude;
        carBounds.MinLongitude = minLatitude;
        carBounds.MaxLatitude = maxLongitude;
        carBounds.MaxLongitude = minLongitude;
        // IsVisible becomes false here, since groups without coordinates returned above.
        carBounds.IsVisible = empty;
    }

    private int IndexOfMap(List<ClassWithPointerMap> maps, ClassWithGeneralInformationMap map)
    {
        // Returns the position of the first pointer whose absolute path equals the map's, ignoring
        // case, or -1 when there is none.
        for (int i = 0; i < maps.Count; i++)
        {
            if (map.AbsFileName.ToLower() == maps[i].AbsFileName.ToLower())
            {
                return i;
            }
        }
        return -1;
    }

    private void ResetSourceIfTripSelected(GarraTix.IZennoDor e)
    {
        // Drops currentSource whenever the viewer has no current TS group or device, so trip mode
        // follows a source only while a TS item exists.
        if (currentSource != null && ((IViewerProvider)e.Viewer).GetCurrentTSGroupOrDevice() == Guid.Empty)
        {
            currentSource = null;
        }
    }

    /// <summary>
    /// Joins the non-empty descriptions of the on statuses, then the off statuses, with a separator
    /// string. Once three are joined, a fourth ends the text with the separator and a closing
    /// string instead of itself. Example: on descriptions A, B, C, D give A, B and C joined, then
    /// the separator and the closing string. On descriptions A, B, C with off X give only A, B and
    /// C.
    /// </summary>
    private string GetStatusesDescription(DevPrmInfo e){string str = string.Empty;
int i = 0;
DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfos = e.onStatusesInfo;
if (devSwitchPrmStatusInfos != null)
{
for (int j = 0; j < devSwitchPrmStatusInfos.Length; j++)
{
	DevSwitchPrmStatusInfo devSwitchPrmStatusInfo = devSwitchPrmStatusInfos[j];
	string str1 = (devSwitchPrmStatusInfo != null ? devSwitchPrmStatusInfo.description : string.Empty);
	if (!string.IsNullOrEmpty(str1))
	{
		if (i > 0)
		{
			str = string.Concat(str, StringTable.Lookup(18150));
			// i counts the joined descriptions, so the fourth adds the closing string and stops
			// the loop.
			if (i > 2)
			{
				str = string.Concat(str, StringTable.Lookup(18155));
				break;
			}
		}
		str = string.Concat(str, str1);
		i++;
	}
}
}
// Off statuses are read only while fewer than three descriptions are joined.
DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfos1 = (i < 3 ? e.offStatusInfo : null);
if (devSwitchPrmStatusInfos1 != null)
{
	DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray = devSwitchPrmStatusInfos1;
	for (int j = 0; j < devSwitchPrmStatusInfoArray.Length; j++)
	{
		DevSwitchPrmStatusInfo devSwitchPrmStatusInfo1 = devSwitchPrmStatusInfoArray[j];
		string str2 = (devSwitchPrmStatusInfo1 != null ? devSwitchPrmStatusInfo1.description : string.Empty);
		if (!string.IsNullOrEmpty(str2))
		{
			if (i > 0)
			{
				str = string.Concat(str, StringTable.Lookup(18150));
				// The same limit applies across both lists, so on descriptions A, B with off X, Y
				// give A, B and X joined, then the separator and the closing string.
				if (i > 2)
				{
					str = string.Concat(str, StringTable.Lookup(18155));
					break;
				}
			}
			str = string.Concat(str, str2);
			i++;
		}
	}
}
return str;
}
}
