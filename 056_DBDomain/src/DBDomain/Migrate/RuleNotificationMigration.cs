/*
 * Changes several tables. MRule drops ActionPopup and gains Skype, schedule and user-notify
 * columns, Roles gains Color, and Users gains two nullable datetimes and drops MRU. A new
 * MRuleLogUser table links MRuleLog and Users rows, with per-channel notify strings and a popup
 * flag. Its version is the lowest of the three migrations here, so it is applied first.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201509120000)]
    public class RuleNotificationMigration : MigrationAbstract
    {
        public override void Up()
        {
            // tn is reassigned before each table's statements, so each step uses the value set
            // just before it.
            String tn;
            
            tn = "MRule";
            Delete.Column("ActionPopup").FromTable(tn);

            // AsString(Int32.MaxValue) asks for the largest text size the provider offers.
            // ActionSkype is NotNullable with a default so that existing MRule rows get a value.
            Alter.Table(tn)
                .AddColumn("ActionSkypeValue")
                .AsString(200)
                .Nullable()
                .AddColumn("Schedule")
                .AsString(Int32.MaxValue)
                .Nullable()
                .AddColumn("UserNotify")
                .AsString(Int32.MaxValue)
                .Nullable()
                .AddColumn("ActionSkype")
                .AsBoolean()
                .NotNullable()
                .WithDefaultValue(BOOL_FALSE)
                ;
            // Existing roles get "ffffff", and values are limited to 8 characters.
            Alter.Table("Roles")
                .AddColumn("Color")
                .AsString(8)
                .NotNullable()
                .WithDefaultValue("ffffff")
                ;
            tn = "Users";
            Alter.Table(tn)
                .AddColumn("VSDUTC")
                .AsDateTime()
                .Nullable()
                .AddColumn("VEDUTC")
                .AsDateTime()
                .Nullable()
                ;
            Delete.Column("MRU").FromTable(tn);
            // The two foreign keys below require that MRuleLog and Users already exist.
            tn = "MRuleLogUser";
            Create
                .Table(tn)
                .WithColumn("ID")
                .AsInt32()
                    .NotNullable()
                    .Identity()
                    .PrimaryKey()
                .WithColumn("IDMRL")
                .AsInt32()
                    .NotNullable()
                    .ForeignKey("FK_MRuleLogUser_MRuleLog", "MRuleLog", "ID")
                .WithColumn("IDUSER")
                .AsInt32()
                    .NotNullable()
                    .ForeignKey("FK_MRuleLogUser_Users", "Users", "ID")
                .WithColumn("NotifyMail")
                .AsString(200)
                    .Nullable()
                .WithColumn("NotifyJabber")
                .AsString(200)
                    .Nullable()
                .WithColumn("NotifyICQ")
                .AsString(200)
                    .Nullable()
                .WithColumn("NotifySMS")
                .AsString(200)
                    .Nullable()
                .WithColumn("NotifySkype")
                .AsString(200)
                    .Nullable()
                .WithColumn("NotifyPopup")
                .AsBoolean()
                    .NotNullable()
                ;

            // Declaring the foreign keys does not index their columns, so these two indexes cover
            // lookups by IDMRL or by IDUSER.
            Create.Index("IX_MRuleLogUser_MRuleLog").OnTable(tn).OnColumn("IDMRL");
            Create.Index("IX_MRuleLogUser_User").OnTable(tn).OnColumn("IDUSER");
        }
    }
}
