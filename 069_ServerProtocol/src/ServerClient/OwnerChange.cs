/*
 * Request body that names a new owner for an object, sent under the JSON key "object_new_owner".
 */
using Newtonsoft.Json;

namespace ServerClient
{
	using ServerProtocol.Structure;
	
	class OwnerChange : MivotixObject
	{
	    private string owner;

        public OwnerChange(IMivotixObject baseObj, string owner)
			: base(baseObj)
		{
            this.Owner = owner;
		}

        [JsonProperty(PropertyName = "object_new_owner")]
        public string Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}
	}
}
