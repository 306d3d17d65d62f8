/*
 * Reshapes ChatLine, BinaryFile, Users, ReportSchedule and MRule, and drops the TRule tables and
 * BinaryPacket. ChatLine and BinaryFile are emptied before they gain NOT NULL columns without
 * defaults, since existing rows would have no value for them. Indexes that cover a column are
 * dropped before that column is altered and created again afterwards.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201703010000)]
    public class To_20170301_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var qCL = "ChatLine";
            // All chat rows are removed here so that Message and UID can be added as NOT NULL with
            // no default.
            Delete.FromTable(qCL).AllRows();

            // Message is dropped and added again rather than altered, which gives it the
            // int.MaxValue length.
            Delete.Column("Message")
                .FromTable(qCL);

            Alter.Table(qCL)
                .AddColumn("Message").AsString(int.MaxValue).NotNullable()
                .AddColumn("UID").AsGuid().NotNullable();

            Create.Index("IX_ChatLine_UID").OnTable(qCL).OnColumn("UID").Unique();

            Create.Index("IX_ChatLine_IDUSER_FROMTO").OnTable(qCL)
                .OnColumn("IDUSER_FROM").Ascending()
                .OnColumn("IDUSER_TO").Ascending();

            Create.Index("IX_ChatLine_DT_Asc").OnTable(qCL).OnColumn("DT").Ascending();

            Create.Index("IX_ChatLine_DT_Desc").OnTable(qCL).OnColumn("DT").Descending();

            Delete.FromTable("ChatLine").AllRows();

            Alter.Table("ChatLine")
                .AddColumn("IDC").AsInt32()
                .ForeignKey("FK_ChatLine_Org", "Org", "ID");

            // The composite index is dropped so IDUSER_TO can be made nullable, then rebuilt on
            // the same two columns.
            Delete.Index("IX_ChatLine_IDUSER_FROMTO").OnTable("ChatLine");

            Alter.Column("IDUSER_TO").OnTable("ChatLine").AsInt32().Nullable();

            Create.Index("IX_ChatLine_IDUSER_FROMTO").OnTable("ChatLine")
              .OnColumn("IDUSER_FROM").Ascending()
              .OnColumn("IDUSER_TO").Ascending();


            Create.Index("IX_ChatLine_IDC").OnTable("ChatLine").OnColumn("IDC");

            Delete.Table("TRuleItemLog");
            Delete.Table("TRuleItem");
            Delete.Table("TRule");

            Alter.Table("Users")
                .AlterColumn("FIO")
                .AsString(128).NotNullable();


            var qBinaryFile = "BinaryFile";

            // BinaryPacket rows go first, then BinaryFile rows, leaving BinaryFile empty for the
            // NOT NULL Serial and Data columns.
            Delete.FromTable("BinaryPacket").AllRows();
            Delete.FromTable(qBinaryFile).AllRows();

            // On SQL Server only, finds the first index on BinaryFile whose name starts with
            // UQ__Binary, the prefix of generated unique-constraint names, and drops that
            // constraint through dynamic SQL; if none is found, nothing is dropped.
            IfDatabase(MSSQL).Execute.Sql(@"
declare @name nvarchar(128)
set @name = (select top 1 name from sys.indexes where object_id=object_id('" + qBinaryFile + @"') and name like 'UQ__Binary%')
if @name is NOT NULL begin
    set @name = 'alter table dbo.BinaryFile drop constraint [' + @name + ']'
    exec(@name)
end");

            // The FileName index is removed before FileName is narrowed to 16 characters, then
            // created again as unique.
            Delete.Index("IX_BinaryFile_FileName").OnTable(qBinaryFile);

            Alter.Table(qBinaryFile)
                .AddColumn("Serial").AsInt32().NotNullable()
                .AddColumn("Data").AsBinary(int.MaxValue).NotNullable()
                .AlterColumn("FileName").AsString(16).NotNullable();

            Create.Index("IX_BinaryFile_FileName").OnTable(qBinaryFile).OnColumn("FileName").Unique();


            Delete.Table("BinaryPacket");

            Alter.Table("ReportSchedule")
                .AddColumn("FolderTo").AsString(200).Nullable()
                .AddColumn("FolderToPrefix").AsString(200).Nullable()
                .AddColumn("FolderToSuffix").AsString(200).Nullable();


            Alter.Table("Users")
                .AddColumn("Whatsapp").AsString(64).Nullable();

            // Each new column has a default so existing rules get false, an empty value and the
            // language "default".
            Alter.Table("MRule")
               .AddColumn("ActionWhatsapp").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
               .AddColumn("ActionWhatsappValue").AsString(200).NotNullable().WithDefaultValue("")
               .AddColumn("ActionWhatsappLang").AsString(8).NotNullable().WithDefaultValue("default");
        }
    }
}
