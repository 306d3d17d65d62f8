using System;
using System.Linq;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// The maps an organisation may use, stored as JSON in the Maps column: tile map ids, vector
    /// maps and street layers.
    /// </summary>
    public class OrgMapSettings
    {
        public string[] Tiles { get; set; }
        public string[] Vectors { get; set; }
        public string[] Streets { get; set; }

        public OrgMapSettings() { }

        /// <summary>
        /// From the editor's choice (066): the enabled maps split into the system's tile maps and the vector maps, and the
        /// street layers used.
        /// </summary>
        public OrgMapSettings(string[] enabled, string[] tileMaps, string[] streets)
        {
            enabled = enabled ?? new string[0];
            Tiles = enabled.Where(p => Array.IndexOf(tileMaps ?? new string[0], p) >= 0).ToArray();
            Vectors = enabled.Except(Tiles).ToArray();
            Streets = streets ?? new string[0];
        }

        /// <summary>The maps the organisation sees: its tile and vector maps.</summary>
        [JsonIgnore]
        public string[] Enabled => (Tiles ?? new string[0]).Concat(Vectors ?? new string[0]).ToArray();
    }
}
