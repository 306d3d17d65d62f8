/*
 * Holds the KML element names used when reading or writing KML, plus two enums whose member names
 * spell KML's literal values for altitude modes and hotspot units. The constants are internal, so
 * only code in the KML assembly can use them.
 */
namespace KML
{
	internal static class Const
	{
		#region Tag names

		/// <summary>
		/// KML is XML, so these names are case-sensitive: Document, Placemark and Style are
		/// capitalised, while name, coordinates and styleUrl are not.
		/// </summary>
		internal const string NODE_KML = "kml";
		internal const string NODE_DOCUMENT = "Document";
		internal const string NODE_NETWORK_LINK = "NetworkLink";

		internal const string NODE_NAME = "name";

		internal const string NODE_STYLE = "Style";
		internal const string NODE_STYLE_MAP = "StyleMap";
		internal const string NODE_FOLDER = "Folder";
		internal const string NODE_PLACEMARK = "Placemark";

		internal const string NODE_POINT = "Point";
		internal const string NODE_LINESTRING = "LineString";
		internal const string NODE_POLYGON = "Polygon";
		internal const string NODE_GEOMETRY = "Geometry";
		internal const string NODE_MULTI_GEOMETRY = "MultiGeometry";

		internal const string NODE_STYLE_URL = "styleUrl";
		internal const string NODE_COORDINATES = "coordinates";
		internal const string NODE_LOOK_AT = "LookAt";

		internal const string NODE_DESCRIPTION = "description";

		internal const string NODE_HEADING = "heading";
		internal const string NODE_HIGHLIGHT = "highlight";
		internal const string NODE_ID = "id";

		internal const string NODE_ICON_STYLE = "IconStyle";
		internal const string NODE_LABEL_STYLE = "LabelStyle";
		internal const string NODE_LINE_STYLE = "LineStyle";
		internal const string NODE_POLY_STYLE = "PolyStyle";

		internal const string NODE_ICON = "Icon";
		internal const string NODE_HOT_SPOT = "hotSpot";

		internal const string NODE_COLOR = "color";

		internal const string NODE_OUTER = "outerBoundaryIs";
		internal const string NODE_INNER = "innerBoundaryIs";

		internal const string NODE_LINEAR_RING = "LinearRing";

		internal const string NODE_EXTENDED_DATA = "ExtendedData";
		internal const string NODE_DATA = "Data";
		internal const string NODE_PAIR = "Pair";
		internal const string NODE_DISPLAY_NAME = "displayName";
		internal const string NODE_VALUE = "value";
		internal const string NODE_ALTITUDE_MODE = "altitudeMode";

		#endregion
	}

	/// <summary>
	/// Member names match the KML text values, so ToString yields the string to write, such as
	/// clampToGround; the two SeaFloor modes come from the gx extension.
	/// </summary>
	public enum KMLAltitudeMode
	{
		none,
		absolute,
		clampToGround,
		clampToSeaFloor,
		relativeToGround,
		relativeToSeaFloor
	}

	/// <summary>
	/// The names match the units allowed for hotSpot's xunits and yunits: a fraction of the icon
	/// size, pixels from the lower-left corner, or pixels inset from the upper-right.
	/// </summary>
	public enum KMLIconHotSpotType
	{
		fraction,
		pixels,
		insetPixels
	}
}
