/*
 * Matches the UI selection by GUID against nodes rebuilt from the element registry, then passes
 * the matches to the base exporter with the settings and mode. An empty selection returns null
 * before any nodes are rebuilt.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Exporters;
using Polenter.Serialization;
using ZennoDor.Classes;
using NLog;
using System.IO;

namespace ZennoDor.UI.Exporters
{
    public class KMLExporterUI : KMLExporter, IObjectExporterUI
    {
        public KMLExporterUI(ILogger logger) : base(logger)
        {
        }

        public byte[]? Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode)
        {
            if (!exportListUI.Any())
            {
                return null;
            }

            var newExportList = new List<GroupOrElementInfo>();
            var settingsTreeViewWalk = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            var elementTreeWalk = AppBootstrap.ElementNodesByGuid.ToElementNodeList(settingsTreeViewWalk, new MemoryStream(), false);
            // ToDictionary throws if two rebuilt nodes share a GUID.
            var mappingNodeListToGuidNodeList = elementTreeWalk.ToDictionary(e => e.GUID, e => e);

            foreach (var node in exportListUI)
            {
                // A selected node whose ID matches no GUID is skipped without error, so the list
                // keeps the selection order, minus unknown IDs.
                var found = mappingNodeListToGuidNodeList.TryGetValue(node.ID, out var outputNode);

                if (!found) 
                    continue;

                newExportList.Add(outputNode);
            }

            return base.Export(newExportList, settings, null, setupMode);
        }
    }
}
