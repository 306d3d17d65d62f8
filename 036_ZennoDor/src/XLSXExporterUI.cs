/*
 * Adapts the spreadsheet exporter to the UI exporter interface. The export call stores settings
 * and mode in inherited fields, then hands the base exporter nodes rebuilt from the application's
 * element registry.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ZennoDor.UI.Exporters;
using GarraTix;
using ZennoDor;
using ZennoDor.Exporters;
using ZennoDor.UI;
using NLog;
using ZennoDor.Classes;
using Polenter.Serialization;

internal class XLSXExporterUI : XLSXExporter, IObjectExporterUI
{
    public XLSXExporterUI(ElementType elementType, ILogger logger) : base(elementType, logger)
    {
    }

    public new byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = 0)
    {
        // Both values go into inherited fields before the base call, because that call receives
        // neither of them as an argument.
        _settings = settings;
        _setupMode = setupMode;
        return base.Export(GetElementNodes(), null);
    }
    private IEnumerable<GroupOrElementInfo> GetElementNodes()
    {
        var settingsTreeViewWalk = new SharpSerializer(GlobalSettings.serializerXmlSettings);
        var elementTreeWalk = AppBootstrap.ElementNodesByGuid.ToElementNodeList(settingsTreeViewWalk, new MemoryStream(), false);

        // With hierarchy, only top-level nodes (those with no parent) are returned; otherwise only
        // element-type nodes are returned, and groups are left out.
        if (_exportWithHierarchy)
        {
            return elementTreeWalk.Where(e => e.Parent == null);
        }

        return elementTreeWalk.Where(e => e.Type == GroupNodeType.Element);
    }
}
