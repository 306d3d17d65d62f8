/*
 * Changes the VisibileMaps column of both OrgGroup and Org to an unbounded, nullable string that
 * defaults to an empty string.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201909160000, TransactionBehavior.None)]
    public class To_20190916_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("OrgGroup").AlterColumn("VisibileMaps").AsString(int.MaxValue).Nullable().WithDefaultValue("");

            _ = Alter.Table("Org").AlterColumn("VisibileMaps").AsString(int.MaxValue).Nullable().WithDefaultValue("");
        }
    }
}
