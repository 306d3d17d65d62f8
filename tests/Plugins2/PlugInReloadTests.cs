// Part 035/036: a scheme's plug-in is found again when the scheme is loaded: the scheme keeps the module's file as 035's
// ModuleClassInfo names it (the .dll as .py), the modules folder holds the .dll; the load finds it, a missing file skips it.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Plugins2
{
	public class PlugInReloadTests
	{
		[Fact]
		public void APlugInStoredInTheSchemeIsFoundInTheModulesFolder()
		{
			string shell = GlobalSettings.shellFolder, modules = GlobalSettings.modulesFolder;
			var type = typeof(AutoGRAPHSkywave.PropertyCard);
			// as in the program: the plug-ins in the modules folder below the program's folder
			GlobalSettings.modulesFolder = Path.GetDirectoryName(type.Assembly.Location);
			GlobalSettings.shellFolder = Path.GetDirectoryName(GlobalSettings.modulesFolder);
			try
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
			}
			finally
			{
				GlobalSettings.shellFolder = shell;
				GlobalSettings.modulesFolder = modules;
			}
		}
	}
}
