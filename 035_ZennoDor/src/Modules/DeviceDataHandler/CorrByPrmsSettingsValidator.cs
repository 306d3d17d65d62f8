using System;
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

        private bool IsValidReturnType(ReturnType returnType)
        {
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
