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
                _synchronizeDesignerParamsWithCurrentGroupParams(device_params_group, desg.ParamField);
            }

            int internal_parameters_insert_index = device_params_group.FindIndex(pri => pri.caption == newParamGroupName) + 1;

            foreach (var desg in desgParamExprList)
            {
                if (internal_parameters_insert_index == 0)
                {
                    device_params_group.Add(new DeviceParametersGroup(
                                        newParamGroupName,
                                        "",
                                        caption, description_language_1, description_lang_2, description_lang_3, description_lang_4,
                                        null, oGraphColor.ToArgb()));

                    internal_parameters_insert_index = device_params_group.Count();
                }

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

                brace_pos = device_parameter.expression.IndexOf('(');

                if (brace_pos >= 0)
                {
                    expr = expr.Remove(brace_pos);
                }

                if (expr != null)
                {
                    switch (expr)
                    {
                        case "NOISEVALUE": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality2; break;
                        case "ARCHIVEERR": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "GetLassError": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality3; break;
                        case "DeviceERROR": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGLONASS_B": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "CRITICALGLONASS_L": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "CRITICALGPS_tube": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGPS_B": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGPS_L": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CRITICALGLONASS_u": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "TimeMeasAmount": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4; break;
                        case "CalcLevelValues": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "ResetNeedToMeasure": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        case "ClearNeedToMeasureKey": device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality5; break;
                        default:
                            {
                                device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4;

                                break;
                            }
                    }
                }
                else device_parameter.settings.onStatusesDefined = StatusesDefinedType.Quality4;

                IdentificatorsSettings identificators_settings = desg.Settings as IdentificatorsSettings;
                if (identificators_settings is not null)
                {
                    device_parameter.settings.rfidFiltration = identificators_settings.rfidFiltration;
                }

                device_params_group.Insert(internal_parameters_insert_index++, device_parameter);
            }
        }
    }
}
