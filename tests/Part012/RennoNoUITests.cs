// Part 012 (the device data loader's UI): the store of loaded common files, the splitting of file
// requests over the loading threads, and the photo loader's log texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoNo.Module;
using RennoNo.UI.Module;
using ServerProtocol;
using ServerProtocol.Universal;
using Xunit;

namespace Tests.Part012
{
	public class RennoNoUITests
	{
		[Fact]
		public void CommonFileStoreSavesALoadedFileInTheUsersFolderAndFindsIt()
		{
			string folder = Path.Combine(Path.GetTempPath(), "uib012_" + Guid.NewGuid().ToString("N"));
			try
			{
				var shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_UserDataFolder"] = a => folder });
				var store = new CommonFileStore2(null) { Shell = shell };
				var file = new CommonFile(@"cards\C_20240101.DDD", new byte[] { 1, 2, 3 });

				Assert.False(store.Exists(file));
				store.Save(file);

				Assert.True(store.Exists(file));
				string saved = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
				Assert.Equal("C_20240101.DDD", Path.GetFileName(saved));
				Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));
			}
			finally
			{
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void DataFileRequestsAreSplitOverTheThreadsOnlyWhenLargerThanABin()
		{
			IList<int> files = Enumerable.Range(1, 25).ToList();

			var chunks = files.SplitIntoChunks(RequestFileType.Defaults, 4, 10);
			Assert.Equal(new[] { 13, 12 }, chunks.Select(c => c.Count()));
			Assert.Equal(files, chunks.SelectMany(c => c));

			Assert.Single(files.SplitIntoChunks(RequestFileType.Route, 4, 10));
			Assert.Single(files.SplitIntoChunks(RequestFileType.Defaults, 4, 30));
		}

		[Fact]
		public void PhotoLoaderLogMessagesGetTheirTextWithTheirCounts()
		{
			var translator = new PhotoLoaderLogMessageTranslator();
			var message = new PhotoListLoadedLogMessageEventArgs(5, 2);

			Assert.True(translator.Translate(message));
			Assert.Equal("Found 5 photos, new 2", message.Message);
			Assert.False(translator.Translate(new RennoNo.Module.Loading.LoadingTask.StartLoadingLogMessageEventArgs("host", RennoNo.Module.LogFileType.Bin)));
		}

		[Fact]
		public void CredentialRequestsAreAnsweredInTurnOnceTheQueueIsSignaled()
		{
			var answered = new System.Collections.Concurrent.BlockingCollection<RequestProcessedEventArgs>();
			var requester = new Answerer();
			var shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Logger"] = a => Fake<GarraTix.ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>>()) });
			using (var queue = new ResourceBundle { Shell = shell })
			{
				queue.RequestProcessed += (s, e) => answered.Add(e);
				queue.Add(requester, "dropped");
				queue.Clear();
				queue.Add(requester, "a");
				queue.Add(requester, "b");
				Assert.False(answered.TryTake(out _, 300));

				queue.IsSignaled = true;
				Assert.True(answered.TryTake(out var first, 5000));
				Assert.True(answered.TryTake(out var second, 5000));
				Assert.Equal(new object[] { "a", "A", "b", "B" }, new[] { first.Request, first.Response, second.Request, second.Response });
				Assert.False(answered.TryTake(out _, 300));
			}
		}

		[Fact]
		public void PathsSheetShowsTheLogFolderInFullAndSavesItRelativeToTheUserData()
		{
			var shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_UserDataFolder"] = a => "/data/user",
				["GetAbsoluteFileName"] = a => Path.Combine((string)a[0], ((string)a[1]).TrimStart('.', '/')),
				["GetRelativeFileName"] = a => ((string)a[1]).StartsWith((string)a[0]) ? "." + ((string)a[1]).Substring(((string)a[0]).Length) : (string)a[1],
			});
			var sheet = new RennoNo.UI.Module.Form.Settings.AdditionalPathsSettingsForm();
			using (var form = new System.Windows.Forms.Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(shell, new RennoNo.Module.Settings.ModIndSettings { LogPath = "./logs" }, GarraTix.ElementType.Module, Guid.Empty);
				var box = sheet.Controls.Find("LogPath", true).Single();
				Assert.Equal("/data/user/logs", box.Text);

				box.Text = "/data/user/other";
				var saved = new RennoNo.Module.Settings.ModIndSettings();
				sheet.SetSettings(shell, saved, GarraTix.ElementType.Module, Guid.Empty);
				Assert.Equal("./other", saved.LogPath);
			}
		}

		[Fact]
		public void AServerGivesOneHostSettingForEachActiveUser()
		{
			var server = new ServerProtocol.Structure.Version4.ServerV4 { Address = new ServerProtocol.Structure.NetServerAddress("tracking.local:2225", 80) };
			server.Users.Add(new ServerProtocol.Structure.User { UserCredentials = new ServerProtocol.Structure.BasicUserCredentials("anna", "pw", true), IsActive = true });
			server.Users.Add(new ServerProtocol.Structure.User { UserCredentials = new ServerProtocol.Structure.BasicUserCredentials("boris", "pw2", true), IsActive = false });

			var setting = ServerExtensions.GetHostSettings(server).Single();

			Assert.Equal(("tracking.local", 2225, "anna", "pw"), (setting.Host, setting.Port, setting.Login, setting.Password));
		}

		[Fact]
		public void ServerListGivesReloadedServersTheUsersKeptForThemAndListsActiveUserServers()
		{
			var list = new ServerSettingsProvider();
			var anna = new ServerProtocol.Structure.User { UserCredentials = new ServerProtocol.Structure.BasicUserCredentials("anna", "pw", true), IsActive = true };
			var v4 = new ServerProtocol.Structure.Version4.ServerV4 { Address = new ServerProtocol.Structure.NetServerAddress("tracking.local:2225", 80), IsActive = true };
			v4.Users.Add(anna);
			list.Add(v4);

			var reloaded = new ServerProtocol.Structure.Version4.ServerV4 { Address = new ServerProtocol.Structure.NetServerAddress("tracking.local:2225", 80), IsActive = true };
			var v3 = new ServerProtocol.Structure.Version3.ServerV3 { Address = new ServerProtocol.Structure.NetServerAddress("old.local:2224", 80), IsActive = true };
			list.LoadServers(new ServerProtocol.Structure.Server[] { reloaded, v3 });

			Assert.Equal(new[] { anna }, reloaded.Users);
			Assert.Equal(new ServerProtocol.Structure.Server[] { reloaded }, list.GetActiveServersWithUsers());
		}

		// The users kept for the servers as SavePwd/LoadPwd store them: packed, encrypted, decrypted and read back
		// (the file's path is made from the Windows user's SID, which Mono does not give).
		[Fact]
		public void UsersKeptForTheServersAreStoredEncryptedAndReadBack()
		{
			var list = new ServerSettingsProvider { ShellProvider = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>()) };
			var v4 = new ServerProtocol.Structure.Version4.ServerV4 { Address = new ServerProtocol.Structure.NetServerAddress("tracking.local:2225", 80), IsActive = true };
			v4.Users.Add(new ServerProtocol.Structure.User { UserCredentials = new ServerProtocol.Structure.BasicUserCredentials("anna", "secret-pw", true), IsActive = true });
			list.Add(v4);
			object Call(string method, object arg = null) =>
				typeof(ServerSettingsProvider).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(list, arg == null ? new object[0] : new[] { arg });

			var encrypted = (byte[])Call("EncryptPasswordSettingsData", Call("CreateEncryptableUserDataObject"));
			Assert.DoesNotContain("secret-pw", System.Text.Encoding.ASCII.GetString(encrypted));
			var read = (Dictionary<string, List<ServerProtocol.Structure.User>>)Call("DeserializePasswordSettingsData", Call("DecryptPasswordSettingsData", encrypted));

			var credentials = (ServerProtocol.Structure.BasicUserCredentials)read["tracking.local:2225"].Single().UserCredentials;
			Assert.Equal(("anna", "secret-pw"), (credentials.Username, credentials.Password));
		}

		[Fact]
		public void ALoadingTaskStartsPausesResumesAndCancelsThroughItsStepsAndSignalsCompletionAgainOnceDone()
		{
			var task = new StepsTask();
			task.StartOrResume();
			task.Pause();
			task.StartOrResume();
			task.Cancel();
			task.Cancel();
			Assert.Equal(RennoNo.UI.Module.Loading.LoadingTask.FileLoadingTaskStatus.Canceled, task.Status);
			Assert.Equal(new[] { "start", "pause", "resume", "cancel running" }, task.Steps);

			var done = new StepsTask();
			done.Finish();
			var signaled = new System.Threading.ManualResetEventSlim();
			done.LoadingCompleted += (s, e) => signaled.Set();
			done.StartOrResume();
			Assert.True(signaled.Wait(5000));
			Assert.Empty(done.Steps);
		}

		private sealed class StepsTask : RennoNo.UI.Module.Loading.LoadingTask.FileLoadingTaskBase
		{
			public readonly List<string> Steps = new List<string>();
			public override string Name { get; set; }
			public override bool WasError => false;
			public void Finish() => Status = RennoNo.UI.Module.Loading.LoadingTask.FileLoadingTaskStatus.Completed;
			protected override void StartReadyToRunTask() => Steps.Add("start");
			protected override void ResumePausedTask() => Steps.Add("resume");
			protected override void CancelRunningOrPausedTask() => Steps.Add("cancel running");
			protected override void CancelReadyTask() => Steps.Add("cancel ready");
			protected override void PauseRunningTask() => Steps.Add("pause");
			protected override RennoNo.Module.Loading.LoadingTask.IFileLoadingTaskSnapshot GetTaskSnapshot() => null;
			public override int[] GetReceivingArray() => new int[0];
		}

		private sealed class Answerer : IRequester
		{
			public object Request(object request) => ((string)request).ToUpperInvariant();
		}
	}
}
