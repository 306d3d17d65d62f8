/*
 * Result holding an array of GetMessageItem; Error starts empty and Items stays null until
 * assigned.
 */
namespace IxdeLin
{
	public class GetMessagesResponse : CommandExecuteResult
	{
		private GetMessageItem[] items;

		public GetMessagesResponse()
			: base("")
		{
		}

		public GetMessageItem[] Items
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
	}
}
