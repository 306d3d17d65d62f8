/*
 * Places a map panel beside an indicator panel and above an optional graph panel, all driven by
 * toolbar check items. UpdateMapView records the current split sizes, moves the shared indicator
 * panel into the left or bottom host, and shows or hides layout items inside one update batch. It
 * then restores the recorded sizes.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;


namespace ZennoDor.UI {
    public partial class ClassicMapControl : UserControl {
        #region Fields
        /// <summary>
        /// Saved split sizes. -1 means nothing has been saved yet, and restoring is skipped while a
        /// value is negative.
        /// </summary>
        public int indWidth = -1;
        public int mpHeight = -1;
        #endregion

        #region Constructors
        public ClassicMapControl() {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sizes are read only from the visible arrangement. For example, with the bottom host
        /// shown and the map 242 high, mpHeight becomes 242 and is reapplied the next time the
        /// bottom host returns.
        /// </summary>
        private void UpdateMapView() {
            if(ihControlItem.Visible)
                mpHeight = mControlItem.Height;
            if(ivControlItem.Visible)
                indWidth = ivControlItem.Width;
            
            mapLayoutControl.BeginUpdate();
            if(showIndicatorsButton.Checked) {
                if(leftCheckItem.Checked) {
                    ihControlItem.Visibility = LayoutVisibility.Never;
                    ihSplitter.Visibility = LayoutVisibility.Never;
                    // The one iPanel is moved between the hosts, so only the host that now holds
                    // it is made visible.
                    iPanel.Parent = leftInfoPanel;
                    ivControlItem.Visibility = LayoutVisibility.Always;
                    ivSplitter.Visibility = LayoutVisibility.Always;
                }
                else {
                    ivControlItem.Visibility = LayoutVisibility.Never;
                    ivSplitter.Visibility = LayoutVisibility.Never;
                    iPanel.Parent = bottomInfoPanel;
                    ihControlItem.Visibility = LayoutVisibility.Always;
                    ihSplitter.Visibility = LayoutVisibility.Always;
                }
            }
            else {
                ivSplitter.Visibility = LayoutVisibility.Never;
                ivControlItem.Visibility = LayoutVisibility.Never;
                ihSplitter.Visibility = LayoutVisibility.Never;
                ihControlItem.Visibility = LayoutVisibility.Never;
            }
            mapLayoutControl.EndUpdate();

            // Sizes are restored after EndUpdate so that they apply to the finished layout.
            if(ihControlItem.Visible && mpHeight >= 0)
                mControlItem.Height = mpHeight;
            if(ivControlItem.Visible && indWidth >= 0)
                ivControlItem.Width = indWidth;
        }
        #endregion
        #region Event Handlers
        void ShowIndicatorsButtonOnItemClick(object sender, ItemClickEventArgs e) {
            UpdateMapView();
        }
        void InfoPanelPositionCheckItemOnItemClick(object sender, ItemClickEventArgs e) {
            UpdateMapView();
            // Choosing a position while indicators are off also clicks the indicators button.
            if(!showIndicatorsButton.Checked)
                showIndicatorsButton.PerformClick();
        }

        void ShowChartsButtonOnCheckedChanged(object sender, ItemClickEventArgs e) {
            LayoutVisibility visibility = showChartsButton.Checked ? LayoutVisibility.Always : LayoutVisibility.Never;
            mainLayoutControl.BeginUpdate();
            // The splitter is hidden together with the graph item so that no orphan splitter
            // remains.
            this.graphSplitter.Visibility = visibility;
            this.graphControlItem.Visibility = visibility;
            mainLayoutControl.EndUpdate();
        }
        #endregion
    }
}
