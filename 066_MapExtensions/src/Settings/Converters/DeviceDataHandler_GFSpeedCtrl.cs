/*
 * Carries the minimum and maximum speed of a geofence between the SpeedMin and SpeedMax properties
 * and a GFSpeedCtrlSettings object. Convert reads both properties into the incoming object,
 * BeforeUpdate rewrites the stored rows, and AfterUpdate puts the values into the settings
 * registry. The update hooks return true only for a GFSpeedCtrlSettings.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// Задание диапазонов скоростей в свойствах гео-зон
    /// </summary>
    internal class DeviceDataHandler_GFSpeedCtrl : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            RegistryProperty speedMin = new RegistryProperty("SpeedMin");
            RegistryProperty speedMax = new RegistryProperty("SpeedMax");

            r.Settings.GetProps(ElementType.GeoFence, r.Item.UID, ElementType.Null, true, new RegistryProperty[] { speedMin, speedMax });

            GFSpeedCtrlSettings val = (GFSpeedCtrlSettings)settingsObject;

            // Only double and decimal values are taken. For example, 12.5 stays 12.5 and 40m
            // becomes 40.0, while null or a value of any other type, such as an int, becomes null.
            val.minSpeed = (speedMin.value == null) ? null : (speedMin.value is double ? (double)speedMin.value : ((speedMin.value is decimal) ? ((double)((decimal)speedMin.value)) : null));

            val.maxSpeed = null;
            val.maxSpeed = (speedMax.value == null) ? null : (speedMax.value is double ? (double)speedMax.value : ((speedMax.value is decimal) ? ((double)((decimal)speedMax.value)) : null));

            return val;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            // Both old rows are deleted first. A null speed in the object therefore leaves no row
            // for it, and a non-matching object leaves neither row.
            stg.Properties.Where(p => p.UID == item.UID && p.IDC == settings.ID && (p.Name == "SpeedMin" || p.Name == "SpeedMax")).DeleteByQuery();

            if (!(settingsObject is GFSpeedCtrlSettings))
            {
                return false;
            }

            GFSpeedCtrlSettings val = (GFSpeedCtrlSettings)settingsObject;

            if (val.minSpeed.HasValue)
            {
                DBStorage dbstorage = stg;
                DBElementProperty str = new DBElementProperty { IDT = PropType.Int, IDC = settings.ID, Name = "SpeedMin", ValueInt = val.minSpeed };
                // The text form uses three decimals and the invariant culture, whatever the server
                // culture, so 60.5 is stored as "60.500".
                str.ValueString = val.minSpeed.Value.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                str.UID = item.UID;
                dbstorage.Add(str);
            }

            if (val.maxSpeed.HasValue)
            {
                DBStorage dbstorage = stg;
                DBElementProperty str = new DBElementProperty { IDT = PropType.Int, IDC = settings.ID, Name = "SpeedMax", ValueInt = val.maxSpeed };
                str.ValueString = val.maxSpeed.Value.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                str.UID = item.UID;
                dbstorage.Add(str);
            }

            // The rows added above are written together here. When both speeds are null, there is
            // nothing new to write.
            stg.SaveChanges();

            return true;



        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            if (!(settingsObject is GFSpeedCtrlSettings settingValue))
            {
                return false;
            }

            // Null speeds are passed on to the registry as null values rather than skipped, unlike
            // in storage.
            settings.SetProps(parms.ElementType, item.UID, ElementType.Null, new RegistryProperty[] { new RegistryProperty("SpeedMin") { value = settingValue.minSpeed, type = PropType.Int }, new RegistryProperty("SpeedMax") { value = settingValue.maxSpeed, type = PropType.Int } }, false);

            return true;
        }

    }
}
