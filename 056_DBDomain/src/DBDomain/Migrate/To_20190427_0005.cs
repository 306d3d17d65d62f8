/*
 * Adds the integer columns ResponseStatus and Timeout to DeviceCommand.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Добавление полей в очередь команд
    /// </summary>
    [Migration(201904270005)]
    public class To_20190427_0005 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Both are NotNullable, so WithDefaultValue(0) gives each existing command a value of
            // 0.
            Alter.Table("DeviceCommand")
              .AddColumn("ResponseStatus").AsInt32().NotNullable().WithDefaultValue(0)
              .AddColumn("Timeout").AsInt32().NotNullable().WithDefaultValue(0);
        }

    }
}
