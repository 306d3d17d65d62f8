/*
 * Renames one parameter in a list of device parameter groups, together with the related parameters
 * whose names are built as the old name plus a suffix. The group type picks which suffixes apply,
 * and each pair of names is passed to RenameParameter with the same group list. Types with no case
 * of their own rename nothing. The renames run one after another in the order written, so a later
 * call sees the groups as the earlier calls left them.
 */
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using System.Collections.Generic;
using ParamGroupType = GarraTix.ParamGroupType;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerSynchronizer
    {

        /// <summary>
        /// Переименовывает параметры для всех групп одного типа
        /// </summary>
        /// <param name="oldName">Старое имя</param>
        /// <param name="newName">Новое имя</param>
        /// <param name="grpsAnpPrms">Группы параметров, которые будут обработаны</param>
        /// <param name="type">Тип групп, параметры которых будут переименованы</param>
        public static void RenameParameters(string oldName, string newName, List<DeviceParametersGroup> grpsAnpPrms, ParamGroupType type)
        {
            // Each case builds names by plain concatenation. For example, with oldName "A1",
            // newName "B1" and the suffix "_Rule", the parameter "A1_Rule" becomes "B1_Rule".
            switch (type)
            {
                // Any type not listed below, including an undefined enum value, returns at once
                // and leaves the groups untouched.
                default:
                    return;
                // For this type the base name is renamed first, then each fixed suffix in the
                // array below.
                case ParamGroupType.LastConnection:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    foreach (string s in new string[]
                    {
                        "<suffix-62804>",
                        "<suffix-59150>",
                        "<suffix-63501>",
                        "<suffix-61628>",
                        "<suffix-58706>",
                        "<suffix-61207>",
                        "<suffix-59239>",
                        "<suffix-60266>",
                        "<suffix-60853>",
                        "<suffix-62025>",
                        "<suffix-60511>",
                        "<suffix-58543>",
                        "<suffix-58344>",
                        "<suffix-61425>",
                        "<suffix-58397>",
                        "<suffix-63164>",
                        "<suffix-63362>",
                        "<suffix-57389>",
                        "<suffix-58267>",
                        "<suffix-61079>",
                        "<suffix-62512>",
                        "<suffix-61910>",
                        "<suffix-63259>",
                        "<suffix-58752>",
                        "<suffix-57702>",
                        "<suffix-62308>",
                        "<suffix-61122>",
                        "<suffix-63211>",
                        "<suffix-61127>",
                        "<suffix-62094>",
                        "<suffix-60348>",
                        "<suffix-60343>",
                        "<suffix-62426>",
                        "<suffix-62823>",
                        "<suffix-63671>",
                        "<suffix-62534>",
                    })
                    {
                        // The suffix goes on both names in the same way, so the suffixed parameter
                        // keeps its suffix under the new base name.
                        RenameParameter(oldName + s, newName + s, grpsAnpPrms);
                    }
                    break;
                // For this type the suffixes come partly from AdditionalParamList, chosen by the
                // group type, and partly from two fixed strings.
                case ParamGroupType.Settings:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    foreach (AdditionalParamType addTyp in AdditionalParamList.GetAdditionalParamsEnumListByType(type))
                    {
                        // Adding an enum value to a string uses its ToString, so the suffix is the
                        // member's name. For example, a member named X turns "A1" into "A1X".
                        RenameParameter(oldName + addTyp, newName + addTyp, grpsAnpPrms);
                    }
                    // These two fixed suffixes are renamed after the list-driven ones. They run
                    // even if the list returned nothing.
                    RenameParameter(oldName + "FLT_D", newName + "FLT_D", grpsAnpPrms);
                    RenameParameter(oldName + "LMT_D", newName + "LMT_D", grpsAnpPrms);
                    break;
                // These five types share one fixed set of eight suffixes, plus the base name.
                case ParamGroupType.DeviceInfo:
                case ParamGroupType.SpeedLimit:
                case ParamGroupType.FuelOrDefrostPID:
                case ParamGroupType.RevLimit:
                case ParamGroupType.TemperatureLimit:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    // Each of these lines renames one more suffixed parameter with the same base
                    // names. The base name alone has already been renamed on the line above.
                    RenameParameter(oldName + "_Rule", newName + "_Rule", grpsAnpPrms);
                    RenameParameter(oldName + "_Series", newName + "_Series", grpsAnpPrms);
                    RenameParameter(oldName + "_OilMin", newName + "_OilMin", grpsAnpPrms);
                    RenameParameter(oldName + "_OilMax", newName + "_OilMax", grpsAnpPrms);
                    RenameParameter(oldName + "_TorquePID", newName + "_TorquePID", grpsAnpPrms);
                    RenameParameter(oldName + "_TorqueLimitPercents", newName + "_TorqueLimitPercents", grpsAnpPrms);
                    RenameParameter(oldName + "_TorqueLimitNm", newName + "_TorqueLimitNm", grpsAnpPrms);
                    RenameParameter(oldName + "_TorqueProtectionPercents", newName + "_TorqueProtectionPercents", grpsAnpPrms);
                    break;
                // Unlike the other cases, three suffixed names are renamed before the base name.
                // The base name follows, and then a second suffix list.
                case ParamGroupType.Limits:
                    foreach (string s in new string[]
                    {
                        "<suffix-60630>",
                        "<suffix-58992>",
                        "<suffix-61513>",
                    })
                    {
                        RenameParameter(oldName + s, newName + s, grpsAnpPrms);
                    }
                    // The base name is renamed between the two suffix loops, so its place in the
                    // order matches the code exactly.
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    // This second list holds the suffixes renamed after the base name for this
                    // type.
                    foreach (string s in new string[]
                    {
                        "<suffix-61725>",
                        "<suffix-59323>",
                        "<suffix-58212>",
                        "<suffix-62425>",
                        "<suffix-63068>",
                        "<suffix-62318>",
                        "<suffix-62010>",
                        "<suffix-62241>",
                        "<suffix-59400>",
                        "<suffix-59432>",
                        "<suffix-58015>",
                        "<suffix-57992>",
                        "<suffix-58730>",
                    })
                    {
                        RenameParameter(oldName + s, newName + s, grpsAnpPrms);
                    }
                    break;
                // Diagnosis renames the base name plus "_P" and "_PCHK". For example, "A1_PCHK"
                // becomes "B1_PCHK".
                case ParamGroupType.Diagnosis:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    RenameParameter(oldName + "_P", newName + "_P", grpsAnpPrms);
                    RenameParameter(oldName + "_PCHK", newName + "_PCHK", grpsAnpPrms);
                    break;
                // For this type only the suffixed names are renamed. No call in this case passes
                // the bare oldName, so a parameter named exactly oldName stays as it is.
                case ParamGroupType.ModuleConstructor:
                    foreach (string s in new string[]
                    {
                        "<suffix-63111>",
                        "<suffix-62175>",
                        "<suffix-59456>",
                        "<suffix-62860>",
                        "<suffix-57752>",
                        "<suffix-62067>",
                        "<suffix-63210>",
                        "<suffix-58342>",
                        "<suffix-58637>",
                        "<suffix-58125>",
                        "<suffix-59432>",
                        "<suffix-60509>",
                        "<suffix-60807>",
                        "<suffix-60620>",
                        "<suffix-58834>",
                        "<suffix-59754>",
                        "<suffix-57658>",
                        "<suffix-58015>",
                        "<suffix-59647>",
                        "<suffix-61143>",
                        "<suffix-57401>",
                        "<suffix-57727>",
                        "<suffix-61533>",
                        "<suffix-59202>",
                        "<suffix-62985>",
                    })
                    {
                        RenameParameter(oldName + s, newName + s, grpsAnpPrms);
                    }
                    break;
                // Only the exact base name is renamed. No suffixed variants are touched.
                case ParamGroupType.BlueprintProjectSettings:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    break;
                // These three types share the same rule as the case above: one rename of the bare
                // name, with no suffixes.
                case ParamGroupType.Generator:
                case ParamGroupType.ConvectorOrRefrigerator:
                case ParamGroupType.EquipmentSchedule:
                    RenameParameter(oldName, newName, grpsAnpPrms);
                    break;
            }
        }
    }
}
