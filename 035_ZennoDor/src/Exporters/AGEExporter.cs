/*
 * Turns a selection of element GUIDs into a gzip-compressed SharpSerializer payload of
 * ElementExchangeItem trees. The public Export resolves the element sources for the configured
 * element type and keeps as roots only the selected ids that have no selected ancestor. It wraps
 * each root's tree node and, when a filter is given, prunes hidden items before serializing.
 * Pruning rewrites Childs arrays on the built items in place. Null or empty input and
 * serialization failures yield null.
 */
using GarraTix;
using ZennoDor.Classes;
using NLog;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ZennoDor.Exporters
{
    public class AGEExporter : IObjectExporter
    {
        protected ElementType _elementType;
        private ILogger _logger;

        public AGEExporter(ElementType elementType, ILogger logger)
        {
            _elementType = elementType;
            _logger = logger;
        }

        public byte[]? Export(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool> filter = null)
        {
            if (settings is null || pelrimex is null || pelrimex.Count == 0) return null;
            List<ElementExchangeItem> exportList = BuildExportList(settings, pelrimex, filter);
            return Export(exportList);
        }

        protected byte[]? Export(List<ElementExchangeItem> exportList)
        {
            if (exportList is null || !exportList.Any()) return null;
            try
            {
                using (var stream = new MemoryStream())
                {
                    // The GZipStream is disposed before ToArray so its last compressed block and
                    // footer get written; ToArray still works after the MemoryStream is closed
                    // along with it.
                    using (var compressStream = new GZipStream(stream, CompressionMode.Compress))
                    {
                        (new SharpSerializer(GlobalSettings.serializerXmlSettings)).Serialize(exportList.ToArray(), compressStream);
                    }
                    return stream.ToArray();
                }
            }
            catch (Exception ex) { _logger.Error(GlobalSettings.logMessage("", ex)); }
            return null;
        }

        private List<ElementExchangeItem>? BuildExportList(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool>? filter)
        {
            var exportDatas = settings.CreateElementSources(_elementType, settings);
            if (exportDatas is null) return default;
            var rootMappings = exportDatas.ElementGuids;
            var setRoot = new HashSet<Guid>();
            Dictionary<Guid, ElementTreeViewNode> dicTreenodes;

            // An id becomes a root only if no ancestor up its Parent chain is also selected, so
            // selecting folder A and its child B exports only A, with B reached through A's tree.
            // Every selected id must be a key of ElementGuids, otherwise the indexer throws.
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
            // Tree nodes come from the sources when present; otherwise they are built from
            // ElementNodes and keyed by ID, and a duplicate ID makes ToDictionary throw.
            if (exportDatas.ElementTreeViewNodes is null)
                dicTreenodes = settings.elementNodesToElementTreeViewNodeList(_elementType, exportDatas.ElementNodes).ToDictionary(e => e.ID, e => e);
            else
                dicTreenodes = exportDatas.ElementTreeViewNodes;

            var exportList = setRoot.Select(id => new ElementExchangeItem(dicTreenodes[id], _elementType, dicTreenodes)).ToList();
            if (filter is null) return exportList;
            var exportListCopy = new List<ElementExchangeItem>(exportList.Count);
            foreach (var item in exportList)
            {
                // The filter returns true for hidden items: a hidden root is dropped with its
                // whole subtree, and a kept root is pruned below it.
                if (!filter(rootMappings[item.ID]))
                {
                    exportListCopy.Add(item);
                    if (item.Childs is not null && item.Childs.Length > 0)
                        FilterElements(item, filter, rootMappings);
                }
            }
            return exportListCopy;
        }

        private void FilterElements(ElementExchangeItem tmp, Func<GroupOrElementInfo, bool> filter, Dictionary<Guid, GroupOrElementInfo> rootMappings)
        {
            var childsCopy = new List<ElementExchangeItem>(tmp.Childs.Length);
            foreach (var item in tmp.Childs)
            {
                bool invisible = filter(rootMappings[item.ID]);
                if (!invisible)
                {
                    childsCopy.Add(item);
                    if (item.Childs is not null && item.Childs.Length > 0)
                        FilterElements(item, filter, rootMappings);
                }
            }
            // The array is replaced only when something was removed, so untouched levels keep
            // their original Childs array; kept children were already pruned by the recursive call
            // above.
            if (childsCopy.Count != tmp.Childs.Length)
                tmp.Childs = childsCopy.ToArray();
        }
    }
}
