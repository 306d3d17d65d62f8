namespace DBDomain.Migrate
{
    using Dapper;
    using FluentMigrator;

    /// <summary>
    /// Description of To_20150902_0000.
    /// </summary>
    [Migration(201509020000)]
    public class To_20150902_0000 : MigrationAbstract
    {
        // Изменение: «Режим Карта: добавить отрисовку типов карт openTopoMap, thunderforest api, mtbmap.com и esri api»
        static readonly string maps = @"opentopomap;thundermap;thunderland;thundertransport;mtbmap;esritopo";

        public To_20150902_0000()
        {
        }

        /// <summary>
        /// Appends the map list to setting 1 only when the list is not already present, so a rerun
        /// adds nothing twice.
        /// </summary>
        public override void Up()
        {
            IfDatabase(MSSQL).Execute.WithConnection((db, tr) => db.Execute("update SysParam set Value = Value + ';' + @Value where ID=@ID and not (Value like '%' + @Value + '%')", new { Value = maps, ID = 1 }, tr));
            // Same update in PostgreSQL syntax, using quoted identifiers and || for string
            // concatenation.
            IfDatabase(POSTGRES).Execute.WithConnection((db, tr) => db.Execute("update \"SysParam\" set \"Value\" = \"Value\" || ';' || @Value where \"ID\" = @ID and not (\"Value\" like '%' || @Value || '%')", new { Value = maps, ID = 1 }, tr));
        }
    }
}
