using GarraTix;
using GarraTix.Extenders;
using GarraTix.Modules;
using System;
using System.Collections.Generic;

namespace RennoNo
{
    [ModuleInfo(Constants.ModuleName,
        "Basic", "Allow control data loading", false
        )]
    public class DeviceDataLoaderModule : SimpleModule, IDeviceProvider
    {
        /// <summary>
        /// Only IDeviceDataBase gets a recommended name, with an empty first element; any other
        /// type yields null.
        /// </summary>
        public override Tuple<string, string> RecommendedClassName(Type iType)
        {
            if (iType == typeof(IDeviceDataBase))
                return new Tuple<string, string>("", "Device data base");
            return null;
        }

        /// <summary>
        /// Only device settings carry the sorting and extra-loading pair; module-level settings
        /// return null.
        /// </summary>
        public override IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module)
        {
            switch (type)
            {
                case SettingsType.View:
                    return new IAutoGRAPHSettings[] { new Module.Settings.ViewSettings() };
                case SettingsType.Map:
                    switch (element)
                    {
                        case ElementType.Module:
                            return new IAutoGRAPHSettings[] { new Module.Settings.ModIndSettings() };
                        case ElementType.Device:
                            return new IAutoGRAPHSettings[] { new Module.Settings.DevIndSettings() };
                        default: return null;
                    }
                case SettingsType.Settings:
                    if (element == ElementType.Device)
                        return new IAutoGRAPHSettings[] { new Module.Settings.DataSortSettings(), new Module.Settings.AdditionalLoadingDevSettings() };
                    return null;
                default: return null;
            }
        }
        /// <summary>
        /// Every settings entry that reports itself incorrect is corrected in place before the
        /// array is returned, so the caller receives fixed values rather than a rejection.
        /// </summary>
        public override SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
        {
            // Закинули с формы, а операцию выполняем только через Validate... а значит, нужно корректировать.
            var J = (IAutoGRAPHSettings[])settingsObject;
            foreach (var item in J)
            {
                if (item is Module.Settings.ICorrectableSettings I && !I.IsCorrect)
                    I.Correct();
            }
            // для кэширования данных с устройств нужно, чтобы был дополн. класс настр. девайса.
            if (J.To<Module.Settings.DataSortSettings>() != null && J.Length == 1)
                J = new IAutoGRAPHSettings[] { J[0], new Module.Settings.AdditionalLoadingDevSettings() };
            // The false flag is passed along with the possibly corrected and extended array.
            return new SettingsValidateResult(false, J);
        }
    }
}
