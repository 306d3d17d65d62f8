/*
 * Creates the ReportTemplate table and four link tables that tie templates to org groups, orgs,
 * users and report schedules. createDiscriminator builds each link table in the same shape. It has
 * a parent id and a template id, and both are cascading foreign keys. A unique index on the pair
 * lets a template be linked to a given parent at most once.
 */
using FluentMigrator;

using System.Data;

namespace DBDomain.Migrate
{
    [Migration(202006230000L)]
    public class To_20200623_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            this.Create.Table("ReportTemplate")
                .WithBaseLoggableEntity()
                .WithColumn("Name").AsString(128).NotNullable()
                .WithColumn("Locale").AsString(5).NotNullable()
                .WithColumn("Body").AsBinary(int.MaxValue).NotNullable()
                .WithColumn("Type").AsInt32().NotNullable()
                .WithColumn("Flags").AsInt32().NotNullable();

            createDiscriminator("OrgGroupRTPL", "OrgGroup");
            createDiscriminator("OrgRTPL", "Org");
            createDiscriminator("UserRTPL", "Users");
            createDiscriminator("ReportScheduleRTPL", "ReportSchedule");
        }

        /// <summary>
        /// Names the foreign keys FK_{table}_{referenced} and FK_{table}_ReportTemplate and the
        /// index IX_{table}, so OrgRTPL gets FK_OrgRTPL_Org, FK_OrgRTPL_ReportTemplate and
        /// IX_OrgRTPL.
        /// </summary>
        private void createDiscriminator(string tableName, string referencedTableName)
        {
            this.Create.Table(tableName)
                .WithBaseLoggableEntity()
                .WithColumn("IDPARENT").AsInt32().NotNullable()
                    .ForeignKey($"FK_{tableName}_{referencedTableName}", referencedTableName, "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDRT").AsInt32().NotNullable()
                    .ForeignKey($"FK_{tableName}_ReportTemplate", "ReportTemplate", "ID").OnDelete(Rule.Cascade);
            this.Create.Index("IX_" + tableName).OnTable(tableName)
                .OnColumn("IDPARENT").Ascending()
                .OnColumn("IDRT").Ascending()
                .WithOptions().Unique();
        }
    }
}
