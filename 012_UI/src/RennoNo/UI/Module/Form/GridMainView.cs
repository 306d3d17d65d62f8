namespace RennoNo.UI.Module.Form
{
	/// <summary>The view the explorer's grid shows its items in (ViewAndStyle): a plain grid or the WinExplorer view.</summary>
	public enum GridMainView
	{
		GridView,
		WinExplorerView,

		// the explorer form's name of the same view
		WinExplorer = WinExplorerView,
	}
}
