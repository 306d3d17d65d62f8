// A scheme's plug-in is found again when the scheme is loaded: the scheme keeps the module's file as 035's ModuleClassInfo
// names it (the .dll as .py), the modules folder holds the .dll; the load finds it, a missing file skips it, and the group
// settings saved with the scheme are taken back (ModuleClassSettings finds the module class by the file the scheme names,
// stored relative to the program's folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part035.Host
{
	public class PlugInReloadTests
	{
		// as in the program: the plug-ins in the modules folder below the program's folder (given with or without the
		// separator at its end)
		private static void InTheModulesFolder(Assembly plugIn, string shellFolderEnd, Action test)
		{
			string shell = GlobalSettings.shellFolder, modules = GlobalSettings.modulesFolder;
			GlobalSettings.modulesFolder = Path.GetDirectoryName(plugIn.Location);
			GlobalSettings.shellFolder = Path.GetDirectoryName(GlobalSettings.modulesFolder) + shellFolderEnd;
			try
			{
				test();
			}
			finally
			{
				GlobalSettings.shellFolder = shell;
				GlobalSettings.modulesFolder = modules;
			}
		}

		[Fact]
		public void APlugInStoredInTheSchemeIsFoundInTheModulesFolder()
		{
			var type = typeof(AutoGRAPHSkywave.PropertyCard);
			InTheModulesFolder(type.Assembly, "", () =>
			{
				var info = new ModuleClassInfo(type.GetCustomAttribute<ModuleInfoAttribute>(), ModuleType.Normal, type,
					type.Assembly, typeof(GlobalSettings).Assembly);
				var settings = (GlobalSettings)FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettings));
				settings.installedModules = new List<InstalledModule>();
				var constructor = FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor));
				bool Skipped(string file) => (bool)typeof(GlobalSettingsConstructor).GetMethod("moduleIsUnnecessary", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(constructor, new object[] { settings, new CustomStoreModule { ModuleName = "Skywave", FileName = file }, info });

				Assert.EndsWith(".py", info.FileName);
				Assert.False(Skipped(info.FileName));
				Assert.True(Skipped(Path.Combine(Path.GetDirectoryName(info.FileName), "AutoGRAPH_999_Missing.py")));
			});
		}

		[Fact]
		public void TheSavedSkywaveSettingsComeBack()
		{
			var type = typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer");
			InTheModulesFolder(type.Assembly, Path.DirectorySeparatorChar.ToString(), () =>
			{
				var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
				var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, typeof(GlobalSettings).Assembly);
				var module = new InstalledModule("Skywave", Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type, true), info, null, null, new GlobalSettings());
				var saved = new GrpComSettings { StationID = 1234, Gateway = "http://localhost:5160/" };
				var stored = new CustomStoreModuleClass(new KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>(info, new IAutoGRAPHSettings[] { saved }));

				var loaded = new ModuleClassSettings(new List<ModuleClassInfo> { info }, new[] { module }, SettingsType.CommonSettings, new[] { stored }, typeof(GlobalSettings).Assembly);

				Assert.Same(saved, Assert.Single(loaded.Settings[info]));
			});
		}
	}
}
