/*
 * Stores the working width of an implement, derived from its unit settings, both as a row in
 * property storage and as a registry property. Convert passes the object through. BeforeUpdate
 * replaces the stored WorkWidth row, and AfterUpdate sets the registry value; each returns true
 * only for a GrpComSettings.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ProcessedAreaCalculation;
using DBLayer;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using System;
using System.Globalization;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// ProcessedAreaCalculation: GrpCom (Основные свойства)
    /// </summary>
    internal class ProcessedAreaCalculation_GrpCom : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            return settingsObject;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            // The old WorkWidth row is deleted before the type check, so any other settings object
            // leaves the item without one.
            stg.Properties.Where(p => p.UID == item.UID && p.IDC == settings.ID && p.Name == "WorkWidth").DeleteByQuery();

            if (!(settingsObject is GrpComSettings grpComSettings))
            {
                return false;
            }

            // Both hooks compute the width with the same call and arguments, so storage and
            // registry get the same number.
            double value = ImplementHelper.GetWorkWidth(grpComSettings.Units, false);

            stg.Save(new DBElementProperty
            {
                UID = item.UID,
                IDT = PropType.Int,
                IDC = settings.ID,
                Name = "WorkWidth",
                ValueInt = value,
                ValueString = value.ToString("F2", CultureInfo.InvariantCulture),
            });

            return true;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            if (!(settingsObject is GrpComSettings setting))
            {
                return false;
            }

            // Written under the implement (ElementType.Implement) regardless of parms.ElementType, marked read-only and
            // stamped with local time.
            settings.SetProps(ElementType.Implement, item.UID, ElementType.Null, new RegistryProperty("WorkWidth")
            {
                type = PropType.Int,
                value = ImplementHelper.GetWorkWidth(setting.Units, false),
                IsReadOnly = true
            }, true, DateTime.Now);

            return true;
        }
    }
}
