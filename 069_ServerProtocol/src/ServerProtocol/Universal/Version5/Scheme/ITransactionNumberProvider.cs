/*
 * Carries a transaction Guid under key transaction, converted by ServerClient.GuidStringConverter.
 */
using System;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.Scheme
{
	public interface ITransactionNumberProvider
	{
		[JsonProperty("transaction"), JsonConverter(typeof(ServerClient.GuidStringConverter))]
		Guid Transaction { get; set; }
	}
}
