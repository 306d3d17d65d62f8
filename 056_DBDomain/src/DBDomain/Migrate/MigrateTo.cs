/*
 * FluentMigrator migrations, applied in ascending order of their attribute numbers, build a chain
 * of cache tables joined by cascading foreign keys. CacheTrip rows belong to a Cars row,
 * CacheStage rows belong to a trip, and CacheStageItem rows belong to a stage. Later, CacheDD rows
 * are added that belong to both a trip and a CacheParm row. The first migration also clears one
 * bit of Org.Flags on SQL Server and PostgreSQL. The second drops two older tables, and the third
 * adds a creation timestamp to CacheTrip; both derive from ForwardOnlyMigration, so neither can be
 * rolled back.
 */
using System.Data;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201903230000)]
    public class To_20190323_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // Deleting a Cars row cascades to its CacheTrip rows and on through CacheStage and
            // CacheStageItem. numeric(18,7) stores 7 fractional digits and up to 11 integer
            // digits.
            Create.Table("CacheTrip").WithBaseEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CacheTrip_Cars", "Cars", "ID").OnDelete(Rule.Cascade)
                .WithColumn("SD").AsDateTime().NotNullable()
                .WithColumn("ED").AsDateTime().NotNullable()
                .WithColumn("PStartLat").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PStartLng").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PEndLat").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PEndLng").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("Data").AsString(int.MaxValue).NotNullable()
                .WithColumn("Params").AsString(int.MaxValue).NotNullable();
            Create.Index("IX_CacheTrip_IDCAR").OnTable("CacheTrip").OnColumn("IDCAR");
            // SD leads this composite index, so it serves lookups that filter on SD alone or on SD
            // and ED together.
            Create.Index("IX_CacheTrip_SDED").OnTable("CacheTrip").OnColumn("SD").Ascending().OnColumn("ED").Ascending();
            Create.Table("CacheStage").WithBaseEntity()
                .WithColumn("IDTRIP").AsInt32().NotNullable().ForeignKey("FK_CacheStage_CacheTrip", "CacheTrip", "ID").OnDelete(Rule.Cascade)
                .WithColumn("Name").AsString(64).NotNullable()
                .WithColumn("Data").AsString(int.MaxValue).NotNullable();
            Create.Index("IX_CacheStage_IDTRIP").OnTable("CacheStage").OnColumn("IDTRIP").Ascending();
            Create.Index("IX_CacheStage_Name").OnTable("CacheStage").OnColumn("Name").Ascending();
            Create.Table("CacheStageItem").WithBaseEntity()
                .WithColumn("IDSTAGE").AsInt32().NotNullable().ForeignKey("FK_CacheStageItem_CacheStage", "CacheStage", "ID").OnDelete(Rule.Cascade)
                .WithColumn("SD").AsDateTime().NotNullable()
                .WithColumn("ED").AsDateTime().NotNullable()
                .WithColumn("PStartLat").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PStartLng").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PEndLat").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("PEndLng").AsCustom("numeric(18,7)").NotNullable()
                .WithColumn("Data").AsString(int.MaxValue).NotNullable()
                .WithColumn("ID1").AsGuid().Nullable()
                .WithColumn("ID2").AsGuid().Nullable()
                .WithColumn("ID3").AsGuid().Nullable()
                .WithColumn("ID4").AsGuid().Nullable()
                .WithColumn("Status").AsInt32().NotNullable()
                .WithColumn("Caption").AsString(128).NotNullable();
            Create.Index("IX_CacheStageItem_IDSTAGE").OnTable("CacheStageItem").OnColumn("IDSTAGE").Ascending();
            Create.Index("IX_CacheStageItem_SDED").OnTable("CacheStageItem").OnColumn("SD").Ascending().OnColumn("ED").Ascending();
            // Status leads this index, so it serves lookups by status alone or by status plus
            // IDSTAGE. Lookups by IDSTAGE alone use the IDSTAGE index above.
            Create.Index("IX_CacheStageItem_Status").OnTable("CacheStageItem").OnColumn("Status").Ascending().OnColumn("IDSTAGE").Ascending();
            Create.Index("IX_CacheStageItem_PelriMex").OnTable("CacheStageItem").OnColumn("ID1").Ascending().OnColumn("ID2").Ascending();
            // ANDing with 0xFFFEFFFF clears only bit 16 (0x00010000) in the Flags of every Org row
            // and leaves all other bits as they were.
            IfDatabase(MSSQL).Execute.Sql("update Org set Flags = Flags & 0xFFFEFFFF");
            // PostgreSQL needs quoted identifiers for the mixed-case names and a cast that turns
            // the bit string into an int mask. The effect is the same single-bit clear as the SQL
            // Server statement.
            IfDatabase(POSTGRES).Execute.Sql("update \"Org\" set \"Flags\" = \"Flags\" & cast(x'FFFEFFFF' AS int)");
        }
    }

    [Migration(201903240000)]
    public class To_20190324_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Dropping these tables discards their rows, and this forward-only migration has no
            // Down to bring them back.
            Delete.Table("CStat");
            Delete.Table("CParm");

            Create.Table("CacheParm").WithBaseEntity()
                .WithColumn("Name").AsString(128).NotNullable();

            // A CacheDD row is removed when either its trip or its CacheParm row is deleted.
            Create.Table("CacheDD").WithBaseEntity()
                .WithColumn("IDTRIP").AsInt32().NotNullable().ForeignKey("FK_CacheDD_CacheTrip", "CacheTrip", "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDPARM").AsInt32().NotNullable().ForeignKey("FK_CacheDD_CacheParm", "CacheParm", "ID").OnDelete(Rule.Cascade)
                .WithColumn("SD").AsDateTime().NotNullable()
                .WithColumn("Duration").AsInt32().NotNullable()
                .WithColumn("Distance").AsInt32().NotNullable()
                .WithColumn("Status").AsString(38).NotNullable();
            Create.Index("IX_CacheDD_IDTRIP_IDPARM").OnTable("CacheDD").OnColumn("IDTRIP").Ascending().OnColumn("IDPARM").Ascending();
            Create.Index("IX_CacheDD_SD_IDTRIP").OnTable("CacheDD").OnColumn("SD").Ascending().OnColumn("IDTRIP").Ascending();
        }
    }

    [Migration(201903250000)]
    public class To_20190325_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // The default lets a NOT NULL column be added to a table that already holds rows.
            // Those existing rows get the time at which the migration runs.
            Alter.Table("CacheTrip").AddColumn("_Created").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentDateTimeOffset);
        }
    }
}
