/*
 * An Entity Framework Core context exposes the application's tables as sets and chooses SQL Server
 * or PostgreSQL from the database type given at construction. Queries are untracked and change
 * detection is off, so data is written only through the Add and Update calls in the Save and
 * BatchUpdate helpers. On each save, pending entries are stamped with a new UID and
 * created/updated times, written to the database, and then detached. Billing and parameter calls
 * go to an adapter for the chosen database type, which is built on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using EntityFramework.Extensions;
using FluentMigrator.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using BrariNo;
using EntityState = Microsoft.EntityFrameworkCore.EntityState;

namespace DBLayer
{
    /// <summary>
    /// Each instance is one unit of work. Tracked entries are cleared after every successful save,
    /// so the instance can be reused for further saves.
    /// </summary>
    public class DBStorage : DbContext, IDatabaseAdapter
    {
        private readonly string connectionString;
        /// <summary>
        /// Shared by all instances and only changed through Interlocked, so concurrent constructors
        /// still get distinct ids, starting at 1.
        /// </summary>
        static private int counter;
        private readonly int connectionId;
        private readonly SupportedDBType dbType;

        /// <summary>
        /// Stays null until the adapter property first reads it.
        /// </summary>
        private IDatabaseAdapter _adapter;

        public DbSet<DBOrgProperty> OrgProperties { get; set; } = null!;
        public DbSet<DBOrg> Orgs { get; set; } = null!;
        public DbSet<DBOrgGroup> OrgGroups { get; set; } = null!;
        public DbSet<DBElementProperty> Properties { get; set; } = null!;
        public DbSet<DBOrgMessage> OrgMessages { get; set; } = null!;
        public DbSet<DBUser> Users { get; set; } = null!;
        public DbSet<DBUserCar> UserCars { get; set; } = null!;
        public DbSet<DBUserGeo> UserGeos { get; set; } = null!;
        public DbSet<DBUSetting> USettings { get; set; } = null!;
        public DbSet<DBUserToken> UserTokens { get; set; } = null!;
        public DbSet<DBOrgRole> OrgRoles { get; set; } = null!;
        public DbSet<DBOrgGroupRole> OrgGroupRoles { get; set; } = null!;
        public DbSet<DBRole> Roles { get; set; } = null!;
        public DbSet<DBOrgRoleUI> OrgRoleUIs { get; set; } = null!;

        public DbSet<DBCar> Cars { get; set; } = null!;
        public DbSet<DBGeoObject> Geos { get; set; } = null!;
        public DbSet<DBDriver> Drivers { get; set; } = null!;
        public DbSet<DBImplement> Implements { get; set; } = null!;
        public DbSet<DBMapLayer> MapLayers { get; set; } = null!;
        public DbSet<DBTask> Tasks { get; set; } = null!;
        public DbSet<DBCarList> CarLists { get; set; } = null!;
        public DbSet<DBCarListItem> CarListItems { get; set; } = null!;
        public DbSet<DBCarListVItem> CarListVItems { get; set; } = null!;

        public DbSet<DBVirtualTreeCar> VirtualTreeCars { get; set; } = null!;
        public DbSet<DBVirtualTreeGF> VirtualTreeGFs { get; set; } = null!;

        public DbSet<DBVirtualTreeCarItem> VirtualTreeCarItems { get; set; } = null!;
        public DbSet<DBVirtualTreeGFItem> VirtualTreeGFItems { get; set; } = null!;
        public DbSet<DBNote> Notes { get; set; } = null!;
        public DbSet<DBMapNote> MapNotes { get; set; } = null!;
        public DbSet<DBBinaryFileCache> BinaryFileCaches { get; set; } = null!;

        public DbSet<DBMRule> MRules { get; set; } = null!;
        public DbSet<DBMRuleLog> MRuleLogs { get; set; } = null!;
        public DbSet<DBMRuleLink> MRuleLinks { get; set; } = null!;
        public DbSet<DBMRuleLogDetail> MRuleLogDetails { get; set; } = null!;
        public DbSet<DBESData> ESDatas { get; set; } = null!;
        public DbSet<DBESGeo> ESGeos { get; set; } = null!;
        public DbSet<DBActiveDevice> ActiveDevices { get; set; } = null!;
        public DbSet<DBBillingPayment> BillingPayments { get; set; } = null!;
        public DbSet<DBBillingDeviceAccess> BillingDeviceAccesses { get; set; } = null!;
        public DbSet<DBBillingPaymentPlan> BillingPlans { get; set; } = null!;

        public DbSet<DBCacheData> CacheDatas { get; set; } = null!;
        public DbSet<DBCacheTrip> CacheTrips { get; set; } = null!;
        public DbSet<DBCacheStage> CacheStages { get; set; } = null!;
        public DbSet<DBCacheStageItem> CacheStageItems { get; set; } = null!;
        public DbSet<DBCacheTab> CacheTabs { get; set; } = null!;

        public DbSet<DBDeviceCommand> DeviceCommands { get; set; } = null!;
        public DbSet<DBDeviceCommandBatch> DeviceCommandBatches { get; set; } = null!;
        public DbSet<DBHistory> Histories { get; set; } = null!;

        public DbSet<DBExtSource> ExtSources { get; set; } = null!;
        public DbSet<DBExtSourceOrg> ExtSourceOrgs { get; set; } = null!;
        public DbSet<DBExtSourceOrgGroup> ExtSourceOrgGroups { get; set; } = null!;
        public DbSet<DBSysParam> SysParams { get; set; } = null!;
        public DbSet<DBToken> Tokens { get; set; } = null!;
        public DbSet<DBUploadSchemaPart> UploadSchemaParts { get; set; } = null!;
        public DbSet<DBSyncLog> SyncLogs { get; set; } = null!;

        public DbSet<DBReportLog> ReportLogs { get; set; } = null!;
        public DbSet<DBReportSchedule> ReportSchedules { get; set; } = null!;
        public DbSet<DBReportScheduleGroup> ReportScheduleGroups { get; set; } = null!;
        public DbSet<DBUInterface> UInterfaces { get; set; } = null!;
        public DbSet<DBApp> Apps { get; set; } = null!;
        public DbSet<DBAppOrg> AppOrgs { get; set; } = null!;
        public DbSet<DBAppOrgGroup> AppOrgGroups { get; set; } = null!;
        public DbSet<DBVersionInfo> VersionInfos { get; set; } = null!;

        public DbSet<DBRequestLog> RequestLogs { get; set; } = null!;
        public DbSet<DBExternalUserGroup> ExternalUserGroups { get; set; } = null!;
        public DbSet<DBReportTemplate> ReportTemplates { get; set; } = null!;

        public DbSet<DBOrgGroupRTPL> OrgGroupRTPLs { get; set; } = null!;
        public DbSet<DBOrgRTPL> OrgRTPLs { get; set; } = null!;
        public DbSet<DBUserRTPL> UserRTPLs { get; set; } = null!;
        public DbSet<DBReportScheduleRTPL> ReportScheduleRTPLs { get; set; } = null!;
        public DbSet<DBTControl> TControls { get; set; } = null!;

        /// <summary>
        /// Built from the database type and this context on the first billing or parameter call,
        /// then reused for the life of the context.
        /// </summary>
        private IDatabaseAdapter adapter => _adapter ?? (_adapter = AdapterFactory.GetAdapter(this.dbType, this));

        private readonly DateTime created = DateTime.UtcNow;

        public DBStorage(string connectionString, SupportedDBType dbType = SupportedDBType.MSSQL)
        {
            this.connectionString = connectionString;
            this.dbType = dbType;

            // With queries untracked and change detection off, an entity reaches SaveChanges only
            // if Add, Update or their range forms were called on it. Property edits made after
            // that are still read from the entity object at save time.
            this.Database.SetCommandTimeout(TimeSpan.FromMinutes(2));
            this.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            this.ChangeTracker.AutoDetectChangesEnabled = false;
            this.connectionId = Interlocked.Increment(ref counter);
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override string ToString()
        {
            // Lifetime is measured from field initialisation and cut to whole milliseconds, e.g.
            // 1234.9 ms prints as 1234.
            return $"DBStorage[{this.connectionId}], lifetime: {(int)DateTime.UtcNow.Subtract(created).TotalMilliseconds} ms";
        }
        
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Options passed in from outside take priority over the stored connection string and
            // database type.
            if (!optionsBuilder.IsConfigured)
            {
                var connectionString = this.connectionString;
                switch (this.dbType)
                {
                    case SupportedDBType.MSSQL:
                        optionsBuilder.UseSqlServer(connectionString);
                        break;

                    case SupportedDBType.Postgres:
                        optionsBuilder.UseNpgsql(connectionString);
                        break;
                    default:
                        // An unknown database type fails here, on first use of the context, not in
                        // the constructor.
                        throw new NotSupportedException($"Database '{dbType}' not suppported");
                }
            }
        }

        protected override void OnModelCreating(ModelBuilder b)
        {
            var rule = b.Entity<DBMRule>();
            
            rule.Property(p => p.MsgTemplate).HasConversion(new ValueConverterMultiLang());
            rule.Property(p => p.MsgSubject).HasConversion(new ValueConverterMultiLang());
            
            // Stored as whole minutes, truncated toward zero. For example, 90 seconds becomes 1
            // and reads back as 1 minute; null stays null both ways.
            rule.Property(p => p.WindowSize).HasConversion(ts => ts.HasValue ? (int?) (int) ts.Value.TotalMinutes : (int?) null,
                minutes => minutes.HasValue ? TimeSpan.FromMinutes((double) minutes) : null);

            b.ApplyAttributeConversions();
        }

        private void itemsUpdate()
        {
            // The entries are copied to an array first because this loop changes entity values
            // while EF owns the entry list. Deleted entries are skipped because their row is
            // removed and needs no stamps.
            foreach (var entry in ChangeTracker.Entries().ToArray())
            {
                if (entry.State == EntityState.Unchanged || entry.State == EntityState.Detached || entry.State == EntityState.Deleted)
                {
                    continue;
                }

                if (entry.Entity is BaseEntity be)
                {
                    // A UID the caller already set is kept; only the empty Guid is replaced.
                    if (be is BaseUIDEntity bui && bui.UID == Guid.Empty)
                    {
                        bui.UID = Guid.NewGuid();
                    }

                    if (be is BaseLoggableEntity ble)
                    {
                        // An ID of 0 marks a row not yet inserted, so only new rows get a creation
                        // time. Every added or modified row gets a fresh update time, so a new
                        // row's two stamps come from two separate clock reads.
                        if (ble.ID == 0)
                        {
                            ble._Created = DateTime.UtcNow;
                        }

                        ble._Updated = DateTime.UtcNow;
                    }
                }
            }
        }

        private void itemsDetach()
        {
            // Detaching everything keeps the next save from writing these entities again, since
            // nothing else clears the tracker.
            foreach(var entry in this.ChangeTracker.Entries().ToArray())
            {
                this.Entry(entry.Entity).State = EntityState.Detached;
            }
        }
        public override int SaveChanges()
        {
            // Stamping must happen before the base save so the UID and times go into the same
            // insert or update. If the save throws, the detach step is skipped and the entries
            // stay tracked.
            itemsUpdate();
            var affected = base.SaveChanges();
            itemsDetach();
            return affected;
        }

        /// <summary>
        /// DbContext's SaveChangesAsync that takes only a cancellation token calls this overload,
        /// so both async forms stamp and detach.
        /// </summary>
        public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
        {
            itemsUpdate();
            var affected = await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
            itemsDetach();
            return affected;
        }

        /// <summary>
        /// Each item is changed by the callback and then marked Modified, so all of its columns
        /// will be written. Nothing is saved here; the caller must call SaveChanges afterwards.
        /// </summary>
        public DBStorage BatchUpdate<T>(IEnumerable<T> items, Action<T> forEach) where T : BaseEntity
        {
            foreach(var item in items.ToArray())
            {
                forEach.Invoke(item);
                this.Update(item);
            }
            return this;
        }

        /// <summary>
        /// All PelriMex are read once, then deleted in blocks. For example, 25000 PelriMex with the default
        /// block length give deletes of 10000, 10000 and 5000. An empty query issues no delete.
        /// blockLength must be above zero, because with zero the array never shrinks.
        /// </summary>
        public DBStorage DeleteByBlock<T>(IQueryable<T> items, int blockLength = 10000) where T : BaseEntity
        {
            var arr = items.ToPelriMex();
            while (arr.Any())
            {
                var blockArr = arr.Take(blockLength).ToArray();
                // The keys are treated as int, matching the integer ID used elsewhere in this
                // class.
                this.DeleteByKey<T, int>(blockArr);
                arr = arr.Skip(blockLength).ToArray();
            }
            return this;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DBStorage Save<T>(T item, bool withSaveChanges = true) where T : BaseEntity
        {
            // A new item (ID 0) is inserted and any other ID is updated with all of its columns.
            // With withSaveChanges false, the item stays tracked until a later save.
            if (item.ID == 0)
            {
                this.Add(item);
            }
            else
            {
                this.Update(item);
            }
            if (withSaveChanges)
                this.SaveChanges();
            return this;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DBStorage Save<T>(IEnumerable<T> items, bool withSaveChanges = true) where T : BaseEntity
        {
            // The input is enumerated once, so a lazy query runs a single time.
            var arr = items.ToArray();

            // Only IDs of 0 are inserted and only positive IDs are updated, so an item with a
            // negative ID is left out of both.
            this.AddRange(arr.Where(p => p.ID == 0));
            this.UpdateRange(arr.Where(p => p.ID > 0));

            if (withSaveChanges)
                this.SaveChanges();
            return this;
        }

        /// <summary>
        /// These billing and parameter calls pass straight to the database-specific adapter, which
        /// is created on the first of them.
        /// </summary>
        public Dictionary<Guid, BillingPlanItem> GetDevicePlanItems(int idorg)
        {
            return this.adapter.GetDevicePlanItems(idorg);
        }

        public int[] GetAffectedOrgsByPlan(int idplan)
        {
            return this.adapter.GetAffectedOrgsByPlan(idplan);
        }

        public Dictionary<Guid, BillingDeviceItem> GetDeviceStateItems(int idorg)
        {
            return this.adapter.GetDeviceStateItems(idorg);
        }

        public BillingBalanceInfo[] GetBalanceInfo(DateTime dtUTC, params int[] idorg)
        {
            return this.adapter.GetBalanceInfo(dtUTC, idorg);
        }

        public BillingDeviceItem[] GetDeviceStates(DateTime dtUTC, int idorg)
        {
            return this.adapter.GetDeviceStates(dtUTC, idorg);
        }

        public void SaveParams(params DBSysParam[] parms)
        {
            this.adapter.SaveParams(parms);
        }

        public void BillingCalc(int idorg, DateTime dt)
        {
            // This stored-procedure call goes through Exec, not the adapter, so the same SQL text
            // is sent whichever database type was chosen.
            this.Exec("exec dbo.UpdateBalances @IDORG, @DT", new {IDORG = idorg, DT = dt});
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public IQueryable<BaseOrganizationItem> GetElements(ElementType elementType)
        {
            // Each element type maps to its own table set, and all of them are returned as the
            // shared base type. They run as untracked queries, like every query on this context.
            switch (elementType)
            {
                case ElementType.Unit:
                    return this.Cars;
                case ElementType.Geofence:
                    return this.Geos;
                case ElementType.Driver:
                    return Drivers;
                case ElementType.Implement:
                    return this.Implements;
                case ElementType.Task:
                    return this.Tasks;
                case ElementType.MapLayer:
                    return this.MapLayers;
                default:
                    // Element types not listed above, including new enum values, fail at once and
                    // do not fall back to another set.
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
