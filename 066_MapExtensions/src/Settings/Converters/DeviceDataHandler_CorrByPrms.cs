/*
 * Turns the stored speed and consumption filter settings of a device data handler into a client
 * payload that pairs the incoming settings object with the handler's parameter groups. Convert
 * looks up the item's own device settings, passes a clone of them to a synchronizer and exposes
 * its groups. Both update hooks return false and touch nothing.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Models;
using Map.Extensions.Settings.Extenders;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// DeviceDataHandler: CorrByPrms (Фильтры скорости и расхода)
    /// </summary>
    internal class DeviceDataHandler_CorrByPrms : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            // Only individual device settings of this item are read, not inherited ones, and only
            // the first CalcPrmsSettings among them is used.
            CalcPrmsSettings prmsSettings = module.ShellProvider.GetMySettings(SettingsType.DeviceSettings, r.ElementType, r.Item.UID, InheritType.Individual).OfType<CalcPrmsSettings>().FirstOrDefault();

            DeviceDataHandlerSynchronizer handlerSynchronizer = new DeviceDataHandlerSynchronizer((DeviceDataHandler)module.Module).Init(GlobalSettings.CommonFields, prmsSettings.CloneObject());

            return new
            {
                server = settingsObject,
                groupList = handlerSynchronizer.grpsAndPrms.ToArray()
            };
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            return false;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
