/*
 * Migration 201610270000 sets Content to null on every MRuleLog row, with SQL for MSSQL and for
 * Postgres with quoted identifiers, then adds a nullable binary PreviousData column of maximum
 * length.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate {
  [Migration(201610270000)]
  public class ClearRuleLogContentAddPreviousData : MigrationAbstract {
    public override void Up() {
      IfDatabase(MSSQL)
       .Execute.Sql("update MRuleLog set Content=null");

      IfDatabase(POSTGRES)
       .Execute.Sql("update \"MRuleLog\" set \"Content\"=null where true");

      Alter.Table("MRuleLog").AddColumn("PreviousData").AsBinary(Int32.MaxValue).Nullable();
    }
  } //ClearRuleLogContentAddPreviousData
} //DBDomain.Migrate
