/*
 * Holds the data for a test message: the send and reply command names, the request's subject,
 * body, target and numeric channel, and a reply carrying only an error text.
 */
using System.ServiceModel;
using System.Dynamic;
using Newtonsoft.Json.Linq;
using TK = BrariNo;

namespace MapK.Models
{
	public class TestMessageModel
	{
		public static readonly string COMMAND_SEND = "SEND_TEST_MESSAGE";
		public static readonly string COMMAND_REPLY = "TEXT_MESSAGE_SENDING_REPORT";

		public string Subject { get; set; }
		public string Body { get; set; }
		public string Target { get; set; }
		public int Channel { get; set; }
	}

	public class TestMessageReply
	{
		public string Error { get; set; }
	}
}
