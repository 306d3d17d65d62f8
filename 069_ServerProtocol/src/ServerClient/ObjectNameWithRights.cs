/*
 * Object name carried together with the list of rights inherited on it, serialized under the JSON
 * key "rights".
 */
using ServerProtocol.Structure;

namespace ServerClient
{
	using System.Collections.Generic;
	using ServerProtocol.Universal;
	using Newtonsoft.Json;

	class ObjectNameWithRights : MivotixNameBase
	{
		private List<InheritedUserRight> userRights;

		public ObjectNameWithRights()
		{
		}

		[JsonProperty(PropertyName = "rights")]
		public List<InheritedUserRight> UserRights
		{
			get { return userRights; }
			set { userRights = value; }
		}
	}
}
