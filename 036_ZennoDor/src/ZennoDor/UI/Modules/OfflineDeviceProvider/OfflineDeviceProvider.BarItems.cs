namespace ZennoDor.UI.Modules.OfflineDeviceProvider
{
	using GarraTix;
	using GarraTix.UI;

	public sealed partial class OfflineDeviceProvider
	{
		/// <summary>The module's two bar buttons: start the download and erase the device (they press the panel's buttons).</summary>
		AGBarItem[] IBarItems.GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, ModuleControlsFlags controlsFlags, int id)
		{
			primaryBarButton = new AGBarButton(string.Empty);
			secondaryBarButton = new AGBarButton(string.Empty);
			primaryBarButton.ItemClick += OnStartBarItemClick;
			secondaryBarButton.ItemClick += OnEraseBarItemClick;
			return new AGBarItem[] { primaryBarButton, secondaryBarButton };
		}
	}
}
