/*
 * Switches the Data column of CacheTrip, CacheStage and CacheStageItem to binary by dropping and
 * re-adding it, after emptying CacheTrip.
 */
using System;

using FluentMigrator;

namespace DBDomain.Migrate
{

    /// <summary>
    /// Переход на бинарную сериализацию маршрутов транспотного средства
    /// </summary>
    [Migration(201904060000)]
    public class To_20190406_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Rows must go first because Data is re-added NotNullable with no default, which
            // existing rows could not satisfy. CacheStage and CacheStageItem are not cleared here,
            // so their re-add relies on them holding no rows.
            Delete.FromTable("CacheTrip").AllRows();

            Delete.Column("Data").FromTable("CacheTrip");
            Alter.Table("CacheTrip")
           .AddColumn("Data").AsBinary(Int32.MaxValue).NotNullable();

            Delete.Column("Data").FromTable("CacheStage");
            Alter.Table("CacheStage")
           .AddColumn("Data").AsBinary(Int32.MaxValue).NotNullable();

            Delete.Column("Data").FromTable("CacheStageItem");
            Alter.Table("CacheStageItem")
           .AddColumn("Data").AsBinary(Int32.MaxValue).NotNullable();
        }
    }
}
