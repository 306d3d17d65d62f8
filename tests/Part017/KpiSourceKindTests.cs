using System;
using System.IO;
using System.Linq;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using Tests.Part036.DeviceProviders;

namespace Tests.Part017
{
	/// <summary>
	/// 017's run asks the trips selector for the device's sources of the kind SourceType.Original in the data base; the data
	/// base gives the downloaded days as the program's storage (036 LocalDiskStorage) names them, Raw, and the report keeps
	/// only the sources of the kind asked (035 GetOrderedSourcesAndRoutesInfo): Original was a kind of its own, so the run
	/// found no file (No_Track) and no bar was totalled.
	/// </summary>
	public class KpiSourceKindTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "kpi_" + Guid.NewGuid().ToString("N"));

		public void Dispose() => Directory.Delete(root, true);

		[Fact]
		public void TheDownloadedDays_AreOfTheKindTheRunAsks()
		{
			OnlineProviderTests.WriteDay(root, 1001, OnlineProviderTests.Day1, 3);
			var (shell, devices) = OnlineProviderTests.Shell(root, 1001);
			var container = GlobalSettings.Container ?? (GlobalSettings.Container = new Container());
			container.RegisterInstance<IStorage>(new ZennoDor.UI.Storage.LocalDiskStorage(NLog.LogManager.GetLogger("test"), null, null, null, 0, root), IfAlreadyRegistered.Replace);
			IDeviceDataBase dataBase = new ZennoDor.Modules.DeviceDataBase.DeviceDataBase();
			dataBase.SetDataFolder(root);

			var sources = dataBase.GetSourcesInfo(shell, devices.Keys.ToArray())[devices.Keys.Single()];

			Assert.Equal(new[] { "0001001-240314.bin" }, sources.Where(s => s.sourceType == SourceType.Original).Select(s => s.fileName));
		}
	}
}
