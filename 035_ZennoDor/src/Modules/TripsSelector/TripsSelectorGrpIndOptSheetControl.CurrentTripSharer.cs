/*
 * Fetches the current trip sharer from the shell's main trip sharer list and passes it to
 * SetSelectedEquipmentChannelModuleNumberList before returning it, so every call to this getter
 * runs that step first.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        TripSharer GetCurrentTripSharer()
        {
            TripSharer tripSharer = AGShellRootModule.mainTripSharerList.GetCurrentTripSharer();
            SetSelectedEquipmentChannelModuleNumberList(tripSharer);
            return tripSharer;
        }
    }
}
