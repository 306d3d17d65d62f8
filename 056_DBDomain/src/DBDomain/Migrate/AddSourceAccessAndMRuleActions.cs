/*
 * Changes the schema of an existing database in a single FluentMigrator Up step, which runs its
 * statements in the order written. Source ownership moves from a column on Source into a
 * SourceAccess table with one row per Org and Source pair, and MRule rules can be linked as parent
 * and child through a new MRuleLink table. MRule also gets per-channel language columns and new
 * action columns, and Payment gets an invoice lookup index. A SysParam row is seeded in a separate
 * statement for each database dialect.
 */
using FluentMigrator;
using System.Data;
using Dapper;

namespace DBDomain.Migrate
{
    /// <summary>
    /// FluentMigrator applies migrations in ascending order of this version number and records each
    /// one it has applied.
    /// </summary>
    [Migration(201609010000)]
    public class AddSourceAccessAndMRuleActions : MigrationAbstract
    {
        public override void Up()
        {
            string t0 = "Source";
            // The foreign key is dropped before IDC because the database will not drop a column
            // that a constraint still references.
            Delete.ForeignKey("FK_Source_Org").OnTable(t0);
            Delete.Column("IDC").FromTable(t0);
            Alter.Table(t0).AddColumn("IsPublic").AsBoolean().NotNullable().WithDefaultValue(BOOL_TRUE);
            // Both keys cascade, so deleting an Org or a Source also deletes its access rows.
            Create.Table("SourceAccess").WithBaseEntity()
                .WithColumn("IDC").AsInt32().Nullable().ForeignKey("FK_SourceAccess_Org", "Org", "ID").OnDelete(System.Data.Rule.Cascade)
                .WithColumn("IDSOURCE").AsInt32().NotNullable().ForeignKey("FK_SourceAccess_Source", t0, "ID").OnDelete(System.Data.Rule.Cascade)
                .WithColumn("_Updated").AsDateTime().NotNullable()
            ;
            // This unique index allows at most one access row for each pair of IDC and IDSOURCE.
            Create.Index("IX_SourceAccess_Uniq").OnTable("SourceAccess").OnColumn("IDC").Ascending().OnColumn("IDSOURCE").Ascending().WithOptions().Unique();
            Alter.Table("Org").AddColumn("ShowProperties").AsString(256).Nullable();
            // The generated default gives every existing Roles row its own GUID, so the not-null
            // rule holds for old rows.
            Alter.Table("Roles").AddColumn("UID").AsGuid().NotNullable().WithDefaultValue(SystemMethods.NewGuid);
            string t4 = "MRule";
            Alter.Table(t4).AddColumn("MinDuration").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("ActionMailLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionJabberLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionICQLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionSMSLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionSkypeLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionTelegramLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionLINELang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionWSLang").AsString(8).NotNullable().WithDefaultValue("default");
            // On MSSQL the insert happens only if row 33 is missing, so an existing Value is left
            // unchanged.
            IfDatabase(MSSQL).Execute.WithConnection((db, tr) => db.Execute("if not exists(select 1 from SysParam where ID=@ID) insert SysParam(ID, Value, LastUpdated) values (@ID, 0, getutcdate())", new { @ID = 33, }, tr));
            // On Postgres a row that already exists has its Value reset to 0, so the two dialects
            // differ when row 33 is present.
            IfDatabase(POSTGRES).Execute.WithConnection((db, tr) => db.Execute("insert into \"SysParam\" (\"ID\", \"Value\", \"LastUpdated\") values (@ID, 0, now() at time zone 'utc') on conflict (\"ID\") do update set \"Value\"=0", new { @ID = 33, }, tr));
            string t171 = "MRule";
            // Neither foreign key cascades, so an MRule row cannot be deleted while a link still
            // refers to it as parent or child.
            Create.Table("MRuleLink").WithBaseEntity()
                .WithColumn("IDP").AsInt32().NotNullable().ForeignKey("FK_MRule_Parent", t171, "ID")
                .WithColumn("IDCHILD").AsInt32().NotNullable().ForeignKey("FK_MRule_Child", t171, "ID")
                .WithColumn("State").AsBoolean().NotNullable()
            ;
            Alter.Table(t171).AddColumn("ParameterType").AsInt32().NotNullable().WithDefaultValue(0);
            // OPSType is nullable but has default 0, so existing payments get 0, not null.
            Alter.Table("Payment").AddColumn("OPSType").AsInt32().Nullable().WithDefaultValue(0)
                .AddColumn("OPSData").AsString(int.MaxValue).Nullable()
                .AddColumn("OPSInvoiceID").AsString(64).Nullable()
                .AddColumn("OPSSubType").AsString(64).Nullable()
                .AddColumn("OPSAmount").AsCustom("numeric(18,2)").Nullable()
            ;
            // OPSInvoiceID is the leading column, so lookups by invoice ID alone can also use this
            // index.
            Create.Index("IX_Payment_TypeInvoice").OnTable("Payment").OnColumn("OPSInvoiceID").Ascending().OnColumn("OPSType").Ascending();
            Delete.Column("ActionLINE").FromTable("MRule");
            Delete.Column("ActionLINEValue").FromTable("MRule");
            // This drops the ActionLINELang column that the earlier MRule step in this same Up
            // added.
            Delete.Column("ActionLINELang").FromTable("MRule");
            Delete.Column("LINE").FromTable("Users");
            Alter.Table("MRule").AddColumn("ActionFile").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("ActionFileValue").AsString(200).Nullable()
                .AddColumn("ActionFileOperation").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("ActionFacebook").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("ActionViber").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("ActionFacebookValue").AsString(200).NotNullable().WithDefaultValue("")
                .AddColumn("ActionFacebookLang").AsString(8).NotNullable().WithDefaultValue("default")
                .AddColumn("ActionViberValue").AsString(200).NotNullable().WithDefaultValue("")
                .AddColumn("ActionViberLang").AsString(8).NotNullable().WithDefaultValue("default")
            ;
            Alter.Table("Users").AddColumn("Facebook").AsString(64).Nullable().AddColumn("Viber").AsString(64).Nullable();
        }
    }
}
