/*
 * Holds the fields shared by outgoing messages: a channel, one target string, subject and body,
 * attached files, extra headers and two flags. Each property is a plain get/set with no checks, so
 * the arrays may be null. An unset Channel is Test, because Test is the enum's first member and
 * has the value 0.
 */
namespace IxdeLin
{
	public class SendMessageItemBase
	{
		private ChannelType channel;

		private string target;

		private string subject;

		private string message;

		private bool attachAsLink;

		private SendMessageHeader[] additionalHeaders;

		private SendMessageFile[] files;

		private bool wait;

		public ChannelType Channel
		{
			get
			{
				return channel;
			}
			set
			{
				channel = value;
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

		public string Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		public bool AttachAsLink
		{
			get
			{
				return attachAsLink;
			}
			set
			{
				attachAsLink = value;
			}
		}

		public SendMessageHeader[] AdditionalHeaders
		{
			get
			{
				return additionalHeaders;
			}
			set
			{
				additionalHeaders = value;
			}
		}

		public SendMessageFile[] Files
		{
			get
			{
				return files;
			}
			set
			{
				files = value;
			}
		}

		public bool Wait
		{
			get
			{
				return wait;
			}
			set
			{
				wait = value;
			}
		}
	}
}
