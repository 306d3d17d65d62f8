/*
 * Replaces one individual module setting of the preloaded item with a value deserialized from JSON
 * and refreshes the stored configuration. Execute runs setSettingsInternal inside
 * r.Settings.InChange; that method deserializes the value, lets a registered converter act before
 * and after the change, writes the array back through the shell provider and validates it. Execute
 * then rebuilds ConfigStore from the resulting node and saves the item; online info and the
 * element type's cache dependency are cleared after InChange returns.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules;
using ZennoDor.Modules.MainImageSelector;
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
using System.Linq;
using static Shared.Validators;
using AutoGRAPH.Extensions.MainImageSelector;
using JallaDex;

namespace Map.Extensions.Settings
{
    public class SetSettingsHandler : ModifySettingsHandlerBase
    {
        private const string M_SET = "SetSettings";
        /// <summary>
        /// Holds the validation messages of the most recent Execute call; it is cleared at the
        /// start of each call.
        /// </summary>
        public readonly List<string> ValidateLog = new List<string>();

        public SetSettingsHandler(PreloadObjectResult r, ICacheStore cache, ILogger logger, IUserInfo currentUser, ILocale locale, TimeZoneInfo timeZone) : base(r, cache, logger, currentUser, locale, timeZone)
        {
        }

        public ModifySettingParams Execute(DBStorage stg, Guid moduleGuid, SettingsType settingsType, string name, object data)
        {
            // data must be a string array whose first element is the JSON; the index stays -1
            // because setSettingsInternal resolves its own.
            var msparms = new ModifySettingParams(r.Item.UID, settingsType, moduleGuid, r.ElementType, name, (data as string[])[0], timeZone, locale, -1);

            ValidateLog.Clear();

            r.Settings.InChange(() =>
            {
                var result = setSettingsInternal(stg, msparms);
                // A null node, as when the module is missing or the element is not found, is
                // turned into an exception here.
                var node = Validators.ThrowIfNull(result.Node, Localizer.Common.CantFindObject);
                ValidateLog.AddRange(result.Log);

                var gstore = r.Item.Type == GroupNodeType.Element ? new ElementStore(node) : new GroupStore(node);

                // Outside geofences, any MapsViewer individual settings are replaced with a single
                // setModuleMapsDevice whose IsTaskGroup is false.
                if (msparms.ElementType != ElementType.GeoFence)
                {
                    var customSettings = gstore.GrpIndSettings?.FirstOrDefault(p => p.ModuleName == "MapsViewer");
                    if (customSettings != null)
                    {
                        customSettings.NewSettings = new[] { new AutoGRAPHSettings(new setModuleMapsDevice { IsTaskGroup = false }) };
                    }
                }

                // The cast gives the element branch the ElementStore static type; gstore itself is
                // typed as the common type of the two conditional branches.
                r.Item.ConfigStore = r.Item.Type == GroupNodeType.Element
                       ? MsgPackExtenders.Serialize((ElementStore)gstore)
                       : MsgPackExtenders.Serialize(gstore);
                stg.Save(r.Item);
            }, e =>
            {
                logger.Warn("Main/Set [{0}] {1}/{2}/{3}: {4}", r.Org.ID, r.Item.Type, r.Item.ID, r.Item.Name, e.Message);
            });

            r.Settings.ClearOnlineInfo(r.Item.UID);
            cache.Remove(ChangeObjects.ByElement[msparms.ElementType].CacheDependency);
            return msparms;
        }

        private SetSettingsInternalResult setSettingsInternal(DBStorage stg, ModifySettingParams parms)
        {
            var module = r.Settings.GetModule(parms.ModuleUID, true);
            if (module == null)
                return new SetSettingsInternalResult(null, new List<string>());

            // Mobile app variants are stored under their ordinary settings type, e.g.
            // MobileAppSettings is read and written as DeviceSettings.
            var settingsType = parms.SettingType switch
            {
                SettingsType.SelfMobileAppSettings => SettingsType.SelfSettings,
                SettingsType.MobileAppSettings => SettingsType.DeviceSettings,
                _ => parms.SettingType
            };

            var settingsObject = Validators.ThrowIfNull(module.Module.GetSettingsObject(module.ShellProvider, settingsType, parms.ElementType), "Can't find GetSettingsObject: {0}", settingsType);
            int index = settingsObject.GetSettingsIndex(parms.SettingClassName);
            // The target type is taken from the settings object's template at the slot that
            // matches the class name.
            var type = settingsObject[index].GetType();
            var settings = r.Settings.GetMySettings(settingsType, parms.ElementType, parms.ElementUID, InheritType.Individual, module) ?? new IAutoGRAPHSettings[settingsObject.Length];

            object obj = null;
            // Geofence GrpElmComSettings JSON is first read as the extended GrpElmComSettingsEx
            // and, on any exception, as the plain type.
            if (parms.ElementType == ElementType.GeoFence && parms.SettingClassName == "ZennoDor.Modules.MainImageSelector.GrpElmComSettings")
            {
                try
                {
                    obj = Json_Extenders.FromJson<GrpElmComSettingsEx>(parms.SettingJSON);
                }
                catch 
                {
                    obj = Json_Extenders.FromJson<GrpElmComSettings>(parms.SettingJSON);
                }
            }

            // Only a JsonSerializationException is logged and replaced with the localized
            // incorrect-settings message; other exceptions propagate.
            try
            {
                if (obj == null)
                    obj = parms.SettingJSON.FromJson(type);
            }
            catch (JsonSerializationException exep)
            {
                logger.Warn("{0}: Can't deserialize: {1}", M_SET, exep.Message);
                throw new JsonSerializationException(Localizer.Settings.IncorrectSettings);
            }

            // The converter is looked up by the runtime type of the deserialized value, so the
            // extended geofence type uses its own entry.
            SettingsConverters.TryGetValue(obj.GetType(), out var converter);

            if (r.Item != null && converter != null)
            {
                converter.BeforeUpdate(r.Settings, r.Item, parms, stg, obj);
                stg.Save(r.Item);
            }

            var original = obj;
            // An extended value bound for a GrpElmComSettings slot is reduced to a plain one
            // carrying only mainImage, while AfterUpdate still receives the full value as
            // original.
            if (type == typeof(GrpElmComSettings))
            {
                var exObj = obj as GrpElmComSettingsEx;
                if (exObj != null)
                    obj = new GrpElmComSettings { mainImage = exObj.mainImage }; ;
            }
            // A value not implementing IAutoGRAPHSettings is stored as null.
            settings[index] = obj as IAutoGRAPHSettings;

            var result = module.ShellProvider.SetMySettings(settings, settingsType, parms.ElementType, parms.ElementUID);
            // A failed SetMySettings is only logged; the converter, validation and node lookup
            // still run.
            switch (result)
            {
                case SetSettingsResult.Ok:
                    break;
                default:
                    logger.Warn("{0}: Can't change settings {1}/{2}: {3}", M_SET, parms.ElementType, parms.ElementUID, result);
                    break;
            }

            if (r.Item != null && converter != null)
                converter.AfterUpdate(r.Settings, r.Item, parms, obj, original);

            var temp = new List<string>();
            // Validator messages go into temp, are logged at debug level and returned for
            // ValidateLog; needRecompile is only logged.
            var validateResult = module.Module.SettingsObjectValidate(module.ShellProvider, settings, temp, parms.ElementUID);
            logger.Debug("{0}: SettingsObjectValidate: needToRecompile={1}", M_SET, validateResult.needRecompile);
            foreach(var i in temp)
            {
                logger.Debug("{0}: SettingsObjectValidate: {1}", M_SET, i);
            }

            return new SetSettingsInternalResult(r.Settings.GetElements(parms.ElementType, true).TryGetElement(parms.ElementUID, out var node) ? (ElementNode)node : null, temp);
        }

        private class SetSettingsInternalResult
        {
            internal readonly ElementNode Node;
            internal readonly List<string> Log;

            internal SetSettingsInternalResult(ElementNode node, List<string> log)
            {
                this.Node = node;
                this.Log = log;
            }
        }
    }
}
