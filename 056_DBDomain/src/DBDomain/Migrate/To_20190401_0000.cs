/*
 * Creates CacheTab, a per-vehicle cache of named binary blobs stamped with a time, plus a unique
 * index over vehicle, time and name. As a ForwardOnlyMigration it has no reversal step.
 */
using System;

using System.Data;
using FluentMigrator;

namespace DBDomain.Migrate
{

    /// <summary>
    /// Создание таблицы кеш маршрутов транспортного средства
    /// </summary>
    [Migration(201904010000)]
    public class To_20190401_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Deleting a car cascades to its cache rows. Data is sized int.MaxValue, so the
            // provider uses its largest binary type.
            Create.Table("CacheTab")
                .WithBaseEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CacheTab_Cars", "Cars","ID").OnDelete(Rule.Cascade)
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Name").AsString(64).NotNullable()
                .WithColumn("Data").AsBinary(int.MaxValue).NotNullable();

            // The unique index means a second row with the same IDCAR, DT and Name is rejected.
            Create.Index("IX_CacheTab")
                .OnTable("CacheTab").OnColumn("IDCAR").Ascending()
                .OnColumn("DT").Ascending()
                .OnColumn("Name").Ascending().WithOptions().Unique();

        }
    }
}
