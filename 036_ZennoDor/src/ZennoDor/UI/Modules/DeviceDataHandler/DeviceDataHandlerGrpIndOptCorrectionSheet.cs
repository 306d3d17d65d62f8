/*
 * Shows the cut-range group only for a non-Default park search mode, collapsing its table row when
 * hidden, and resizes the base-settings group as the correction checkbox toggles its rule panel.
 * The constructor records designed sizes that both handlers restore.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet : GarraTix.ModuleControl {
        public DeviceDataHandlerGrpIndOptCorrectionSheet() {
            InitializeComponent();
            if (DesignMode) {
                return;
            }
            _cutRangeRowStyle = tlpHighControls.RowStyles[3];
            _cutRangeRowHeight = _cutRangeRowStyle.Height;
            _insidePaddingsHeight = gcBaseSettings.Padding.Vertical;
            // Designed sizes give 83 - 44 - 16 = 23 pixels left for caption and checkbox.
            _spareGroupHeight = gcBaseSettings.Height - pcRuleVariants.Height - _insidePaddingsHeight;
        }

        private void cbParkSearchMode_EditValueChanged(object sender, System.EventArgs e) {
            gcCutRange.Visible = (ZennoDor.Modules.DeviceDataHandler.ParksSearch)cbParkSearchMode.EditValue != ZennoDor.Modules.DeviceDataHandler.ParksSearch.Default;
            // A zero height collapses the hidden group's row.
            _cutRangeRowStyle.Height = gcCutRange.Visible ? _cutRangeRowHeight : 0f;
        }

        private void chkCorrectValues_CheckedChanged(object sender, System.EventArgs e) {
            pcRuleVariants.Visible = chkCorrectValues.Checked;
            // Checked: 44 + 16 + 23 = 83, the designed height; unchecked: 27.
            gcBaseSettings.Height = pcRuleVariants.Visible
                ? pcRuleVariants.Height + _insidePaddingsHeight + _spareGroupHeight
                : _spareGroupHeight + 4;
        }
    }
}
