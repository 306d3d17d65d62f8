using DevExpress.XtraWaitForm;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel
    {
        // The panel's one progress panel (the LoadingPanel field) under the names its designer and grouping use.
        private ProgressPanel WaitPanel { get => LoadingPanel; set => LoadingPanel = value; }
        private ProgressPanel progressPanel => LoadingPanel;
    }
}
