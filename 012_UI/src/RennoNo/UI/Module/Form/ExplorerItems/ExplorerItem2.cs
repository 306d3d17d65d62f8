namespace RennoNo.UI.Module.Form.ExplorerItems
{
	/// <summary>
	/// An entry of the explorer's tree (a server, user, device, folder or file), in no file: written from its callers.
	/// </summary>
	public abstract class ExplorerItem2
	{
	}

	/// <summary>
	/// Where a background-loaded collection of the explorer (DeviceItem) stands: a new one is not loaded.
	/// </summary>
	public enum DirectoryCollectionState
	{
		NotLoaded,
		Loading,
		Loaded,
	}
}
