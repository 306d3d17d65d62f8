/*
 * Forward-only cleanup that drops Org's IDT column and the Domain, ChatLine and TControl tables
 * together with their data.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202006200000L)]
    public class To_20200620_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            this.Delete.Column("IDT").FromTable("Org");
            this.Delete.Table("Domain");
            this.Delete.Table("ChatLine");
            this.Delete.Table("TControl");
        }
    }
}
