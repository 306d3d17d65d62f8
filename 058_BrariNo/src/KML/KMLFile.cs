/*
 * Loads a KML document from a file, stream, KMZ archive or XDocument and builds a tree of folders
 * and geometry objects plus dictionaries of styles and style maps. Loading first finds the
 * Document node, then replaces every NetworkLink in place with a Folder holding the downloaded
 * linked content, and only then reads names, styles and items. ToXDocument writes the tree back
 * out, and on the way it merges styles whose hashes are equal by pointing the objects at one
 * surviving id. Because of that, it changes the StyleID values of the objects it writes.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using BrariNo;

namespace KML {
    public sealed class KMLFile : KMLFolder, ICloneable, IXElement {
        internal static int DefaultExterior = 50;

        public Dictionary<string, KMLStyle> Styles;
        Dictionary<string, KMLStyleMap> StyleMap;

        public KMLStyle this[string id] {
            get {
                if (string.IsNullOrEmpty(id)) return null;
                // A plain style id wins. Otherwise a StyleMap id resolves to the style of its
                // normal state, and an unknown id gives null.
                return !Styles.ContainsKey(id) ? (!StyleMap.ContainsKey(id) ? null : Styles[StyleMap[id].styleIdNormal]) : Styles[id];
            }
        }

        public KMLFile(string name, params KMLBaseObject[] objects) {
            Items = new List<KMLBaseObject>();
            Name = name;
            Styles = new Dictionary<string, KMLStyle>();
            StyleMap = new Dictionary<string, KMLStyleMap>();
            Metadata = new KMLMetadata();

            Items = objects.ToList();

            // Also proceed styles
            foreach (var obj in objects) fetchStyles(obj);
        }

        public KMLFile(Stream from, int defaultPointRadius, bool isKMZ = false) {
            processXDocument(isKMZ ? getFromKMZ(from) : XDocument.Load(from), defaultPointRadius, DefaultExterior);
        }
        public KMLFile(string from, int defaultPointRadius) {
            // The ".kmz" extension, in any letter case, selects archive handling. Any other path
            // is loaded as plain XML.
            processXDocument(Path.GetExtension(from).ToLower() == ".kmz" ? getFromKMZ(new MemoryStream(File.ReadAllBytes(from))) : XDocument.Load(from), defaultPointRadius, DefaultExterior);
        }
        public KMLFile(XDocument from, int defaultPointRadius) {
            processXDocument(from, defaultPointRadius, DefaultExterior);
        }

        /// <summary>
        /// Reads the archive and loads the first entry with a .kml extension. First throws if there
        /// is no such entry.
        /// </summary>
        private XDocument getFromKMZ(Stream stm) {
            var file = ZipFile.Read(stm);
            var ms = new MemoryStream();
            file.First(p => Path.GetExtension(p.FileName).ToLower() == ".kml").Extract(ms);
            ms.Position = 0;
            return XDocument.Load(ms);
        }

        public override object Clone() {
            return new KMLFile(
                Name,
                Items.Select(p => p.Clone() as KMLBaseObject).ToArray()) {
                // The initializer runs after the constructor, so these cloned dictionaries replace
                // the ones that fetchStyles built from the cloned items.
                Styles = Styles == null ? null : Styles.ToDictionary(p => p.Key, p => p.Value.Clone() as KMLStyle),
                StyleMap = StyleMap == null ? null : StyleMap.ToDictionary(p => p.Key, p => p.Value.Clone() as KMLStyleMap)
            };
        }

        public void CleanupStyles() {
            var stylesInObjects = Flatten()
                .OfType<KMLGeoObject>()
                .ToArray()
                .Select(p => p.StyleID)
                .Distinct()
                .Where(p => !string.IsNullOrEmpty(p))
                .ToArray();
            // A style survives if any geo object uses it, if it shares its key with a StyleMap, or
            // if any StyleMap names it as its normal or highlight style. All other styles are
            // removed. ToArray takes a snapshot so that Styles can be changed inside the loop.
            foreach (var item in Styles.Where(p => !stylesInObjects.Contains(p.Key) && !StyleMap.ContainsKey(p.Key) && StyleMap.All(w => w.Value.styleIdHighlight != p.Key) && StyleMap.All(w => w.Value.styleIdNormal != p.Key)).ToArray()) {
                Styles.Remove(item.Key);
            }
        }

        private XElement getDocumentNode(XDocument x) {
            var n = x.Root.Element(KMLExtenders.nsDEF + "Document");
            if (n == null) {
                // With no namespaced Document, every element is forced into the KML namespace so
                // that files written without xmlns still match the lookups that follow.
                KMLExtenders.SetDefaultXmlNamespace(x.Root, KMLExtenders.nsDEF, true);
                n = x.Root.Element(KMLExtenders.nsDEF + "Document") ?? x.Root;
            }

            // If the search ended on the kml root itself, its first child element is used as the
            // content node.
            if (n == null || n.Name.LocalName.ToLower() == "kml") n = x.Root.Elements().FirstOrDefault();

            // Case of nodes with network link.. ok only one of them
            if (n == null) {
                XElement nl = x.Root.Element(KMLExtenders.nsDEF + "NetworkLink");
                if (nl == null) throw new InvalidDataException("Invalid KML file, no Document/kml node");
                XElement link = nl.Element(KMLExtenders.nsDEF + "Link");
                if (link == null) throw new InvalidDataException("Invalid KML file, no NetworkLink/Link node");
                XElement x_link = link.Element(KMLExtenders.nsDEF + "href");
                if (x_link == null) throw new InvalidDataException("Invalid KML file, no NetworkLink/Link/href node");

                string u = x_link.Value;
                MemoryStream s = new MemoryStream(downloadLinked(u));
                var xx = Path.GetExtension(u).ToLower() == ".kmz" ? getFromKMZ(s) : XDocument.Load(s);
                var rn = getDocumentNode(xx);
                // The children of the linked document are wrapped in a new Document so that the
                // caller gets the same shape as a local file.
                n = new XElement(KMLExtenders.nsDEF + "Document");
                n.Add(rn.Elements());
            }
            return n;
        }

        private static byte[] downloadLinked(string href) {
            Uri uri;
            // Only absolute addresses that are neither file nor UNC paths are accepted for
            // download.
            if (!Uri.TryCreate(href, UriKind.Absolute, out uri) || uri.IsFile || uri.IsUnc) throw new InvalidDataException("Invalid KML file, NetworkLink/Link/href is not a remote address");
            using (var wc = new WebClient()) return wc.DownloadData(uri);
        }

        private void prepareNode(XElement n) {
            // ToArray takes a snapshot because ReplaceWith changes the child list while it is
            // being looped over.
            foreach (var e in n.Elements().Where(p => p.Name == KMLExtenders.nsDEF + "NetworkLink").ToArray()) {
                var xx = e.Element(KMLExtenders.nsDEF + "Link").Element(KMLExtenders.nsDEF + "href").Value;
                // Each inserted Folder carries the href as an annotation. A link whose href
                // matches an ancestor's annotation is skipped, which stops links that loop back to
                // themselves from recursing forever.
                if (e.Ancestors().Any(a => a.Annotation<string>() == xx)) continue;
                var s = new MemoryStream(downloadLinked(xx));
                var rn = getDocumentNode(Path.GetExtension(xx).ToLower() == ".kmz" ? getFromKMZ(s) : XDocument.Load(s));
                var nn = rn.Element(KMLExtenders.nsDEF + "name");
                // The folder takes the linked document's name, or else the file name from the
                // href.
                var f = new XElement(KMLExtenders.nsDEF + "Folder", new XElement(KMLExtenders.nsDEF + "name", (nn != null ? nn.Value : Path.GetFileName(xx))), rn.Elements());
                f.AddAnnotation(xx);
                e.ReplaceWith(f);
            }
            // The recursion also walks into the folders just inserted, so links inside downloaded
            // content are expanded too.
            foreach (var e in n.Elements()) prepareNode(e);
        }

        private void processXDocument(XDocument x, int defaultPointRadius, int defaultExterior) {
            var n = getDocumentNode(x);
            prepareNode(n);
            Name = n.nodeValue("name");
            // Style and StyleMap elements with the same ID collapse to the first one in document
            // order.
            Styles = n.Elements(KMLExtenders.nsDEF + "Style").Select(p => new KMLStyle(p)).GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First());
            StyleMap = n.Elements(KMLExtenders.nsDEF + "StyleMap").Select(p => new KMLStyleMap(p)).GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First());
            Items = new List<KMLBaseObject>();
            Metadata = new KMLMetadata();

            XName namePlacemark = KMLExtenders.nsDEF + "Placemark";
            XName nameFolder = KMLExtenders.nsDEF + "Folder";
            XName nPoint = KMLExtenders.nsDEF + "Point";
            XName nPL = KMLExtenders.nsDEF + "LineString";
            XName nPoly = KMLExtenders.nsDEF + "Polygon";
            // Only top-level Folder and Placemark elements become items. A placemark is classed by
            // the first direct child it contains, in the order Point, LineString, Polygon.
            // Polylines get the exterior default rather than the point radius.
            foreach (var o in n.Elements().Where(p => p.Name == nameFolder || p.Name == namePlacemark)) {
                if (o.Name == nameFolder) Items.Add(new KMLFolder(this, o, defaultPointRadius));
                else if (o.Element(nPoint) != null) Items.Add(new KMLPoint(this, o, defaultPointRadius));
                else if (o.Element(nPL) != null) Items.Add(new KMLPolyline(this, o, defaultExterior));
                else if (o.Element(nPoly) != null) Items.Add(new KMLPolygon(this, o));
                else if (o.Name == namePlacemark) {
                    // Placemarks without a direct geometry child go to processPlacemark, which may
                    // return null.
                    var PP = processPlacemark(this, o, defaultPointRadius);
                    if (PP != null) Items.AddRange(PP);
                }
            }
        }

        private void fetchStyles(KMLBaseObject obj) {
            if (obj is KMLFolder) {
                foreach (KMLBaseObject o in (obj as KMLFolder).Items) {
                    fetchStyles(o);
                }
            }
            else if (obj is KMLGeoObject) {
                KMLGeoObject go = obj as KMLGeoObject;
                // The first style seen for an id is kept, and later objects with the same id do
                // not replace it.
                if (go.style != null && !string.IsNullOrEmpty(go.StyleID) && !Styles.ContainsKey(go.StyleID)) Styles.Add(go.StyleID, go.style);
            }
        }
        
        /// <summary>
        /// Styles with equal GetHash values are merged into the first key of their group. For
        /// example, if "a" and "b" hash alike, an object using "b" is switched to "a" and only "a"
        /// is written. Keys named by a StyleMap are kept, so the map stays valid. The work is done
        /// on a copy, so Styles itself is unchanged.
        /// </summary>
        private XElement[] removeDuplicatesWithObjectsUpdate(Dictionary<string, KMLStyle> items) {
            var nitems = new Dictionary<string, KMLStyle>(items);
            var goItems = Flatten().OfType<KMLGeoObject>().ToArray();
            foreach (var item in nitems.GroupBy(p => p.Value.GetHash(), p => p.Key).Where(p => p.Count() > 1)) {
                var first = item.First();
                foreach (var sitem in item.Skip(1)) {
                    var il = sitem;
                    if (StyleMap.Values.Any(m => m.styleIdNormal == il || m.styleIdHighlight == il)) continue;
                    foreach (var o in goItems.Where(w => w.StyleID == il)) o.StyleID = first;
                    nitems.Remove(sitem);
                }
            }
            return nitems.Select(p => p.Value.ToXElement()).ToArray();
        }

        public XDocument ToXDocument() {
            // The elements are built without a namespace and given one afterwards. Style maps and
            // styles come before the items that reference them.
            XDocument xdoc = new XDocument (
                new XElement ("kml",
                    new XAttribute(XNamespace.Xmlns + "gx", KMLExtenders.nsGX),
                    new XAttribute(XNamespace.Xmlns + "atom", KMLExtenders.nsATOM),
                    new XElement("Document",
                        new XElement ("name", Name),
                        StyleMap.Select (p => p.Value.ToXElement ()),
                        removeDuplicatesWithObjectsUpdate(Styles),
                        Items.Select (p => p.ToXElement ())))
                ) ;

            // Only elements that have no namespace move into the KML namespace, so elements that
            // already carry one, such as gx, keep it.
            xdoc.Root.SetDefaultXmlNamespace(KMLExtenders.nsDEF.NamespaceName, false); 

            return xdoc;
        }
    }
}
