// Part 031: a scheduled task without mail settings of its own mails its reports through the program's mail account, which
// the program's settings give (ReportsMail*: here a mail server on this machine, tests/App.config).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Part031
{
	public class ScheduledTaskMailTests
	{
		/// <summary>Takes one mail session on the port of the settings and gives back the client's greeting; it offers no
		/// secure connection, so the client, which asks for one, goes no further.</summary>
		private static async Task<string> Greeting(TcpListener listener)
		{
			using (var client = await listener.AcceptTcpClientAsync())
			using (var stream = client.GetStream())
			using (var reader = new StreamReader(stream, Encoding.ASCII))
			using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
			{
				await writer.WriteLineAsync("220 localhost");
				string line = await reader.ReadLineAsync();
				await writer.WriteLineAsync("250 localhost");
				await reader.ReadLineAsync();
				await writer.WriteLineAsync("454 TLS not available");
				return line;
			}
		}

		[Fact]
		public void ATaskWithoutItsOwnMailSettingsMailsThroughTheAccountOfTheSettings()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(folder, "Logs"));
			var listener = new TcpListener(IPAddress.Loopback, 47324);
			listener.Start();
			try
			{
				var greeting = Greeting(listener);
				var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
				{
					["get_Logger"] = a => Fake<GarraTix.ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>>()),
					["get_UserDataFolder"] = a => folder,
					["get_SchemeFileName"] = a => "Farm",
				});
				var task = new AutoGraphReports.UI.SheduleTask(shell, new AutoGraphReports.SheduleTask { TaskName = "Daily", ExportDirectory = folder, EmailList = new[] { "fleet@localhost" } })
				{
					NextSheduledTime = DateTime.Now,
				};

				typeof(AutoGraphReports.UI.SheduleTask).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(task, null);

				Assert.True(greeting.Wait(TimeSpan.FromSeconds(20)));
				Assert.StartsWith("EHLO", greeting.Result);
			}
			finally
			{
				listener.Stop();
				Directory.Delete(folder, true);
			}
		}
	}
}
