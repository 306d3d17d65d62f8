// Part 036 (the options window, Ctrl+O): a module's pages are asked as the node's kind (IndividualSettings for a
// module's own settings) at the window's element type (Detectors), and a change made there is announced to the
// module under that kind; the data base module answers and follows both.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using Xunit;
using DataBaseModule = ZennoDor.UI.Modules.DeviceDataBase.DeviceDataBase;
using ModIndSettings = ZennoDor.Modules.DeviceDataBase.ModIndSettings;

namespace Tests.Part036.Modules
{
	public class DataBaseOptionsTests
	{
		[Fact]
		public void The_options_window_gets_the_data_bases_folder_and_file_pages()
		{
			var module = new DataBaseModule();

			var pages = module.GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Detectors, default, null, null, null, null);

			Assert.Equal(new[] { "DeviceDataBaseModIndOptDataSheet", "DeviceDataBaseModIndOptPhotoSheet", "DeviceDataBaseModIndOptSheet" },
				pages.Select(page => page.GetType().Name));
			foreach (var page in pages)
				page.Dispose();
		}

		[Fact]
		public void A_data_folder_changed_in_the_options_window_is_watched_and_the_sources_read_again()
		{
			var root = Path.Combine(Path.GetTempPath(), "options61_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			try
			{
				var before = new ModIndSettings();
				var after = new ModIndSettings { dataFolder = "Data61" };
				var changes = new List<SourceChangeType>();
				var dataBase = Fake<GarraTix.UI.ModuleProviders.IDeviceDataBaseProvider>.Create(new Dictionary<string, Func<object[], object>>
				{
					["InvalidSources"] = args => { changes.Add((SourceChangeType)args[0]); return null; },
				});
				var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
				{
					["GetMySettings"] = _ => new IAutoGRAPHSettings[] { after },
					["get_UserDataFolder"] = _ => root,
					["GetAbsoluteFileName"] = args => Path.Combine((string)args[0], (string)args[1]),
					["get_DeviceDataBase"] = _ => dataBase,
				});
				var previous = new PrevSettingsDelegates { getMyPrevSettings = (type, element, guid, inherit) => new IAutoGRAPHSettings[] { before } };

				new DataBaseModule().FireChanges(shell, SettingsType.IndividualSettings, ElementType.Detectors, previous, Guid.Empty);

				Assert.True(Directory.Exists(Path.Combine(root, "Data61"))); // the watch is started on the new folder (made when missing)
				Assert.Equal(SourceChangeType.ExternalChange, Assert.Single(changes));
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}
	}
}
