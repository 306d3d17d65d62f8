/*
 * Builds the edit-form view models for an organization and for an organization group, and carries
 * their settings between storage, global settings and the form. OrgEditModel's constructor either
 * loads an existing org or builds a default one, then derives users, properties, cache, sync,
 * car-state colors, external services, inheritance flags and hint-status toggles from it.
 * OrgEditSchemaSettings reads address and stage display options from an org's loaded global
 * settings and writes them back, persisting the scheme to the org row. OrgEditParameters builds
 * the checkable status trees for hint parameters. The smaller types convert stored values to form
 * values and back.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using JallaDex;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using ExternalServices;
using Map.Extensions.Extenders;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class OrgEditModel : OrgBaseEditModel
    {
        public DBOrg Item { get; set; }
        public NameItemString[] _Templates { get; set; }
        public OrgUserItem[] Users { get; set; }

        public ExternalServiceViewItem[] ExternalServices { get; set; }
        public string[] ExternalServicesEnabled { get; set; }

        /// <summary>
        /// True when no specific final hint items are stored, i.e. every final status is shown; the
        /// tabular flag below works the same way.
        /// </summary>
        public bool IsFinalStatusAll { get; set; }
        public bool IsTabularStatusAll { get; set; }

        /// <summary>
        /// Each of these flags mirrors one OrgInheritance bit, set in mapFlags; RefreshTime has no
        /// FromGroup suffix but is filled the same way.
        /// </summary>
        public bool RViewFromGroup { get; set; }
        public bool RMapsFromGroup { get; set; }
        public bool RChannelsFromGroup { get; set; }
        public bool CacheFromGroup { get; set; }
        public bool FlagsFromGroup { get; set; }
        public bool RedirectFromGroup { get; set; }
        public bool RefreshTime { get; set; }

        public bool CarStateColorFromGroup { get; set; }
        public GarraTix.Classes.NameItem[] StageItemTypes { get; set; }
        public OrgEditSchemaSettings Schema { get; set; }

        /// <summary>
        /// Obsolete with error=true stops direct calls from compiling, while reflection-based
        /// deserializers can still use the parameterless constructor.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgEditModel() { }

        public OrgEditModel(DBStorage stg, int? id, int? idgroup, ISystemParams systemParams, IEnumerable<IExternalService> externalServices, ILocale locale)
        {
            // A group id of 0 is treated as no group, so the null checks further down see the org
            // as ungrouped.
            if (idgroup == 0) idgroup = null;

            // A missing id is looked up as key 0; whenever no row comes back, a fresh default org
            // is built below.
            var org = stg.Orgs.Find((object)(id ?? 0));

            if (org == null)
            {
                org = new DBOrg();
                org.Name = Localizer.Common.Unnamed;
                org.State = true;

                org.MobileColumns = MobileColumns.Default;
                org.StatusColumns = StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber);

                // ORs every NotifyType value together so a new org starts with all channels
                // enabled, e.g. values 1, 2 and 4 give 7.
                org.EnabledChannels = Enum.GetValues(typeof(NotifyType)).Cast<NotifyType>().Aggregate((acc, sel) => acc | sel);
                org.IDG = idgroup;
                org.Maps = new OrgMapSettings
                {
                    Streets = new string[0],
                    Vectors = systemParams.VectorMaps.Select(p => p.ID).ToArray(),
                    Tiles = systemParams.TileMaps.Select(p => p.ID).ToArray()
                };
            }

            Item = org;

            // GetOrgUsers returns a lookup keyed by org id; when it has no entry for this org,
            // Users becomes an empty array.
            Users = stg.GetOrgUsers(new[] { Item.ID }, true).TryGetValue(Item.ID, out var users) ? users : new OrgUserItem[0];

            // A saved org's stored group overrides the idgroup argument; a new org is set to
            // inherit everything from its group.
            if (Item.ID > 0)
                idgroup = Item.IDG;
            else
                Item.Inheritance = OrgInheritance.ALL;

            // An ungrouped org maps as None, so every FromGroup flag ends up false whatever
            // Inheritance holds.
            mapFlags(Item.IDG == null ? OrgInheritance.None : Item.Inheritance);
            // Uses the resolved idgroup, so a saved org lists its stored group's properties ahead
            // of its own.
            Props = getProperties(stg, idgroup);

            Cache = new OrgEditCacheSettings(OrgCacheSettings.Load(Item.CacheSettings));

            ExternalServices = externalServices.Select(p => new ExternalServiceViewItem(
                    p.ID.ToString(),
                    p.Name,
                    p.Description,
                    locale.Locale
                )).ToArray();
            // A null stored list is shown as no enabled services rather than null.
            ExternalServicesEnabled = Item.ExternalServices ?? new string[0];

            Sync = new OrgSyncSettingsModel(Item.SyncSettings ?? OrgSyncSettings.Default());

            CarStates = new CarStateColorEditModel(Item.CarStateColors ?? CarStateColorSettings.Default);

            // Without a group there is nothing to inherit sync settings from, so the flag is
            // forced off.
            if (Item.IDG == null)
                Sync.FromGroup = false;

            // Fixed choice list: 0 any, 1 group, 2 parameter, 3 alias.
            StageItemTypes = new[]
            {
                new GarraTix.Classes.NameItem(0, Localizer.Orgs.ParamTypeAny),
                new GarraTix.Classes.NameItem(1, Localizer.Orgs.ParamTypeGroup),
                new GarraTix.Classes.NameItem(2, Localizer.Orgs.ParamTypeParameter),
                new GarraTix.Classes.NameItem(3, Localizer.Orgs.ParamTypeAlias)
            };

            Item.Validate();

            Update(systemParams, Item.Maps);

            // A new org has no stored hint columns, so both "show all" toggles are on and the
            // column checks are skipped.
            if (Item.ID == 0)
            {
                IsFinalStatusAll = true;
                IsTabularStatusAll = true;
                return;
            }

            // An empty or missing hint list means all statuses are shown, e.g. HintFinalItems with
            // zero entries gives IsFinalStatusAll = true.
            var cols = (Item.StatusColumns ?? StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber));

            IsFinalStatusAll = cols?.HintFinalItems == null || !cols.HintFinalItems.Any();
            IsTabularStatusAll = cols?.HintTabularItems == null || !cols.HintTabularItems.Any();
        }

        /// <summary>
        /// Collects editable properties: the group's properties first, each tagged with the group
        /// name, then the org's own with a null tag, matched by UID.
        /// </summary>
        private JOrgProperty[] getProperties(DBStorage stg, int? idgroup)
        {
            var props = new List<JOrgProperty>();

            if (idgroup != null)
            {
                var group = stg.OrgGroups.Find(idgroup.Value);
                props.AddRange(stg.OrgProperties.Where(p => p.UID == group.UID).ToArray().Select(p => new JOrgProperty(p, group.Name)));
            }

            props.AddRange(stg.OrgProperties.Where(p => p.UID == Item.UID).ToArray().Select(p => new JOrgProperty(p, null)));
            return props.ToArray();
        }

        /// <summary>
        /// Unpacks the inheritance bit set into booleans, e.g. Cache | Flags sets only
        /// CacheFromGroup and FlagsFromGroup.
        /// </summary>
        private void mapFlags(OrgInheritance inheritance)
        {
            RViewFromGroup = inheritance.HasFlag(OrgInheritance.RestrictView);
            RMapsFromGroup = inheritance.HasFlag(OrgInheritance.RestrictMaps);
            RChannelsFromGroup = inheritance.HasFlag(OrgInheritance.RestrictChannels);
            CacheFromGroup = inheritance.HasFlag(OrgInheritance.Cache);
            FlagsFromGroup = inheritance.HasFlag(OrgInheritance.Flags);
            RedirectFromGroup = inheritance.HasFlag(OrgInheritance.RedirectHost);
            RefreshTime = inheritance.HasFlag(OrgInheritance.RefreshTime);

            CarStateColorFromGroup = inheritance.HasFlag(OrgInheritance.CarStateColor);
        }
    }

    public class OrgEditSchemaSettings
    {
        public OrgEditIconicType[] GeofenceTypes { get; set; }
        public OrgEditIconicType[] ImplementTypes { get; set; }
        public OrgEditIconicType[] StatusTypes { get; set; }

        public OrgEditStageModule[] Stages { get; set; } = new OrgEditStageModule[0];

        public int AddressPriority { get; set; }
        public bool AddressAddDistance { get; set; }
        public int AddressBaseDistance { get; set; }

        public bool StageShowIndexes { get; set; }
        public bool StageShowDateTimes { get; set; }
        public bool StageShowDuration { get; set; }

        /// <summary>
        /// Takes the first ModComSettings from the module's common settings at the global level and
        /// the first setModuleIndividual of the current map viewer; either one falls back to a new
        /// default instance, and null settings also give an empty stage list.
        /// </summary>
        public static OrgEditSchemaSettings Load(IGlobalSettings settings, ILocale locale)
        {
            var cs = (settings?.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Common, ElementType.Module, settings.CurrentDataHandler.GUID, InheritType.GlobalValue)?.OfType<ModComSettings>().FirstOrDefault())
                ?? new ModComSettings();

            var vm = (settings?.CurrentMapViewer?.IndividualSettings?.OfType<setModuleIndividual>().FirstOrDefault())
                ?? new setModuleIndividual { };

            // Address fields come from the common settings, the three type lists from types,
            // implementTypes and routeTypes, and the stage display flags from the map-viewer
            // settings.
            return new OrgEditSchemaSettings
            {
                Stages = settings?.GetEditableStageModules().Select(p => new OrgEditStageModule(p)).ToArray() ?? new OrgEditStageModule[0],

                AddressPriority = (int)cs.ADisplayPriority,
                AddressAddDistance = cs.AddDistanceToAddress,
                AddressBaseDistance = cs.ABaseThreshold,
                
                GeofenceTypes = cs.types.Select(p => new OrgEditIconicType(p, locale.Locale)).ToArray(),
                ImplementTypes = cs.implementTypes.Select(p => new OrgEditIconicType(p, locale.Locale)).ToArray(),
                StatusTypes = cs.routeTypes.Select(p => new OrgEditIconicType(p, locale.Locale)).ToArray(),

                StageShowDuration = vm.enableDuration,
                StageShowIndexes = vm.enableIndex,
                StageShowDateTimes = vm.enableDate
            };
        }

        /// <summary>
        /// Writes address settings only when a ModComSettings exists and a value differs, stores
        /// the stage flags and modules, then saves the scheme into the org row found by the
        /// settings' UID.
        /// </summary>
        public void Save(IGlobalSettings target, DBStorage db, bool isNew, string locale)
        {
            var cs = target.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Common, ElementType.Module, target.CurrentDataHandler.GUID, InheritType.GlobalValue)?.OfType<ModComSettings>().FirstOrDefault();
            var addressChanged = false;

            if (cs != null && (cs.ADisplayPriority != (AddressDisplayPriority)AddressPriority || cs.AddDistanceToAddress != AddressAddDistance || cs.ABaseThreshold != AddressBaseDistance))
            {
                cs.ADisplayPriority = (AddressDisplayPriority)AddressPriority;
                cs.AddDistanceToAddress = AddressAddDistance;
                cs.ABaseThreshold = AddressBaseDistance;
                addressChanged = true;
            }

            var vm = target.CurrentMapViewer?.IndividualSettings?.OfType<setModuleIndividual>().FirstOrDefault() ??
                     new setModuleIndividual {  };

            vm.enableDuration = StageShowDuration;
            vm.enableIndex = StageShowIndexes;
            vm.enableDate = StageShowDateTimes;

            // For a new org the submitted Stages are ignored and the settings' own locale-based
            // stage modules are stored instead.
            target.SetEditableStageModules(isNew ? target.GetEditableStageModules(locale).ToArray() : Stages.Select(p => p.ToStageModuleInfo()).ToArray());

            // A missing org row goes to ThrowIfNull with the access-denied text, so nothing is
            // saved.
            var db_org = db.Orgs.Where(p => p.UID == target.UID).FirstOrDefault().ThrowIfNull(Localizer.Common.AccessDenied);
            db_org.ConfigStore = target.SaveSchemeOnly(false).Scheme;

            db.Save(db_org, true);

            // Address settings are reapplied only after the row is saved, and only when one of the
            // three address values changed.
            if (addressChanged)
                target.UpdateAddressBaseSettings();
        }
    }

    public class OrgEditIconicType
    {
        public int ID { get; set; }
        public bool State { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgEditIconicType() { }

        /// <summary>
        /// A null description leaves Name null; otherwise the caption is picked for the given
        /// locale.
        /// </summary>
        internal OrgEditIconicType(GFTypeDescription p, string locale)
        {
            ID = p.id;
            Icon = p.image;
            Name = p.description?.GetLocalizedCaption(locale);
            State = p.visible;
        }
    }

    /// <summary>
    /// Shows each cache duration as whole seconds for the form; the int cast drops fractions, e.g.
    /// 90.7 s becomes 90, and ToCacheSettings turns the seconds back into TimeSpans.
    /// </summary>
    public class OrgEditCacheSettings
    {
        public int LastPosition { get; set; }
        public int TimeRefresh { get; set; }
        public int CarSubnodes { get; set; }
        public int GeoSubnodes { get; set; }
        public int Track { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgEditCacheSettings() { }

        public OrgEditCacheSettings(OrgCacheSettings from)
        {
            CarSubnodes = (int)from.CarSubnodes.TotalSeconds;
            GeoSubnodes = (int)from.GeoSubnodes.TotalSeconds;
            Track = (int)from.Track.TotalSeconds;
            LastPosition = (int)from.LastPosition.TotalSeconds;
            TimeRefresh = (int)from.TimeRefresh.TotalSeconds;
        }

        public OrgCacheSettings ToCacheSettings()
        {
            return new OrgCacheSettings
            {
                LastPosition = TimeSpan.FromSeconds(LastPosition),
                TimeRefresh = TimeSpan.FromSeconds(TimeRefresh),
                CarSubnodes = TimeSpan.FromSeconds(CarSubnodes),
                GeoSubnodes = TimeSpan.FromSeconds(GeoSubnodes),
                Track = TimeSpan.FromSeconds(Track)
            };
        }
    }

    public class OrgEditParameters
    {
        public JHintItemInfo[] HintTabularParms { get; set; }
        public JHintItemInfo[] HintFinalParms { get; set; }

        /// <summary>
        /// Builds the final and tabular status trees for an org; id 0 or an unknown org gives two
        /// empty arrays.
        /// </summary>
        public static OrgEditParameters Load(DBStorage db, IGlobalSettingsContainer settingsContainer, int orgId)
        {
            if (orgId == 0)
            {
                return new OrgEditParameters
                {
                    HintFinalParms = new JHintItemInfo[0],
                    HintTabularParms = new JHintItemInfo[0]
                };
            }

            var org = db.Orgs.Find(orgId);

            if (org == null)
            {
                return new OrgEditParameters
                {
                    HintFinalParms = new JHintItemInfo[0],
                    HintTabularParms = new JHintItemInfo[0]
                };
            }

            var settings = settingsContainer.Get(org.UID);
            var cols = org.StatusColumns ?? StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber);

            var hintTabularParms = cols?.HintTabularItems;
            var hintFinalParms = cols?.HintFinalItems;

            return new OrgEditParameters
            {
                HintFinalParms = settings.GetStatuses<JHintItemInfo>(
                    GarraTix.DevPrmsType.Final, r =>
                {
                    // Group nodes are opened, and a leaf is checked when it matches a stored hint
                    // item by name, alias and value type.
                    if (r.IsGroup)
                    {
                        r.expanded = true;
                    }
                    else
                    {
                        // Comparing with true turns a null result (no stored list) into unchecked.
                        r.Checked = hintFinalParms?.Any(c => r.IsSameOf(c.Name, c.Alias, c.AddValueType)) == true;
                    }

                    return r;
                }),
                HintTabularParms = settings.GetStatuses<JHintItemInfo>(
                    GarraTix.DevPrmsType.Table, r =>
                {
                    // Same rule as the final list, checked against the stored tabular items.
                    if (r.IsGroup)
                    {
                        r.expanded = true;
                    }
                    else
                    {
                        r.Checked = hintTabularParms?.Any(c => r.IsSameOf(c.Name, c.Alias, c.AddValueType)) == true;
                    }

                    return r;
                }),
            };
        }
    }

    public class OrgCarStateEditItem
    {
        public int Value { get; set; }
        public string Color { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgCarStateEditItem() { }

        /// <summary>
        /// Trim removes every leading and trailing '#', so "ff0000", "#ff0000" and "##ff0000" all
        /// become "#ff0000".
        /// </summary>
        internal OrgCarStateEditItem(CarStateColorSettingsItem from)
        {
            Color = "#" + from.Color.Trim('#');
            Value = from.Value;
        }

        /// <summary>
        /// The item keeps no state of its own, so the caller supplies it; the color is stored
        /// without '#', e.g. "#ff0000" becomes "ff0000".
        /// </summary>
        public CarStateColorSettingsItem ToItem(CarLAState state)
        {
            return new CarStateColorSettingsItem(state, Value, Color.Trim('#'));
        }
    }

    public class ExternalServiceViewItem : NameItemString
    {
        public string Description { get; }
        public ExternalServiceViewItem(string id, string name, Dictionary<string, string> desc, string twoLettersLocale) : base(id, name)
        {
            // Picks the description for the given locale, then "en", then an empty string; a null
            // dictionary gives null, e.g. {en: "Maps"} with locale "de" gives "Maps".
            Description = desc == null ? null :
                        desc.TryGetValue(twoLettersLocale, out var t) ? t :
                (desc.TryGetValue("en", out     t) ? t : string.Empty);
        }
    }

    /// <summary>
    /// Group edit model: loads or creates a group like the org model does, but without users,
    /// inheritance flags or hint toggles.
    /// </summary>
    public class OrgGroupEditModel : OrgBaseEditModel
    {
        public DBOrgGroup Item { get; set; }
        
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OrgGroupEditModel() { }

        public OrgGroupEditModel(DBStorage stg, int id, ISystemParams systemParams)
        {
            var org = stg.OrgGroups.Find(id);

            if (org == null)
            {
                org = new DBOrgGroup();
                org.Name = Localizer.Common.Unnamed;

                org.Maps = new OrgMapSettings
                {
                    Streets = new string[0],
                    Vectors = systemParams.VectorMaps.Select(p => p.ID).ToArray(),
                    Tiles = systemParams.TileMaps.Select(p => p.ID).ToArray()
                };

                // Casting int.MaxValue sets every bit, so a new group starts with all channels
                // enabled.
                org.EnabledChannels = (NotifyType)int.MaxValue;
                // A new group gets explicit default cache settings, whereas a new org's cache
                // comes from loading its empty CacheSettings.
                org.CacheSettings = OrgCacheSettings.Default();
            }

            Item = org;
            // A group lists only its own properties, each with a null group tag.
            Props = stg.OrgProperties.Where(p => p.UID == Item.UID).ToArray().Select(p => new JOrgProperty(p, null)).ToArray();
            Cache = new OrgEditCacheSettings(OrgCacheSettings.Load(Item.CacheSettings));

            Sync = new OrgSyncSettingsModel(Item.SyncSettings ?? OrgSyncSettings.Default());

            CarStates = new CarStateColorEditModel(Item.CarStateColors ?? CarStateColorSettings.Default);
            Update(systemParams, Item.Maps);

            // When no maps are marked visible, every map in _Maps is made visible.
            if (!MapsVisible.Any())
                MapsVisible = _Maps.Select(p => p.ID).ToArray();
        }
    }
}
