namespace RennoNo.UI.Module.Form.ExplorerItems
{
	/// <summary>
	/// An entry of the explorer's tree (a server, user, device, folder or file), in no file: written from its callers.
	/// </summary>
	public abstract class ExplorerItem2
	{
		/// <summary>The name the explorer shows (its name column, crumbs and sorting).</summary>
		public abstract string Name { get; set; }

		/// <summary>The name a crumb path and a row are found by.</summary>
		public virtual string UniqueName => Name;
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
