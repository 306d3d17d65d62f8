/*
 * Plain property classes describing a YUM container: its ymj value, YUMPresetStorage entries keyed
 * by string, and an array of GeoJsonContent maps. Each preset holds stroke and fill styling
 * values.
 */
using System.Collections.Generic;

namespace ImportExport.SourceConverters {
    public class YUMContainer {
        public string ymj { get; set; }
        public Dictionary<string, YUMPresetStorage> presetStorage { get; set; }
        public GeoJsonContent[] maps { get; set; }
    }

    public class YUMPresetStorage {
        public string strokeColor { get; set; }
        public int strokeWidth { get; set; }
        public string fillColor { get; set; }
        public int fill { get; set; }
        public int outline { get; set; }
    }
}
