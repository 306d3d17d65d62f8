using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// The result of an area calculation: the area in all and per device and implement, the polygons
	/// of the tracks, and the image of the field with the points that tie it to the map. Empty when
	/// nothing was calculated.
	/// </summary>
	public struct AreaInfo
	{
		public static readonly AreaInfo Empty = new AreaInfo();

		public Area CommomArea { get; set; }

		public DeviceArea[] DeviceAreas { get; set; }

		public IUnitPolygon[] TrackPolygons { get; set; }

		public BindingPoint[] BindingPoints { get; set; }

		public Bitmap BmpImage { get; set; }
	}
}
