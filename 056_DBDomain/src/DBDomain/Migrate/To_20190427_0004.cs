using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Добавление поля Serial и QueryID в таблицу очереди комманд
    /// </summary>
    [Migration(201904270004)]
    public class To_20190427_0004 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Serial is not nullable with no default, so existing rows block this step; QueryID
            // may stay empty.
            Alter.Table("DeviceCommand")
              .AddColumn("Serial").AsInt32().NotNullable()
              .AddColumn("QueryID").AsInt32().Nullable();
        }
    }
}
