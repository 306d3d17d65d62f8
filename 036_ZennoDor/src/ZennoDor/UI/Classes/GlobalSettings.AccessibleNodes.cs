using System.Linq;
using GarraTix;

namespace ZennoDor.UI.Classes
{
	public partial class GlobalSettings
	{
		/// <summary>
		/// The device tree a module may see (ShellProvider.GetAccessibleDeviceNodes): 037's GlobalSettings.GetModuleElements,
		/// its obfuscated <c>uua</c> being 036's ElementNodeExtenders.BuildAccessibleTree; the module kinds by the core
		/// interfaces, as the rest of this class tests them. (037's first test, no tree for ElementType.GPSUnit, is left out:
		/// 001's ElementType has no such value.)
		/// </summary>
		internal GroupOrElementInfo[] GetAccessibleDeviceNodes(GarraTix.IZennoDor shell, ZennoDor.InstalledModule module, ElementType elementType)
		{
			System.Type type = module.ModuleInfo.Type;
			InstalledModule serial = (InstalledModule)serialNumberSelectorModule;
			if (typeof(GarraTix.IDeviceDataBase).IsAssignableFrom(type))
				return Devices.Nodes.BuildAccessibleTree(serial, (InstalledModule)module);
			if (typeof(GarraTix.IDeviceProvider).IsAssignableFrom(type))
				return InCrossWorking(() => Devices.Nodes.BuildAccessibleTree(serial, (InstalledModule)module.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase))));
			if (typeof(GarraTix.IDeviceDataHandler).IsAssignableFrom(type))
				return InCrossWorking(() => Devices.Nodes.BuildFilteredTree(serial, (InstalledModule)module));
			if (typeof(GarraTix.IDeviceSelector).IsAssignableFrom(type))
				return InCrossWorking(() => Devices.Nodes.BuildFilteredTree(serial, (InstalledModule)module.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler))));
			if (typeof(GarraTix.IViewer).IsAssignableFrom(type))
			{
				return InCrossWorking(() => Devices.Nodes.BuildFilteredTree(serial,
					(InstalledModule)installedModules.FirstOrDefault(x => x.Module is GarraTix.IDeviceDataHandler)));
			}
			return null;
		}
	}
}
