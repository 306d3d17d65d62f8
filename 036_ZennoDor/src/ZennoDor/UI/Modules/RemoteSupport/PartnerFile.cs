using System.Collections.Generic;

namespace ZennoDor.UI.Modules.RemoteSupport
{
	/// <summary>
	/// The partner's support card (partner.json), as RemoteSupportPanel reads it: name, logo, addresses,
	/// working times, contacts by kind and any further fields under their own titles.
	/// </summary>
	public class PartnerFile
	{
		public string Name { get; set; }

		public string LogoUrl { get; set; }

		public string[] Addresses { get; set; } = new string[0];

		public string[] Worktimes { get; set; } = new string[0];

		public Dictionary<PartnerContactKind, string[]> Contacts { get; set; } = new Dictionary<PartnerContactKind, string[]>();

		public Dictionary<string, string[]> CustomFields { get; set; } = new Dictionary<string, string[]>();
	}

	public enum PartnerContactKind
	{
		Email,
		Phone,
		Fax,
		Skype,
		Telegram,
		WhatsApp,
		Site,
		Vk,
		Ok,
		Twitter,
		Youtube
	}
}
