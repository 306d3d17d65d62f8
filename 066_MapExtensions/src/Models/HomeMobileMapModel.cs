/*
 * Bundles an organization, a map and car IDs. Because of params, callers may pass no IDs and get
 * an empty array, while SD, ED and virtualTreeId stay settable afterwards.
 */
using DBLayer;

namespace Map.Extensions.Models
{
    public class HomeMobileMapModel
    {
        public AllowedOrgItem Org { get; }
        public MapModel Map { get; }
        public int[] CarPelriMex { get; set; }
        public string SD { get; set; }
        public string ED { get; set; }
        public int virtualTreeId { get; set; }

        public HomeMobileMapModel(AllowedOrgItem org, MapModel map, params int[] carPelriMex)
        {
            Org = org;
            Map = map;
            CarPelriMex = carPelriMex;
        }
    }
}
