// Part 036: a scheme's plug-in is found again when the scheme is loaded: the scheme keeps the module's file as 035's
// ModuleClassInfo names it, the modules folder holds the .dll.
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
				var stored = new ModuleClassInfo(type.GetCustomAttribute<ModuleInfoAttribute>(), ModuleType.Normal, type,
					type.Assembly, typeof(GlobalSettings).Assembly).FileName;
				var constructor = FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor));
				var args = new object[] { stored, new CustomStoreModule { ModuleName = "Skywave" }, null, null };

				var missing = (bool)typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor)
					.GetMethod("FileModuleNotExist", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(constructor, args);

				Assert.False(missing);
				Assert.Equal(type.Assembly.Location, ((Assembly)args[2]).Location);
			}
			finally
			{
				GlobalSettings.shellFolder = shell;
				GlobalSettings.modulesFolder = modules;
			}
		}
	}
}
