/*
 * Builds the value/caption lookup arrays that the calculation-parameter settings editors offer.
 * Each class fills read-only arrays once in its internal constructor from the given parameter
 * list, shell provider and CommonFields captions. No state is shared between them, and nothing
 * needs calling after construction. Sources differ per class: additional parameters grouped by
 * ParamGroupType, sensor lists with math operators, tank expression choices with fixed trailing
 * entries, and fuel consumption modes.
 */
using System.Linq;
using System.Collections.Generic;

using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using DBLayer;
using GarraTix;
using GarraTix.Localization;
using Shared;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Each array holds the additional parameters of one ParamGroupType, converted through
    /// ToLookups, with one GetAdditionalParamByType call per group.
    /// </summary>
    public class CalcPrmsSettings_Additional
    {
        public LookUpEditItem[] geofences { get; }
        public LookUpEditItem[] common { get; }
        public LookUpEditItem[] sensors { get; }
        public LookUpEditItem[] levels { get; }
        public LookUpEditItem[] rotations { get; }
        public LookUpEditItem[] engines { get; }
        public LookUpEditItem[] temperatures { get; }
        public LookUpEditItem[] pressures { get; }
        public LookUpEditItem[] other { get; }
        public LookUpEditItem[] identifiers { get; }
        public LookUpEditItem[] consumptions { get; }
        public LookUpEditItem[] tanks { get; }

        /// <summary>
        /// Property names do not always match the group names: geofences comes from Geozones,
        /// common from Base and rotations from Rotation.
        /// </summary>
        internal CalcPrmsSettings_Additional(AdditionalParamList addParams)
        {
            geofences = addParams.GetAdditionalParamByType(ParamGroupType.Geozones).ToLookups();
            common = addParams.GetAdditionalParamByType(ParamGroupType.Base).ToLookups();
            sensors = addParams.GetAdditionalParamByType(ParamGroupType.Sensors).ToLookups();
            levels = addParams.GetAdditionalParamByType(ParamGroupType.Levels).ToLookups();
            rotations = addParams.GetAdditionalParamByType(ParamGroupType.Rotation).ToLookups();
            engines = addParams.GetAdditionalParamByType(ParamGroupType.Engine).ToLookups();
            temperatures = addParams.GetAdditionalParamByType(ParamGroupType.Temperature).ToLookups();
            pressures = addParams.GetAdditionalParamByType(ParamGroupType.Pressure).ToLookups();
            other = addParams.GetAdditionalParamByType(ParamGroupType.Other).ToLookups();
            identifiers = addParams.GetAdditionalParamByType(ParamGroupType.Identifiers).ToLookups();
            consumptions = addParams.GetAdditionalParamByType(ParamGroupType.Consumption).ToLookups();
            tanks = addParams.GetAdditionalParamByType(ParamGroupType.Tanks).ToLookups();        
        }
    }

    public class CalcPrmsSettings_LevelExpressions
    {
        public LookUpEditItemEx[] levelSensors { get; }
        public LookUpEditItemEx[] fuelLevelSensors { get; }
        public LookUpEditItemEx[] pressureSensors { get;}
        public LookUpEditItemEx[] rotationSensors { get; }
        public LookUpEditItem[] operators { get; }

        /// <summary>
        /// The four sensor arrays come from extension methods on plist that also take
        /// shellProvider, while operators is built from CommonFields alone.
        /// </summary>
        internal CalcPrmsSettings_LevelExpressions(List<DesignerParam> plist, IZennoDor shellProvider, CommonFields f)
        {
            levelSensors = plist.GetLevelsDS(shellProvider).ToLookups();
            fuelLevelSensors = plist.GetFuelLevelsDS(shellProvider).ToLookups();
            pressureSensors = plist.GetPressureDS(shellProvider).ToLookups();
            rotationSensors = plist.GetRotationDS(shellProvider).ToLookups();
            // Only operators of OperatorType.Math are offered, and each lookup value is the
            // operator's enum value cast to int.
            operators = new OperatorsList(f).GetOperatorsListByType(OperatorType.Math).Select(p => new LookUpEditItem((int)p.Value, p.Caption)).ToArray();
        }
    }

    public class CalcPrmsSettings_TankExpressions
    {
        public LookUpEditItem[] inmoving { get; }
        public LookUpEditItem[] inpark { get; }

        internal CalcPrmsSettings_TankExpressions(List<DesignerParam> plist, CommonFields cf)
        {
            // Each sensor expression becomes a caption of str_Litres, a slash and the expression
            // title, and its position in this list later becomes its lookup value.
            var items = plist.GetExpressionListByType(ParamGroupType.Sensors).Select(paramExpression => cf.str_Litres + "/" + paramExpression.ExpressionTitle).ToList();
            // The three fixed entries follow the sensor entries, so their PelriMex shift with the
            // sensor count, e.g. with 2 sensors None is 2, litres per hour 3 and litres per 100 km
            // 4.
            items.Add(cf.str_None);
            items.Add(cf.str_LitresPerHour);
            items.Add(cf.str_LitresPer100km);

            // inmoving offers every entry, but inpark stops at Count - 1 and so drops the last
            // entry, litres per 100 km; with 2 sensors inmoving has values 0 to 4 and inpark 0 to
            // 3.
            inmoving = Enumerable.Range(0, items.Count).Select(p => new LookUpEditItem(p, items[p])).ToArray();
            inpark = Enumerable.Range(0, items.Count - 1).Select(p => new LookUpEditItem(p, items[p])).ToArray();
        }
    }

    /// <summary>
    /// Offers a fixed set of five fuel consumption modes with localized captions.
    /// </summary>
    public class CalcPrmsSettings_EngineExpressions
    {
        public LookUpEditItem[] fuelConsumption { get; }

        internal CalcPrmsSettings_EngineExpressions(CommonFields cf)
        {
            // Lookup PelriMex are the enum values, so this display order does not affect stored values.
            fuelConsumption = new LookUpEditItem[] {
                    new LookUpEditItem((int)FuelConsumptionType.ByConsumption,     cf.str_ByConsumption),
                    new LookUpEditItem((int)FuelConsumptionType.ByDistanceAndMotohours, cf.str_ByDistanceAndMotohours),
                    new LookUpEditItem((int)FuelConsumptionType.ByMotohours, cf.str_ByMotohours),
                    new LookUpEditItem((int)FuelConsumptionType.ByMovingTime, cf.str_ByMovingTime),
                    new LookUpEditItem((int)FuelConsumptionType.ByTanks,              cf.str_ByTanks) };
        }
    }

    public class CalcPrmsSettings_ConsumptionExpressions
    {
        public LookUpEditItemEx[] sensors { get; set; }
        public LookUpEditItem[] operators { get; set; }

        /// <summary>
        /// Lets a derived type create an instance without a parameter list and fill sensors and
        /// operators through the public setters.
        /// </summary>
        protected CalcPrmsSettings_ConsumptionExpressions() { }

        /// <summary>
        /// Same construction as the level expressions, except the sensors come from the counter
        /// list.
        /// </summary>
        internal CalcPrmsSettings_ConsumptionExpressions(List<DesignerParam> plist, IZennoDor shellProvider, CommonFields f)
        {
            sensors = plist.GetCountersDS(shellProvider).ToLookups();
            operators = new OperatorsList(f).GetOperatorsListByType(OperatorType.Math).Select(p => new LookUpEditItem((int)p.Value, p.Caption)).ToArray();
        }
    }
}
