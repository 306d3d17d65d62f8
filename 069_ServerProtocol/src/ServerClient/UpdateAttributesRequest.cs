using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerClient
{
    /// <summary>
    /// Object whose attributes are sent as name/value pairs under "attributes".
    /// </summary>
    class AttributeCollectionObject : MivotixObject
    {
        private List<NameValueAttribute> attributes;

        /// <summary>
        /// Attributes stay null until they are set, and are then serialized as null.
        /// </summary>
        public AttributeCollectionObject()
        {
        }

        [JsonProperty(PropertyName = "attributes")]
        public List<NameValueAttribute> Attributes
        {
            get { return this.attributes; }
            set { this.attributes = value; }
        }
    }

    /// <summary>
    /// One pair, serialized as "attribute_name" and "attribute_value".
    /// </summary>
    class NameValueAttribute : InheritedObjectBase
    {
        private string name;
        private string value;

        [JsonProperty(PropertyName = "attribute_name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [JsonProperty(PropertyName = "attribute_value")]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
