/*
 * Lists the channels a message can be sent through; System is imported for the Obsolete flag on
 * two members.
 */
using System;

namespace IxdeLin
{
	public enum ChannelType
	{
		Test,
		Telegram,
		SMTP,
		SMS,
		[Obsolete]
		ICQ,
		Skype,
		[Obsolete]
		Facebook,
		WebChat,
		Jabber,
		Viber,
		Whatsapp,
		TextToSpeech,
		ViberBot
	}
}
