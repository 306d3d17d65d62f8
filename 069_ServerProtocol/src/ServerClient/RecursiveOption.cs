/*
 * Request body that adds a recursive flag to an object's identity.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerClient
{
    class RecursiveOption : MivotixObject
	{
        private bool recursive;

        public RecursiveOption(IMivotixObject baseObj, bool recursive)
            : base(baseObj)
        {
            // DefaultValueHandling.Ignore leaves a false value out of the JSON, so only true is
            // sent.
            this.Recursive = recursive;
        }

        [JsonProperty(PropertyName = "recursive", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Recursive
        {
            get { return this.recursive; }
            set { this.recursive = value; }
        }
    }
}
