/*
 * Clears one individual module setting of the preloaded item and rewrites the item's stored
 * configuration to match. Execute checks that the module and its settings object exist, resolves
 * the setting's slot index from its class name, and runs clearSettingsInternal inside
 * r.Settings.InChange, whose failure callback only logs a warning. clearSettingsInternal lets a
 * registered converter act first, nulls the slot, writes the array back through the shell
 * provider, then reserializes the node into ConfigStore and drops the element type's cache
 * dependency.
 */
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Map.Extensions.Settings.Converters;
using Newtonsoft.Json;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using static Shared.Validators;

namespace Map.Extensions.Settings
{
    public class ClearSettingsHandler : ModifySettingsHandlerBase
    {
        private const string M_CLEAR = "ClearSettings";

        public ClearSettingsHandler(PreloadObjectResult r, ICacheStore cache, ILogger logger, IUserInfo currentUser, ILocale locale, TimeZoneInfo timeZone) : base(r, cache, logger, currentUser, locale, timeZone)
        {
        }

        /// <summary>
        /// Throws when the module or its settings object cannot be found; the returned parameters
        /// carry no JSON and the index resolved here, which clearSettingsInternal uses as the slot
        /// to clear.
        /// </summary>
        public ModifySettingParams Execute(DBStorage stg, Guid moduleGuid, SettingsType settingsType, string name)
        {
            var obj = Validators.ThrowIfNull(r.Settings.GetModule(moduleGuid, true), Localizer.Common.CantFindObject);
            var settingsObject = Validators.ThrowIfNull(obj.Module.GetSettingsObject(obj.ShellProvider, settingsType, r.ElementType), "Can't find GetSettingsObject: {0}", settingsType);

            var msparms = new ModifySettingParams(r.Item.UID, settingsType, moduleGuid, r.ElementType, name, null, timeZone, locale,
                settingsObject.GetSettingsIndex(name));

            r.Settings.InChange(() =>
            {
                clearSettingsInternal(stg, msparms);
            }, e =>
            {
                logger.Warn("Main/Clear [{0}] {1}/{2}/{3}: {4}", r.Org.ID, r.Item.Type, r.Item.ID, r.Item.Name, e.Message);
            });

            return msparms;
        }

        private void clearSettingsInternal(DBStorage stg, ModifySettingParams parms)
        {
            // The module is looked up again, and a missing one ends the method quietly, with
            // nothing saved and no cache entry removed.
            var obj = r.Settings.GetModule(parms.ModuleUID, true);
            if (obj == null)
                return;

            var settingsObject = Validators.ThrowIfNull(obj.Module.GetSettingsObject(obj.ShellProvider, parms.SettingType, parms.ElementType), "Can't find GetSettingsObject: {0}", parms.SettingType);

            // With no individual settings stored yet, an empty array sized to the settings object
            // is used, so the index still addresses a slot.
            var settings = r.Settings.GetMySettings(parms.SettingType, parms.ElementType, parms.ElementUID, InheritType.Individual, obj) ?? new IAutoGRAPHSettings[settingsObject.Length];

            if (r.Item != null)
            {
                var current = settings.To(parms.SettingClassName);
                // The converter is chosen by the runtime type of the value being cleared and
                // receives null as the new value; the item is saved only when BeforeUpdate returns
                // true.
                if (current != null && SettingsConverters.TryGetValue(current.GetType(), out var converter) &&
                    converter.BeforeUpdate(r.Settings, r.Item, parms, stg, null))
                {
                    stg.Save(r.Item);
                }
            }

            settings[parms.SettingsIndex] = null;

            var result = obj.ShellProvider.SetMySettings(settings, parms.SettingType, parms.ElementType, parms.ElementUID);
            switch (result)
            {
                case SetSettingsResult.Ok:
                    break;
                default:
                    // Any result other than Ok is only logged; the stored
                    // configuration is still rebuilt below.
                    logger.Warn(LOG_CANT_SETSETTINGS, M_CLEAR);
                    break;
            }

            // формируем новые данные для сохранения
            if (r.Item == null)
                return;

            // Clearing a geofence's GrpElmComSettings also resets that geofence node's style
            // settings to null.
            if (parms.SettingClassName == "ZennoDor.Modules.MainImageSelector.GrpElmComSettings" &&
                parms.ElementType == ElementType.GeoFence &&
                r.Settings.GeoFences.TryGetElement(r.Item.UID, out var gfNode))
            {
                ((ElementNode)gfNode).SetStyleSettings(r.Settings.CurrentDataHandler, null);
            }

            // ConfigStore is rebuilt from the in-memory node, as a GroupStore for groups and an
            // ElementStore for any other item type, then persisted; if no node exists the stored
            // bytes stay unchanged.
            if (r.Settings.GetElements(parms.ElementType, true).TryGetElement(parms.ElementUID, out var node))
            {
                var currentNode = (ElementNode)node;
                r.Item.ConfigStore = r.Item.Type == GroupNodeType.Group
                   ? MsgPackExtenders.Serialize(new GroupStore(currentNode))
                   : MsgPackExtenders.Serialize(new ElementStore(currentNode));

                stg.Update(r.Item);
                stg.SaveChanges();
            }

            // Runs whenever r.Item is non-null, whether or not a node was found.
            cache.Remove(ChangeObjects.ByElement[parms.ElementType].CacheDependency);
        }

    }
}
