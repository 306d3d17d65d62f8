/*
 * Read models for one organisation as handed to clients. AllowedOrgItem flattens a DBOrg, its
 * optional group, its users and its property map into a serialisable snapshot, with billing,
 * counters and sync settings in nested objects. Most display settings are resolved through the
 * org's GetInherited with a per-setting OrgInheritance key. Several fall back to empty arrays,
 * empty strings or default settings instead of null, and members marked JsonIgnore stay out of the
 * serialised form.
 */
using GarraTix.Classes;
using System;
using System.Collections.Generic;

namespace DBLayer
{
    using DBLayer.Extenders;
    using Newtonsoft.Json;
    using Shared;

    /// <summary>
    /// Billing snapshot copied from the organisation; the store's payment handler later overwrites
    /// Balance and Promised on this same object.
    /// </summary>
    public sealed class AllowedOrgItemBilling
    {
        public bool IsEnabled { get; set; }
        public double Balance { get; set; }

        public BillingBalanceType BalanceType
        {
            get
            {
                // Checked from the lowest threshold up. With MaxCredit -100 and WarningBalance 50,
                // a balance of -150 gives MaxReached, 20 gives Warning and 80 gives Normal.
                if (Balance < MaxCredit)
                    return BillingBalanceType.MaxReached;
                if (Balance < WarningBalance)
                    return BillingBalanceType.Warning;

                return BillingBalanceType.Normal;
            }
        }

        public double Promised { get; set; }
        public double MaxCredit { get; set; }
        public double WarningBalance { get; set; }

        /// <summary>
        /// Error-level Obsolete blocks direct calls at compile time, while reflection-based
        /// deserialisers can still create the object.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public AllowedOrgItemBilling()
        { }

        internal AllowedOrgItemBilling(DBOrg org)
        {
            IsEnabled = org.BillingEnabled;
            Balance = org.Balance;

            Promised = org.Promised;
            MaxCredit = org.MaxCredit;
            WarningBalance = org.WarningBalance;
        }
    }

    public sealed class AllowedOrgCounts
    {
        public int Users { get; set; }
        public int Cars { get; set; }
        public int Geos { get; set; }
        public int MRules { get; set; }
        public int Drivers { get; set; }
        public int RSchedules { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public AllowedOrgCounts()
        { }

        /// <summary>
        /// Copies the org's stored counters; AllowedOrgItem then replaces Users with the length of
        /// its users array.
        /// </summary>
        public AllowedOrgCounts(DBOrg org)
        {
            Users = org._UserCount;
            Cars = org._CarCount;
            Geos = org._GeoCount;
            MRules = org._MRuleCount;
            Drivers = org._DCount;
            RSchedules = org._RSCount;
        }
    }

    public sealed class AllowedOrgItem : BaseUIDEntity, INameItem
    {
        public bool State { get; set; }        
        public string Name { get; set; }
        public Dictionary<int, int> RootGroups { get; set; }        

        public bool IsCurrent { get; set; }
        public int IDG { get; set; }

        public string Group { get; set; }
        public NameItem group { get; set; }

        public int RefreshTime { get; set; }
        public bool IsOnline { get; set; }        

        public AllowedOrgItemBilling Billing { get; set; }

        public int MaxDaysReport { get; set; }
        public int MaxDaysView { get; set; }

        public string[] ShowProperties { get; set; }
        [JsonIgnore] public OrgMapSettings Maps { get; set; }
        public DateTime LastUpdated { get; set; }
        [JsonIgnore] public BCFlags Flags { get; set; }
        /// <summary>
        /// Serialised even though Flags itself is ignored, so clients see this one flag without the
        /// whole set.
        /// </summary>
        public bool StagesDropdown => Flags.HasFlag(BCFlags.DropdownStages);

        [JsonIgnore] public OrgCacheSettings Cache { get; set; }
        public AllowedOrgCounts Counts { get; set; }

        public string RedirectToHost { get; set; }

        public StatusColumns Columns { get; set; }

        public string[] ExternalServices { get; set; }
        public AllowedOrgRoleItem[] RoleColors { get; set; }
        public CarStateColorSettings CarStates { get; set; }

        public Dictionary<string, string> Properties { get; set; }        

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public AllowedOrgItem()
        {
        }

        public AllowedOrgItem(DBOrg org, DBOrgGroup group, OrgUserItem[] users, Dictionary<string, string> properties)
        {
            ID = org.ID;
            UID = org.UID;
            State = org.State;

            // Fixed integer keys 2 to 7 each hold one of the organisation's root group ids.
            RootGroups = new Dictionary<int, int>
            {
                [2] = org.RootCarGroupID,
                [3] = org.RootGeoGroupID,
                [4] = org.RootDriverGroupID,
                [5] = org.RootImplementGroupID,
                [6] = org.RootTaskGroupID,
                [7] = org.RootMapGroupID,
            };

            // An org without a group gets IDG 0, an empty Group name and a null group item.
            IDG = org.IDG ?? 0;
            Group = group?.Name ?? "";

            this.group = group != null ? new NameItem(group.ID, group.Name) : null;

            ShowProperties = org.ShowProperties ?? Array.Empty<string>();
            Properties = properties;

            Billing = new AllowedOrgItemBilling(org);
            Name = org.Name;

            // A null map or car-state result from GetInherited falls back to a fresh or default
            // settings object.
            Maps = org.GetInherited(OrgInheritance.RestrictMaps, o => o.Maps) ?? new OrgMapSettings();
            (MaxDaysReport, MaxDaysView) = org.GetInherited(OrgInheritance.RestrictView, o => (o.MaxDaysReport, o.MaxDaysView));

            LastUpdated = org._Updated;
            // Users is overwritten by the number of users passed in: three OrgUserItem entries
            // give 3, whatever the org's stored counter says.
            Counts = new AllowedOrgCounts(org) { Users = users.Length };

            Flags = org.GetInherited(OrgInheritance.Flags, o => o.Flags);
            Cache = OrgCacheSettings.Load(org.GetInherited(OrgInheritance.Cache, o => o.CacheSettings));

            RefreshTime = org.GetInherited(OrgInheritance.RefreshTime, o => o.RefreshTime);

            // RedirectToHost is filled only when the refresh time is below 5; otherwise it stays
            // null.
            if (RefreshTime < 5)
                RedirectToHost = org.GetInherited(OrgInheritance.RedirectHost, o => o.RedirectHost) ?? "";

            Columns = org.StatusColumns.OrDefault();

            ExternalServices = org.ExternalServices ?? Array.Empty<string>();
            CarStates = org.GetInherited(OrgInheritance.CarStateColor, o => o.CarStateColors) ?? CarStateColorSettings.Default;

            // Role colours always start empty here.
            RoleColors = Array.Empty<AllowedOrgRoleItem>();
            // Sync is get-only and set only by this constructor; its LastSync and ReadOnly keep
            // their defaults.
            Sync = new AllowedOrgSync(org.GetSyncSettings(group));
        }

        public AllowedOrgSync Sync { get; }
    }    

    public class AllowedOrgSync
    {
        public bool Enabled { get; set; }
        public string Host { get; set; }

        public DateTime? LastSync { get; set; }
        public bool ReadOnly { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public AllowedOrgSync()
        {
        }

        /// <summary>
        /// Copies only the enabled state and the host, storing a null host as empty.
        /// </summary>
        public AllowedOrgSync(OrgSyncSettings from)
        {
            Enabled = from.State;
            Host = from.Host ?? "";
        }
    }

    public class AllowedOrgRoleItem : NameItem
    {
        public string Color { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public AllowedOrgRoleItem() : base(0, "")
        {
        }

        public AllowedOrgRoleItem(int _ID, string _Name) : base(_ID, _Name)
        {

        }
    }
}
