/*
 * Converts the single condition of each MRule row, kept in seven columns, into a JSON value in a
 * new Conditions column. It then drops those seven columns and renames Conditions to Condition.
 * The new column starts with an empty default so that existing rows meet the not-null rule. The
 * row rewrite runs through a raw connection, with SQL quoted for SQL Server or PostgreSQL. The
 * drops and the rename come last so the old values can still be read.
 */
namespace DBDomain.Migrate
{
	using System.Data;
	using System.Linq;
	using Dapper;
	using DBLayer;
	using FluentMigrator;

	[Migration(201810160000)]
	public class MigrateMRuleConditions : MigrationAbstract
	{
		public override void Up()
		{
			// ADD Conditions field
			Alter.Table("MRule").AddColumn("Conditions").AsString(int.MaxValue).NotNullable().WithDefaultValue("");

			// SELECT
			this.IfDatabase(MSSQL).Execute.WithConnection((db, tr) => process(db, tr, "select * from MRule", @"update MRule set Conditions = @Value where ID=@ID"));
			// Only the branch that matches the current database provider runs, so PostgreSQL gets
			// the quoted identifiers.
			this.IfDatabase(POSTGRES).Execute.WithConnection((db, tr) => process(db, tr, "select * from \"MRule\"", "update \"MRule\" set \"Conditions\" = @Value where \"ID\" = @ID"));

			// Delete fields
			Delete.Column("Condition").FromTable("MRule");
			Delete.Column("Parameter").FromTable("MRule");
			Delete.Column("ParameterType").FromTable("MRule");
			Delete.Column("Value").FromTable("MRule");
			Delete.Column("ValueTo").FromTable("MRule");
			Delete.Column("ValueType").FromTable("MRule");
			Delete.Column("ValueToType").FromTable("MRule");

			// The rename takes the name freed when the old Condition column was dropped above.
			Rename.Column("Conditions").OnTable("MRule").To("Condition");
		}

		/// <summary>
		/// Loads every row as DBMRuleOld and wraps its fields in one RuleParamItem under an OR
		/// RuleCondition. It then writes the JSON back by ID inside the migration's transaction.
		/// </summary>
		private void process(IDbConnection db, IDbTransaction tr, string querySelect, string queryUpdate)
		{
			var records = db.Query<DBMRuleOld>(querySelect, transaction: tr);

			foreach (var record in records.ToArray())
			{
				var cond = new RuleCondition(RuleParamCondition.OR, new RuleParamItem[]
				{
					new RuleParamItem()
					{
						Condition = record.Condition,
						Parameter = record.Parameter,
						ParameterType = record.ParameterType,
						Value = record.Value,
						ValueTo = record.ValueTo,
						ValueType = record.ValueType,
						ValueToType = record.ValueToType,
					}
				});

				db.Execute(queryUpdate, new { Value = cond.ToJson(), ID = record.ID }, transaction: tr);
			}
		}
	}
}
