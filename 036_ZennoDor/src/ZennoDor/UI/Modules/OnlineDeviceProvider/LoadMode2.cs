namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// What a photo loader view lists (written from PhotoLoaderUC and PhotoLoaderPanel): the photos the servers hold,
	/// downloaded from there, or the photos asked of the devices themselves.
	/// </summary>
	public enum LoadMode2
	{
		Server,
		Device,
		// the same under the names the view's refresh and the panel use: the servers' photo lists, the devices' requests
		OnlineRequestPool = Server,
		OfflineRequestPool = Device,
		Local = Device,
	}
}
