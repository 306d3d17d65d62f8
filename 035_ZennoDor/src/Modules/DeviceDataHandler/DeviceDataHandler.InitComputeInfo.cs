/*
 * Builds the per-device InitComputeInfo that report calculation runs on, by pulling global and
 * device settings, property tables, tech-control data and task settings from the shell provider.
 * GetInitComputeInfo first checks that the device's CalcPrms and module settings arrays are long
 * enough, returning null if either is not. It then merges those settings, plus the settings of any
 * linked tasks, into a DevPrmInfoExpData. It collects the GUIDs that geo-fence creation needs and
 * assembles the result. If a DataArrays is passed, it also fills that with the device image, the
 * result and three parameter group tables. fillInfo swaps placeholder tokens in a set of parameter
 * names for fields taken from given positions in a parameter list.
 */
using GarraTix;
using System.Diagnostics;
using ZennoDor.Classes;
using System;

namespace ZennoDor.Modules.DeviceDataHandler;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ReportDynamicData = GarraTix.ReportDynamicData;

public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
    /// <summary>
    /// реализация интерфейса IDeviceDataHandler
    /// </summary>
    public virtual InitComputeInfo GetInitComputeInfo(IZennoDor shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancellationToken, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto, ReportDynamicData.NeedParamsForReport needParamsForReport, HashSet<string> techControlPrms)
    {
        var shell = shellProvider;
        // Index 0 is read without a length check, so the global ModCom settings must return at
        // least one element.
        var modComDefSettings = (ModComSettings)shell.GetMySettings(SettingsType.ModCom, ElementType.Global, Guid.Empty, InheritType.Maximum)[0];

        var ms = shell.GetMySettings(SettingsType.CalcPrms, ElementType.Device, guid, InheritType.Maximum);
        // At least six entries are required because indexes 0, 2, 3 and 5 of this array are cast
        // and used below.
        if (ms is null || ms.Length < 6)
        {
            Trace.WriteLine("ModCom settings array was empty or invalid for device " + guid, "DeviceDataHandler");
            return null;
        }

        // Two entries are required because mms[0] and mms[1] are read as filter and
        // track-colouring settings.
        if (shell.GetMySettings(SettingsType.ModuleSettings, ElementType.Device, guid, InheritType.Maximum) is not
            { } mms || mms.Length < 2)
        {
            Trace.WriteLine("Device module settings were null or invalid for device " + guid, "DeviceDataHandler");
            return null;
        }

        // The list pattern accepts the result only when its first element is an ElmDevComSettings;
        // otherwise the variable is null and is still passed on to DevPrmInfoExpData.
        if (shell.GetMySettings(SettingsType.ModCom, ElementType.Device, guid, InheritType.Maximum) is not
                [ElmDevComSettings elmDevComSettings, ..])
        {
            elmDevComSettings = null;
        }

        // если таймзона не задана - присвоим её
        TimeZoneInfo locTimeZoneInfo = alternateTimeZoneInfo ?? shell.GetDeviceTimeZone(guid);

        var propTypes = shell.PropertiesRegistry.GetPropTypes(ElementType.Device, guid, true)
                        ?? new Dictionary<string, PropType>();

        // GetProps is expected to fill depthProp.value; a decimal there is later converted to
        // double, and any other value becomes a depth of 0.
        var depthProp = new RegistryProperty("modCom_myDepth");
        shell.PropertiesRegistry.GetProps(ElementType.Device, guid, true, new[] { depthProp }, default(DateTime));
        var nextInspectionDateTime = shell.TechControl.GetNextInspDateTime(guid);
        var inspectionCalcStatus = shell.TechControl.GetCalcStatus(guid);
        var inspectionNotification = shell.TechControl.GetNotification(guid);
        var techControlValues = shell.TechControl.GetValues(guid);

        var reportProps = shell.PropertiesRegistry.GetPropValueTables(ElementType.Device, guid, true) ?? new Dictionary<string, object>();
        // When several types share an id, the caption of the first one is kept and later
        // duplicates are skipped.
        var reportHeads = new Dictionary<int, string>();
        foreach (var rt in modComDefSettings.types)
            if (!reportHeads.ContainsKey(rt.id))
                reportHeads.Add(rt.id, rt.caption);

        var reportHeadsImpl = new Dictionary<int, string>();
        foreach (var rt in modComDefSettings.implementTypes)
            if (!reportHeadsImpl.ContainsKey(rt.id))
                reportHeadsImpl.Add(rt.id, rt.caption);

        // Collects every Guid value found in entries of property tables of type Reports; non-Guid
        // entries are ignored.
        var reportPropGuids = new HashSet<Guid>(reportProps
            .Where(p => p.Value is PropertyTable pt1 && pt1.type is PropType.Reports).SelectMany(p =>
                ((PropertyTable)p.Value).Entries).Where(v => v.value is Guid).Select(v => (Guid)v.value));

        // получение доп. свойств - кроме тех, что в таблицах
        foreach (var rp in reportProps.Where(p => p.Value is Guid))
            reportPropGuids.Add((Guid)rp.Value);

        CalcPrmsSettings calcPrmsSettings;

        // When report parameters are requested, the calculation settings are built anew from the
        // settings arrays and cursor options; otherwise the stored settings at ms[0] are used as
        // is.
        if (needParamsForReport is not null)
            calcPrmsSettings = CreateCalcPrmSettings(ms, mms, cursorColoring, cursorImaging, needParamsForReport);
        else
            calcPrmsSettings = (CalcPrmsSettings)ms[0];

        // The cast needs the shell to be the concrete ShellProvider; any other IZennoDor
        // implementation throws InvalidCastException here.
        var globalSettings = ((ShellProvider)shell).settings;

        var sortedReportParams = (FltrCorrSettings)mms[0];
        var trackColoring = (TrackColoringSettings)mms[1];
        var tasksSettings = new TasksSettings();
        var corrByPrms = (CorrByPrmsSettings)ms[3];

        var routesSettings = (RoutesSettings)ms[2];

        // For example, a reportTSExtension of 15 gives a 15-minute span, and that same span is
        // passed twice to the result.
        var ts = TimeSpan.FromMinutes(modComDefSettings.reportTSExtension);

        var templatesSettings = (TemplatesSettings)ms[5];
        // добавление групп и устройств, элементов и так далее
        // привязанных к задачам

        if (reportProps.TryGetValue("tasks", out var sv) &&
            sv is PropertyTable table && table.type == PropType.TaskGuids)
        {
            // A set removes duplicate task GUIDs, and the filter keeps only GUIDs that the global
            // task tree knows as Task nodes.
            var modcomTasksSet = new HashSet<Guid>();

            foreach (var kv in table.Entries)
                if (kv.value is Guid modcomTaskGuid && globalSettings.Tasks.ElementGuids.TryGetValue(modcomTaskGuid, out var gi) && gi.Type == GroupNodeType.Task)
                    modcomTasksSet.Add(modcomTaskGuid);

            if (modcomTasksSet.Any())
                foreach (var modcomTaskGuid in modcomTasksSet)
                {
                    var v4TasksSettings =
                        shell.GetMySettings(SettingsType.CalcPrms, ElementType.Task,
                            modcomTaskGuid, InheritType.Maximum);
                    var v4TasksStepsSettings =
                        shell.GetMySettings(SettingsType.ModCom, ElementType.Task,
                            modcomTaskGuid, InheritType.None);

                    // The task's CalcPrms settings, read with maximum inheritance, must hold
                    // beginning, ending and violation settings at indexes 0 to 2. Its own ModCom
                    // settings, read without inheritance, must hold the steps at index 0.
                    tasksSettings.TasksList.Add(new TaskItem(modcomTaskGuid, (TasksBeginningSettings)v4TasksSettings[0],
                        (TasksEndingSettings)v4TasksSettings[1],
                        (TasksViolationSettingsGrpCom)v4TasksSettings[2],
                        (TasksStepsSettings)v4TasksStepsSettings[0]));
                }
        }


        var dataExpress = new DevPrmInfoExpData(modComDefSettings, calcPrmsSettings, tasksSettings,
            sortedReportParams, corrByPrms,
            templatesSettings, trackColoring, elmDevComSettings);

        var tabularCrdDepParameters = dataExpress.tabularCrdDepParameters;

        // System GUIDs from the tasks are added after dataExpress is built but before geo-fence
        // creation, so CreateGeoFenceArrays sees them among reportPropGuids.
        foreach (var guidsList in tasksSettings.TasksList.SelectMany(t => t.GetSystemGuids()))
            reportPropGuids.Add(guidsList);

        Dictionary<GroupOrElementInfo, bool> groupsAndElements = null;
        Dictionary<PropertyTable, bool> checkBoxGuids = null;
        // When alternate geo-fence arrays are supplied, CreateGeoFenceArrays is skipped, and
        // groupsAndElements and checkBoxGuids stay null in the result.
        var geoFenceArrays = alternateGeoFenceArrays ??
                             CreateGeoFenceArrays(shell, guid, calcPrmsSettings, alternateGroupAndGFGuids,
                                 reportPropGuids, gfGuidsAsAreas,
                                 out groupsAndElements, out checkBoxGuids, dataExpress);

        // The delegates defer address lookups to the shell, so the compute info resolves addresses
        // only when it asks for them.
        Func<IDisposable> createAddressContext = () => shell.CreateAddressContext();
        Func<LocationAddr, IDisposable, string> getAddress = (location, context) => shell.GetAddress(location, context);
        Func<LocationAddr, IDisposable, string> getShortAddress = (location, context) => shell.GetShortAddress(location, context);

        var imageFormat = GetImageFormat(dataExpress);
        // The area folder is null unless both the configured areasFolder and areaSubFolder are
        // non-blank. For example, areasFolder "Areas" and subfolder "X" give the absolute path of
        // "Areas" under the user data folder with "X" appended.
        var vh = new InitComputeInfo(shell,
            guid,
            dataExpress,
            cursorColoring,
            cursorImaging,
            groupsAndElements,
            checkBoxGuids,
            locTimeZoneInfo,
            shell.PhotoStorage,
            new ReportTimeSpan(sortedReportParams.summerNormStart, sortedReportParams.summerNormEnd),
            depthProp.value is decimal myDepth ? Decimal.ToDouble(myDepth) : 0,
            modComDefSettings.ADisplayPriority,
            modComDefSettings.AddDistanceToAddress,
            ts,
            ts,
            nextInspectionDateTime,
            inspectionCalcStatus,
            inspectionNotification,
            techControlValues,
            reportProps,
            reportHeads,
            reportHeadsImpl,
            globalSettings.Devices,
            globalSettings.GeoFences,
            globalSettings.Drivers,
            globalSettings.Implements,
            globalSettings.Tasks,
            createAddressContext,
            getAddress,
            getShortAddress,
            geoFenceArrays,
            routesSettings.RoutesList.ToArray(),
            ModComSettings.createRouteGuidsList(routesSettings.RoutesList),
            cancellationToken,
            string.IsNullOrWhiteSpace(modComDefSettings.areasFolder)
                ? null
                : !string.IsNullOrWhiteSpace(areaSubFolder)
                    ? Path.Combine(
                        shell.GetAbsoluteFileName(shell.UserDataFolder, modComDefSettings.areasFolder, true),
                        areaSubFolder)
                    : null, areaMode, imageFormat, areaCalculation, areaProgress, areaProgressInfo, fullPhoto, techControlPrms);

        // Without a DataArrays the result is returned as is, and the image and parameter-table
        // steps are skipped.
        if (arrays is null) return vh;

        var imageProps = shell.GetImageProps(ElementType.Device, guid);

        // A device with no image properties gets an empty image name and hue 0, so no earlier
        // values remain in arrays.
        if (imageProps is not null)
        {
            arrays.imageName = imageProps.image;
            arrays.imageHue = imageProps.hue;
        }
        else
        {
            arrays.imageName = string.Empty;
            arrays.imageHue = 0;
        }

        arrays.computeInfo = vh;
        // таблица параметров
        arrays.tabularPrmsGroupInfoArray = this.inspect(guid, DevPrmsType.TabularPrms, modComDefSettings, calcPrmsSettings, dataExpress)?.Item1;
        // таблица параметров на остановке
        arrays.tripPrmsGroupInfoArray = this.inspect(guid, DevPrmsType.TripPrms, modComDefSettings, calcPrmsSettings, dataExpress)?.Item1;
        // Each call takes only Item1 of the tuple from inspect, and a null tuple leaves that table
        // null.
        arrays.finalPrmsGroupInfoArray = this.inspect(guid, DevPrmsType.FinalPrms, modComDefSettings, calcPrmsSettings, dataExpress)?.Item1;

        return vh;
    }


    /// <summary>
    /// Replaces placeholder tokens in techControlPrms with the ParamField of the list entry at a
    /// fixed position. "and" maps to index 0, "any" to index 1 and "pos" to index 3, and each token
    /// is removed once it is replaced. A token stays in the set when the list is too short for its
    /// position.
    /// </summary>
    private void fillInfo(List<DesignerParamExpression> paramsList, HashSet<string> techControlPrms)
    {
        // For example, a set {"and","pos"} with a four-item list ends up holding the fields of
        // items 0 and 3 and neither token.
        if (techControlPrms.Contains("and") && paramsList.Count > 0)
        {
            techControlPrms.Add(paramsList[0].ParamField);
            techControlPrms.Remove("and");
        }

        if (techControlPrms.Contains("any") && paramsList.Count > 1)
        {
            techControlPrms.Add(paramsList[1].ParamField);
            techControlPrms.Remove("any");
        }

        if (techControlPrms.Contains("any") && paramsList.Count > 2)
        {
            techControlPrms.Add(paramsList[2].ParamField);
            techControlPrms.Remove("any");
        }

        if (!techControlPrms.Contains("pos") || paramsList.Count <= 3)
            return;

        techControlPrms.Add(paramsList[3].ParamField);
        techControlPrms.Remove("pos");
    }
}
