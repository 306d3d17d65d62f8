/*
 * Adds an optional Icon column of up to 32 characters to App; existing rows get null.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Добавление иконки для приложения
    /// </summary>
    [Migration(201904270000)]
    public class To_20190427_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("App")
              .AddColumn("Icon").AsString(32).Nullable();
        }
    }
}
