/*
 * Creates the FavTrack table and two indexes. Each row ties a car, and optionally a user, to a
 * start and end time, with a distance, a short version text, a public flag, a comment and a binary
 * payload. One index serves lookups by car and the other serves lookups by time span.
 */
using FluentMigrator;
using System;
using System.Data;

namespace DBDomain.Migrate
{
    /// <summary> 04A3: Маршруты (задел под ситуации) </summary>
    [Migration(202007110000, TransactionBehavior.None)]
    public class To_20200711_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Create.Table("FavTrack")
                .WithBaseLoggableEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_FavTrack_Cars", "Cars", "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_FavTrack_Users", "Users", "ID").OnDelete(Rule.SetNull)
                .WithColumn("SD").AsDateTime().NotNullable()
                .WithColumn("ED").AsDateTime().NotNullable()
                .WithColumn("Distance").AsCustom("numeric(18,3)").NotNullable()
                .WithColumn("Version").AsString(12).NotNullable()
                .WithColumn("IsPublic").AsBoolean().NotNullable()
                .WithColumn("Comment").AsString(int.MaxValue)
                .WithColumn("Data").AsBinary(int.MaxValue);

            Create.Index("IX_FavTrack_IDCAR").OnTable("FavTrack").OnColumn("IDCAR").Ascending();
                
            // The composite key is ordered SD then ED, so it can serve filters on SD alone or on
            // both columns, but not on ED alone.
            Create.Index("IX_FavTrack_SDED").OnTable("FavTrack")
             .OnColumn("SD").Ascending()
             .OnColumn("ED").Ascending();
        }

    }
}
