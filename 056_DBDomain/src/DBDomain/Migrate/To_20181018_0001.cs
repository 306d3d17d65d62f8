/*
 * Creates CLog, which records an Updated time for each car and DH value; a car's rows are removed
 * when the car is deleted.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201810180001, TransactionBehavior.None)]
	public class To_20181018_0001 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Create.Table("CLog")
				.WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CLog_Cars", "Cars", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("DH").AsInt32().NotNullable()
				.WithColumn("Updated").AsDateTime().NotNullable()
				;

			// The composite key allows at most one row per car and DH pair.
			Create.PrimaryKey("PK_CLog").OnTable("CLog").Columns("IDCAR", "DH");
		}
	}
}
