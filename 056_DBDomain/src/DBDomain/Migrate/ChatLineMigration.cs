/*
 * Creates the ChatLine table, one row per message from one Users row to another, with both ends
 * held as foreign keys to Users.ID.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// FluentMigrator applies migrations in ascending version order, so this one runs after the
    /// other two here. As a ForwardOnlyMigration it has no Down step and cannot be rolled back.
    /// </summary>
    [Migration(201509230000)]
    public class ChatLineMigration : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Both foreign keys reference this table, so it must already exist.
            String tu = "Users";
            // Message holds up to 4096 bytes. MessageRead is nullable, so it can be left empty.
            Create
                .Table("ChatLine")
                .WithColumn("ID")
                .AsInt32()
                    .NotNullable()
                    .Identity()
                    .PrimaryKey()
                .WithColumn("IDUSER_FROM")
                .AsInt32()
                    .NotNullable()
                    .ForeignKey("FK_ChatLine_UserFrom", tu, "ID")
                .WithColumn("IDUSER_TO")
                .AsInt32()
                    .NotNullable()
                    .ForeignKey("FK_ChatLine_UserTo", tu, "ID")
                .WithColumn("DT")
                .AsDateTime()
                    .NotNullable()
                .WithColumn("MessageRead")
                .AsDateTime()
                    .Nullable()
                .WithColumn("Message")
                .AsBinary(4096)
                    .NotNullable()
                ;
        }
    }
}
