/*
 * Reworks the virtual tree for GeoObject rows. It drops _OLDID from VirtualTreeCar, creates the
 * VirtualTreeGF header table and its self-referencing item table, indexes both, and gives OrgRole
 * an optional link to a tree.
 */
using System;

using FluentMigrator;
using System.Data;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Переработка виртуальной тренерной ГФ
    /// </summary>
    [Migration(201904080001)]
    public class To_20190408_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
#pragma warning disable 612
            // Warning 612 (use of an obsolete member) is suppressed for this one call only.
            Delete.Column("_OLDID").FromTable("VirtualTreeCar");
#pragma warning restore 612            

            var p = "VirtualTreeGF";
            // Each tree belongs to an Org row through IDC. IDUSER is optional and becomes null
            // when its user is deleted, so the tree outlives the user.
            Create.Table(p)
                  .WithBaseLoggableEntity()
                  .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_VirtualTreeGF_Org","Org","ID")
                  .WithColumn("Name").AsString(64).NotNullable()
                  .WithColumn("Icon").AsString(64).Nullable()
                  .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_VirtualTreeGF_Users","Users","ID").OnDelete(Rule.SetNull);

            var f = p + "Item";
            // IDP points back into this same table, so items form a parent-child hierarchy.
            // Deleting or updating a tree cascades to its items, while the parent and GeoObject
            // keys carry no delete rule. _OLDID here is a new nullable column on the item table.
            Create.Table(f)
               .WithBaseLoggableEntity()
               .WithColumn("IDP").AsInt32().Nullable().ForeignKey("FK_VirtualTreeGFItem_VirtualTreeGFItem",f,"ID")
               .WithColumn("IDITEM").AsInt32().Nullable().ForeignKey("FK_VirtualTreeGFItem_GeoObject","GeoObject", "ID")
               .WithColumn("IDTREE").AsInt32().NotNullable().ForeignKey("FK_VirtualTreeGFItem_VirtualTreeGF", "VirtualTreeGF", "ID").OnDeleteOrUpdate(Rule.Cascade)
               .WithColumn("Name").AsString(128).Nullable()
               .WithColumn("_OLDID").AsInt32().Nullable();

            // UID is not declared above, so it comes from WithBaseLoggableEntity.
            Create.Index("IX_VirtualTreeGF_UID").OnTable(p).OnColumn("UID").Unique();
            Create.Index("IX_VirtualTreeGF_IDC").OnTable(p).OnColumn("IDC");

            Create.Index("IX_VirtualTreeGFItem_IDP").OnTable(f).OnColumn("IDP");
            Create.Index("IX_VirtualTreeGFItem_IDITEM").OnTable(f).OnColumn("IDITEM");
            Create.Index("IX_VirtualTreeGFItem_IDTREE").OnTable(f).OnColumn("IDTREE");


            // This must follow the creation of VirtualTreeGF, which the key targets. Deleting a
            // tree nulls IDVTGF rather than removing the role.
            Alter.Table("OrgRole")
               .AddColumn("IDVTGF").AsInt32().Nullable().ForeignKey("FK_OrgRole_VirtualTreeGF", "VirtualTreeGF", "ID").OnDelete(Rule.SetNull);


        }
    }
}
