/*
 * Outgoing message that adds an ID and a sender string to everything it inherits from
 * SendMessageItemBase.
 */
namespace IxdeLin
{
	public class SendMessageItem : SendMessageItemBase
	{
		private string id;

		private string from;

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

		public string From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}
	}
}
