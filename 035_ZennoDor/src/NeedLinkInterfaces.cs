namespace ZennoDor
{
	// A module that implements one of these asks to be linked to the module that provides the named service
	// (InstalledModule.PropertiesList pairs each service with the interface that asks for it).
	public interface INeedDeviceDataBase { }
	public interface INeedDeviceDataHandler { }
	public interface INeedDeviceProvider { }
	public interface INeedDeviceSelector { }
	public interface INeedDeviceContextMenuItemProvider { }
	public interface INeedGeoFenceSelector { }
	public interface INeedDriverSelector { }
	public interface INeedImplementSelector { }
	public interface INeedTimeSpanSelector { }
	public interface INeedTripsSelector { }
	public interface INeedViewer { }
	public interface INeedViewersPlayer { }
}
