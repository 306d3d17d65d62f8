/*
 * Creates the UI exporter for an element type and format after checking the inherited table of
 * supported formats for each type. Unsupported pairs, HTML and any unlisted format all yield null.
 */
using System.Linq;
using GarraTix;
using ZennoDor.Exporters;
using NLog;
using ZennoDor.Classes.Exporters;

namespace ZennoDor.UI.Exporters
{
    public class ObjectExporterFactoryUI : ObjectExporterFactory, IObjectExporterFactoryUI
    {
        public IObjectExporterUI? CreateExporterInstanceUI(ElementType elementType, ExportFormat exportFormat, ILogger logger)
        {
            // ContainsKey has to run first, because the indexer throws when the type is missing.
            if (!_exportList.ContainsKey(elementType) || !_exportList[elementType].Contains(exportFormat)) 
                return null;

            switch (exportFormat)
            {
                case ExportFormat.AGE:
                    return new AGEExporterUI(elementType, logger); 
                case ExportFormat.XLSX:
                    return new XLSXExporterUI(elementType, logger);
                case ExportFormat.KML:
                    // Unlike the other two exporters, the KML exporter is built without an element
                    // type.
                    return new KMLExporterUI(logger);
                case ExportFormat.HTML:
                default:
                    return null;
            }
        }
    }
}
