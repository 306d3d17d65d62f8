/*
 * Holds grouping options bound through the designer's binding source, fills both lookup editors
 * when the control loads, and shrinks parts of the layout as choices change. The constructor
 * records the original height of table row 3 and the parks group's padding and height, and the two
 * change handlers later use those values to hide a section or restore its size.
 */
using System;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet : ModuleControl
    {
        public  DeviceDataHandlerGrpIndOptCorrectionSheet()
        {
            InitializeComponent();
            // In the designer, layout values are not recorded.
            if (DesignMode) return;
            // Row 3 holds parksSearchGroupEdit; the RowStyle reference is kept so its height can
            // be set directly later.
            _parksSearchGroupRowHeight = tableLayoutPanel1.RowStyles[3];
            _parksSearchGroupHeight = _parksSearchGroupRowHeight.Height;
            _parksSearchGroupPaddingsVertical = this.groupControlParks.Padding.Vertical;
            // With the designer sizes this is 83 - 44 - 16 = 23, the part of the group height
            // outside the filter panel and padding.
            _parksFilteringPanelHeight = this.groupControlParks.Height - this.pnlFilterGroupCondition.Height - _parksSearchGroupPaddingsVertical;
        }
        private RowStyle _parksSearchGroupRowHeight;
        private float _parksSearchGroupHeight;
        private int _parksSearchGroupPaddingsVertical;
        private int _parksFilteringPanelHeight;

        /// <summary>
        /// The Value of each item is a ParksSearch member, which SearchLookUpEdit writes to
        /// ParksSearchCondition through ValueMember.
        /// </summary>
        [Translatable] public GarraTix.LookUpEditItem[] parkSearchLookUpEditItems = new[] { 
            new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.IgnoreJumpInParkStart, "Ignore jumps in park begin"), 
            new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.BeginJumpLevel, "Park begins only"), 
            new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.EndJumpLevel, "Park end only")
        };
        [Translatable] public GarraTix.LookUpEditItem[] distanceCalculationLookUpEditItems = new[] {
            new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.DistanceCalculation.WholeJourneyPath, "Whole journey path"),
            new LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.DistanceCalculation.FirstAndLastLoggedPoints, "First and last logged points")
        };

        private void RegulationEventDetectorModuleGroupingOptionControl_Load(object sender, EventArgs e)
        {
            this.SearchLookUpEdit.Properties.DataSource = parkSearchLookUpEditItems;
            // Setting DropDownRows to the item count shows every item without scrolling.
            this.SearchLookUpEdit.Properties.DropDownRows = this.parkSearchLookUpEditItems.Length;
            this.DistanceCalculationMethodLookUpEdit.Properties.DropDownRows = this.distanceCalculationLookUpEditItems.Length;
            this.DistanceCalculationMethodLookUpEdit.Properties.DataSource = this.distanceCalculationLookUpEditItems;
        }

        private void PropertySearchLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.parksSearchGroupEdit.Visible = (ParksSearch)this.SearchLookUpEdit.EditValue != ParksSearch.IgnoreJumpInParkStart;
            // Row height 0 removes the gap the hidden group leaves; otherwise the recorded 115 is
            // restored.
            this._parksSearchGroupRowHeight.Height = this.parksSearchGroupEdit.Visible ? this._parksSearchGroupHeight : 0;
        }

        private void ParksGroupEditVisibleCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlFilterGroupCondition.Visible = this.FilterByEngineHoursCheckEdit.Checked;
            // Checked gives 44 + 16 + 23 = 83, the designer height; unchecked gives 23 + 4 = 27.
            this.groupControlParks.Height = this.pnlFilterGroupCondition.Visible ? this.pnlFilterGroupCondition.Height + this._parksSearchGroupPaddingsVertical + this._parksFilteringPanelHeight : this._parksFilteringPanelHeight + 4;
        }

    }
}
