/*
 * Builds a KML document from a selection of geofence GUIDs and returns it as XML bytes. The
 * selection is reduced to roots, meaning ids with no selected ancestor, which are then walked
 * depth first. Elements become styled KML objects placed in the file or in their parent folder,
 * and folders become KMLFolder items built recursively. Every style is collected once in the
 * file's shared Styles dictionary. The filter returns true for items to leave out, and a skipped
 * folder drops its whole subtree. Null or empty input and any exception during building yield
 * null.
 */
using GarraTix;
using ZennoDor.Classes;
using KML;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.Exporters
{
    public class KMLExporter : IObjectExporter
    {
        protected ILogger _logger;

        public KMLExporter(ILogger logger)
        {
            _logger = logger;
        }

        public byte[] Export(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool> filter)
        {
            if (settings is null || pelrimex is null || pelrimex.Count == 0) return null;
            var exportList = BuildRootList(settings, pelrimex);
            return Export(exportList, settings, filter);
        }

        protected byte[]? Export(IEnumerable<GroupOrElementInfo> exportList, GlobalSettings settings, Func<GroupOrElementInfo, bool>? filter, ElementType setupMode = default)
        {
            try
            {
                // exportList is a lazy Select over the root set, so Any and the later foreach each
                // rerun the ElementGuids lookups, both inside the try.
                if (exportList is null || !exportList.Any()) return null;

                var kmlFile = new KMLFile(GlobalStrings.KMLdata, Array.Empty<KMLBaseObject>());
                BuildExportList(exportList, kmlFile, settings, filter, setupMode);
                kmlFile.CleanupStyles();
                kmlFile.ToXDocument();

                using (var stream = new MemoryStream())
                {
                    kmlFile.ToXDocument().Save(stream);
                    return stream.ToArray();
                }
            }
            catch (Exception ex) { _logger.Error(GlobalSettings.logMessage("", ex)); }
            return null;
        }

        private IEnumerable<GroupOrElementInfo> BuildRootList(GlobalSettings settings, HashSet<Guid> pelrimex)
        {
            var setRoot = new HashSet<Guid>();
            var rootMappings = settings.GeoFences.ElementGuids;

            // A selected id is dropped when any ancestor is also selected; selecting folder F and
            // its element E yields only F. This loop runs eagerly, so an id missing from
            // ElementGuids throws before Export's try is reached.
            foreach (var id in pelrimex)
            {
                var parent = rootMappings[id].Parent;
                while (parent is not null)
                {
                    if (pelrimex.Contains(parent.GUID)) break;
                    parent = parent.Parent;
                }
                if (parent is null) setRoot.Add(id);
            }

            return setRoot.Select(id => rootMappings[id]);
        }

        private void BuildExportList(IEnumerable<GroupOrElementInfo> exportList, KMLFile kmlFile, GlobalSettings settings, Func<GroupOrElementInfo, bool>? filter, ElementType setupMode)
        {
            foreach (var entry in exportList)
            {
                if (entry.Type == GroupNodeType.Element)
                {
                    if (filter is not null && filter(entry)) continue;

                    // SetChildElementsToObject receives the style by reference and may change or
                    // replace it; the object is built afterwards from that same variable, which is
                    // also what gets registered below.
                    var style = (entry as ElementNode).GetKMLStyle(settings, setupMode);
                    (entry as ElementNode).SetChildElementsToObject(settings, ref style);
                    var objWithStyle = (entry as ElementNode).GetKMLObjectWithStyle(settings, style, setupMode);
                    kmlFile.Items.Add(objWithStyle);

                    // Styles are keyed by ID across the whole file, so when two elements yield the
                    // same ID only the first style object is kept.
                    if (!kmlFile.Styles.ContainsKey(style.ID))
                        kmlFile.Styles.Add(style.ID, style);
                    continue;
                }
                // Entries that are neither elements nor folders are ignored.
                if (entry.Type != GroupNodeType.Folder) continue;

                if (filter is not null && filter(entry)) continue;
                kmlFile.Items.Add(BuildExportList(entry, kmlFile, settings, filter, setupMode));
            }
        }

        private KMLFolder BuildExportList(GroupOrElementInfo groupOrElementInfo, KMLFile kmlFile, GlobalSettings settings, Func<GroupOrElementInfo, bool>? filter, ElementType setupMode)
        {
            // A root-level folder still records its real parent's GUID even though that parent is
            // not exported; Guid.Empty marks a node without a parent.
            var kMLFolder = new KMLFolder() { ID = groupOrElementInfo.GUID, Name = groupOrElementInfo.Name, ParentGUID = groupOrElementInfo.Parent is not null ? groupOrElementInfo.Parent.GUID : Guid.Empty };
            if (groupOrElementInfo.Children is not null)
            {
                for (int i = 0; i < groupOrElementInfo.Children.Length; i++)
                {
                    var child = groupOrElementInfo.Children[i];

                    // Hidden elements are skipped here and hidden folders at the folder check
                    // below; a folder whose children are all hidden is still emitted empty, as is
                    // one with null Children.
                    if (child.Type == GroupNodeType.Element && (filter is not null && filter(child))) continue;
                    if (child.Type == GroupNodeType.Element)
                    {
                        var style = (child as ElementNode).GetKMLStyle(settings, setupMode);
                        (child as ElementNode).SetChildElementsToObject(settings, ref style);
                        var objWithStyle = (child as ElementNode).GetKMLObjectWithStyle(settings, style, setupMode);
                        kMLFolder.Items.Add(objWithStyle);

                        if (!kmlFile.Styles.ContainsKey(style.ID))
                            kmlFile.Styles.Add(style.ID, style);
                        continue;
                    }
                    if (child.Type != GroupNodeType.Folder) continue;

                    if (filter is not null && filter(child)) continue;
                    kMLFolder.Items.Add(BuildExportList(child, kmlFile, settings, filter, setupMode));
                }
            }
            return kMLFolder;
        }
    }
}
