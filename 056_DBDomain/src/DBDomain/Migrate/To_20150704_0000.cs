/*
 * Schema migration 201507040000 adds a nullable 32-character Color column to four group tables,
 * widens Roles.Data to maximum-length text, and creates the BinaryFileCache and MRuleLog tables
 * with their indexes. As a ForwardOnlyMigration it defines only Up, so FluentMigrator cannot roll
 * it back. Steps run in the order declared, and MRuleLog's foreign keys need the Org and Cars
 * tables to exist already.
 */
namespace DBDomain.Migrate
{
    using FluentMigrator;
    using System;

    /// <summary>
    /// New fields.
    /// </summary>
    // Add Color For Groups;
    // Add Files BinaryFileCache;
    // Add Table MRuleLog;
    [Migration(201507040000)]
    public class To_20150704_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Add Color
            Alter.Table("CarGroup")
                .AddColumn("Color").AsString(32).Nullable();
            Alter.Table("DriverGroup")
                .AddColumn("Color").AsString(32).Nullable();
            Alter.Table("ImplementGroup")
                .AddColumn("Color").AsString(32).Nullable();
            Alter.Table("TaskGroup")
                .AddColumn("Color").AsString(32).Nullable();
            // NotNullable is restated because AlterColumn redefines the whole column, so any
            // existing row with null Data would make this change fail.
            Alter.Table("Roles")
                .AlterColumn("Data").AsString(int.MaxValue).NotNullable();
            // Add Files
            string TBName = "BinaryFileCache";
            Create.Table(TBName)
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("FileName").AsString(200).NotNullable()
                .WithColumn("Data").AsBinary(int.MaxValue).NotNullable();
            // The FileName index has no Unique flag, so duplicate file names are still allowed.
            Create.Index("IX_BinaryFileCache")
                .OnTable(TBName).OnColumn("FileName").Ascending();
            // Add Rule
            string TBName2 = "MRuleLog";
            // IDMR gets no foreign key here; To_20150831_0000 adds FK_MRuleLog_MRule for it. That
            // migration also changes the Int32 Lat and Lng columns to numeric(18,7).
            Create.Table(TBName2)
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_MRuleLog_Org", "Org", "ID")
                .WithColumn("IDMR").AsInt32().NotNullable()
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_MRuleLog_Cars", "Cars", "ID")
                .WithColumn("DTEvent").AsDateTime().NotNullable()
                .WithColumn("DTCheck").AsDateTime().NotNullable()
                .WithColumn("Parameter").AsString(64).NotNullable()
                .WithColumn("RuleType").AsInt32().NotNullable()
                .WithColumn("Lat").AsInt32().NotNullable()
                .WithColumn("Lng").AsInt32().NotNullable()
                .WithColumn("NotifyMail").AsString(200).Nullable()
                .WithColumn("NotifyJabber").AsString(200).Nullable()
                .WithColumn("NotifyICQ").AsString(200).Nullable()
                .WithColumn("NotifySMS").AsString(200).Nullable()
                .WithColumn("Message").AsString(4000).NotNullable()
                .WithColumn("Content").AsBinary(int.MaxValue).Nullable();
            // IDC, IDMR, IDCAR and DTEvent each get their own single-column ascending index.
            Create.Index("IX_MRuleLog_IDC")
                .OnTable(TBName2).OnColumn("IDC").Ascending();
            Create.Index("IX_MRuleLog_MRule")
                .OnTable(TBName2).OnColumn("IDMR").Ascending();
            Create.Index("IX_MRuleLog_IDCAR")
                .OnTable(TBName2).OnColumn("IDCAR").Ascending();
            Create.Index("IX_MRuleLog_DTEvent")
                .OnTable(TBName2).OnColumn("DTEvent").Ascending();
        }
    }
}
