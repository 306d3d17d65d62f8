using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Настройки маршрутов для группы единиц информации
    /// </summary>
    public sealed class RoutesSettingsValidator : ISettingsValidator
    {
        /// <summary>
        /// Название валидатора, должно быть уникальным
        /// и отражать класс ошибок валидатора
        /// Используется только для удобства разработчиков
        /// </summary>
        public string ValidatorName => "ROUTES VALIDATOR";

        private SettingsValidatorParams validatorParams;
        private SettingsValidatorMsgGenerator msgGen;

        public RoutesSettingsValidator(SettingsValidatorParams validatorParams)
        {
            this.validatorParams = validatorParams;
            msgGen = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
        }
        /// <summary>
        /// Функция проверки настроек на корректность
        /// </summary>
        /// <returns>Ошибки валидации если таковые имеются</returns>
        public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
        {
            RoutesSettings settings = null;
            var result = new List<SettingsValidatorMessage>(0);
            var sts = shellProvider.GetMySettings(SettingsType.Module, type, element.GUID);
            if (sts != null && sts.Length > 2 && (settings = sts[2] as RoutesSettings) != null && settings.RoutesList != null)
            {
                var existGF = shellProvider.GetElementGuids(ElementType.GF);
                foreach (var route in settings.RoutesList)
                    foreach (var gfId in route.GeoFences)
                        if (existGF.ContainsKey(gfId) == false)
                            result.Add(msgGen.MsgPrmNoStatuses(gfId));
            }
            return result;
        }
    }
}
