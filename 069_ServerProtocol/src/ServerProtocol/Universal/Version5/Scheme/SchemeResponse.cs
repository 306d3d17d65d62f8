/*
 * Scheme-level reply carrying the scheme id and an access result. The transaction variant adds the
 * transaction Guid, and AddScheme reads its result from that variant.
 */
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
	using System;
	using Newtonsoft.Json;

	public class SchemeResponse : ISchemeResponse, IUniqueObject, ISchemeResult
	{
		private Guid uegId;
		private SchemeAccessResult result;

		public SchemeResponse()
		{
		}

		public Guid Id
		{
			get { return uegId; }
			set { uegId = value;  }
		}

		public SchemeAccessResult Result
		{
			get { return result; }
			set { result = value; }
		}
	}

	public class SchemeTransactionResponse : SchemeResponse, ITransactionNumberProvider
	{
		private Guid uegTran;

		public SchemeTransactionResponse()
		{
		}

		public Guid Transaction
		{
			get { return uegTran; }
			set { uegTran = value; }
		}
	}
}
