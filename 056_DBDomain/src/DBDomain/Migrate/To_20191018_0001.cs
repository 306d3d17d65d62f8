/*
 * Drops ten columns from GeoObject, from IDT through ColorBG, with one Delete.Column expression
 * for each name, in array order.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201910180001, TransactionBehavior.None)]
    public class To_20191018_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            foreach (var column in new[] { "IDT", "IconName", "IconHue", "Buffer", "Opacity", "LineWidth", "Value", "ValueBuffer", "ColorFG", "ColorBG" })
                Delete.Column(column).FromTable("GeoObject");
        }
    }
}
