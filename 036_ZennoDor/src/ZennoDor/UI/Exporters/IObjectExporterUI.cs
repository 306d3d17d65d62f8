using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using NLog;

namespace ZennoDor.UI.Exporters
{
    /// <summary>
    /// An exporter of the elements chosen in the elements form (AGE, XLSX, KML): the file's bytes, or null
    /// when nothing was chosen.
    /// </summary>
    public interface IObjectExporterUI
    {
        byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = 0);
    }

    /// <summary>
    /// The exporter factory of the elements form: the UI exporter of an element type and format, or null when
    /// that pair is not offered.
    /// </summary>
    public interface IObjectExporterFactoryUI : IObjectExporterFactory
    {
        IObjectExporterUI CreateExporterInstanceUI(ElementType elementType, ExportFormat exportFormat, ILogger logger);
    }
}
