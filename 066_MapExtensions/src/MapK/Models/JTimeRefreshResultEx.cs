/*
 * JSON payload of node items and an ok flag, which is true exactly when at least one item was
 * supplied.
 */
using System.Linq;
using Newtonsoft.Json;

namespace MapK.Models {
    public sealed class JTimeRefreshResultEx {
        [JsonProperty("items")] public Map.Extensions.Models.JNodeEx[] Items { get; set; }
        public bool ok { get; set; }

        /// <summary>
        /// Marked obsolete as an error so that code cannot call it, while Json.NET can still use it
        /// through reflection.
        /// </summary>
        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public JTimeRefreshResultEx() {}

        public JTimeRefreshResultEx(System.Collections.Generic.IEnumerable<Map.Extensions.Models.JNodeEx> items) {
            Items = items.ToArray();
            ok = Items.Any();
        }
    }
}
