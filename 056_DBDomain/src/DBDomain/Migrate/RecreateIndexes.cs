/*
 * Rebuilds four existing indexes under the same names, adding Type after IDC, plus IDDEV on Cars.
 * It also adds a new index on MRuleLogDetail.IDMRL.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201810140000)]
	public class RecreateIndexes : ForwardOnlyMigration
	{
		public override void Up()
		{
			// Each index is dropped before it is created again, because the kept name would
			// otherwise clash.
			Delete.Index("IX_Car_Cars").OnTable("Cars");
			Create.Index("IX_Car_Cars").OnTable("Cars")
				.OnColumn("IDC").Ascending()
				.OnColumn("Type").Ascending()
				.OnColumn("IDDEV").Ascending();

			Delete.Index("IX_GeoObject_IDC").OnTable("GeoObject");
			Create.Index("IX_GeoObject_IDC").OnTable("GeoObject")
				.OnColumn("IDC").Ascending()
				.OnColumn("Type").Ascending();

			Delete.Index("IX_Driver_IDC").OnTable("Driver");
			Create.Index("IX_Driver_IDC").OnTable("Driver")
				.OnColumn("IDC").Ascending()
				.OnColumn("Type").Ascending();

			Delete.Index("IX_Implement_IDC").OnTable("Implement");
			Create.Index("IX_Implement_IDC").OnTable("Implement")
				.OnColumn("IDC").Ascending()
				.OnColumn("Type").Ascending();

			// Only this index is new, so it has no matching delete before it.
			Create.Index("IX_MRuleLogDetail_IDMRL").OnTable("MRuleLogDetail")
				.OnColumn("IDMRL").Ascending();
		}
	}
}
