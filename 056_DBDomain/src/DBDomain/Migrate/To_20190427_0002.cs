/*
 * Adds an optional IDUSER link from DeviceCommand to Users. Deleting a user nulls the link, so the
 * command rows remain.
 */
using System;
using System.Data;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Добавление поля IDUSER в таблицу очереди комманд
    /// </summary>
    [Migration(201904270002)]
    public class To_20190427_0002 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("DeviceCommand")
              .AddColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_DeviceCommand_User", "Users", "ID").OnDelete(Rule.SetNull);
        }
    }
}
