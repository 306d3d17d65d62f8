/*
 * Request body attaching a list of attribute definitions, under "attributes", to an object
 * identity taken from a base object.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerClient
{
    class ObjectAttributesRequest : MivotixObject
    {
        private List<ObjectAttributeBase> attributes;

        public ObjectAttributesRequest(IMivotixObject baseObj, List<ObjectAttributeBase> attributes)
            : base(baseObj)
        {
            // Stored by reference; a null list stays null.
            this.Attributes = attributes;
        }

        [JsonProperty(PropertyName = "attributes")]
        public List<ObjectAttributeBase> Attributes
        {
            get { return this.attributes; }
            set { this.attributes = value; }
        }
    }
}
