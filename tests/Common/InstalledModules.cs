// A plug-in installed as the host installs one from its module list: its ModuleInfo attribute read, the module put in the
// global settings it is given.
using System;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Common
{
	internal static class InstalledModules
	{
		public static InstalledModule Install(IAutoGRAPHModule module, GlobalSettings settings)
		{
			var type = module.GetType();
			var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
			var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
			return new InstalledModule(type.Name, Guid.NewGuid(), module, info, null, null, settings);
		}
	}
}
