/*
 * Keeps the geofence Type setting in step between the settings object, the property storage and
 * the settings registry. Convert hands the object through unchanged. BeforeUpdate swaps the stored
 * Type row for a new one, and AfterUpdate sets the same value in the registry; each returns true
 * only for a GFPropsSettings.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using System;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    internal class DeviceDataHandler_GFProps : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            return settingsObject;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            // The old Type row is deleted even when the object turns out not to be a
            // GFPropsSettings.
            stg.Properties.Where(p => p.UID == item.UID && p.IDC == settings.ID && p.Name == "Type").DeleteByQuery();

            if (!(settingsObject is GFPropsSettings))
            {
                return false;
            }

            GFPropsSettings setting = (GFPropsSettings)settingsObject;

            // The value is kept twice, as a number in ValueInt and as text from its ToString.
            stg.Save(new DBElementProperty { UID = item.UID, IDT = PropType.Int, IDC = settings.ID, Name = "Type", ValueInt = (double)setting.type, ValueString = setting.type.ToString() });

            return true;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            if (!(settingsObject is GFPropsSettings gfpropsSetting))
            {
                return false;
            }

            settings.SetProps(parms.ElementType, item.UID, ElementType.Null, new RegistryProperty[] { new RegistryProperty("Type") { value = gfpropsSetting.type, type = PropType.Int } }, false);

            return true;
        }
    }
}
