using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    // The Load handler the designer wires (as 035's copy of the sheet has it): the park search and distance calculation
    // lists get their items, as rows of the members the designer binds them by (Name the value, DisplayValue the text).
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet {
        private void DeviceDataHandlerGrpIndOptCorrectionSheet_Load(object sender, System.EventArgs e) {
            cbDistanceCalcMode.Properties.DataSource = distanceCalculationLookUpEditItems.Select(item => new { Name = item.Value, DisplayValue = item.Display }).ToArray();
            cbDistanceCalcMode.Properties.DropDownRows = distanceCalculationLookUpEditItems.Length;
            cbParkSearchMode.Properties.DataSource = parkSearchLookUpEditItems.Select(item => new { Name = item.Value, DisplayValue = item.Display }).ToArray();
            cbParkSearchMode.Properties.DropDownRows = parkSearchLookUpEditItems.Length;
        }
    }
}
