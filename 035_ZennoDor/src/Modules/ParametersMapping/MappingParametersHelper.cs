/*
 * Builds lookup items for choosing the parameter that feeds each mapping source, and checks
 * whether a saved choice still resolves. The constructor captures the device parameters, the
 * designer parameter list and the source settings keyed by source ID. GetSource lists the
 * candidates for an ID, and IsValid searches the same pools for one saved name and returns its
 * display item. Both use the settings' MappingType, FromDesigner, FromList, IsIdentifier and
 * ParentID to pick which pools and filters apply.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Modules.ParametersMapping
{
    public class MappingParametersHelper
    {
        /// <summary>
        /// Only the DeviceParameter entries of the calc settings' parameters, copied by ToList at
        /// construction, so later changes to that collection are not seen here.
        /// </summary>
        private readonly List<DeviceParameter> devPrms;

        private readonly List<DesignerParam> designerParams;
        private readonly Dictionary<string, SourcePrmSettings> sources;

        public MappingParametersHelper(CalcPrmsSettings calcPrmsSettings, ModuleMappingSettings moduleSettings)
        {
            devPrms = calcPrmsSettings.parameters.OfType<DeviceParameter>().ToList();
            sources = moduleSettings.SourceParameters;
            designerParams = calcPrmsSettings.designerParamsList;
        }

        /// <summary>
        /// Checks run in order: unknown or user-parameter source, the empty FuelUp case, designer
        /// lookups, then list lookups; the first match returns true. On failure Display keeps the
        /// raw name as both key and text, so callers can still show it.
        /// </summary>
        public bool IsValid(string ID, string prmName, out LookUpEditItem Display)
        {
            Display = new LookUpEditItem(prmName, "" + prmName + "");

            if (!sources.TryGetValue(ID, out var valueType))
                return false;

            if (valueType.MappingType == SourcePrmType.UserPrm)
                return false;

            var sourcePrmKeyName = prmName;
            // An empty name is accepted for a FuelUp source without any lookup.
            if (valueType.MappingType == SourcePrmType.FuelUp && sourcePrmKeyName == "")
                return true;

            if (valueType.FromDesigner)
            {
                // Without a parent, the name is matched by ordinal comparison against ParamField
                // of the designer expressions in the source's group.
                if (string.IsNullOrEmpty(valueType.ParentID))
                {
                    var designerParam = designerParams
                        .GetExpressionListByType(valueType.DesignerGroupType)
                        .FirstOrDefault(r => string.Equals(r.ParamField, sourcePrmKeyName));
                    if (designerParam != null)
                    {
                        Display = GetItem(designerParam);
                        return true;
                    }
                }
                else
                {
                    // With a parent, the designer-generated device parameter is found by name plus
                    // type suffix, e.g. "TANK1" with FuelUpVol becomes "TANK1_TFL", and it must
                    // have byDesigner set.
                    var name = sourcePrmKeyName + GetSuffix(valueType.MappingType);
                    var param = devPrms.FirstOrDefault(p => p.byDesigner && p.name == name);
                    if (param != null)
                    {
                        Display = GetItem(param);
                        return true;
                    }
                }

                // Tried only after the group or suffixed lookup above found nothing.
                if (valueType.IsIdentifier)
                {
                    var designerIdentifier = designerParams
                        .GetExpressionListByType(ParamGroupType.Identifier)
                        .FirstOrDefault(r => string.Equals(r.ParamField, sourcePrmKeyName));
                    if (designerIdentifier != null)
                    {
                        Display = GetItem(designerIdentifier);
                        return true;
                    }
                }
            }


            // Designer misses fall through to the device list only when FromList is set.
            if (!valueType.FromList)
                return false;

            if (valueType.IsIdentifier)
            {
                // Identifier sources accept only Integer parameters returning TimeStamp or
                // TimeSpan.
                var identifier = devPrms.FirstOrDefault(r => r.name == sourcePrmKeyName &&
                                                             r.type == DeviceParameterType.Integer &&
                                                             (r.returnType == ReturnType.TimeStamp || r.returnType == ReturnType.TimeSpan));
                if (identifier == null)
                    return false;

                Display = GetItem(identifier);
                return true;
            }

            // HasFlag is true when every bit of r.list is also set in Binarka, so a parameter
            // whose list value is zero always passes this part; names in requiredPrmNames are
            // excluded.
            var param2 = devPrms.FirstOrDefault(r => r.name == sourcePrmKeyName && r.type == DeviceParameterType.Integer &&
                                                     !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(r.name) &&
                                                     DevPrmsType.Binarka.HasFlag(r.list));
            if (param2 == null)
                return false;

            Display = GetItem(param2);
            return true;
        }

        /// <summary>
        /// Returns candidates in this order: the FuelLess item, designer expressions, then device
        /// parameters. The list is empty for an unknown ID, a FuelLess source, or any source with a
        /// ParentID.
        /// </summary>
        public List<LookUpEditItem> GetSource(string ID)
        {
            var outerParams = new List<LookUpEditItem>();
            if (!sources.TryGetValue(ID, out var valueType))
                return outerParams;

            var mappingType = valueType.MappingType;
            if (mappingType == SourcePrmType.FuelLess)
                return outerParams;
            if (!string.IsNullOrEmpty(valueType.ParentID))
                return outerParams;

            // FuelUp sources get the option to switch refuelling off as their first entry.
            if (valueType.MappingType == SourcePrmType.FuelUp) outerParams.Add(GetFuelLessItem());
            
            if (valueType.FromDesigner)
            {
                if (string.IsNullOrEmpty(valueType.ParentID))
                    outerParams.AddRange(designerParams.GetExpressionListByType(valueType.DesignerGroupType)
                        .Select(GetItem));
            }

            if (valueType.FromList)
            {
                // Same filters as the list lookups in IsValid, without the name match.
                if (valueType.IsIdentifier)
                    outerParams.AddRange(devPrms
                        .Where(param => param.type == DeviceParameterType.Integer && (param.returnType == ReturnType.TimeStamp || param.returnType == ReturnType.TimeSpan))
                        .Select(GetItem));
                else
                    outerParams.AddRange(devPrms
                        .Where(param => param.type == DeviceParameterType.Integer &&
                                        !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(param.name) &&
                                        DevPrmsType.Binarka.HasFlag(param.list))
                        .Select(GetItem));
            }

            return outerParams;
        }

        /// <summary>
        /// Up and Dn variants share suffixes, and MotoHour and EngineOn both map to "_ENG"; any
        /// other type gets "LVL".
        /// </summary>
        private string GetSuffix(SourcePrmType type)
        {
            switch (type)
            {
                case SourcePrmType.FuelUp:
                    return "_LVL";
                case SourcePrmType.FuelUpCount:
                    return "_FC";
                case SourcePrmType.FuelUpVol:
                    return "_TFL";
                case SourcePrmType.FuelDn:
                    return "_LVL";
                case SourcePrmType.FuelDnCount:
                    return "_FC";
                case SourcePrmType.FuelDnVol:
                    return "_TFL";
                case SourcePrmType.MotoHour:
                    return "_ENG";
                case SourcePrmType.FuelConsume:
                    return "_CON";
                case SourcePrmType.EngineOn:
                    return "_ENG";
                default:
                    return "LVL";
            }
        }

        /// <summary>
        /// The key is the field and the text is "description (field)", e.g. ParamField "L1" with
        /// description "Level" shows "Level (L1)".
        /// </summary>
        private LookUpEditItem GetItem(DesignerParamExpression param)
        {
            return new LookUpEditItem(param.ParamField, param.ParamDescription + " (" + param.ParamField + ")");
        }

        private LookUpEditItem GetItem(DeviceParameter param)
        {
            return new LookUpEditItem(param.name, param._description + " (" + param.name + ")");
        }

        /// <summary>
        /// The key "FuelLess" marks this option among the ordinary parameter names in the list.
        /// </summary>
        private LookUpEditItem GetFuelLessItem()
        {
            return new LookUpEditItem("FuelLess", "Выключить заправку");
        }
    }
}
