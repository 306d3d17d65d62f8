using Newtonsoft.Json.Linq;

namespace ImportExport.SourceConverters {
    /// <summary>One map of a Yandex user map container (YUMContainer.maps): a GeoJSON feature collection.</summary>
    public class GeoJsonContent {
        public string type { get; set; }
        public JArray features { get; set; }
    }
}
