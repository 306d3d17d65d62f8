/*
 * Gives scheme objects a Guid id under key guid, converted by ServerClient.GuidStringConverter.
 */
using System;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
	public interface IUniqueObject
	{
		[JsonProperty("guid"), JsonConverter(typeof(ServerClient.GuidStringConverter))]
		Guid Id { get; set; }
	}
}
