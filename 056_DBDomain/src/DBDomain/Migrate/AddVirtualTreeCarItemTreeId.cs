/*
 * Links each VirtualTreeCarItem row to its VirtualTreeCar through a required IDTREE column, then
 * indexes that column for lookups by tree.
 */
using System.Data;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806010001, FluentMigrator.TransactionBehavior.None)]
    public class AddVirtualTreeCarItemTreeId : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            var tabItem = "VirtualTreeCarItem";
            var tabTree = "VirtualTreeCar";

            // The cascade rule means that deleting or rekeying a tree carries through to every
            // item that points at it.
            Alter.Table(tabItem)
                .AddColumn("IDTREE").AsInt32().NotNullable().ForeignKey("FK_VirtualTreeCarItem_VirtualTreeCar", tabTree, "ID").OnDeleteOrUpdate(Rule.Cascade)
                ;

            Create.Index("IX_VirtualTreeCarItem_IDTREE")
                .OnTable(tabItem)
                .OnColumn("IDTREE")
                ;
        }
    }
    
}
