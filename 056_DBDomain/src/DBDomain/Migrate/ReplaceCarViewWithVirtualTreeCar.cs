/*
 * Drops the CarViewItem, CarViewGroup and CarView tables and creates VirtualTreeCar and
 * VirtualTreeCarItem in their place, along with their indexes. Each tree belongs to one Org
 * through IDC.
 */
using System;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806010000, FluentMigrator.TransactionBehavior.None)]
    public class ReplaceCarViewWithVirtualTreeCar : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            Delete.Table("CarViewItem");
            Delete.Table("CarViewGroup");
            Delete.Table("CarView");


            var tabTree = "VirtualTreeCar";
            Create.Table(tabTree)
                .WithBaseLoggableEntity()
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_VirtualTreeCar_Org", "Org", "ID")
                .WithColumn("Name").AsString(64).NotNullable()
                ;

            var tabItem = "VirtualTreeCarItem";
            // Items form a hierarchy through IDP, which points at another item, and may reference
            // a car through IDITEM. Both columns are nullable, so an item can have no parent or no
            // car. The link from item to tree, IDTREE, is added by migration 201806010001.
            Create.Table(tabItem)
                .WithBaseLoggableEntity()
                .WithColumn("IDP")     .AsInt32().Nullable().ForeignKey("FK_VirtualTreeCarItem_VirtualTreeCarItem", tabItem, "ID")
                .WithColumn("IDITEM")  .AsInt32().Nullable().ForeignKey("FK_VirtualTreeCarItem_Cars", "Cars", "ID")
                .WithColumn("Name")    .AsString(128).Nullable()
                ;

            // The UID column indexed here comes from WithBaseLoggableEntity, because the table
            // does not declare it itself. Being unique, the index rejects two trees with the same
            // UID.
            Create.Index("IX_VirtualTreeCar_UID")
                .OnTable(tabTree)
                .OnColumn("UID").Unique()
                ;

            Create.Index("IX_VirtualTreeCar_IDC")
                .OnTable(tabTree)
                .OnColumn("IDC")
                ;

            Create.Index("IX_VirtualTreeCarItem_IDP")
                .OnTable(tabItem)
                .OnColumn("IDP")
                ;

            Create.Index("IX_VirtualTreeCarItem_IDITEM")
                .OnTable(tabItem)
                .OnColumn("IDITEM")
                ;
        }
    }
    
}
