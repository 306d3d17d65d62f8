// Part 035: a plug-in's group settings saved with a scheme are taken back when the scheme loads (ModuleClassSettings
// finds the module class by the file the scheme names: stored relative to the program's folder, the .dll as .py).
using System;
using System.Collections.Generic;
using System.IO;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Plugs039
{
	public class PlugInGroupSettingsReloadTests
	{
		[Fact]
		public void TheSavedSkywaveSettingsComeBack()
		{
			string shell = GlobalSettings.shellFolder, modules = GlobalSettings.modulesFolder;
			var type = typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer");
			// as in the program: the plug-ins in the modules folder below the program's folder (its path ends with the separator)
			GlobalSettings.modulesFolder = Path.GetDirectoryName(type.Assembly.Location);
			GlobalSettings.shellFolder = Path.GetDirectoryName(GlobalSettings.modulesFolder) + Path.DirectorySeparatorChar;
			try
			{
				var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
				var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, typeof(GlobalSettings).Assembly);
				var module = new InstalledModule("Skywave", Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type, true), info, null, null, new GlobalSettings());
				var saved = new GrpComSettings { StationID = 1234, Gateway = "http://localhost:5160/" };
				var stored = new CustomStoreModuleClass(new KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>(info, new IAutoGRAPHSettings[] { saved }));

				var loaded = new ModuleClassSettings(new List<ModuleClassInfo> { info }, new[] { module }, SettingsType.CommonSettings, new[] { stored }, typeof(GlobalSettings).Assembly);

				Assert.Same(saved, Assert.Single(loaded.Settings[info]));
			}
			finally
			{
				GlobalSettings.shellFolder = shell;
				GlobalSettings.modulesFolder = modules;
			}
		}
	}
}
