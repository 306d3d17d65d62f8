/*
 * Holds a name and a list of groups as read from JSON by Json.NET.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerProtocol.Structure.Version5
{
	internal class MivotixGroupsResponse : IMivotixName
	{
		public string Name { get; set; }
		/// <summary>
		/// Binds to the JSON key "groups".
		/// </summary>
		[JsonProperty("groups")]
		public List<MivotixObjectInherited> Groups { get; set; }
	}
}
