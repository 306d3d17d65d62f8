/*
 * Turns the designer expressions of one parameter group type into computed device parameters and
 * places them in the device group list under a named group. The main method first runs the
 * two-argument overload for each expression's field, then finds the named group, creating it at
 * the end of the list if absent. Each expression becomes a float, static-computed parameter marked
 * as designer-made. Its status quality comes from the function name at the start of its
 * expression, and it is inserted right after the group entry, or after the parameters inserted
 * before it, so the expressions keep their order.
 */
using GarraTix;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerSynchronizer
    {
        private static void _synchronizeDesignerParamsWithCurrentGroupParams(List<DesignerParam> designerParams, List<DeviceParametersGroup> device_params_group, ParamGroupType int_param_group_type, string newParamGroupName, string caption, string description_language_1, string description_lang_2, string description_lang_3, string description_lang_4, Color oGraphColor, List<DeviceParameter> device_parameters, IZennoDor zennoDor)
        {
            List<DesignerParamExpression> desgParamExprList = designerParams.GetExpressionListByType(int_param_group_type);

            foreach (var desg in desgParamExprList)
            {
                // This runs for every expression before the insert index is computed, so the index
                // is taken from the list as it stands after these calls.
                _synchronizeDesignerParamsWithCurrentGroupParams(device_params_group, desg.ParamField);
            }

            // FindIndex returns -1 when no group has this caption, so the index is 0 only when the
            // group is missing. A found group always gives 1 or more, pointing just past that
            // group entry.
            int internal_parameters_insert_index = device_params_group.FindIndex(pri => pri.caption == newParamGroupName) + 1;

            foreach (var desg in desgParamExprList)
            {
                // This check can only be true on the first pass. The group is therefore created
                // once, and only when the type has at least one expression. For example, with 3
                // groups and none matching, the group is added as the fourth and the index becomes
                // 4, right after it.
                if (internal_parameters_insert_index == 0)
                {
                    device_params_group.Add(new DeviceParametersGroup(
                                        newParamGroupName,
                                        "",
                                        caption, description_language_1, description_lang_2, description_lang_3, description_lang_4,
                                        null, oGraphColor.ToArgb()));

                    internal_parameters_insert_index = device_params_group.Count();
                }

                // Field, alias, expression, colour, thickness, description and ordinate come from
                // the designer expression. The kind and type values are fixed, and byDesigner
                // flags the parameter as made by the designer.
                DeviceParameter device_parameter = new DeviceParameter(
                    desg.ParamField,
                    desg.GetAlias(designerParams),
                    newParamGroupName,
                    desg.GetExpression(designerParams, zennoDor),
                    "",
                    DevPrmsType.Float,
                    DeviceParameterType.StaticComputed,
                    ReturnType.Client,
                    DeviceParameterKind.StaticComputed,
                    AddToTotal.FirstVal,
                    AddToTotal.None,
                    120,
                    desg.GraphColor,
                    desg.Thickness,
                    TotalValueType.NoTotal,
                    ValueRow.Device,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    desg.Description,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    null,
                    desg.Ordinate,
                    device_parameters)
                {
                    byDesigner = true
                };

                string expr = device_parameter.expression;
                int brace_pos = -1;

                // Everything from the first '(' onward is cut off, leaving the function name. For
                // example, "NOISEVALUE(3)" becomes "NOISEVALUE", and an expression without '(' is
                // used whole.
                brace_pos = device_parameter.expression.IndexOf('(');

                if (brace_pos >= 0)
                {
                    expr = expr.Remove(brace_pos);
                }

                if (expr != null)
                {
                    // Each case casts settings to SwitchSettings, so the new parameter's settings
                    // must be that type or the cast throws. Names not listed fall to Quality4, the
                    // same value several listed names also get.
                    switch (expr)
                    {
                        case "NOISEVALUE": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality2; break;
                        case "ARCHIVEERR": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "GetLassError": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality3; break;
                        case "DeviceERROR": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGLONASS_B": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "CRITICALGLONASS_L": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "CRITICALGPS_tube": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGPS_B": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGPS_L": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGLONASS_u": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "TimeMeasAmount": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CalcLevelValues": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "ResetNeedToMeasure": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "ClearNeedToMeasureKey": ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality5; break;
                        default:
                            {
                                ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4;

                                break;
                            }
                    }
                }
                else ((SwitchSettings)device_parameter.settings).onStatusesDefined = StatusesDefinedType.Quality4;

                // The RFID filtration flag is copied only when the designer settings are
                // IdentificatorsSettings. Otherwise the new parameter keeps its own value.
                IdentificatorsSettings identificators_settings = desg.Settings as IdentificatorsSettings;
                if (identificators_settings is not null)
                {
                    ((SwitchSettings)device_parameter.settings).rfidFiltration = identificators_settings.rfidFiltration;
                }

                // The post-increment makes each later expression land just after the previous one.
                // Starting at 4, the parameters go to 4, 5, 6 and so on, in list order.
                device_params_group.Insert(internal_parameters_insert_index++, device_parameter);
            }
        }
    }
}
