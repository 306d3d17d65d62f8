using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

namespace AutoGRAPH.Extensions
{
    public static class GlobalSettingsDesignerParams
    {
        /// <summary>
        /// The designer parameters of a device (or its group), from its calculation settings inherited from the top,
        /// as the service's schema fix reads them; null when it has none.
        /// </summary>
        public static List<DesignerParam> GetDesignerParams(this IGlobalSettings settings, Guid deviceID)
            => settings.CurrentDataHandler?.ShellProvider
                .GetMySettings(SettingsType.Schema, ElementType.Device, deviceID, InheritType.FromTop)?
                .OfType<CalcPrmsSettings>().FirstOrDefault()?.designerParamsList;
    }
}
