/*
 * Holds a group's name and its member list as read from JSON by Json.NET.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal;
using System.Collections.Generic;

namespace ServerProtocol.Structure.Version5
{
	internal class MivotixGroupMembersResponse : IMivotixName
	{
		public string Name { get; set; }
		/// <summary>
		/// The JSON key is "members"; Name carries no attribute, so it binds by its own name.
		/// </summary>
		[JsonProperty("members")]
		public List<MivotixObjectInherited> GroupMembers { get; set; }
	}
}
