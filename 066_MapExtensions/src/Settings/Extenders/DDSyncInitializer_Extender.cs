/*
 * Extension methods that prepare a DeviceDataHandlerSynchronizer from CalcPrmsSettings and write
 * its state back. Init loads the settings, marks the synchronizer initialized, gives the fixed
 * group and common entries localized captions, and moves each group entry to the index equal to
 * its enum value. SetSettings copies the synchronizer's lists into the settings and creates
 * valuators, returning the outcome and its log lines as a DDSetSettingsResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Modules = ZennoDor.Modules;

namespace Map.Extensions.Settings.Extenders
{
    internal static class DDSyncInitializer_Extender
    {
        internal static DeviceDataHandlerSynchronizer Init(this DeviceDataHandlerSynchronizer ddsync, GarraTix.Localization.CommonFields commonFields, Modules.DeviceDataHandler.CalcPrmsSettings config)
        {
            ddsync.fromSettingsObjectToSynchronizer(config);
            ddsync.initialized = true;
            // l is the synchronizer's own list, so the caption changes and reordering below change
            // ddsync directly.
            List<DesignerParam> l = ddsync.designerParamsList;

            // Выравнивание списка параметров для установки в визард
            l.GetParamByType(GarraTix.ParamGroupType.Common).ParamDescription = commonFields.str_Common;
            l.GetParamByType(GarraTix.ParamGroupType.Geofence).ParamDescription = commonFields.str_GeoFences;
            l.GetParamByType(GarraTix.ParamGroupType.Sensor).ParamDescription = commonFields.str_Sensors;
            l.GetParamByType(GarraTix.ParamGroupType.FuelLevel).ParamDescription = commonFields.str_FuelLevels;
            l.GetParamByType(GarraTix.ParamGroupType.Tank).ParamDescription = commonFields.str_Tanks;
            l.GetParamByType(GarraTix.ParamGroupType.Rotation).ParamDescription = commonFields.str_Rotations;
            l.GetParamByType(GarraTix.ParamGroupType.Consumption).ParamDescription = commonFields.str_Consumptions;
            l.GetParamByType(GarraTix.ParamGroupType.Engine).ParamDescription = commonFields.str_Engines;
            l.GetParamByType(GarraTix.ParamGroupType.Temperature).ParamDescription = commonFields.str_Temperatures;
            l.GetParamByType(GarraTix.ParamGroupType.Pressure).ParamDescription = commonFields.str_Pressures;
            l.GetParamByType(GarraTix.ParamGroupType.Distance).ParamDescription = commonFields.str_Distances;
            l.GetParamByType(GarraTix.ParamGroupType.Level).ParamDescription = commonFields.str_Levels;
            l.GetParamByType(GarraTix.ParamGroupType.ID).ParamDescription = commonFields.str_PelriMex;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.Speed).ParamDescription = commonFields.str_Speed;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.Area).ParamDescription = commonFields.str_AreaCalculation;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.WorkingTimeControl).ParamDescription = commonFields.str_WorkingTimeControl;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.Tachograph).ParamDescription = commonFields.str_Tachograph;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.TableParam).ParamDescription = commonFields.str_TableParams;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.FinalParam).ParamDescription = commonFields.str_FinalParams;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.DrivingQuality).ParamDescription = commonFields.str_DrivingQuality;
            l.GetCommonExpressionByChildType(GarraTix.CommonChildType.TechControl).ParamDescription = commonFields.str_TechControl;
            // Enum.GetValues yields values in ascending order, so entries are placed from index 0
            // upward. An entry moves only when its index differs from its enum value and that
            // value is below Count-1. With 10 entries, a type of value 3 found at index 6 is
            // reinserted at 3, and entries 3 to 5 shift one place back, while a type of value 9
            // stays put.
            foreach (GarraTix.ParamGroupType pgt in Enum.GetValues(typeof(GarraTix.ParamGroupType)).Cast<GarraTix.ParamGroupType>().ToArray())
            {
                DesignerParam tmp = l.GetParamByType(pgt);
                if (l.IndexOf(tmp) != (int)pgt && (int)pgt < l.Count() - 1)
                {
                    // Если пользователь перемещал параметры в списке, без выравнивания будут проблемы
                    l.Remove(tmp);
                    l.Insert((int)pgt, tmp);
                }
            }

            return ddsync;
        }

        internal static DDSetSettingsResult SetSettings(this DeviceDataHandlerSynchronizer ddh, Modules.DeviceDataHandler.CalcPrmsSettings settings, Modules.DeviceDataHandler.CorrByPrmsSettings corrByPrmsSettings)
        {
            // Empty lists are stored as null rather than as empty collections, and grpsAndPrms is
            // copied into a new array.
            settings.designerParamsList = ddh.designerParamsList.Count > 0 ? ddh.designerParamsList : null;
            settings.parameters = ddh.grpsAndPrms.Count > 0 ? ddh.grpsAndPrms.ToArray() : null;

            List<string> log = new List<string>();
            // createValuators adds messages to log while it runs; the list is passed to the result
            // after the call returns.
            return new DDSetSettingsResult(settings.createValuators(null, null, corrByPrmsSettings, false, log, false, true, false), log);
        }

        /// <summary>
        /// Holds the valuator creation outcome and its messages in readonly fields; the constructor
        /// copies the given log into a new list.
        /// </summary>
        internal class DDSetSettingsResult
        {
            internal readonly CreateResult Result;
            internal readonly List<string> Log;

            internal DDSetSettingsResult(CreateResult result, IEnumerable<string> log)
            {
                this.Result = result;
                this.Log = log.ToList();
            }
        }
    }
}
