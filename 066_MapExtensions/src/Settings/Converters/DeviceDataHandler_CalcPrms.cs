/*
 * Converts CalcPrmsSettings of a device data handler module into an editing model, and checks and
 * rebuilds those settings before they are saved. Convert repairs null members in place and gives a
 * clone to a synchronizer. It then reads the item's properties from read-only storage and wraps
 * everything in a model. BeforeUpdate rejects duplicate parameter names, fills missing captions,
 * restores the root common group, and then rebuilds a synchronizer from the edited settings. It
 * writes the result back through SetSettings, which creates valuators. Both paths prepare the
 * synchronizer with the Init extension.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Extenders;
using Map.Extensions.Settings.Extenders;
using ZennoDor;
using Map.Extensions.Models;
using DBLayer;
using DryIoc;
using ZennoDor.Classes;
using static AutoGRAPH.Extensions.Localizer;
using Modules = ZennoDor.Modules;
using DesignerMainSettings = ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace Map.Extensions.Settings.Converters
{
    class DeviceDataHandler_CalcPrms : ISettingConverter
    {
        /// <summary>
        /// The repairs are applied to the passed object in place before it is cloned for the
        /// synchronizer, so the clone already carries them.
        /// </summary>
        public object Convert(InstalledModule module, Models.PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            Modules.DeviceDataHandler.CalcPrmsSettings calcSettings = (Modules.DeviceDataHandler.CalcPrmsSettings)settingsObject;
            fixEmptyOnlineSettings(calcSettings);
            fixEmptyMainSettings(calcSettings);
            
            // Only the first Common expression of child type Speed is touched; if there is none,
            // nothing changes. Its ordinate and unit captions are switched to individual captions,
            // and either one is skipped when null.
            DesignerParamExpression dp = calcSettings.designerParamsList.OfType<DesignerParamExpression>().FirstOrDefault(
                (p) => p.ParamGroupType == GarraTix.ParamGroupType.Common && p.CommonChildType == GarraTix.CommonChildType.Speed);
            if (dp != null)
            {
                if (dp.Ordinate != null) dp.Ordinate.UseIndividualCaption = true;
                if (dp.Units != null) dp.Units.UseIndividualCaption = true;
            }

            DeviceDataHandlerSynchronizer valuatorManager = new DeviceDataHandlerSynchronizer(
                (Modules.DeviceDataHandler.DeviceDataHandler)module.Module).Init(GlobalSettings.CommonFields, calcSettings.CloneObject());

            CalcPrmsSettings_Property[] properties;
            // The read-only storage is resolved for each call and disposed by the using block.
            // ToArray runs the query inside the block, so the deferred LINQ query completes before
            // the storage is disposed.
            using (DBStorageReadonly stg = GlobalSettings.Container.Resolve<DBStorageReadonly>())
            {
                // The organization's properties for this single item UID become entries. The shown
                // Name comes from AsString with the request's settings, while ID takes the
                // property's Name.
                properties = stg.GetPropertiesAll(r.Org.ID, new[] { r.Item.UID })
                    .Select(p => new CalcPrmsSettings_Property
                    {
                        Name = p.AsString(r.Settings),
                        Type = p.IDT,
                        ID = p.Name
                    })
                    .ToArray();
            }
            // BaseMemberStorage is resolved within the container's current scope rather than from
            // the container itself.
            BaseMemberStorage baseMemberStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>();

            return new CalcPrmsSettings_Model(calcSettings, valuatorManager, r, module.ShellProvider, baseMemberStorage) { properties = properties };
        }

        /// <summary>
        /// Normalizes the designer list in place and returns the same instance. A null list becomes
        /// empty. For each expression entry, an existing LevelMainSettings gets an empty
        /// TareRegistryName instead of null, and a missing MainSettings is created with the type
        /// matching its group. Non-expression entries and unlisted group types are left alone.
        /// </summary>
        private static CalcPrmsSettings fixEmptyMainSettings(CalcPrmsSettings calcSettings)
        {
            if (calcSettings.designerParamsList == null) calcSettings.designerParamsList = new List<DesignerParam>();
            for (int i = 0; i < calcSettings.designerParamsList.Count; i++)
            {
                DesignerParamExpression param = calcSettings.designerParamsList[i] as DesignerParamExpression;
                if (param != null)
                {
                    if (param.MainSettings != null)
                    {
                        DesignerMainSettings.LevelMainSettings levelMainSettings = param.MainSettings as DesignerMainSettings.LevelMainSettings;
                        if (levelMainSettings != null)
                        {
                            if (levelMainSettings.TareRegistryName == null)
                                levelMainSettings.TareRegistryName = String.Empty;
                        }
                    }
                    else
                    {
                        switch (param.ParamGroupType)
                        {
                            case GarraTix.ParamGroupType.Consumption:
                                if (param.MainSettings is null)
                                    param.MainSettings = new DesignerMainSettings.ConsumptionMainSettings();
                                break;
                            case GarraTix.ParamGroupType.Common:
                                // For Common, only DrivingQuality expressions whose Settings are
                                // unset get default DrivingQualitySettings; their MainSettings
                                // stays null.
                                if (param.CommonChildType == GarraTix.CommonChildType.DrivingQuality
                                    && param.Settings == default) param.Settings = new Modules.DeviceDataHandler.DrivingQualitySettings();
                                break;
                            // FuelLevel, Level, Pressure and Rotation all share LevelMainSettings.
                            case GarraTix.ParamGroupType.FuelLevel:
                            case GarraTix.ParamGroupType.Level:
                            case GarraTix.ParamGroupType.Pressure:
                            case GarraTix.ParamGroupType.Rotation:
                                if (param.MainSettings is null)
                                    param.MainSettings = new DesignerMainSettings.LevelMainSettings();
                                break;
                            case GarraTix.ParamGroupType.Temperature:
                                if (param.MainSettings is null)
                                    param.MainSettings = new DesignerMainSettings.TemperatureMainSettings();
                                break;
                            case GarraTix.ParamGroupType.Sensor:
                                if (param.MainSettings is null)
                                    param.MainSettings = new DesignerMainSettings.SensorMainSettings();
                                break;
                        }
                    }
                }
            }
            return calcSettings;
        }

        /// <summary>
        /// Replaces a null parameter string of alineTrack or registerMovement with an empty string;
        /// a null alineTrack or registerMovement itself stays null.
        /// </summary>
        private static CalcPrmsSettings fixEmptyOnlineSettings(CalcPrmsSettings calcSettings)
        {
            if (calcSettings.alineTrack != null && calcSettings.alineTrack.parameter == null)
                calcSettings.alineTrack.parameter = string.Empty;
            if (calcSettings.registerMovement != null && calcSettings.registerMovement.parameter == null)
                calcSettings.registerMovement.parameter = string.Empty;
            return calcSettings;
        }

        /// <summary>
        /// Returns true without changes when the object is not CalcPrmsSettings. Otherwise it
        /// throws on duplicate names, normalizes the settings in place, creates valuators, and
        /// returns whether that succeeded.
        /// </summary>
        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            if (!(settingsObject is Modules.DeviceDataHandler.CalcPrmsSettings calcSettings))
                return true;

            Modules.DeviceDataHandler.DeviceParameter[] parameters = calcSettings.parameters.OfType<Modules.DeviceDataHandler.DeviceParameter>().ToArray();
            // Within each list value, names occurring more than once are found, but only the first
            // such name per list is reported; with A, B, A, B in one list, only A appears.
            string[] namesDuplicate = parameters.GroupBy(p => p.list).Select(p => p.GroupBy(x => x.name).Where(x => x.Count() > 1).Select(x => x.Key).FirstOrDefault())
                .Where(p => p != null).ToArray();
            
            // Parameters whose list flags lie entirely within StatusBits or TrackParams, a zero
            // value included, form one set, and all others form the second. A name present in both
            // sets also counts as a duplicate, even though the list values differ.
            string[] namesList = parameters.Where(p => (p.list & (GarraTix.DevPrmsType.StatusBits | GarraTix.DevPrmsType.TrackParams)) == p.list)
                .Select(p => p.name)
                .ToArray();
            string[] namesHistory = parameters.Where(p => !((p.list & (GarraTix.DevPrmsType.StatusBits | GarraTix.DevPrmsType.TrackParams)) == p.list))
                .Select(p => p.name)
                .ToArray();

            namesDuplicate = namesDuplicate.Union(namesList.Intersect(namesHistory)).ToArray();

            // The exception aborts the update before any settings have been modified; the message
            // joins all offending names after the localized text.
            if (namesDuplicate != null && namesDuplicate.Any()) throw new System.Data.DuplicateNameException($"{Common.NameAlreadyExists}: {string.Join(", ", namesDuplicate)}");

            // Each entry of parameters is cast to DeviceParametersGroup. A missing description,
            // and for parameters also a missing unit or ordinate, becomes an empty caption, so the
            // later steps get caption objects instead of null.
            foreach (Modules.DeviceDataHandler.DeviceParametersGroup pgroup in calcSettings.parameters)
            {
                GarraTix.StoreMultiCaption tmp;
                if (pgroup.description == default) pgroup.description = tmp = new GarraTix.StoreMultiCaption();
                if (pgroup is Modules.DeviceDataHandler.DeviceParameter param)
                {
                    if (param.unit == default) param.unit = tmp = new GarraTix.StoreMultiCaption();
                    if (param.ordinate == default) param.ordinate = tmp = new GarraTix.StoreMultiCaption();
                }
            }

            // The same filling is done for designer entries: the Description of each entry and the
            // Ordinate of expressions.
            foreach (Modules.DeviceDataHandler.DesignerParam dparam in calcSettings.designerParamsList)
            {
                GarraTix.StoreMultiCaption tmp;
                if (dparam.Description == default) dparam.Description = tmp = new GarraTix.StoreMultiCaption();
                if (dparam is Modules.DeviceDataHandler.DesignerParamExpression de)
                {
                    if (de.Ordinate == default) de.Ordinate = tmp = new GarraTix.StoreMultiCaption();
                }
            }

            if (!calcSettings.designerParamsList.Any(
                (p) => p.ParamGroupType == GarraTix.ParamGroupType.Common && p.IsGroup && p.ParentGuid == Guid.Empty))
            {
                // Если корневая группа общих параметров отсутствует, она создаётся заново
                Modules.DeviceDataHandler.DesignerParam parent = calcSettings.designerParamsList.First((p) => p.ParamGroupType == GarraTix.ParamGroupType.Common && p.ParentGuid != Guid.Empty);
                // The new root is inserted at index 0 and takes as its ParamGuid the ParentGuid of
                // the first Common entry that has a parent, so that entry points to it as parent.
                // First above throws if no such entry exists.
                calcSettings.designerParamsList.Insert(0, new Modules.DeviceDataHandler.DesignerParam(parms.Locale.LocalizationStorage.CommonFields.str_Common, Guid.Empty, GarraTix.ParamGroupType.Common)
                {
                    ParamGuid = parent.ParentGuid
                });
            }

            // Each parameter whose name begins with DQ gets byDesigner set.
            foreach (Modules.DeviceDataHandler.DeviceParameter param in calcSettings.parameters.OfType<Modules.DeviceDataHandler.DeviceParameter>().Where(p => p.name.StartsWith("DQ")))
            {
                param.byDesigner = true;
            }

            var ddsyncProvider = settings.CurrentDataHandler;
            // Unlike Convert, the synchronizer is initialized here with the edited object itself
            // and the request's locale. Its designer list is then pointed at that object's list,
            // so the merge works on it directly.
            var ddsync = new DeviceDataHandlerSynchronizer(ddsyncProvider.Module as DeviceDataHandler).Init(parms.Locale.LocalizationStorage.CommonFields, calcSettings);
            
            ddsync.designerParamsList = calcSettings.designerParamsList;
            // The designer list is merged with the synchronizer's groups and parameters before
            // SetSettings writes both back into calcSettings.
            DeviceDataHandlerSynchronizer.mergeLists(ddsync.designerParamsList, ddsync.grpsAndPrms, settings.CurrentDataHandler.ShellProvider);

            // The organization-level CorrByPrmsSettings of the same setting type, inheritance
            // included, is passed to valuator creation; it is null when none is found.
            var corrByPrmsSettings = ddsyncProvider.ShellProvider.GetMySettings(parms.SettingType, GarraTix.ElementType.Organisation, item.UID, GarraTix.InheritType.Inherit).OfType<CorrByPrmsSettings>().FirstOrDefault();
            var result = ddsync.SetSettings(calcSettings, corrByPrmsSettings);
            // The outcome and each log line from valuator creation go to the debug log under one
            // tag.
            GlobalSettings.LogDebug("{0}: {1}", "DeviceDataHandler.Update", result.Result);
            foreach (var msgFromResult in result.Log)
                GlobalSettings.LogDebug("{0}: {1}", "DeviceDataHandler.Update", msgFromResult);

            // Only Ok or Recompiled valuator results let the update proceed.
            return result.Result == CreateResult.Ok || result.Result == CreateResult.Recompiled;
        }

        /// <summary>
        /// Always returns false, whatever the arguments.
        /// </summary>
        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
