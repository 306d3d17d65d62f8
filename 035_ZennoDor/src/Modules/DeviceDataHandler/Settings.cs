/*
 * Holds per-parameter designer settings for temperature, geofence, distance and speed, and turns
 * each into a text expression through an overridden GetExpression that receives the designer's
 * parameter list. Temperature and geofence expressions depend on other entries in that list:
 * temperature looks up a base parameter or another expression by Guid, and geofence uses its
 * position among geofence expressions. Distance builds its text only from its own fields, and
 * speed returns no text at all. Speed settings also remap their stored geofence Guids after a
 * paste, after the base class has done its own remapping.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Temperature settings produce either a base-parameter call or a reference to another
    /// expression, followed by an optional division by Divisor.
    /// </summary>
    public class TemperatureSettings : BasicSettings
    {
        /// <summary>
        /// A value of 1 means no division is added to the expression.
        /// </summary>
        private decimal _divisor;
        public decimal Divisor
        {
            get
            {
                return _divisor;
            }
            set
            {
                _divisor = value;
            }
        }

        /// <summary>
        /// The result depends on which branch applies. A base parameter builds text and falls
        /// through to the divisor suffix. A resolvable ExpressionGuid returns at once with its own
        /// suffix. Anything else yields an empty string.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            string str = string.Empty;
            if (IsBaseParam == ParamType.BaseParam)
            {
                // Among the temperature data sources found for this list, takes the first
                // DesignerParamExpression whose ParamField equals BaseParamField.
                var baseParam = paramsList.GetTemperatureDS(baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamField == BaseParamField);
                // The argument list follows the source's prms count: 0 gives "()", 1 gives "(p1…)"
                // and 2 gives "(p1…,p2…)". Each argument's text comes from ValueOrReestrParam1/2
                // using that parameter's returnType. A missing source, null prms or more than two
                // parameters leave just the field name.
                str = this.BaseParamField + (baseParam == null || baseParam.prms == null ? 
                    string.Empty : 
                    baseParam.prms.Count() == 0 ? "()" : 
                    baseParam.prms.Count() == 1 ? 
                    "(p1" + ValueOrReestrParam1.GetExpression(baseParam.prms[0].returnType) + ")" :
                    baseParam.prms.Count() == 2 ?
    "(p1" + ValueOrReestrParam1.GetExpression(baseParam.prms[0].returnType) + ",p2" + ValueOrReestrParam2.GetExpression(baseParam.prms[1].returnType) + ")" :
                    string.Empty);
            }
            else if (this.ExpressionGuid != Guid.Empty && paramsList.GetExpressionByGuid(this.ExpressionGuid) != null)
            {
                // A referenced expression becomes "#" plus its ParamField. For example, ParamField
                // "T" with Divisor 2.5 gives "#T/2.5", and Divisor 1 gives "#T". Negative divisors
                // get no parentheses here, unlike the base-parameter branch.
                return ("#" + paramsList.GetExpressionByGuid(this.ExpressionGuid).ParamField) + (this.Divisor != 1M ? ("/" + this.Divisor.ToString("0.##", CultureInfo.InvariantCulture)) : string.Empty);
            }
            else
            {
                // Neither a base parameter nor a resolvable Guid, so no divisor is appended
                // either.
                return string.Empty;
            }
            // Only the base-parameter branch reaches this line. The divisor is formatted with at
            // most two decimals in invariant culture. Divisor 4 gives "/4", 1.234 gives "/1.23",
            // and -2 gives "/(p1-2)".
            return str + (

                Divisor != 1M ?
                "/" + (Divisor < 0M ?
                    "(p1" + Divisor.ToString("0.##", CultureInfo.InvariantCulture) + ")" :
                    Divisor.ToString("0.##", CultureInfo.InvariantCulture)) : string.Empty);
        }
    }

    /// <summary>
    /// Geofence settings whose expression is a numbered CurFenceID placeholder. The fence selection
    /// itself is kept in GFGuidList.
    /// </summary>
    public class GeoFenceSettings : BasicSettings
    {
        private bool _byProperty;
        private List<Guid> _gfGuidList;
        private string _propertyName;
        private bool _supportOverlays;
        private bool _allIncludedNodes;
        private bool _detectRoutes;

        public bool ByProperty
        {
            get
            {
                return _byProperty;
            }
            set
            {
                _byProperty = value;
            }
        }

        /// <summary>
        /// Устарело. Заменено GFGuidList
        /// </summary>
        [Obsolete]
        public Guid GFGuid
        {
            // Always reads as empty, so stored fences are only visible through GFGuidList.
            get
            {
                return Guid.Empty;
            }

            set
            {
                // Setting a non-empty Guid replaces the whole list with that single Guid. Setting
                // Guid.Empty leaves the existing list untouched.
                if (value != Guid.Empty)
                {
                    GFGuidList = new List<Guid>() { value };
                }
            }
        }

        public List<Guid> GFGuidList
        {
            get
            {
                return _gfGuidList;
            }
            set
            {
                _gfGuidList = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                _propertyName = value;
            }
        }

        public bool supportOverlays
        {
            get
            {
                return _supportOverlays;
            }
            set
            {
                _supportOverlays = value;
            }
        }

        /// <summary>
        /// Устарело
        /// </summary>
        [Obsolete]
        public bool allIncludedNodes
        {
            get
            {
                return _allIncludedNodes;
            }
            set
            {
                _allIncludedNodes = value;
            }
        }

        public bool detectRoutes
        {
            get
            {
                return _detectRoutes;
            }
            set
            {
                _detectRoutes = value;
            }
        }

        /// <summary>
        /// Starts with an empty list so GFGuidList is not null unless a caller assigns null.
        /// </summary>
        public GeoFenceSettings()
        {
            GFGuidList = new List<Guid>();
        }

        /// <summary>
        /// Counts geofence-type expressions from 1 until one compares equal to param with ==. For
        /// example, the third one gives "CurFenceID{3}".
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            int result = 1;
            foreach (var item in paramsList.GetExpressionListByType(ParamGroupType.GeoFence))
            {
                if (item == param)
                {
                    return "CurFenceID{" + result.ToString() + "}";
                }
                result++;
            }
            // An empty string means param is not among the list's geofence expressions.
            return "";
        }
    }

    /// <summary>
    /// Distance settings wrap an optional field specification inside "omnicomm{…}".
    /// </summary>
    public class DistanceSettings : BasicSettings
    {
        private bool _byOdometer;
        private string _distanceFieldName;
        private decimal _numberOfImpulsesPerKm;
        private bool _excludeTransportation;

        public bool ByOdometer
        {
            get
            {
                return _byOdometer;
            }
            set
            {
                _byOdometer = value;
            }
        }

        public string DistanceFieldName
        {
            get
            {
                return _distanceFieldName;
            }
            set
            {
                _distanceFieldName = value;
            }
        }

        public decimal NumberOfImpulsesPerKm
        {
            get
            {
                return _numberOfImpulsesPerKm;
            }
            set
            {
                _numberOfImpulsesPerKm = value;
            }
        }

        public bool ExcludeTransportation
        {
            get
            {
                return _excludeTransportation;
            }
            set
            {
                _excludeTransportation = value;
            }
        }

        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            var distFieldName = string.Empty;
            if (!String.IsNullOrEmpty(DistanceFieldName))
            {
                // Without the odometer flag, field "D" gives "omnicomm{D{=odm}}". With it, the
                // text after "D{" is empty when NumberOfImpulsesPerKm is 1, giving "omnicomm{D{}".
                // A value of 2.5 gives "omnicomm{D{(2.5}".
                distFieldName = !ByOdometer ?
                 DistanceFieldName + "{=odm}" :
                 DistanceFieldName + "{" +

                 ((NumberOfImpulsesPerKm != 1 ? "(" + NumberOfImpulsesPerKm.ToString("0.##", CultureInfo.InvariantCulture) : ""));
            }
            // A null or empty DistanceFieldName gives just "omnicomm{}".
            return "omnicomm{" + distFieldName + "}";
        }
    }

    /// <summary>
    /// Speed limits and geofence filters that are stored as settings but add no text to the
    /// expression.
    /// </summary>
    public class SpeedSettings : BasicSettings
    {
        private decimal _maximumLimit;
        private decimal _minimumLimit;
        private bool _useExternalBase;
        /// <summary>
        /// The only field here whose Guids are remapped after a paste.
        /// </summary>
        private List<Guid> _geoFencesList;
        private bool _controlMinSpeedInGF;
        private List<int> _geoFencesTypesList;
        private bool _controlMinSpeedWithImplements;
        private int _fixationTime;

        public decimal MaximumLimit
        {
            get
            {
                return _maximumLimit;
            }
            set
            {
                _maximumLimit = value;
            }
        }

        /// <summary>
        /// Игнорирование нижнего порога Vmin устарело
        /// </summary>
        [Obsolete]
        public decimal MinimumLimit
        {
            get
            {
                return _minimumLimit;
            }
            set
            {
                _minimumLimit = value;
            }
        }

        public bool UseExternalBase
        {
            get
            {
                return _useExternalBase;
            }
            set
            {
                _useExternalBase = value;
            }
        }

        /// <summary>
        /// Была изначально заменяемой в UpdateGuidsAfterPaste
        /// </summary>
        public List<Guid> GeoFencesList
        {
            get
            {
                return _geoFencesList;
            }
            set
            {
                _geoFencesList = value;
            }
        }

        public bool ControlMinSpeedInGF
        {
            get
            {
                return _controlMinSpeedInGF;
            }
            set
            {
                _controlMinSpeedInGF = value;
            }
        }

        public List<int> GeoFencesTypesList
        {
            get
            {
                return _geoFencesTypesList;
            }
            set
            {
                _geoFencesTypesList = value;
            }
        }

        public bool ControlMinSpeedWithImplements
        {
            get
            {
                return _controlMinSpeedWithImplements;
            }
            set
            {
                _controlMinSpeedWithImplements = value;
            }
        }

        /// <summary>
        /// Фиксированное время
        /// </summary>
        public int FixationTime
        {
            get
            {
                return _fixationTime;
            }
            set
            {
                _fixationTime = value;
            }
        }

        /// <summary>
        /// Both lists start empty, which lets UpdateGuidsAfterPaste iterate GeoFencesList without a
        /// null check as long as nobody assigns null.
        /// </summary>
        public SpeedSettings()
        {
            GeoFencesList = new List<Guid>();
            GeoFencesTypesList = new List<int>();
        }
        /// <summary>
        /// Speed settings contribute nothing to the generated expression.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            return String.Empty;
        }

        /// <summary>
        /// Lets the base class update its own Guids first, then rewrites geofence Guids in place.
        /// Count and order stay the same, and GeoFencesTypesList is left as it is.
        /// </summary>
        public override void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            base.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);
            for (int i = 0; (i < GeoFencesList.Count); i = (i + 1))
            {
                // Empty entries are skipped rather than looked up.
                if ((GeoFencesList[i] != Guid.Empty))
                {
                    Guid guid = BasicSettings.FindGuidForUpdate(GeoFencesList[i], copyParamsList, currentParamsList);
                    // When FindGuidForUpdate returns Guid.Empty, the original Guid is kept, so
                    // entries with no match in the pasted set stay unchanged.
                    if ((guid != Guid.Empty))
                    {
                        GeoFencesList[i] = guid;
                    }
                }
            }
        }
    }
}
