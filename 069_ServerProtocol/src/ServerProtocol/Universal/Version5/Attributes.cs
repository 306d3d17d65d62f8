/*
 * Defines the JSON shapes for reading an object's attributes. AttributesRequest names the object,
 * can ask for values and can limit the attribute names. The response lists attribute entries, and
 * GetAttributes turns each entry into an ObjectAttribute.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.Version5
{
    class AttributesRequest : MivotixObject
    {
        /// <summary>
        /// DefaultValueHandling.Ignore drops get_with_values from the JSON while it is false, so
        /// the key is sent only when it is true.
        /// </summary>
        [JsonProperty(PropertyName = "get_with_values", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool WithValues { get; set; } = false;

        /// <summary>
        /// While this stays null, names is left out of the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "names", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Attributes { get; set; } = null;

        public AttributesRequest(IMivotixObject obj) : this(obj.Name, obj.Type)
        {
        }

        public AttributesRequest(string name, ObjectType type) : base(name, type)
        {
        }
    }

    class AttributesResponse : MivotixNameBase
    {
        [JsonProperty(PropertyName = "attributes")]
        public List<AttributeResponse> Attributes { get; set; }

        public IEnumerable<ObjectAttribute> GetAttributes()
        {
            // Enumerable.Select throws ArgumentNullException at once when Attributes is null;
            // otherwise each entry is converted lazily as the result is enumerated.
            return from attrResponse in Attributes select attrResponse.GetAttribute();
        }
    }

    class AttributeResponse : InheritedObjectBase
    {
        [JsonProperty(PropertyName = "attribute_name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "attribute_value")]
        public string Value { get; set; }

        public ObjectAttribute GetAttribute()
        {
            // The inherited Parent value is carried over along with the name and the value.
            return new ObjectAttribute() { Name = Name, Value = Value, Parent = Parent };
        }
    }
}
