/*
 * Replaces the MRuleLogUser table with MRuleLogDetail, drops the per-channel notify columns from
 * MRuleLog and adds IgnoreTooFast to MRule. As a ForwardOnlyMigration, it defines no Down step and
 * cannot be rolled back.
 */
using FluentMigrator;

namespace DBDomain.Migrate;

[Migration(201603300000)]
public class To_20160330_0000 : ForwardOnlyMigration
{

	public override void Up()
	{
        Alter.Table("MRuleLogUser")
            .AlterColumn("IDUSER").AsInt32().Nullable()
            .AddColumn("NotifyTelegram").AsString(200).Nullable()
            .AddColumn("NotifyLINE").AsString(200).Nullable();

        Delete.Table("MRuleLogUser");

		// IDUSER is nullable, so a detail row need not belong to a user; rows cascade when their
		// log entry or user is deleted.
		Create.Table("MRuleLogDetail")
			.WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
			.WithColumn("DT").AsDateTime().NotNullable()
            .WithColumn("IDMRL").AsInt32().NotNullable().ForeignKey("FK_MRuleLogDetail_MRuleLog", "MRuleLog", "ID").OnDelete(System.Data.Rule.Cascade)
			.WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_MRuleLogDetail_User", "Users", "ID").OnDelete(System.Data.Rule.Cascade)
			.WithColumn("Target").AsString(128).Nullable()
			.WithColumn("NotifyType").AsInt32().NotNullable();

        // These channel columns are removed, including the two added by the previous migration;
        // MRuleLogDetail's Target and NotifyType hold this data instead.
        var table = "MRuleLog";
        Delete.Column("NotifyMail").FromTable(table);
        Delete.Column("NotifyJabber").FromTable(table);
        Delete.Column("NotifyICQ").FromTable(table);
        Delete.Column("NotifySMS").FromTable(table);
        Delete.Column("NotifySkype").FromTable(table);
        Delete.Column("NotifyTelegram").FromTable(table);
        Delete.Column("NotifyLINE").FromTable(table);

        // Default 0 gives existing rules a value for the non-nullable column.
        Alter.Table("MRule").AddColumn("IgnoreTooFast").AsInt32().NotNullable().WithDefaultValue(0);
        // The index orders by IDUSER, then DT, then IDMRL.
        Create.Index("IX_MRuleLogDetail").OnTable("MRuleLogDetail").OnColumn("IDUSER").Ascending().OnColumn("DT").Ascending().OnColumn("IDMRL").Ascending();
    }
}
