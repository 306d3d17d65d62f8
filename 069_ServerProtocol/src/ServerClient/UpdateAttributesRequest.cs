/*
 * Holds an object's attributes as name/value pairs, each an inherited object. It converts them
 * into ObjectAttribute instances that keep the name, value and parent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;
using System.Linq;

namespace ServerClient
{
    class AttributeCollectionObject : MivotixObject
    {
        /// <summary>
        /// Null until set; GetAttributes handles that case.
        /// </summary>
        private List<NameValueAttribute> attributes;

        public AttributeCollectionObject()
        {
        }

        [JsonProperty(PropertyName = "attributes")]
        public List<NameValueAttribute> Attributes
        {
            get { return this.attributes; }
            set { this.attributes = value; }
        }

        /// <summary>
        /// The attributes as the client holds them, each with the object it is inherited from.
        /// </summary>
        public IEnumerable<ObjectAttribute> GetAttributes()
        {
            // A null list yields an empty sequence. The Select is deferred, so each enumeration
            // builds new ObjectAttribute instances from the current list.
            return (this.attributes ?? new List<NameValueAttribute>())
                .Select(a => new ObjectAttribute { Name = a.Name, Value = a.Value, Parent = a.Parent });
        }
    }

    /// <summary>
    /// Attribute entry read from "attribute_name" and "attribute_value"; the parent it passes on
    /// comes from InheritedObjectBase.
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
