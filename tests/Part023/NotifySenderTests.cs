// Part 023: the monitor's notification senders: a gateway token picks the gateway sender, else mail goes by SMTP;
// an SMTP sender refuses what it cannot send (another channel, a custom server without a host, no target) without
// reaching a server.
using System;
using System.Collections.Generic;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using ChannelType = IxdeLin.ChannelType;
using Xunit;

namespace Tests.Part023
{
	public class NotifySenderTests
	{
		private static readonly GarraTix.IZennoDor Shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
		{
			["get_Logger"] = a => Fake<GarraTix.ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>>()),
		});

		private static AutoGRAPHMonitor.UI.NotifyItem Item(ChannelType channel, params string[] targets) =>
			new AutoGRAPHMonitor.UI.NotifyItem(channel, targets, new PreparedMessage("Speed", "Over the limit"));

		[Fact]
		public void SmtpRefusesWhatItCannotSendAndATokenPicksTheGateway()
		{
			var custom = new ModIndSettings { SMTPUseCustomServer = true, SMTPHost = "localhost", SMTPPort = 2525, SMTPLogin = "monitor", SMTPPassword = "secret" };
			SenderViaBase smtp = SenderViaBase.GetSenderBySettings(Shell, custom);

			Assert.Equal("SmtpSender", smtp.GetType().Name);
			Assert.Equal("INVALID_CLIENT", smtp.Send(Item(ChannelType.SMS, "+70000000000")).Result);
			Assert.Equal("BAD_TARGET", smtp.Send(Item(ChannelType.SMTP)).Result);

			var noHost = new ModIndSettings { SMTPUseCustomServer = true, SMTPPort = 2525 };
			Assert.Equal("INVALID_CLIENT", SenderViaBase.GetSenderBySettings(Shell, noHost).Send(Item(ChannelType.SMTP, "a@b.example")).Result);

			var gate = new ModIndSettings { GateToken = "token", SMTPUseCustomServer = true, SMTPHost = "localhost", SMTPPort = 2525, SMTPLogin = "monitor", SMTPPassword = "secret" };
			Assert.Equal("MessageGateSender", SenderViaBase.GetSenderBySettings(Shell, gate).GetType().Name);
		}
	}
}
