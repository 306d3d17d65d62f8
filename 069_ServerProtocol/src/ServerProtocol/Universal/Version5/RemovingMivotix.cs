/*
 * A removal request for an object; the recursive flag is sent only when true, because the false
 * default is omitted.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5
{    
    class RemovingMivotix : MivotixObject
    {
        [JsonProperty(PropertyName = "recursive", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Recursive { get; set; }

        public RemovingMivotix(IMivotixObject mivotixObject, bool recursive)
            : base(mivotixObject)
        {
            Recursive = recursive;
        }
    }
}
