/*
 * Result holding one GetMessageItem; its constructor starts Error as an empty string, not null.
 */
namespace IxdeLin
{
	public class GetMessageResponse : CommandExecuteResult
	{
		private GetMessageItem item;

		public GetMessageResponse()
			: base("")
		{
		}

		public GetMessageItem Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}
	}
}
