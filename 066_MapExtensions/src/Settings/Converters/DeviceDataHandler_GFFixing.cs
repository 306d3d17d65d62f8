/*
 * Maps the geofence fixing options, the days of the week to check and the fixing time, between
 * registry properties and a GFFixingSettings object. Convert reads the two properties of the
 * geofence into the incoming settings object. BeforeUpdate replaces the item's FixingDays and
 * FixingTime rows in storage, and AfterUpdate writes the same two values back through the settings
 * registry. Both update hooks return true only when given a GFFixingSettings.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// DeviceDataHandler: GFFixing (Фиксация ТС в гео-зонах)
    /// </summary>
    internal class DeviceDataHandler_GFFixing : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            RegistryProperty checkDays = new RegistryProperty("FixingDays");
            RegistryProperty fixationTime = new RegistryProperty("FixingTime");

            // GetProps fills in the value of the two RegistryProperty objects passed to it, and
            // the code below then reads those values.
            r.Settings.GetProps(ElementType.GeoFence, r.Item.UID, ElementType.Null, true, new[] { checkDays, fixationTime });

            GFFixingSettings settingValue = (GFFixingSettings)settingsObject;

            // A value may be a PropertyTable, in which case its current entry is used. A missing
            // value or entry falls back to 0, so an unset property yields FDayOfWeek 0.
            if (checkDays.value is PropertyTable propTable)
                settingValue.checkDays = (FDayOfWeek)(propTable.GetCurrentEntry()?.value ?? 0);
            else
                settingValue.checkDays = (FDayOfWeek)(checkDays.value ?? 0);

            if (fixationTime.value is PropertyTable propTable2)
                settingValue.fixationTime = System.Convert.ToInt32(propTable2.GetCurrentEntry()?.value ?? 0);
            else
                settingValue.fixationTime = System.Convert.ToInt32(fixationTime.value);

            return settingValue;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            // Old rows for both names are removed before the type check, so a call with any other
            // settings object leaves the item with neither property.
            stg.Properties.Where(p => p.UID == item.UID && p.IDC == settings.ID && (p.Name == "FixingDays" || p.Name == "FixingTime")).DeleteByQuery();

            if (!(settingsObject is GFFixingSettings))
            {
                return false;
            }

            GFFixingSettings setting = (GFFixingSettings)settingsObject;

            stg.Save(new DBElementProperty[]
            {
                new DBElementProperty{ UID = item.UID, IDT = PropType.PropTypeFDayOfWeek, IDC = settings.ID, Name = "FixingDays", ValueInt = ((int)setting.checkDays), ValueString = ((int)setting.checkDays).ToString() },
                new DBElementProperty{ UID = item.UID, IDT = PropType.Int, IDC = settings.ID, Name = "FixingTime", ValueInt = setting.fixationTime, ValueString = setting.fixationTime.ToString() },
            });

            return true;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            if (!(settingsObject is GFFixingSettings setting))
            {
                return false;
            }

            settings.SetProps(parms.ElementType, item.UID, ElementType.Null, new RegistryProperty[] { new RegistryProperty("FixingDays") { value = setting.checkDays, type = PropType.PropTypeFDayOfWeek }, new RegistryProperty("FixingTime") { value = setting.fixationTime, type = PropType.Int } }, false);

            return true;
        }

    }
}
