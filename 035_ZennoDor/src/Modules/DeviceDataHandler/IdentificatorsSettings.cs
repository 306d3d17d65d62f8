/*
 * Builds the expression text for a base parameter taken from one of three parameter groups.
 * GetExpression picks the group list by paramGroupType and finds the entry whose ParamField
 * matches BaseParamField. It then appends arguments from ValueOrReestrParam1 and
 * ValueOrReestrParam2 according to that entry's parameter count. The result is wrapped in a DBE or
 * SIB call and outer parentheses, and any unresolved case yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class IdentificatorsSettings : BasicSettings
    {
        public ParamGroupType paramGroupType { get; set; } = ParamGroupType.Identifiers;
        public bool rfidFiltration { get; set; } = true;
        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            // Only base parameters produce text; any other parameter type falls through to the
            // empty string at the end.
            if (IsBaseParam == ParamType.BaseParam )
                {
                    var res = BaseParamField;

                    List<DesignerParam> list = null;

                    switch (paramGroupType)
                    {
                        //Идентификаторы 
                        case (ParamGroupType.Identifiers):
                            list = Extenders.GetIdentifiersDS(paramsList, baseShellProvider);
                            break;

                        //Водители 
                        case (ParamGroupType.Drivers):
                            list = Extenders.GetDriversDS(paramsList, baseShellProvider);
                            break;

                        //Перегрузки/задавливания 
                        case (ParamGroupType.Implements):
                            list = Extenders.GetImplementsDS(paramsList, baseShellProvider);
                            break;
                    }

                    // A group value outside the three handled cases leaves the list null.
                    if (list == null)
                        return string.Empty;

                    var listParam = list.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == BaseParamField);

                    if (listParam == null)
                        return string.Empty;

                    // Null prms adds no parentheses, and more than two parameters also add none,
                    // so three parameters leave the bare field name.
                    if (listParam.prms != null)
                    {
                        switch (listParam.prms.Count())
                        {
                            case 0:
                                res += "()";
                                break;
                            case 1:
                                // Each argument is rendered for the declared return type of the
                                // matching parameter.
                                res += $"({ValueOrReestrParam1.GetExpression(listParam.prms[0].returnType)})";
                                break;
                            case 2:
                                res +=
                                    $"({ValueOrReestrParam1.GetExpression(listParam.prms[0].returnType)}, {ValueOrReestrParam2.GetExpression(listParam.prms[1].returnType)})";
                                break;
                        }
                    }

                    var expression = res;

                    // DBE entries become DBE(...), entries already returning SIB stay unwrapped,
                    // and all others become SIB(...). For example, field F with no parameters and
                    // another type gives "(SIB(F()))".
                    if (listParam.ReturnType == ReturnType.DBE)
                        expression = $"DBE({expression})";
                    else if (listParam.ReturnType != ReturnType.SIB)
                        expression = $"SIB({expression})";

                    return "(" + expression + ")";
                }

            return string.Empty;
        }
    }

}
