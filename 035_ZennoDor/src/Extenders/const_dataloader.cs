using System.Text.RegularExpressions;

namespace ZennoDor.Extenders
{
    /// <summary>
    /// The names of the old object and geofence files that GlobalSettingsExtenders imports: an object file has
    /// [sections] (Default or a serial number) of Name=value lines, a zone file (.ini) has "id: key=value; ..." lines,
    /// a .wkt file has Name=, Color=, the outline (a CIRCLE(x y, r) or polygons) and its holes.
    /// </summary>
    internal static class const_dataloader
    {
        internal static readonly Regex ini_lineRx = new Regex(@"^\s*\[\s*([^\]]*?)\s*\]\s*$");

        internal const string ini_attr_Name = "Name";
        internal const string ini_attr_Color = "Color";
        internal const string ini_attr_FillTransparency = "FillTransparency";
        internal const string ini_filterObj_FileName = "FileName";
        internal const string ini_section_ObjectSettings = "ObjectSettings";
        internal const string ini_section_ZM = "ZM";

        internal const string wkt_attr_Color = "Color";
        internal const string wkt_attrValue_Circle = "Geometry";
        internal const string wkt_attrValue_Polygon = "Holes";
        internal static readonly Regex wkt_parseCircle_rx = new Regex(@"^\s*CIRCLE\s*\(\s*([-+0-9.eE]+)\s+([-+0-9.eE]+)\s*,\s*([-+0-9.eE]+)\s*\)\s*$", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// The messages the import logs when a file can't be read.
    /// </summary>
    internal static class Const
    {
        internal static class Symbols
        {
            internal const string msg_Err_ImportObj = "Objects import error: ";
            internal const string msg_Err_ImportZM = "Zones import error: ";
            internal const string msg_Err_ImportGeoFence = "Geofences import error: ";
        }
    }
}
