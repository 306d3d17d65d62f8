/*
 * Contract for supplying a module's bar items and signalling when they change.
 */
namespace GarraTix.UI
{
	public interface IBarItems
	{
		event System.EventHandler BarItemsChanged;

		AGBarItem[] GetModuleBarItems(IZennoDor shellProvider,
			ModuleControlsFlags flags, int maxGroupIndex);
	}
}
