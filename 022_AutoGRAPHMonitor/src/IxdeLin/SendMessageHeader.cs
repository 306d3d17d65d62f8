/*
 * Name/value pair for an extra header on an outgoing message, plus constants that give the names
 * of the custom X- headers.
 */
namespace IxdeLin
{
	public class SendMessageHeader
	{
		/// <summary>
		/// These are const, so their strings are compiled into any code that uses them, and that
		/// code must be rebuilt if one changes.
		/// </summary>
		public const string HDR_ORG_UID = "X-Schema-ID";
		public const string HDR_SW = "X-Software";
		public const string HDR_SW_VERSION = "X-Software-Version";
		public const string HDR_ORG_ID = "X-Schema-Org-ID";
		public const string HDR_ORG_NAME = "X-Schema-Org-Name";
		public const string HDR_SYSTEM_ID = "X-System-ID";

		private string name;

		private string value;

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

		public string Value
		{
			get
			{
				// The getter and setter need this. because the setter's implicit value parameter
				// has the same name as the field.
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public SendMessageHeader()
		{
		}

		public SendMessageHeader(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}
}
