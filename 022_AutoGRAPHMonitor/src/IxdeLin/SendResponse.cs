/*
 * Result of a send that lists one outcome per target and an optional balance, and inherits Error,
 * which the string constructor sets.
 */
using System.Collections.Generic;
using System.Linq;

namespace IxdeLin
{
	public class SendResponse : CommandExecuteResult
	{
		private SendResponseItem[] items;

		private double? balance;

		public SendResponseItem[] Items
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}

		public double? Balance
		{
			get
			{
				return balance;
			}
			set
			{
				balance = value;
			}
		}

		/// <summary>
		/// Leaves Items, Balance and Error all null.
		/// </summary>
		public SendResponse()
		{
		}

		public SendResponse(IEnumerable<SendResponseItem> items, double? balance)
		{
			// ToArray copies the sequence into a new array; a null items argument throws
			// ArgumentNullException.
			Items = items.ToArray();
			Balance = balance;
		}

		public SendResponse(string msg)
			: base(msg)
		{
		}
	}
}
