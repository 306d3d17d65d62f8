///***************************************************************
/// Генерация файла миграции - 2015_10_22.cs
///***************************************************************
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201510220000, TransactionBehavior.Default)]
    public class To_20151022_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // DT gets the current UTC time for existing rows. IDUSER is NOT NULL with no default,
            // so this ALTER succeeds only while Token has no rows.
            Alter.Table("Token").AddColumn("DT").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentUTCDateTime).AddColumn("IDUSER").AsInt32().NotNullable();
        }
    }
}
