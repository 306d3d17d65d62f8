/*
 * Runs the FlatGeofences converter inside the migration's own connection and transaction. The
 * converter is built from Options with the template directory and reports progress through
 * Options.Progress.
 */
using FluentMigrator;
using Shared;
using DBLayer;
using DBLayer.Interfaces;

namespace DBDomain.Migrate
{
    [Migration(202006290000L)]
    public class To_20200629_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var converter = Options.ConverterFactory.Get(ConversionType.FlatGeofences, Options.TemplateDirectory);

            this.Execute.WithConnection((c, tr) =>
            {
                converter.Convert(tr, Options.Progress);
            });
        }
    }
}
