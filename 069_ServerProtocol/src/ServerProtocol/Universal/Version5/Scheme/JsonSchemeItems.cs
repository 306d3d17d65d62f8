/*
 * Holds the version 5 transaction commit and rollback payloads: the request carries the
 * transaction id, and the response reuses that id and adds a scheme access result.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

namespace ServerProtocol.Universal.Version5.Scheme
{
	internal class TransactionCommitRollBackRequest 
		: IUniqueObject
	{
		/// <summary>
		/// With DefaultValueHandling.Ignore, Guid.Empty is left out of the JSON entirely; any other
		/// id is written through GuidStringConverter.
		/// </summary>
		[JsonProperty("transaction", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[JsonConverter(typeof(ServerClient.GuidStringConverter))]
		public Guid Id { get; set; }
	}

	internal class TransactionCommitRollbackResponse
		: TransactionCommitRollBackRequest, ISchemeResponse, ISchemeResult
	{
		public SchemeAccessResult Result { get; set; }
	}
}
