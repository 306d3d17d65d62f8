/*
 * Request body for adding a scheme inside an open transaction. SchemeTransaction.AddScheme fills
 * it with the transaction id, scheme id, header, parent name and key-revision flag. Null strings
 * and a false flag are left out of the JSON.
 */
using System;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
	using Newtonsoft.Json;

	class AddSchemeRequest : SchemeRequest, ITransactionNumberProvider
	{
		private Guid uegTran;

		private string header;

		private string parent;

		private bool isKeyRevision;

		public AddSchemeRequest()
		{
		}

		public Guid Transaction
		{
			get { return uegTran; }
			set { uegTran = value; }
		}

		[JsonProperty("header", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Header
		{
			get { return header; }
			set { header = value; }
		}

		/// <summary>
		/// Exposed as Organization but sent as parent_object_name.
		/// </summary>
		[JsonProperty("parent_object_name", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Organization
		{
			get { return parent; }
			set { parent = value; }
		}

		[JsonProperty("is_key_revision", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public bool IsKeyRevision
		{
			get { return isKeyRevision; }
			set { isKeyRevision = value; }
		}
	}
}
