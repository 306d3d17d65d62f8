/*
 * Renames Source to ExtSource and SourceAccess to ExtSourceOrg, gives ExtSourceOrg a unique index
 * over IDC and IDSOURCE, and creates ExtSourceOrgGroup linking OrgGroup rows to ExtSource rows.
 * The steps run in the order written, so the new table's foreign key can reference ExtSource only
 * because the rename comes first.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202008240000)]
    public class To_20200824_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Rename.Table("Source").To("ExtSource");

            // The old index is dropped by its old name while the table still bears the
            // SourceAccess name.
            Delete.Index("IX_SourceAccess_Uniq").OnTable("SourceAccess");
            Rename.Table("SourceAccess").To("ExtSourceOrg");          

            Create.Index("IX_ExtSourceOrg_IDC_IDSOURCE").OnTable("ExtSourceOrg").OnColumn("IDC").Ascending().OnColumn("IDSOURCE").Ascending().WithOptions().Unique();

            // Both foreign keys cascade, so deleting an OrgGroup or ExtSource row removes the rows
            // that link to it.
            Create
                    .Table("ExtSourceOrgGroup")
                    .WithBaseEntity()
                    .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_ExtSourceOrgGroup_OrgGroup", "OrgGroup", "ID").OnDelete(System.Data.Rule.Cascade)
                    .WithColumn("IDSOURCE").AsInt32().NotNullable().ForeignKey("FK_ExtSourceOrgGroup_ExtSource", "ExtSource", "ID").OnDelete(System.Data.Rule.Cascade)
                    .WithColumn("_Updated").AsDateTime().NotNullable()
                ;

            // The unique index allows at most one row per IDG and IDSOURCE pair.
            Create.Index("IX_ExtSourceOrgGroup_IDC_IDSOURCE").OnTable("ExtSourceOrgGroup").OnColumn("IDG").Ascending().OnColumn("IDSOURCE").Ascending().WithOptions().Unique();
        }
    }
}
