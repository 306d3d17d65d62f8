using GarraTix;
using GarraTix.Extenders;
using GarraTix.Modules;
using System;
using System.Collections.Generic;

namespace RennoNo.Module
{
    public partial class DeviceDataLoaderModule : SimpleModule
    {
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
                if (item is Module.Settings.ICorrectableSettings I && !I.IsCorrect())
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
