/*
 * Adds a nullable Options text column with maximum length to both VirtualTreeCarItem and
 * VirtualTreeGFItem.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202009160001)]
    public class To_20200916_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("VirtualTreeCarItem").AddColumn("Options").AsString(int.MaxValue).Nullable();
            Alter.Table("VirtualTreeGFItem").AddColumn("Options").AsString(int.MaxValue).Nullable();
        }
    }
}
