/*
 * Clears one named module setting from every group and element beneath a selected organization
 * node, then persists the result. Execute finds the module and its settings objects, drops the
 * cached data tied to the element type, and builds the ModifySettingParams that carries the
 * setting index through the work. Inside the settings change scope and one database transaction,
 * getObjects loads the node's hierarchy, clearInnerGroup walks the groups recursively from the
 * node down, and Execute then handles the elements. Both paths null the setting slot, run any
 * converter registered for the old value's type, and save a re-serialized ConfigStore for each
 * item.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Map.Extensions.Settings.Converters;
using Microsoft.EntityFrameworkCore;
using NLog;
using Shared;

namespace Map.Extensions.Settings {
    public class ClearInnerSettingsHandler : ModifySettingsHandlerBase {

        /// <summary>
        /// Name passed to the warning that is logged when the shell provider rejects a settings
        /// write.
        /// </summary>
        const string M_CLEAR = "ClearSettings";

        public ClearInnerSettingsHandler(PreloadObjectResult r, ICacheStore cache, ILogger logger,
            IUserInfo currentUser, ILocale locale, TimeZoneInfo timeZone)
            : base(r, cache, logger, currentUser, locale, timeZone) {

        }

        /// <summary>
        /// Returns the params describing the cleared setting, with a null value because the setting
        /// is removed rather than replaced. Throws through ThrowIfNull when the module, or its
        /// settings objects for settingsType, cannot be found, and nothing has been changed at that
        /// point.
        /// </summary>
        public ModifySettingParams Execute(DBStorage stg, Guid moduleGuid, SettingsType settingsType, string name) {
            // get module by guid (dataset may be not ready)
            InstalledModule module = r.Settings.GetModule(moduleGuid, true).ThrowIfNull(Localizer.Common.CantFindObject);
            IAutoGRAPHSettings[] moduleSettings = module.Module.GetSettingsObject(module.ShellProvider, settingsType, r.ElementType).ThrowIfNull("Can't find GetSettingsObject: {0}", settingsType);

            // Invalidates cached data for this element type before the change, so later reads do
            // not serve the settings being cleared.
            this.cache.Remove(ChangeObjects.ByElement[r.ElementType].CacheDependency);


            // SettingsIndex is the position of name within the module's settings objects, and both
            // loops null that slot in each item's settings array.
            ModifySettingParams msparms = new ModifySettingParams(r.Item.UID, settingsType, moduleGuid, r.ElementType, name, null, this.timeZone, this.locale, moduleSettings.GetSettingsIndex(name));
            r.Settings.InChange(() => {
                                    // delete on db
                                    stg.InTransaction(tr => {
                                        // Groups holds every group row of the hierarchy, while
                                        // elements leaves out the selected node itself by ID.
                                        var objects = this.getObjects(tr, r.ElementType, r.Item.ID);
                                        var groups = objects.Item1;
                                        var elements = objects.Item2;

                                        // delete on current sn only !!! 
                                        // only for groups. elements will be deleted on PickNewImage
                                        this.clearInnerGroup(tr, groups, r.Item.ID, module, msparms);
                                        tr.SaveChanges(); // need commit for nodestore

                                        // save as before
                                        var coll = r.Settings.GetElements(r.ElementType);
                                        // Applies the same steps as clearInnerGroup to each
                                        // element of the hierarchy, without recursion.
                                        foreach (BaseOrganizationItem item in elements) {
                                            var modSettings = module.GetModuleSettings(settingsType, r.ElementType, item.UID);
                                            // The old value is read before its slot is nulled,
                                            // because it selects the converter below.
                                            var value = modSettings.To(name);
                                            modSettings[msparms.SettingsIndex] = null;

                                            var na = module.ShellProvider.SetMySettings(modSettings, settingsType, r.ElementType, item.UID);
                                            // Ok and NoChange both count as success. Any other
                                            // result is only logged, and the item is still
                                            // processed and saved.
                                            switch (na) {
                                            case SetSettingsResult.Ok:
                                            case SetSettingsResult.NoChange:
                                                break;
                                            default:
                                                this.logger.Warn(LOG_CANT_SETSETTINGS, M_CLEAR);
                                                break;
                                            }

                                            // Converters are keyed by the runtime type of the old
                                            // value, so nothing runs when the slot was already
                                            // null.
                                            if (value != null && SettingsConverters.TryGetValue(value.GetType(), out var converter)) {
                                                converter.BeforeUpdate(r.Settings, item, msparms, tr, null);
                                            }
                                            // For this one settings class on geo objects, the
                                            // geofence node's style settings are reset so they are
                                            // rebuilt from the cleared settings.
                                            if (name == "ZennoDor.Modules.MainImageSelector.GrpElmComSettings" && r.ElementType == ElementType.GeoObject) {
                                                if (r.Settings.GeoFences.TryGetElement(item.UID, out var n)) {
                                                    ((ElementNode)n).SetStyleSettings(r.Settings.CurrentDataHandler, null); // reset for refresh
                                                }
                                            }

                                            // ConfigStore is rebuilt from the in-memory node, or
                                            // from null when the collection has no node for this
                                            // UID. Groups use GroupStore and elements use
                                            // ElementStore.
                                            var element = coll.TryGetElement(item.UID, out var pdark) ? pdark as ElementNode : null;
                                            item.ConfigStore = (item.Type == GroupNodeType.Group ? new GroupStore(element) : new ElementStore(element)).Serialize();
                                            tr.Save(item);
                                        }
                                        // Second commit, covering the element saves made in the
                                        // loop.
                                        tr.SaveChanges();
                                    });
                                });
            return msparms;
        }

        /// <summary>
        /// Clears the setting on the groups whose IDG equals parentID, then descends into each of
        /// them. Starting with the selected node's ID means the node itself is not visited, only
        /// the groups nested under it. Example: with group A (IDG = node) and group B (IDG = A),
        /// the call for the node handles A, then recurses with A's ID and handles B. The full
        /// groups array is filtered again at each level.
        /// </summary>
        private void clearInnerGroup(DBStorage stg, BaseOrganizationItem[] groups, int parentID, InstalledModule module, ModifySettingParams parms) {
            // save as before
            var coll = this.r.Settings.GetElements(this.r.ElementType);
            foreach (BaseOrganizationItem item in groups.Where(p => p.IDG == parentID)) {
                var modSettings = module.GetModuleSettings(parms.SettingType, parms.ElementType, item.UID);
                var value = modSettings.To(parms.SettingClassName);
                modSettings[parms.SettingsIndex] = null;

                var na = module.ShellProvider.SetMySettings(modSettings, parms.SettingType, parms.ElementType, item.UID);
                switch (na) {
                case SetSettingsResult.Ok:
                case SetSettingsResult.NoChange:
                    break;
                default:
                    this.logger.Warn(LOG_CANT_SETSETTINGS, M_CLEAR);
                    break;
                }

                // triggers
                if (value != null && SettingsConverters.TryGetValue(value.GetType(), out var converter)) {
                    // Runs inside the caller's transaction, which is passed in as stg.
                    converter.BeforeUpdate(this.r.Settings, item, parms, stg, null);
                }
                if (parms.SettingClassName == "ZennoDor.Modules.MainImageSelector.GrpElmComSettings" && parms.ElementType == ElementType.GeoObject) {
                    if (this.r.Settings.GeoFences.TryGetElement(item.UID, out var n)) {
                        ((ElementNode)n).SetStyleSettings(this.r.Settings.CurrentDataHandler, null); // reset for refresh
                    }
                }

                var element = coll.TryGetElement(item.UID, out var pdark) ? pdark as ElementNode : null;
                item.ConfigStore = (item.Type == GroupNodeType.Group ? new GroupStore(element) : new ElementStore(element)).Serialize();
                stg.Save(item);
                if (item.Type == GroupNodeType.Group) {
                    this.clearInnerGroup(stg, groups, item.ID, module, parms);
                }
            }
        }

        /// <summary>
        /// Loads the hierarchy under nodeId from the table that matches elementType and splits it
        /// by item type. Only cars, drivers, geo objects and implements are supported, and any
        /// other type throws NotSupportedException.
        /// </summary>
        private (BaseOrganizationItem[] Groups, BaseOrganizationItem[] Elements) getObjects(DBStorage stg, ElementType elementType, int nodeId) {
            BaseOrganizationItem[] all = null;
            switch (elementType) {
            case ElementType.Car:
                all = stg.Cars.Hierarchy(nodeId).ToArray<BaseOrganizationItem>();
                break;
            case ElementType.Driver:
                all = stg.Drivers.Hierarchy(nodeId).ToArray<BaseOrganizationItem>();
                break;
            case ElementType.GeoObject:
                all = stg.Geos.Hierarchy(nodeId).ToArray<BaseOrganizationItem>();
                break;
            case ElementType.Implement:
                all = stg.Implements.Hierarchy(nodeId).ToArray<BaseOrganizationItem>();
                break;
            default:
                throw new NotSupportedException(Localizer.Common.InvalidObjectType);
            }

            // Groups keep every group row, including nodeId when it is a group, while elements
            // drop the row whose ID is nodeId.
            return (all.Where(p => p.Type == GroupNodeType.Group).ToArray(),
                all.Where(p => p.Type == GroupNodeType.Element && p.ID != nodeId).ToArray());
        }
    }
}
