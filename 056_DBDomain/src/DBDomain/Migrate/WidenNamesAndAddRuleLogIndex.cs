/*
 * Widens the Name column of Org and ten entity and group tables to 256 characters. It also adds
 * Token.LastUsed, an Org billing switch and a MRuleLogDetail.Result column, and indexes
 * MRuleLogDetail for lookups by user, time and notify type.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201606070000)]
    public class WidenNamesAndAddRuleLogIndex : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("Token").AddColumn("LastUsed").AsDateTime().Nullable();

            Alter.Table("Org").AlterColumn("Name").AsString(256);

            Alter.Table("Cars").AlterColumn("Name").AsString(256);
            Alter.Table("CarGroup").AlterColumn("Name").AsString(256);
            Alter.Table("GeoObject").AlterColumn("Name").AsString(256);
            Alter.Table("GeoObjectGroup").AlterColumn("Name").AsString(256);
            Alter.Table("Driver").AlterColumn("Name").AsString(256);
            Alter.Table("DriverGroup").AlterColumn("Name").AsString(256);
            Alter.Table("Implement").AlterColumn("Name").AsString(256);
            Alter.Table("ImplementGroup").AlterColumn("Name").AsString(256);
            Alter.Table("Task").AlterColumn("Name").AsString(256);
            Alter.Table("TaskGroup").AlterColumn("Name").AsString(256);

            Alter.Table("Org").AddColumn("BillingEnabled").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);

            var table = "MRuleLogDetail";
            Alter.Table(table).AddColumn("Result").AsString(int.MaxValue).Nullable();
            // With the key order IDUSER, DT, NotifyType, the index serves queries that filter by
            // IDUSER alone or by IDUSER with a DT range. A filter on DT alone cannot seek on it,
            // because DT is not the leading key.
            Create.Index("IX_MRuleLogDetail_DT").OnTable(table)
                .OnColumn("IDUSER").Ascending()
                .OnColumn("DT").Ascending()
                .OnColumn("NotifyType").Ascending();
        }
    }
}
