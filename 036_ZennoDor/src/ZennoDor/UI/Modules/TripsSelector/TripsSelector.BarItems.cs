using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The module's toolbar items, which TripsSelectorPanel.OnBarButtonClick serves and its view settings save: the quick
    // report button, the menu of its three destinations (checks in one group, so one at a time) and the HTML report
    // button; all off until a trip is computed (createThread/dialogThread_RunWorkerCompleted turn them on and off).
    public partial class TripsSelector
    {
        [Translatable] public string str_QuickReport = "Quick report";
        [Translatable] public string str_ReportDestination = "Report to";
        [Translatable] public string str_Excel = "Excel";
        [Translatable] public string str_Pdf = "PDF";
        [Translatable] public string str_Csv = "CSV";
        [Translatable] public string str_Html = "HTML";

        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            int groupIndex = maxGroupIndex + 1;

            firstBarButton = new AGBarButton(str_QuickReport, null, true, false, true);
            gridCheckItem = new AGBarCheck(str_Excel, null, false, groupIndex);
            mapCheckItem = new AGBarCheck(str_Pdf, null, false, groupIndex);
            statusCheckItem = new AGBarCheck(str_Csv, null, false, groupIndex);
            barMenu = new AGBarMenu(str_ReportDestination, null, new AGBarItem[] { gridCheckItem, mapCheckItem, statusCheckItem }, true, false);
            refreshButton = new AGBarButton(str_Html, null, true, false);

            firstBarButton.ItemClick += onBarItemClick;
            refreshButton.ItemClick += onBarItemClick;

            return new AGBarItem[] { firstBarButton, barMenu, refreshButton };
        }
    }
}
