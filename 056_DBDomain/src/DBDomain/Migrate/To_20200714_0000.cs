/*
 * Gives every Org and OrgGroup row that has no Maps value one default: a JSON-serialized
 * OrgMapSettings with a fixed list of tile source names and empty vector and street lists. The
 * object is serialized once, and the same string is bound as a parameter to both updates. Both
 * updates run on the migration's own connection and transaction.
 */
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 05A0: Показ карт в заданных группах
    /// </summary>
    [Migration(202007140000, TransactionBehavior.None)]
    public class To_20200714_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) => {

                // Vectors and Streets are set to empty arrays explicitly, so the stored JSON
                // carries empty lists for them.
                var maps = new DBLayer.OrgMapSettings() {
                    Tiles = new string[] { "2gis", "arcgisstreets", "arcgistopo", "binghyb", "bingmap", "bingsat", 
                        "mapnik-bw", "stamen-bw", "cartodb-map", "cheboksary", "china-geode", "cmega", "cmts", 
                        "ctele22g", "ctele23g", "yota", "esrisat", "esritopo", "geork", "googlehyb", "googlemap", "googlesat", 
                        "hillshading", "mapycz", "mapyczhills", "memomaps", "mtbmap", "opencycleland", "opencyclemap", "osm", 
                        "osmbuilding", "osmplaton", "opentopomap", "eniro", "progorod", "rosreestr", "spain", "thunderland", 
                        "thundermap", "thundertransport", "ua1", "visicom", "wikimapia", "wikimedia", "yandexhyb", "yandexmap", 
                        "yandexpub", "yandexsat"},
                    Vectors = new string[] { },
                    Streets = new string[] { }
                };

                var json = Newtonsoft.Json.JsonConvert.SerializeObject(maps);
                // The "is NULL" filter leaves rows that already have their own Maps untouched, so
                // a second run changes nothing.
                c.Execute($"update \"Org\" set \"Maps\"=@MAPS where \"Maps\" is NULL", new { MAPS = json }, tr);
                c.Execute($"update \"OrgGroup\" set \"Maps\"=@MAPS where \"Maps\" is NULL", new { MAPS = json }, tr);
            
            });
        }
    }
}
