/*
 * Adds a nullable DeviceUID column of up to 64 characters to UserToken, so existing tokens get
 * null.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201912160000, TransactionBehavior.None)]
    public class To_20191216_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("UserToken").AddColumn("DeviceUID").AsString(64).Nullable();
        }
    }
}
