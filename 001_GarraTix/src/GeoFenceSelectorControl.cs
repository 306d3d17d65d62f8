using System.Windows.Forms;

namespace GarraTix
{
	/// <summary>
	/// The place on a panel where the host puts the geofence selector module's tree; ViewOptions say
	/// which of its columns and marks the tree shows.
	/// </summary>
	public class GeoFenceSelectorControl : UserControl
	{
		public GFSCViewOptions ViewOptions { get; } = new GFSCViewOptions();
	}
}
