// Stand-in for DevExpress.Data (DevExpress is not served by NuGet here): only the types the code calls.
namespace DevExpress.Data.Filtering
{
	/// <summary>A filter criterion.</summary>
	public abstract class CriteriaOperator
	{
	}
}

namespace DevExpress.Data
{
	public enum CollectionChangeAction { Add, Remove, Refresh }

	public class SelectionChangedEventArgs : System.EventArgs
	{
		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Images
{
	/// <summary>The suite's image gallery: not available, so each image asked for is a blank 16x16 placeholder.</summary>
	public class ImageResourceCache
	{
		public static ImageResourceCache Default { get; } = new ImageResourceCache();

		public System.Drawing.Image GetImage(string name) => new System.Drawing.Bitmap(16, 16);
	}
}
