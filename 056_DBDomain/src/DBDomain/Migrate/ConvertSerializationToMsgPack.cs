/*
 * Rewrites stored serialized data as MessagePack with a converter built from the migration
 * options, which reports to Options.Progress.
 */
using DBLayer.Interfaces;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806090002, FluentMigrator.TransactionBehavior.None)]
    public class ConvertSerializationToMsgPack : MigrationAbstract
    {
        public override void Up()
        {
            ISerializationConverter converter = Options.ConverterFactory.Get(ConversionType.MsgPack, Options.TemplateDirectory);
            
            
            // The conversion runs on the migration's own connection and transaction, passed
            // through inTransaction.
            this.Execute.WithConnection((c, tr) => inTransaction(c, tr, t => converter.Convert(t, Options.Progress)));
        }
    }
}
