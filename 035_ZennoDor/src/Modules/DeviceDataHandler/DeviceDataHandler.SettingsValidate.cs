/*
 * Upgrades and repairs a device settings array before it is used, and reports whether the array's
 * shape or contents were rebuilt. A single group-settings container is first expanded into its
 * per-module array. Older, shorter arrays are then padded to the current layout, with new default
 * modules added. Numeric fields of the known modules are clamped into fixed ranges. For
 * parameter-calculation settings, duplicate parameters are removed, the valuators are rebuilt and
 * the list is resynchronized with the designer parameters when needed. The upgrade checks run in
 * sequence, each testing the array produced by the ones before it, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using GarraTix;
using Newtonsoft.Json;
using NLog;
using ZennoDor;
using ClosedXML.Excel;
using System.Runtime.Loader;
using System.IO.Compression;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Returns a SettingsValidateResult holding the possibly replaced object and a flag. The
        /// flag is set when the array was rebuilt or repaired. The in-place clamps below change
        /// values without setting it.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shell, object o, List<String> devicesType, Guid devGUID)
        {
            // Only structural changes and repairs set this flag. The range clamps further down
            // never touch it.
            bool validateResult = false;
            IAutoGRAPHSettings[] colSets = o as IAutoGRAPHSettings[];
            if (colSets != null)
            {
                // A one-element array is treated as a group container. createNewSettings expands
                // it into the module array, and the length-based checks below then act on that
                // expanded array.
                if (colSets.Length == 1)
                {
                    IAutoGRAPHSettings set = colSets[0];
                    if (set is GrpDevComSettings)
                    {
                        o = ((GrpDevComSettings)set).createNewSettings();
                        validateResult = true;
                    }
                    if (set is GrpDevIndSettings)
                    {
                        o = ((GrpDevIndSettings)set).createNewSettings();
                        validateResult = true;
                    }
                    if (set is GrpGFComSettings)
                    {
                        o = ((GrpGFComSettings)set).createNewSettings();
                        validateResult = true;
                    }
                }
            }
            // Keeps the CorrByPrmsSettings created during an upgrade, so that the parameter block
            // further down can use it instead of looking one up from the group settings.
            CorrByPrmsSettings corrByPrms = null;
            // A two-element [CalcPrms, OnlineCalc] array is widened to six slots. Routes and
            // CorrByPrms are added only when slot 0 holds a CalcPrmsSettings. CorrByPrms copies
            // alineTrack and registerMovement from it. Tasks and Templates are always added. The
            // result has length 6, so none of the later 3-, 4- or 5-length upgrades match it.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length == 2 && (((IAutoGRAPHSettings[])o)[0] == null || ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings) && (((IAutoGRAPHSettings[])o)[1] == null || ((IAutoGRAPHSettings[])o)[1] is OnlineCalcSettings))
            {
                o = new IAutoGRAPHSettings[] { ((IAutoGRAPHSettings[])o)[0], ((IAutoGRAPHSettings[])o)[1],
                    ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings ? new RoutesSettings() : null,
                    ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings 
                    ? (corrByPrms = new CorrByPrmsSettings() { alineTrack = new ConditionProps(((CalcPrmsSettings)((IAutoGRAPHSettings[])o)[0]).alineTrack), registerMovement = new ConditionProps(((CalcPrmsSettings)((IAutoGRAPHSettings[])o)[0]).registerMovement) })
                    : null,
                    new TasksSettings(), new TemplatesSettings() };
                validateResult = true;
            }
            // Same six-slot upgrade for the three-element layout that already has routes. Because
            // this test runs before the geofence one below, a three-element array of nulls takes
            // this path and becomes six elements.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length == 3 && (((IAutoGRAPHSettings[])o)[0] == null || ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings) && (((IAutoGRAPHSettings[])o)[1] == null || ((IAutoGRAPHSettings[])o)[1] is OnlineCalcSettings) && (((IAutoGRAPHSettings[])o)[2] == null || ((IAutoGRAPHSettings[])o)[2] is RoutesSettings))
            {
                o = new IAutoGRAPHSettings[] { ((IAutoGRAPHSettings[])o)[0], ((IAutoGRAPHSettings[])o)[1], ((IAutoGRAPHSettings[])o)[2],
                    ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings
                    ? (corrByPrms = new CorrByPrmsSettings() { alineTrack = new ConditionProps(((CalcPrmsSettings)((IAutoGRAPHSettings[])o)[0]).alineTrack), registerMovement = new ConditionProps(((CalcPrmsSettings)((IAutoGRAPHSettings[])o)[0]).registerMovement) })
                    : null,
                    new TasksSettings(), new TemplatesSettings() };
                validateResult = true;
            }
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length == 3 && (((IAutoGRAPHSettings[])o)[0] == null || ((IAutoGRAPHSettings[])o)[0] is GFFixingSettings) && (((IAutoGRAPHSettings[])o)[1] == null || ((IAutoGRAPHSettings[])o)[1] is GFSpeedCtrlSettings) && (((IAutoGRAPHSettings[])o)[2] == null || ((IAutoGRAPHSettings[])o)[2] is GFPropsSettings))
            {
                // The style slot is filled only when devGUID equals the first node that
                // GetElementNodes returns for GF with an empty parent GUID. For any other node the
                // fourth slot is null.
                Boolean gfGroup = shell.GetElementNodes(ElementType.GF, Guid.Empty, true)[0].GUID == devGUID;
                o = new IAutoGRAPHSettings[] { ((IAutoGRAPHSettings[])o)[0], ((IAutoGRAPHSettings[])o)[1], ((IAutoGRAPHSettings[])o)[2],
                    gfGroup ? new GFStyleSettings() : null };
                validateResult = true;
            }
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length == 4 && (((IAutoGRAPHSettings[])o)[0] == null || ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings) && (((IAutoGRAPHSettings[])o)[1] == null || ((IAutoGRAPHSettings[])o)[1] is OnlineCalcSettings) && (((IAutoGRAPHSettings[])o)[2] == null || ((IAutoGRAPHSettings[])o)[2] is RoutesSettings) && (((IAutoGRAPHSettings[])o)[3] == null || ((IAutoGRAPHSettings[])o)[3] is CorrByPrmsSettings))
            {
                // Tasks and Templates are created only when devGUID matches the first COM node
                // returned for an empty parent GUID. Other nodes get nulls in slots 4 and 5.
                Boolean cmGroup = shell.GetElementNodes(ElementType.COM, Guid.Empty, true)[0].GUID == devGUID;
                o = new IAutoGRAPHSettings[] { ((IAutoGRAPHSettings[])o)[0], ((IAutoGRAPHSettings[])o)[1], ((IAutoGRAPHSettings[])o)[2], ((IAutoGRAPHSettings[])o)[3],
                    cmGroup ? new TasksSettings() : null,
                    cmGroup ? new TemplatesSettings() : null };
                validateResult = true;
            }
            // The five-element layout only lacks the templates slot. It gets the same
            // first-COM-node test as the four-element case.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length == 5 && (((IAutoGRAPHSettings[])o)[0] == null || ((IAutoGRAPHSettings[])o)[0] is CalcPrmsSettings) && (((IAutoGRAPHSettings[])o)[1] == null || ((IAutoGRAPHSettings[])o)[1] is OnlineCalcSettings) && (((IAutoGRAPHSettings[])o)[2] == null || ((IAutoGRAPHSettings[])o)[2] is RoutesSettings) && (((IAutoGRAPHSettings[])o)[3] == null || ((IAutoGRAPHSettings[])o)[3] is CorrByPrmsSettings) && (((IAutoGRAPHSettings[])o)[4] == null || ((IAutoGRAPHSettings[])o)[4] is TasksSettings))
            {
                Boolean cmGroup = shell.GetElementNodes(ElementType.COM, Guid.Empty, true)[0].GUID == devGUID;
                o = new IAutoGRAPHSettings[] { ((IAutoGRAPHSettings[])o)[0], ((IAutoGRAPHSettings[])o)[1], ((IAutoGRAPHSettings[])o)[2], ((IAutoGRAPHSettings[])o)[3], ((IAutoGRAPHSettings[])o)[4],
                    cmGroup ? new TemplatesSettings() : null  };
                validateResult = true;
            }
            // Any array whose slot 0 is a ModComSettings gets ABaseThreshold clamped to
            // 50..100000. For example, 20 becomes 50 and 250000 becomes 100000.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length >= 1)
            {
                ModComSettings commSettings = ((IAutoGRAPHSettings[])o)[0] as ModComSettings;
                if (commSettings != null)
                {
                    if (commSettings.ABaseThreshold < 50)
                        commSettings.ABaseThreshold = 50;
                    if (commSettings.ABaseThreshold > 100000)
                        commSettings.ABaseThreshold = 100000;
                }
            }
            // Requires at least four slots, so only the calculation layout, not the two-slot
            // filter layout, reaches these clamps. The period is limited to 1..168 hours and both
            // entry limits to 1..20000.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length >= 4)
            {
                OnlineCalcSettings onlineSettings = ((IAutoGRAPHSettings[])o)[1] as OnlineCalcSettings;
                if (onlineSettings != null)
                {
                    if (onlineSettings.fixedPeriodHours < 1)
                        onlineSettings.fixedPeriodHours = 1;
                    if (onlineSettings.fixedPeriodHours > 168)
                        onlineSettings.fixedPeriodHours = 168;
                    if (onlineSettings.entriesLimit12bit < 1)
                        onlineSettings.entriesLimit12bit = 1;
                    if (onlineSettings.entriesLimit12bit > 20000)
                        onlineSettings.entriesLimit12bit = 20000;
                    if (onlineSettings.entriesLimit16bit < 1)
                        onlineSettings.entriesLimit16bit = 1;
                    if (onlineSettings.entriesLimit16bit > 20000)
                        onlineSettings.entriesLimit16bit = 20000;
                }
                CalcPrmsSettings calcSettings = ((IAutoGRAPHSettings[])o)[0] as CalcPrmsSettings;
                if (calcSettings != null)
                {
                    // If no upgrade produced a CorrByPrmsSettings, the COM group settings for this
                    // node are read instead. A single GrpDevComSettings is expanded first, and
                    // slot 3 is used if present. If none is found, the whole parameter block is
                    // skipped.
                    if (corrByPrms == null)
                    {
                        IAutoGRAPHSettings[] gSets = shell.GetMySettings(SettingsType.GROUP, ElementType.COM, devGUID, InheritType.NODE);
                        if (gSets != null)
                        {
                            if (gSets.Length == 1)
                            {
                                IAutoGRAPHSettings gSet = gSets[0];
                                if (gSet is GrpDevComSettings)
                                    gSets = ((GrpDevComSettings)gSet).createNewSettings();
                            }
                            if (gSets.Length >= 4)
                            {
                                corrByPrms = gSets[3] as CorrByPrmsSettings;
                            }
                        }
                    }
                    if (corrByPrms != null){
                        // The loop walks backwards so that RemoveAt does not shift elements not
                        // yet visited. The first occurrence of each duplicate is kept, because a
                        // later copy is removed while the count is still above one. For example,
                        // [A, B, A] becomes [A, B].
                        // null is "nothing configured" (the synchronizer stores no parameters so): none
                        List<DeviceParametersGroup> list = new List<DeviceParametersGroup>(calcSettings.parameters ??= new DeviceParametersGroup[0]);
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            String gName = list[i].name;
                            // Picks the duplicate rule for this entry. DeviceParameters of the
                            // CALORIES, EMERGENCY or INPUT list types may appear only once per
                            // type, whatever their names. Other DeviceParameters get no rule and
                            // are never removed. Non-DeviceParameter groups are deduplicated by
                            // name.
                            Func<DeviceParametersGroup, Boolean> Check = null;
                            if (list[i] is DeviceParameter)
                            {
                                DevPrmsType dType = ((DeviceParameter)list[i]).list;
                                if (dType == DevPrmsType.CALORIES)
                                    Check = delegate (DeviceParametersGroup x) { return x is DeviceParameter && ((DeviceParameter)x).list == DevPrmsType.CALORIES; };
                                else if (dType == DevPrmsType.EMERGENCY)
                                    Check = delegate (DeviceParametersGroup x) { return x is DeviceParameter && ((DeviceParameter)x).list == DevPrmsType.EMERGENCY; };
                                else if (dType == DevPrmsType.INPUT)
                                    Check = delegate (DeviceParametersGroup x) { return x is DeviceParameter && ((DeviceParameter)x).list == DevPrmsType.INPUT; };
                            }
                            else
                                Check = delegate (DeviceParametersGroup x) { return x.name == gName; };
                            // Count walks the whole current list for each entry, so later entries
                            // are compared against earlier ones that were already kept.
                            if (Check != null && list.Count(Check) > 1)
                            {
                                list.RemoveAt(i);
                            }
                        }
                        // Compares the original array with the deduplicated list, e.g. 5
                        // parameters reduced to 4 gives true.
                        Boolean parmIsChanged = calcSettings.parameters.Length != list.Count;
                        Boolean listHaveDifferent = listHaveDifferentNamePrm(list);
                        CalcPrmsSettings.initWeightSumAndExpressions(list, calcSettings.designerParamsList);
                        // Checked again because initWeightSumAndExpressions can change the list's
                        // length. The array is replaced only when one of the three checks reports
                        // a change, and otherwise the original array object stays in place.
                        Boolean parmIsChanged2 = calcSettings.parameters.Length != list.Count;
                        if (parmIsChanged || listHaveDifferent || parmIsChanged2)
                            calcSettings.parameters = list.ToArray();
                        // Element links are created on the final parameters array before the
                        // valuators are built from it.
                        createElementsLinks(calcSettings.parameters);
                        CreateResult createResult = calcSettings.createValuators(loadContext, calcSettings, corrByPrms, true, devicesType, false, false, false);
                        // Starts true and turns false as soon as an enabled, saveDB
                        // DeviceParameter has no exceptions (null or empty). When every such
                        // parameter has exceptions, or there are none at all, the result is forced
                        // to SyncNeeded.
                        Boolean validExpressions = true;
                        foreach (DeviceParameter prm in calcSettings.parameters.OfType<DeviceParameter>().Where(p => p.enabled && p.saveDB))
                        {
                            if (prm.exceptions == null || prm.exceptions.Count == 0)
                            {
                                validExpressions = false;
                                break;
                            }
                        }
                        if (validExpressions)
                            createResult = CreateResult.SyncNeeded;
                        // Any result other than OK, including a forced SyncNeeded, marks the
                        // settings as changed.
                        if (createResult != CreateResult.OK)
                            validateResult = true;
                        List<DesignerParam> designerParams = calcSettings.designerParamsList;
                        // Takes the common EXPRESSION entry from the designer parameter groups.
                        // The remaining steps only fill in missing settings on it.
                        DesignerParamExpression muExpr = designerParams == null ? null : designerParams.GetCommonExpressionInGroupByChildType(CommonChildType.EXPRESSION);
                        if (muExpr != null)
                        {
                            if ((muExpr == null ? null : muExpr.Settings) == null)
                            {
                                muExpr.Settings = new TableParamsSettings();
                                validateResult = true;
                            }
                            TableParamsSettings tableSettings = (muExpr == null ? null : muExpr.Settings) as TableParamsSettings;
                            if (tableSettings != null)
                            {
                                if (tableSettings.CamerasSettingsList == null)
                                {
                                    // A missing camera list is created with 16 entries, and
                                    // cameras 1, 2 and 3 are enabled. This counts as a repair.
                                    tableSettings.CamerasSettingsList = new CamerasSettingsCollection(16);
                                    tableSettings.CamerasSettingsList.SetEnabledCameras(new List<int> { 1, 2, 3 });
                                    validateResult = true;
                                }
                            }
                        }
                        // On SyncNeeded, the designer parameter list is merged into the working
                        // list, written back and relinked. Every DeviceParameter's exceptions are
                        // then cleared, and the valuators are rebuilt with a null settings
                        // argument and the seventh flag set.
                        if (createResult == CreateResult.SyncNeeded)
                        {
                            if (calcSettings.designerParamsList != null)
                            {
                                DeviceDataHandlerSynchronizer.mergeLists(calcSettings.designerParamsList, list, shell);
                                calcSettings.parameters = list.ToArray();
                                createElementsLinks(calcSettings.parameters);
                            }
                            foreach (DeviceParameter prm in calcSettings.parameters.OfType<DeviceParameter>())
                                prm.exceptions.Clear();
                            calcSettings.createValuators(loadContext, null, corrByPrms, true, devicesType, false, true, false);
                        }
                        // Clears the selected parameter name when no parameter with that name
                        // survived deduplication or merging.
                        if (!calcSettings.parameters.Any(p => p.name == calcSettings.selParameterName))
                            calcSettings.selParameterName = null;
                    }
                }
            }
            // Filter/correction settings sit in slot 0 and track colouring in slot 1, so at least
            // two slots are required. Each field is clamped into its allowed range, e.g. a signal
            // strength of 9 becomes 7 and a skip time of -5 becomes 0.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length >= 2)
            {
                FltrCorrSettings fltrCorrSettings = ((IAutoGRAPHSettings[])o)[0] as FltrCorrSettings;
                if (fltrCorrSettings != null)
                {
                    if (fltrCorrSettings.acceptableSignalStrength < 1)
                        fltrCorrSettings.acceptableSignalStrength = 1;
                    if (fltrCorrSettings.acceptableSignalStrength > 7)
                        fltrCorrSettings.acceptableSignalStrength = 7;
                    if (fltrCorrSettings.skipCorrectBeforeTime < 0)
                        fltrCorrSettings.skipCorrectBeforeTime = 0;
                    if (fltrCorrSettings.skipCorrectBeforeTime > 600)
                        fltrCorrSettings.skipCorrectBeforeTime = 600;
                    if (fltrCorrSettings.skipCorrectAfterTime < 0)
                        fltrCorrSettings.skipCorrectAfterTime = 0;
                    if (fltrCorrSettings.skipCorrectAfterTime > 600)
                        fltrCorrSettings.skipCorrectAfterTime = 600;
                    if (fltrCorrSettings.maximalAngularVelocity < 1.0)
                        fltrCorrSettings.maximalAngularVelocity = 1.0;
                    if (fltrCorrSettings.maximalAngularVelocity > 90.0)
                        fltrCorrSettings.maximalAngularVelocity = 90.0;
                    if (fltrCorrSettings.maximalAcceleration < 0.1)
                        fltrCorrSettings.maximalAcceleration = 0.1;
                    if (fltrCorrSettings.maximalAcceleration > 10.0)
                        fltrCorrSettings.maximalAcceleration = 10.0;
                    // The minimal acceleration must be negative, clamped into -10.0..-0.1. For
                    // example, 0.5 becomes -0.1 and -12 becomes -10.0.
                    if (fltrCorrSettings.minimalAcceleration > -0.1)
                        fltrCorrSettings.minimalAcceleration = -0.1;
                    if (fltrCorrSettings.minimalAcceleration < -10.0)
                        fltrCorrSettings.minimalAcceleration = -10.0;
                    if (fltrCorrSettings.mapMatchingCapture < 1)
                        fltrCorrSettings.mapMatchingCapture = 1;
                    if (fltrCorrSettings.mapMatchingCapture > 1000)
                        fltrCorrSettings.mapMatchingCapture = 100;
                    if (fltrCorrSettings.parkZoneRadius < 1)
                        fltrCorrSettings.parkZoneRadius = 1;
                    if (fltrCorrSettings.parkZoneRadius > 100)
                        fltrCorrSettings.parkZoneRadius = 100;
                    if (fltrCorrSettings.moveParkLimit < 5)
                        fltrCorrSettings.moveParkLimit = 5;
                    if (fltrCorrSettings.moveParkLimit > 600)
                        fltrCorrSettings.moveParkLimit = 600;
                    if (fltrCorrSettings.takeoffSpeed < 50)
                        fltrCorrSettings.takeoffSpeed = 50;
                    if (fltrCorrSettings.takeoffSpeed > 200)
                        fltrCorrSettings.takeoffSpeed = 200;
                    if (fltrCorrSettings.moveFlightLimit < 5)
                        fltrCorrSettings.moveFlightLimit = 5;
                    if (fltrCorrSettings.moveFlightLimit > 50)
                        fltrCorrSettings.moveFlightLimit = 50;
                    if (fltrCorrSettings.departuresMaxDistance < 0)
                        fltrCorrSettings.departuresMaxDistance = 0;
                    if (fltrCorrSettings.departuresMaxDistance > 1500)
                        fltrCorrSettings.departuresMaxDistance = 1500;
                    if (fltrCorrSettings.departuresMaxDuration < 0)
                        fltrCorrSettings.departuresMaxDuration = 0;
                    if (fltrCorrSettings.departuresMaxDuration > 900)
                        fltrCorrSettings.departuresMaxDuration = 900;
                }
                TrackColoringSettings trackColoringSettings = ((IAutoGRAPHSettings[])o)[1] as TrackColoringSettings;
                if (trackColoringSettings != null)
                {
                    // The duration is limited to 5..30 before ConvertColoringSettings runs, so the
                    // conversion always sees a clamped value.
                    if (trackColoringSettings.trackMaxDuration < 5)
                        trackColoringSettings.trackMaxDuration = 5;
                    if (trackColoringSettings.trackMaxDuration > 30)
                        trackColoringSettings.trackMaxDuration = 30;
                    trackColoringSettings.ConvertColoringSettings();
                }
            }
            // Only an upper limit is applied to the fixation time. Values at or below 86400 are
            // left as they are.
            if (o is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])o).Length >= 1)
            {
                GFFixingSettings gfFixingSettings = ((IAutoGRAPHSettings[])o)[0] as GFFixingSettings;
                if (gfFixingSettings != null && gfFixingSettings.fixationTime > 86400)
                    gfFixingSettings.fixationTime = 86400;
            }
            // Returns the possibly replaced array. Callers can use the flag to tell whether it was
            // restructured or repaired.
            return new SettingsValidateResult(validateResult, o);
        }
    }
}
