namespace ZennoDor.UI.Modules.DeviceDataHandler {
    // The Load handler the designer wires (as 035's copy of the sheet has it): the park search and distance calculation
    // lists get their items.
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet {
        private void DeviceDataHandlerGrpIndOptCorrectionSheet_Load(object sender, System.EventArgs e) {
            cbDistanceCalcMode.Properties.DataSource = distanceCalculationLookUpEditItems;
            cbDistanceCalcMode.Properties.DropDownRows = distanceCalculationLookUpEditItems.Length;
            cbParkSearchMode.Properties.DataSource = parkSearchLookUpEditItems;
            cbParkSearchMode.Properties.DropDownRows = parkSearchLookUpEditItems.Length;
        }
    }
}
