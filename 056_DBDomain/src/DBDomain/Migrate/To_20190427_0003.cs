using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Добавление поля CommandText в таблицу очереди комманд
    /// </summary>
    [Migration(201904270003)]
    public class To_20190427_0003 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Not nullable with no default, so this step fails if DeviceCommand already holds
            // rows.
            Alter.Table("DeviceCommand")
              .AddColumn("CommandText").AsString(200).NotNullable();
        }
    }
}
