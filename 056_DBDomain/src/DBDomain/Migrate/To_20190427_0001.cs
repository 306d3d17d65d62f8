/*
 * Creates the DeviceCommand queue. Each row ties a numbered Command for a car to optional Params
 * text and a time DT. The nullable Response time and ResponseText columns stay empty until set.
 */
using System;
using System.Data;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Создание таблицы очереди комманд
    /// </summary>
    [Migration(201904270001)]
    public class To_20190427_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var p = "DeviceCommand";
            // Deleting a car removes its commands. Params uses AsString() with no length, so the
            // provider's default size applies, unlike ResponseText.
            Create.Table(p)
                 .WithBaseLoggableEntity()
                 .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_DeviceCommand_Car", "Cars", "ID").OnDelete(Rule.Cascade)
                 .WithColumn("Command").AsInt32().NotNullable()
                 .WithColumn("Params").AsString().Nullable()

                 .WithColumn("DT").AsDateTime().NotNullable()
                 .WithColumn("Response").AsDateTime().Nullable()
                 .WithColumn("ResponseText").AsString(int.MaxValue).Nullable();

            // Index names are built from p, giving for example IX_DeviceCommand_IDCAR.
            Create.Index("IX_" + p + "_UID").OnTable(p).OnColumn("UID").Unique();
            Create.Index("IX_" + p + "_IDCAR").OnTable(p).OnColumn("IDCAR");
            Create.Index("IX_" + p + "_DT").OnTable(p).OnColumn("DT");

        }
    }
}
