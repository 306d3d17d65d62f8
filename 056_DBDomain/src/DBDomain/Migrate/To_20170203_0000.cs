/*
 * Converts MRule rows from the System.Decimal type name to System.Double, adds two counters to
 * MRuleLog, and creates the CarView, CarViewGroup and CarViewItem tables with their indexes. The
 * new tables form a chain: a view belongs to an Org row, its groups belong to the view and may
 * nest under another group, and each item ties a group to a row of Cars. They must be created in
 * this order because each foreign key names a table created just before it.
 */
using FluentMigrator;
using FluentMigrator.Builders.Execute;

namespace DBDomain.Migrate
{
    /// <summary>
    /// The version number fixes where this step falls in the ascending order FluentMigrator applies
    /// migrations in, and deriving from ForwardOnlyMigration leaves it with no rollback.
    /// </summary>
    [Migration(201702030000)]
    public class To_20170203_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var qMRule = "MRule";

            // The Where object selects rows still holding the Decimal name and the Set object
            // writes the Double name in their place; the second statement repeats this through
            // ClrTypeNameMatch.
            Update.Table(qMRule)
                .Set(new ClrTypeNameValue<string>("System.Double"))
                .Where(new ClrTypeNameValue<string>("System.Decimal"));

            Update.Table(qMRule)
                .Set(new ClrTypeNameMatch<string>("System.Double"))
                .Where(new ClrTypeNameMatch<string>("System.Decimal"));


            // Both counters default to 0 so existing log rows get a value for the NOT NULL
            // columns.
            Alter.Table("MRuleLog")
                .AddColumn("EventType").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("Duration").AsInt32().NotNullable().WithDefaultValue(0);


            #region СарВюв и родственники
            string qCarView = "CarView";
            Create.Table(qCarView).WithBaseLoggableEntity()
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_CarView_Org", "Org", "ID")
                .WithColumn("Name").AsString(
                    64).NotNullable();

            string qCarViewGroup = "CarViewGroup";
            Create.Table(qCarViewGroup)
                .WithBaseLoggableEntity()
                .WithColumn("IDCV").AsInt32().NotNullable().ForeignKey("FK_CarViewGroup_CarView", qCarView, "ID")
                .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_CarViewGroup_CarViewGroup", qCarViewGroup, "ID")
                .WithColumn("IDG").AsInt32().NotNullable().ForeignKey("FK_CarViewGroup_CarGroup", "CarGroup", "ID")
                .WithColumn("Name").AsString(128).NotNullable();

            string qCarViewItem = "CarViewItem";
            Create.Table(qCarViewItem)
                .WithBaseLoggableEntity()
                .WithColumn("IDCVG").AsInt32().NotNullable().ForeignKey("FK_CarViewItem_CarViewGroup", qCarViewGroup, "ID")
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CarViewItem_Cars", "Cars", "ID");

            // UID is not among the columns declared above, so it comes from
            // WithBaseLoggableEntity; the unique index rejects two views sharing one UID.
            Create.Index("IX_CarView_UID").OnTable(qCarView).OnColumn("UID").Unique();
            Create.Index("IX_CarView_IDC").OnTable(qCarView).OnColumn("IDC");
            Create.Index("IX_CarViewGroup_IDCV").OnTable(qCarViewGroup).OnColumn("IDCV");
            Create.Index("IX_CarViewItem_IDCVG").OnTable(qCarViewItem).OnColumn("IDCVG");
            #endregion
        }

        public To_20170203_0000() : base()
        {
        }
    }
}
