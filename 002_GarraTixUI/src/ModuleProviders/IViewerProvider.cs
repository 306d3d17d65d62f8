namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// The viewer provider of the WinForms program: what the core's viewer provider offers, and what
	/// the UI modules ask of it besides.
	/// </summary>
	public interface IViewerProvider : GarraTix.ModuleProviders.IViewerProvider
	{
		/// <summary>The folders the photos are kept under; a photo viewer searches the first.</summary>
		string[] GetPhotoFolders();
	}
}
