/*
 * Rebuilds the IDG indexes on GeoObject, Cars, Task and Implement so that each one has Type as a
 * second ascending key. This lets lookups that filter on IDG and Type use a single index.
 */
using FluentMigrator;
using FluentMigrator.Builders.Alter.Table;

namespace DBDomain.Migrate
{
    [Migration(202009170001)]
    public class To_20200917_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Delete.Index("IX_GeoObject_IDG").OnTable("GeoObject");
            Create.Index("IX_GeoObject_IDG").OnTable("GeoObject").OnColumn("IDG").Ascending().OnColumn("Type").Ascending();

            // The index dropped here and the one created under it have different names, so the
            // Cars index keeps the name IX_Cars_IDG from now on.
            Delete.Index("IX_Car_IDG").OnTable("Cars");
            Create.Index("IX_Cars_IDG").OnTable("Cars").OnColumn("IDG").Ascending().OnColumn("Type").Ascending();

            Delete.Index("IX_Task_IDG").OnTable("Task");
            Create.Index("IX_Task_IDG").OnTable("Task").OnColumn("IDG").Ascending().OnColumn("Type").Ascending();

            Delete.Index("IX_Implement_IDG").OnTable("Implement");
            Create.Index("IX_Implement_IDG").OnTable("Implement").OnColumn("IDG").Ascending().OnColumn("Type").Ascending();
        }
    }
}
