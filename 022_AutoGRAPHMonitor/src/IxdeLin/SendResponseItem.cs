/*
 * Outcome for one target: the success constructor records an ID, the target and a price, and the
 * error constructor records the target and an error message.
 */
using System;

namespace IxdeLin
{
	public class SendResponseItem
	{
		private string id;

		private string error;

		private string target;

		private double price;

		private bool isCompleted;

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}

		public string Target
		{
			get
			{
				return target;
			}
			set
			{
				target = value;
			}
		}

		public double Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		public bool IsCompleted
		{
			get
			{
				return isCompleted;
			}
			set
			{
				isCompleted = value;
			}
		}

		public SendResponseItem()
		{
		}

		public SendResponseItem(string target, Guid id, double messagePrice)
		{
			// The Guid is stored in its default text form, 32 hex digits with hyphens, so ID stays
			// a string.
			ID = id.ToString();
			Target = target;
			Price = messagePrice;
		}

		/// <summary>
		/// Leaves ID null, Price at 0 and IsCompleted false; no constructor sets IsCompleted.
		/// </summary>
		public SendResponseItem(string target, string msg)
		{
			Target = target;
			Error = msg;
		}
	}
}
