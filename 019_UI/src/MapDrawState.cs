using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using GeoClasses;

/// <summary>
/// Holds drawing state for one layer. The arrays are kept by reference, not copied.
/// </summary>
internal class MapDrawState {
	internal MapDrawState(int layerId, int order, object tag, MapControl2 owner, bool isVisible, bool isSelected, float opacity, Color fillColor, MapOverlayBase[] items, object[] attributes, Color borderColor, bool isEnabled, bool isDirty, bool isLocked, object[] values, int capacity) {
		this.LayerId = layerId;
		this.Order = order;
		this.Tag = tag;
		this.Owner = owner;
		this.IsVisible = isVisible;
		this.IsSelected = isSelected;
		this.IsEnabled = isEnabled;
		this.Opacity = opacity;
		this.FillColor = fillColor;
		this.Items = items;
		this.Attributes = attributes;
		this.BorderColor = borderColor;
		this.IsLocked = isLocked;
		this.Capacity = capacity;
		this.Values = values;
		this.IsDirty = isDirty;
		// Started here, so Timer measures the time since this state was created.
		this.Timer = Stopwatch.StartNew();
	}

	internal int LayerId;

	internal int Order;

	internal object Tag;

	internal MapControl2 Owner;

	internal bool IsVisible;

	internal bool IsSelected;

	internal bool IsEnabled;

	internal float Opacity;

	internal Color FillColor;

	internal MapOverlayBase[] Items;

	internal object[] Attributes;

	internal Color BorderColor;

	internal bool IsLocked;

	internal int Capacity;

	internal object[] Values;

	/// <summary>
	/// Thumbnail and Source are not set by the constructor and start out null.
	/// </summary>
	internal Bitmap Thumbnail;

	internal object Source;

	internal bool IsDirty;

	internal Stopwatch Timer;

	// The map view's render reads the state under these names: the area's size, the map control and its overlay, the
	// cached render's reuse, the grid, scale bar and cars' switches, the colours, the overlays with their values, the
	// projected points and their count, and the bitmap and result the render made.
	internal int Width => LayerId;
	internal int Height => Order;
	internal MapControl2 Map => Owner;
	internal MapControl2 MapControl => Owner;
	internal object Overlay => Tag;
	internal bool ReuseCache => IsVisible;
	internal bool ShowGrid => IsSelected;
	internal bool ShowScaleBar => IsEnabled;
	internal bool SkipOverlay => IsLocked;
	internal Color ForeColor => FillColor;
	internal Color BackgroundColor => FillColor;
	internal Color ClearColor => BorderColor;
	internal MapOverlayBase[] Overlays => Items;
	internal object[] OverlayValues => Attributes;
	internal object[] ProjectedPoints => Values;
	internal int PointMode => Capacity;
	internal Bitmap Result { get => Thumbnail; set => Thumbnail = value; }
	internal object RenderResult { get => Source; set => Source = value; }
}
