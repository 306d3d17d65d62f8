using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpIndOptTracksSheet
    {
        // the place of a track's page among the sheet's pages (-1 for a page it does not hold)
        private int ActiveTabIndex(XtraTabPage page) => mainXtraTabControl.TabPages.IndexOf(page);
    }
}
