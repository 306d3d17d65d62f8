/*
 * Defines the JSON shapes for a car scheme's parameters, with the JSON property names fixed by
 * JsonProperty attributes. The internal constructor builds the Final and Tabular arrays from
 * name-keyed DevPrmInfo dictionaries. It drops entries whose IsValid returns false and converts
 * the rest through format, which attaches the off and on status descriptions.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions.Extenders;
using GarraTix;

namespace AutoGRAPH.Extensions
{
    public class CarParameters
    {
        /// <summary>
        /// ID of car scheme
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int ID { get; set; }

        /// <summary>
        /// Name of scheme
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Serial
        /// Serial in the car grouped table
        /// </summary>
        [JsonProperty(PropertyName = "serial")]
        public int Serial { get; set; }

        /// <summary>
        /// Final parameters this car schema
        /// </summary>
        [JsonProperty(PropertyName = "finalparms")]
        public CarParameterItem[] Final { get; set; }

        /// <summary>
        /// Tabular parameters this car schema
        /// </summary>
        [JsonProperty(PropertyName = "tabularparms")]
        public CarParameterItem[] Tabular { get; set; }

        /// <summary>
        /// Creates empty instance
        /// </summary>
        public CarParameters()
        {

        }

        /// <summary>
        /// The arrays follow the enumeration order of the dictionaries. Both dictionaries must be
        /// non-null, because Enumerable.Where throws ArgumentNullException on a null source.
        /// </summary>
        internal CarParameters(int id, string name, int serial, Dictionary<string, DevPrmInfo> tabular, Dictionary<string, DevPrmInfo> final)
        {
            this.ID = id;
            this.Name = name;
            this.Serial = serial;
            this.Final = final.Where(p => p.Value.IsValid()).Select(w => format(w.Key, w.Value)).ToArray();
            this.Tabular = tabular.Where(p => p.Value.IsValid()).Select(w => format(w.Key, w.Value)).ToArray();
        }

        /// <summary>
        /// The off status always gets index 0, and on statuses are numbered from 1 in source order;
        /// for example, three on statuses become 1, 2 and 3. ix is local to each call, so numbering
        /// restarts for every parameter. ToArray runs the counter at once. Only the first off
        /// status is used, and the result is null when offStatusInfo is null or empty.
        /// </summary>
        private CarParameterItem format(string name, DevPrmInfo source)
        {
            int ix = 1;
            return new CarParameterItem(
                source, 
                name, 
                source.offStatusInfo?.Select(w => new CarParameterStatus(0, w)).FirstOrDefault(),
                source.onStatusesInfo?.Select(w => new CarParameterStatus(ix++, w)).ToArray()
                );
        }
    }

    public class JCarPropItem
    {
        public string id { get; set; }
        public int count { get; set; }
    }

    public class CarParameterItemBase
    { 
        /// <summary>
        /// Name of parameter
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "alias")]
        public string Alias { get; set; }
    }
}
