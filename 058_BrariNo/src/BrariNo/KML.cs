/*
 * Reads a KML document from a stream into a tree of folders and placemarks, plus a table of styles
 * keyed by id. The constructor requires the kml and Document elements, then walks the children of
 * Document. Folders recurse, placemarks become points, tracks or polygons, styles are stored, and
 * StyleMap links wait in StylesMap. After the walk, mapStyles registers each map id as a second
 * key for its target style. Flatten later yields every placemark in the tree, without the folders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BrariNo
{
  public sealed class KML
  {
    /// <summary>
    /// The default namespace of the root; every element lookup prefixes names with it, so children
    /// in another namespace are not found.
    /// </summary>
    private XNamespace nsDefault;
    private const string ERR_COMMON = "Invalid KML file: ";
    private const string ERR_ROOT_NODE = "can't parse or root node absent";
    private const string ERR_KML_NODE = "can't find node 'kml'";
    private const string ERR_DOCUMENT_NODE = "Can't find node 'document'";
    private const string ERR_NAMESPACE = "no default namespace";
    private const string ERR_IGNORED = "Ignore unknown element: ";
    private const string NODE_FOLDER = "Folder";
    private const string NODE_PLACEMARK = "Placemark";
    private const string NODE_STYLE = "Style";
    private const string NODE_STYLE_MAP = "StyleMap";
    private const string NODE_NAME = "name";
    private const string NODE_DESCRIPTION = "description";
    private const string NODE_VISIBILITY = "visibility";
    private const string NODE_POINT = "Point";
    private const string NODE_LINESTRING = "LineString";
    private const string NODE_POLYGON = "Polygon";
    private const string NODE_COORDINATES = "coordinates";
    private const string NODE_LINEAR_RING = "LinearRing";
    private const string NODE_STYLE_ICON = "IconStyle";
    private const string NODE_STYLE_LABEL = "LabelStyle";
    private const string NODE_STYLE_LINE = "LineStyle";
    private const string NODE_STYLE_POLY = "PolyStyle";
    public readonly List<KBaseObject> Items = new List<KBaseObject>();
    public readonly Dictionary<string, KStyle> Styles = new Dictionary<string, KStyle>();
    private readonly Dictionary<string, string> StylesMap = new Dictionary<string, string>();
    /// <summary>
    /// Matches a run of two-character chunks; each capture is one hex byte that parseColor reads.
    /// </summary>
    private static readonly Regex rxCOLOR = new Regex(@"(\S{2})+");
    public KML(Stream stm)
    {
      var xdoc = XDocument.Load(stm);
      if (xdoc == null || xdoc.Root == null)
        throw new InvalidDataException(ERR_COMMON + ERR_ROOT_NODE);
      nsDefault = xdoc.Root.GetDefaultNamespace();
      if (nsDefault == null)
        throw new InvalidDataException(ERR_COMMON + ERR_NAMESPACE);
      var kml = xdoc.Element(nsDefault + "kml");
      if (kml == null)
        throw new InvalidDataException(ERR_COMMON + ERR_KML_NODE);
      var document = kml.Element(nsDefault + "Document");
      if (document == null)
        throw new InvalidDataException(ERR_COMMON + ERR_DOCUMENT_NODE);
      // Children with any other name are skipped without error.
      foreach (var e in document.Elements())
      {
        KBaseObject item = null;
        switch (e.Name.LocalName)
        {
          case NODE_FOLDER:
            item = parseFolder(e);
            break;
          case NODE_PLACEMARK:
            item = parsePlacemark(e);
            break;
          case NODE_STYLE_MAP:
            var sid = getAttr(e, "id");
            var pair = e.Element(nsDefault + "Pair");
            // Only the first Pair of a StyleMap is read, and only when the map has an id.
            if (pair == null || string.IsNullOrEmpty(sid)) break;
            var surl = getValue(pair, "styleUrl");
            if (surl == null || !surl.StartsWith("#")) break;
            surl = surl.Substring(1);
            // Add throws on a repeated map id. Resolution waits until mapStyles because the target
            // style may appear later in the file.
            StylesMap.Add(sid, surl);
            break;
          case NODE_STYLE:
            var style = parseStyle(e);
            // A Style without an id is skipped, as in the folder path.
            if (style != null && !string.IsNullOrEmpty(style.ID))
              Styles.Add(style.ID, style);
            break;
        }
        if (item != null)
          Items.Add(item);
      }
      // Has to run after the whole walk, so that every Style, including styles inside folders, is
      // already in Styles.
      mapStyles();
    }
    private KFolder parseFolder(XElement folderElement)
    {
      // Visibility is true unless the element holds exactly "0", so a missing visibility element
      // means visible.
      var res = new KFolder
      {
        Name = getValue(folderElement, NODE_NAME),
        Visibility = (getValue(folderElement, NODE_VISIBILITY) != "0"),
        Items = new List<KBaseObject>(),
        ObjectType = KObjectType.Folder,
      };
      // Inside folders, StyleMap elements are not handled; only those at Document level are.
      foreach (var e in folderElement.Elements())
      {
        KBaseObject item = null;
        switch (e.Name.LocalName)
        {
          case NODE_FOLDER:
            item = parseFolder(e);
            break;
          case NODE_PLACEMARK:
            item = parsePlacemark(e);
            break;
          case NODE_STYLE:
            var style = parseStyle(e);
            if (style != null && !string.IsNullOrEmpty(style.ID))
              Styles.Add(style.ID, style);
            break;
        }
        if (item != null)
          res.Items.Add(item);
      }
      return res;
    }
    private KObject parsePlacemark(XElement pmark)
    {
      // Geometry is tried in the order Point, LineString, Polygon. A placemark with none of these,
      // or a polygon lacking the outerBoundaryIs/LinearRing/coordinates chain, returns null and
      // the caller drops it.
      KObject res = null;
      var points = pmark.Element(nsDefault + NODE_POINT);
      if (points != null)
        res = new KObject
        {
          Points = getPoints(points.Element(nsDefault + NODE_COORDINATES)),
          ObjectType = KObjectType.Point,
        };
      else
      {
        var lstr = pmark.Element(nsDefault + NODE_LINESTRING);
        if (lstr != null)
          res = new KObject
          {
            Points = getPoints(lstr.Element(nsDefault + NODE_COORDINATES)),
            ObjectType = KObjectType.Track,
          };
        else
        {
          var poly = pmark.Element(nsDefault + NODE_POLYGON);
          if (poly != null)
          {
            // Only the outer boundary is kept; inner boundaries are not read.
            var ring = poly.Element(nsDefault + "outerBoundaryIs");
            if (ring != null) ring = ring.Element(nsDefault + NODE_LINEAR_RING);
            if (ring != null) ring = ring.Element(nsDefault + NODE_COORDINATES);
            if (ring != null)
              res = new KObject
              {
                Points = getPoints(ring),
                ObjectType = KObjectType.Polygon,
              };
          }
        }
      }
      if (res != null)
      {
        res.ID = getAttr(pmark, "id", defaultValue: "");
        res.Description = getValue(pmark, NODE_DESCRIPTION);
        res.Name = getValue(pmark, NODE_NAME);
        res.Visibility = (getValue(pmark, NODE_VISIBILITY) != "0");
        res.ExtendedData = getExtendedData(pmark.Element(nsDefault + "ExtendedData"));
        // Only local references of the form "#id" are kept, with the '#' removed so they match
        // keys in Styles; any other styleUrl becomes null.
        res.styleUri = getValue(pmark, "styleUrl");
        if (res.styleUri != null)
          if (res.styleUri.StartsWith("#"))
            res.styleUri = res.styleUri.Substring(1);
          else
            res.styleUri = null;
      }
      return res;
    }
    /// <summary>
    /// KML writes colours as aabbggrr, so four chunks are assembled into ARGB from chunks 0, 3, 2
    /// and 1; "7f0000ff" gives alpha 127 and red 255. Three chunks are read in order as red, green
    /// and blue. Any other count, or no match, gives Transparent, and a non-hex chunk makes
    /// int.Parse throw.
    /// </summary>
    private Color parseColor(string s)
    {
      var m = rxCOLOR.Match(s);
      if (m.Success)
      {
        var cls = m.Groups[1].Captures;
        if (cls.Count == 4)
          return Color.FromArgb(
            int.Parse(cls[1].Value, NumberStyles.HexNumber) |
            (int.Parse(cls[2].Value, NumberStyles.HexNumber) << 8) |
            (int.Parse(cls[3].Value, NumberStyles.HexNumber) << 16) |
            (int.Parse(cls[0].Value, NumberStyles.HexNumber) << 24));
        else if (cls.Count == 3)
          return Color.FromArgb(
            int.Parse(cls[0].Value, NumberStyles.HexNumber),
            int.Parse(cls[1].Value, NumberStyles.HexNumber),
            int.Parse(cls[2].Value, NumberStyles.HexNumber));
      }
      return Color.Transparent;
    }
    private Color parseColor(XElement item)
    {
      return (item == null) ? Color.Transparent : parseColor(item.Value);
    }
    private KStyle parseStyle(XElement item)
    {
      // Every sub-style is optional, and a missing one leaves the KStyle defaults in place.
      // Missing scale, heading and width elements read as 1, 0 and 1, while malformed numbers
      // throw FormatException.
      var res = new KStyle() { ID = getAttr(item, "id") };
      var iconStyle = item.Element(nsDefault + NODE_STYLE_ICON);
      if (iconStyle != null)
      {
        res.IconColor = parseColor(iconStyle.Element(nsDefault + "color"));
        res.IconScale = double.Parse(getValue(iconStyle, "scale", "1"), CultureInfo.InvariantCulture);
        res.IconHeading = double.Parse(getValue(iconStyle, "heading", "0"), CultureInfo.InvariantCulture);
        var iconUrl = iconStyle.Element(nsDefault + "Icon");
        if (iconUrl != null)
          res.IconUrl = getValue(iconUrl, "href");
      }
      var labelStyle = item.Element(nsDefault + NODE_STYLE_LABEL);
      if (labelStyle != null)
      {
        res.LabelColor = parseColor(labelStyle.Element(nsDefault + "color"));
        res.LabelScale = double.Parse(getValue(labelStyle, "scale", "1"), CultureInfo.InvariantCulture);
      }
      var lineStyle = item.Element(nsDefault + NODE_STYLE_LINE);
      if (lineStyle != null)
      {
        res.LineColor = parseColor(lineStyle.Element(nsDefault + "color"));
        res.LineWidth = double.Parse(getValue(lineStyle, "width", "1"), CultureInfo.InvariantCulture);
      }
      var polyStyle = item.Element(nsDefault + NODE_STYLE_POLY);
      if (polyStyle != null)
      {
        res.FillColor = parseColor(polyStyle.Element(nsDefault + "color"));
        // Fill is on unless the value is "0", and off when the element is missing.
        res.Fill = getValue(polyStyle, "fill", "0") != "0";
      }
      return res;
    }
    /// <summary>
    /// Adds each map id as an extra key for the same KStyle instance and skips maps whose target is
    /// unknown; Add throws if a map id equals an existing style id.
    /// </summary>
    private void mapStyles()
    {
      foreach (var el in StylesMap)
      {
        if (Styles.ContainsKey(el.Value))
          Styles.Add(el.Key, Styles[el.Value]);
      }
      StylesMap.Clear();
    }
    private string getAttr(XElement item, string name, string defaultValue)
    {
      var a = item.Attribute(name);
      return (a != null) ? a.Value : defaultValue;
    }
    private string getValue(XElement item, string name, string defaultValue)
    {
      var c = item.Element(nsDefault + name);
      return (c != null) ? c.Value : defaultValue;
    }
    private string getAttr(XElement item, string name) => getAttr(item, name, null);
    private string getValue(XElement item, string name) => getValue(item, name, null);
    /// <summary>
    /// Tuples are separated by spaces or newlines and have the form lon,lat[,alt]. PNT takes
    /// latitude first, and altitude is dropped: "30.5,50.4,0 31,51" gives (50.4, 30.5) and (51,
    /// 31). Each tuple needs at least two numbers, and a missing element gives an empty array.
    /// </summary>
    private PNT[] getPoints(XElement coordsElement)
    {
      return (coordsElement != null) ?
        coordsElement.Value.Replace("\n", " ").Trim().Split(' ')
        .Where(p => p != null && !string.IsNullOrEmpty(p))
        .Select(p => p.Split(',').Select(q => double.Parse(q, CultureInfo.InvariantCulture)).ToArray())
        .Select(p => new PNT(p[1], p[0])).ToArray() : new PNT[0];
    }
    private Dictionary<string, string> getExtendedData(XElement edataElement)
    {
      // Keys each Data element by its name attribute, with the text of its value child as the
      // value; names must be present and unique or ToDictionary throws, and a missing ExtendedData
      // gives null.
      return (edataElement != null) ? edataElement.Elements(nsDefault + "Data").ToDictionary(p => getAttr(p, NODE_NAME), p => getValue(p, "value")) : null;
    }
    /// <summary>
    /// Top-level placemarks come first, then each folder's contents depth-first, with a folder's
    /// own placemarks before those of its subfolders.
    /// </summary>
    public IEnumerable<KObject> Flatten()
    {
      return Items.OfType<KObject>().Concat(Items.OfType<KFolder>().SelectMany(p => gatherChilds(p)));
    }
    private IEnumerable<KObject> gatherChilds(KFolder folder)
    {
      return folder.Items.OfType<KObject>().Concat(folder.Items.OfType<KFolder>().SelectMany(p => gatherChilds(p)));
    }
  }
  /// <summary>
  /// A StyleMap id shares this same instance with its target style.
  /// </summary>
  public sealed class KStyle
  {
    public string ID;
    public double IconScale = 1.0;
    public double IconHeading;
    public string IconUrl;
    public Color IconColor = Color.Transparent;
    public Color LabelColor = Color.Black;
    public double LabelScale = 1.0;
    public Color LineColor = Color.Black;
    /// <summary>
    /// Stays 0 unless a LineStyle is present, in which case a missing width reads as 1.
    /// </summary>
    public double LineWidth;
    public Color FillColor = Color.White;
    public bool Fill;
  }
  public class KBaseObject
  {
    public string Name;
    public bool Visibility;
    public Dictionary<string, string> ExtendedData;
    public KObjectType ObjectType;
    /// <summary>
    /// A local style id without the leading '#', or null when there is none or it is not local.
    /// </summary>
    public string styleUri;
  }
  public sealed class KFolder : KBaseObject
  {
    public List<KBaseObject> Items;
  }
  public sealed class KObject : KBaseObject
  {
    /// <summary>
    /// Empty string, not null, when the placemark has no id attribute.
    /// </summary>
    public string ID;
    public string Description;
    public PNT[] Points;
  }
}
