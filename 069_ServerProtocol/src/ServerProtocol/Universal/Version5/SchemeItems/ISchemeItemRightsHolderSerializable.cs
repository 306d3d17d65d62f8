/*
 * Adds a rights holder's UserRight list, serialized under the JSON key rights.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
	public interface ISchemeItemRightsHolderSerializable : ISchemeItemRightsHolder
	{
		[JsonProperty("rights")]
		List<UserRight> Rights { get; set; }
	}
}
