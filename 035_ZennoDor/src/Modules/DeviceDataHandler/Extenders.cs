using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The lists the designer chooses a parameter of a kind from: the base members of that kind (a base parameter is
    /// found by its ParamField) followed by the designer's expressions of that kind (found by their guid), without the
    /// expression being edited (current).
    /// </summary>
    public static class Extenders
    {
        private static List<DesignerParam> getDS(List<DesignerParam> paramsList, Guid? current,
            Func<BaseMemberStorage, List<DesignerParam>> baseMembers, params ParamGroupType[] types)
        {
            var result = new List<DesignerParam>();
            if (baseMembers != null)
            {
                var storage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>();
                List<DesignerParam> members = storage != null ? baseMembers(storage) : null;
                if (members != null)
                    result.AddRange(members);
            }
            if (paramsList != null)
            {
                result.AddRange(paramsList.OfType<DesignerParamExpression>()
                    .Where(p => p.paramType == ParamType.Expression && types.Contains(p.ParamGroupType) && p.ParamGuid != current));
            }
            return result;
        }

        public static List<DesignerParam> GetCountersDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, s => s.CountersBaseMembersList, ParamGroupType.Counters);

        public static List<DesignerParam> GetLevelsDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, s => s.LevelsBaseMembersList, ParamGroupType.Levels);

        public static List<DesignerParam> GetFuelLevelsDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.FuelLevels);

        public static List<DesignerParam> GetPressureDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Pressures);

        public static List<DesignerParam> GetRotationDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Rotations);

        public static List<DesignerParam> GetEngineMotohoursDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.MotohoursSensor);

        public static List<DesignerParam> GetSensorsDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Sensors);

        public static List<DesignerParam> GetTemperatureDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, s => s.TemperatureBaseMembersList, ParamGroupType.Temperatures);

        public static List<DesignerParam> GetTankDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Tanks);

        public static List<DesignerParam> GetCanConsumptionDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Consumptions);

        public static List<DesignerParam> GetIdentifiersDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Identifiers);

        public static List<DesignerParam> GetDriversDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Drivers);

        public static List<DesignerParam> GetImplementsDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Implements);

        // the engines wizard's rotation sources are the rotations list
        public static List<DesignerParam> GetEngineRotationDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => GetRotationDS(paramsList, shell, current);

        // the conditions a level (or a tank's additional limit, a temperature) is filtered or nulled by: the logical sensors
        // (LevelMainSettings joins them into its filtration and nullification expressions)
        public static List<DesignerParam> GetLevelsFiltrationDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Sensors);

        public static List<DesignerParam> GetLevelsNullificationDS(this List<DesignerParam> paramsList, IZennoDor shell, Guid? current = null)
            => getDS(paramsList, current, null, ParamGroupType.Sensors);

        // the separator of the guids a checked combo's edit value lists (DevExpress' default)
        public const char SettingsArraySeparator = ',';
    }
}
