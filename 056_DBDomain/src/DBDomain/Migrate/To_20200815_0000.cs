/*
 * Moves ReportSchedule's single output folder into a JSON list column in three steps run in
 * migration-number order. The first adds SaveToDir, defaulting to an empty JSON array. The second
 * copies each row's FolderTo, prefix and suffix into a one-element ReportScheduleSaveDirSettings
 * array, reading rows through DBReportSchedule_20200815 and writing with ToJson. The third drops
 * the three old columns, so the copy must come between the other two.
 */
using System;
using FluentMigrator;
using Newtonsoft.Json;
using Dapper;
using static DBLayer.Json_Extenders;
using DBLayer;

namespace DBDomain.Migrate
{
    [Migration(202008150000, TransactionBehavior.None)]
    public class To_20200815_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // The "[]" default gives every row a valid empty list, which rows without a folder
            // keep.
            Alter.Table("ReportSchedule").AddColumn("SaveToDir").AsString(int.MaxValue).NotNullable().WithDefaultValue(@"[]");
        }
    }

    [Migration(202008150001, TransactionBehavior.None)]
    public class To_20200815_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) => {

                foreach (var obj in c.Query<DBReportSchedule_20200815>("select \"ID\", \"FolderTo\", \"FolderToSuffix\", \"FolderToPrefix\" from \"ReportSchedule\"", null, tr))
                {
                    //Сохранение старого каталога
                    if (!String.IsNullOrWhiteSpace(obj.FolderTo))
                    {
                        // Only rows whose FolderTo has non-whitespace text are rewritten. Prefix
                        // and suffix are copied as they are, so FolderTo "out" with no prefix
                        // becomes a single entry with Dir "out".
                        var settings = new ReportScheduleSaveDirSettings[]
                        {
                            new ReportScheduleSaveDirSettings()
                            {
                                Dir = obj.FolderTo,
                                FilePrefix = obj.FolderToPrefix,
                                FileSuffix = obj.FolderToSuffix
                            }
                        };

                        c.Execute($"update \"ReportSchedule\" set \"SaveToDir\" = @Value where \"ID\" = @ID", new { ID = obj.ID, Value = settings.ToJson() }, tr);
                    }
                }
            });
        }
    }

    [Migration(202008150002, TransactionBehavior.None)]
    public class To_20200815_0002 : MigrationAbstract
    {
        public override void Up()
        {
            // These columns are read by To_20200815_0001, so they are dropped only in this later
            // step.
            Delete.Column("FolderTo").FromTable("ReportSchedule");
            Delete.Column("FolderToPrefix").FromTable("ReportSchedule");
            Delete.Column("FolderToSuffix").FromTable("ReportSchedule");
        }
    }

    /// <summary>
    /// Holds only the old folder columns for the copy step; ID comes from BaseEntity.
    /// </summary>
    public class DBReportSchedule_20200815 : BaseEntity
    {
        #region Выходной каталог
        public string FolderTo { get; set; }
        #endregion

        #region Префикс выходного файла
        public string FolderToPrefix { get; set; }
        #endregion

        #region Постфикс выходного файла
        public string FolderToSuffix { get; set; }
        #endregion
    }
}
