/*
 * Two requests on one object. SetAttributesRequest sends attribute entries under attributes, and
 * RemoveAttributesRequest sends a list of names under names. Both store the caller's list rather
 * than a copy.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5
{
    class SetAttributesRequest : MivotixObject
    {
        [JsonProperty(PropertyName = "attributes")]
        public List<ObjectAttributeBase> Attributes { get; set; }

        public SetAttributesRequest(IMivotixObject mivotixObject, List<ObjectAttributeBase> attributes) : base(mivotixObject)
        {
            Attributes = attributes;
        }
    }

    class RemoveAttributesRequest : MivotixObject
    {
        [JsonProperty(PropertyName = "names")]
        public List<string> Attributes { get; set; }

        public RemoveAttributesRequest(IMivotixObject mivotixObject, List<string> attributes) : base(mivotixObject)
        {
            Attributes = attributes;
        }
    }
}
