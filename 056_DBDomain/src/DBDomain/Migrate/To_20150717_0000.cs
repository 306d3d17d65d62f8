/*
 * Forward-only migration that retypes CarProperty.ValueInt to a nullable column of the literal SQL
 * type float, with no rollback.
 */
namespace DBDomain.Migrate
{
    using FluentMigrator;
    using System;

    /// <summary>
    /// Description of To_20150717_0000.
    /// </summary>
    [Migration(201507170000)]
    public class To_20150717_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("CarProperty")
                .AlterColumn("ValueInt").AsCustom("float").Nullable();
        }
    }
}
