/*
 * Object identity plus a list of attributes serialised under "attributes"; it can be built from an
 * existing object or from a name and a type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerClient
{
    class MivotixObjectWithAttributes : MivotixObject
    {
        private List<ObjectAttribute> attributes;

        /// <summary>
        /// Copies only Name and Type from the base object; the attributes start null.
        /// </summary>
        public MivotixObjectWithAttributes(IMivotixObject baseObj)
            : this(baseObj.Name, baseObj.Type)
        {
        }

        public MivotixObjectWithAttributes(string name, ObjectType type)
            : base(name, type)
        {
        }

        [JsonProperty(PropertyName = "attributes")]
        public List<ObjectAttribute> Attributes
        {
            get { return this.attributes; }
            set { this.attributes = value; }
        }
    }
}
