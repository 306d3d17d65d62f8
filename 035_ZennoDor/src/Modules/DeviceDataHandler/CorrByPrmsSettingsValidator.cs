/*
 * Checks the two correction conditions of an element, the one for aligning the track and the one
 * for registering movement, against the element's calculated parameters. Validate reads the
 * CalcPrms settings array and expects the CalcPrmsSettings at index 0 and the CorrByPrmsSettings
 * at index 3. For each condition that names a parameter, it looks that name up among the Current
 * device parameters. It adds a warning when the parameter is missing, or when it exists but its
 * return type is not accepted by IsValidReturnType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using DryIoc;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Настройки коррекций по параметрам
    /// </summary>
    public sealed partial class CorrByPrmsSettingsValidator : ISettingsValidator
    {
        /// <summary>
        /// Название валидатора, должно быть уникальным
        /// и отражать класс ошибок валидатора
        /// Используется только для удобства разработчиков
        /// </summary>
        public string ValidatorName => "VALIDATOR OF AG.CHECKDATA INTEGRESS";

        private SettingsValidatorParams validatorParams;
        private SettingsValidatorMsgGenerator msgGen;

        public CorrByPrmsSettingsValidator(SettingsValidatorParams validatorParams)
        {
            this.validatorParams = validatorParams;
            msgGen = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
        }

        /// <summary>
        /// Checks the parameters the corrections go by (aligning the track, registering movement):
        /// each set must exist among the element's parameters and be of a type that can be compared.
        /// </summary>
        public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
        {
            var result = new List<SettingsValidatorMessage>();
            var settings = shellProvider.GetMySettings(SettingsType.CalcPrms, type, element.GUID);
            // Settings that are absent or of the wrong shape give an empty result, not an error.
            // At least four entries are required because index 3 is read.
            if (settings == null || settings.Length < 4 || !(settings[0] is CalcPrmsSettings calcPrms) || calcPrms.parameters == null || !(settings[3] is CorrByPrmsSettings corr))
                return result;
            // Only these two conditions are checked. A null condition or an empty parameter name
            // is skipped on the next line.
            foreach (var condition in new[] { corr.alineTrack, corr.registerMovement })
            {
                if (string.IsNullOrEmpty(condition?.parameter))
                    continue;
                // A match needs both the exact name and the Current list, so a parameter with the
                // same name in another list counts as missing. If names repeat, the first match
                // decides.
                var p = calcPrms.parameters.OfType<DeviceParameter>().FirstOrDefault(dp => dp.name == condition.parameter && dp.list == DevPrmsType.Current);
                if (p == null)
                    result.Add(msgGen.MsgNotExistPrm(ValidatorMessageType.Warning, condition.parameter));
                else if (!IsValidReturnType(p.returnType))
                    result.Add(msgGen.MsgPrmInvalidReturnType(ValidatorMessageType.Warning, condition.parameter));
            }
            return result;
        }

        private bool IsValidReturnType(ReturnType returnType)
        {
            // Exactly the nine listed return types pass. Any other ReturnType value falls through
            // to false.
            switch (returnType)
            {
                case ReturnType.Double:
                case ReturnType.Int:
                case ReturnType.String:
                case ReturnType.Unsupported:
                case ReturnType.DoubleList:
                case ReturnType.IntList:
                case ReturnType.StringList:
                case ReturnType.Bool:
                case ReturnType.BoolList:
                    return true;
            }
            return false;
        }
    }
}
