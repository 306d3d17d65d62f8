/*
 * Forward-only schema migration that adds resolution columns to MRuleLog and gives Org an
 * EnabledChannels bitmask that defaults to every NotifyType channel.
 */
using System;
using System.Linq;
using FluentMigrator;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using DBLayer;

namespace DBDomain.Migrate
{
    [Migration(201707050000, TransactionBehavior.Default)]
    public class To_20170705_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Only Resolved is non-nullable, and its default of 0 fills existing rows. The other
            // new columns stay null.
            Alter.Table("MRuleLog")
                .AddColumn("ResolveComment").AsString(int.MaxValue).Nullable()
                .AddColumn("ResolveIP").AsString(36).Nullable()
                .AddColumn("ResolveIDUser").AsInt32().Nullable()
                    .ForeignKey("FK_MRuleLog_User", "Users", "ID")
                .AddColumn("ResolveDT").AsDateTime().Nullable()
                .AddColumn("Resolved").AsInt32().NotNullable().WithDefaultValue(0);


            // ORs all enum values together, so values 1, 2 and 4 would give a mask of 7. Aggregate
            // without a seed throws if NotifyType has no values.
            NotifyType chanels = Enum.GetValues(typeof(NotifyType)).Cast<NotifyType>().Aggregate((acc, sel) => acc | sel);
            Alter
                .Table("Org")
                .AddColumn("EnabledChannels")
                    .AsInt32()
                    .NotNullable()
                    .WithDefaultValue((int)chanels);
        }
    }
}
