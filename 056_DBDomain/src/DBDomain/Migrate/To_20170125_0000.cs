/*
 * Adds the TControl table, which holds dated, typed numeric parameter records per car and belongs
 * to Cars through IDCAR. It is a forward-only migration with no down step.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201701250000)]
    public class To_20170125_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Create.Table("TControl")
                .WithBaseLoggableEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_TControl_Cars", "Cars", "ID").OnDelete(System.Data.Rule.Cascade)
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Param").AsString(64).NotNullable()
                .WithColumn("ParamType").AsInt32().NotNullable()
                .WithColumn("RecordType").AsInt32().NotNullable()
                .WithColumn("Value").AsCustom("numeric(18,2)").NotNullable()
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                ;

            // The two indexes hold the same columns in opposite order, so queries led by car and
            // queries led by time each have a matching index.
            Create.Index("IX_TControl_IDCAR_DT").OnTable("TControl")
                .OnColumn("IDCAR").Ascending()
                .OnColumn("DT").Ascending();
            Create.Index("IX_TControl_DT_IDCAR").OnTable("TControl")
                .OnColumn("DT").Ascending()
                .OnColumn("IDCAR").Ascending();


        }
    }
}
