/*
 * Adds an index on UserToken by IDUSER and then _Updated descending, which suits reading one
 * user's tokens from newest to oldest.
 */
using FluentMigrator;


namespace DBDomain.Migrate
{
    [Migration(202006230001L)]
    public class To_20200623_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            this.Create.Index("IX_UserTokens_Updated")
                .OnTable("UserToken")
                    .OnColumn("IDUSER").Ascending()
                    .OnColumn("_Updated").Descending();
        }
    }
}
