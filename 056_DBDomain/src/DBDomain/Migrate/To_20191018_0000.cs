/*
 * Obtains the FromKML converter from the options' converter factory for the template directory,
 * then runs it through inTransaction on the migration's connection, reporting to Options.Progress.
 */
using DBLayer.Interfaces;
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201910180000, TransactionBehavior.None)]
    public class To_20191018_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var converter = Options.ConverterFactory.Get(ConversionType.FromKML, Options.TemplateDirectory);

            Execute.WithConnection((c, tr) =>
            {
                inTransaction(c, tr, t => converter.Convert(t, Options.Progress));
            });
        }
    }
}
