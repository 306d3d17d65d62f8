/*
 * Drops App's ShowAsWindow and ShowOnToolbar columns once migration 202006190000 has copied them
 * into ShowMode, with no way back.
 */
using FluentMigrator;


namespace DBDomain.Migrate
{
    [Migration(202006190001L)]
    public class To_20200619_0001 : ForwardOnlyMigration
	{
        public override void Up()
        {
            this.Delete.Column("ShowAsWindow").FromTable("App");
            this.Delete.Column("ShowOnToolbar").FromTable("App");
        }
	}
}
