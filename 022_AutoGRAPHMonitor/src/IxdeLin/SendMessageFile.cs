/*
 * Describes a file attached to an outgoing message as a name, a content string and a MIME type;
 * nothing here checks or encodes these values.
 */
namespace IxdeLin
{
	public class SendMessageFile
	{
		private string name;

		private string content;

		private string mimeType;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}

		public string MimeType
		{
			get
			{
				return mimeType;
			}
			set
			{
				mimeType = value;
			}
		}
	}
}
