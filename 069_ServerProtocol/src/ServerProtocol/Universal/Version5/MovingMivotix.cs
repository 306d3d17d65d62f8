/*
 * A request that identifies an object and names its new owner under object_new_owner.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5
{
    class MovingMivotix : MivotixObject
    {
        [JsonProperty(PropertyName = "object_new_owner")]
        public string Owner { get; set; }

        public MovingMivotix(IMivotixObject mivotixObject, string owner) : base(mivotixObject)
        {
            Owner = owner;
        }
    }
}
