/*
 * Wraps each selected tree node as an exchange item, together with the exporter's element type and
 * the GUID-keyed registry, and passes the resulting list to the base exporter.
 */
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Exporters;
using NLog;
using ZennoDor.Classes;

namespace ZennoDor.UI.Exporters
{
    public class AGEExporterUI : AGEExporter, IObjectExporterUI
    {
        public AGEExporterUI(ElementType elementType, ILogger logger) : base(elementType, logger)
        {
        }

        public byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = 0)
        {
            // An empty selection gives an empty list, which is still passed to the base export.
            var elementsList = new List<ElementExchangeItem>();
            foreach (var item in exportListUI)
            {
                elementsList.Add(new ElementExchangeItem(item, _elementType, AppBootstrap.ElementNodesByGuid));
            }

            return base.Export(elementsList);
        }
    }
}
