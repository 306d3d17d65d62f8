/*
 * Creates DeviceCommandBatch, a named record owned by an Org with a text Data payload. It then
 * lets each DeviceCommand point at one batch through a new IDBATCH foreign key.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    /// <summary> 06A0: Пакетные команды </summary>
    [Migration(202007270000, TransactionBehavior.None)]
    public class To_20200727_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Create.Table("DeviceCommandBatch")
                .WithBaseLoggableEntity()
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_DeviceCommandBatch_Org", "Org", "ID")
                .WithColumn("Name").AsString(128).NotNullable()
                .WithColumn("Data").AsString(int.MaxValue).NotNullable();

            // The column is nullable, so existing commands stay valid with no batch; neither
            // foreign key here sets a delete rule.
            Alter.Table("DeviceCommand").AddColumn("IDBATCH").AsInt32().Nullable().ForeignKey("FK_DeviceCommand_DeviceCommandBatch", "DeviceCommandBatch", "ID");
        }

    }
}
