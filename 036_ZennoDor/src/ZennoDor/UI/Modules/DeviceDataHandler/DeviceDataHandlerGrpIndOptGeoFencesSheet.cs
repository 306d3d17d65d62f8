/*
 * Shows two whole-number spin editors for circle geofence accuracy, each bound through the
 * inherited bs source to a matching property; the constructor builds them via InitializeComponent.
 */
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpIndOptGeoFencesSheet : ModuleControl
    {
        public DeviceDataHandlerGrpIndOptGeoFencesSheet()
        {
            InitializeComponent();
        }

        #region Designer-Generated

        private IContainer components = null;
        TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Capped at 900 by MaxValue; the F0 mask keeps it to whole numbers.
        /// </summary>
        DevExpress.XtraEditors.SpinEdit CircleFenceAccuracyCoeffSpinEdit;
        DevExpress.XtraEditors.LabelControl CircleFenceAccuracyCoeffLabel;
        /// <summary>
        /// Capped at 1500; it sits in the first row.
        /// </summary>
        DevExpress.XtraEditors.SpinEdit CircleFenceAccuracyMinValueSpinEdit;
        DevExpress.XtraEditors.LabelControl specialSituationTolerancesLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// The BeginInit and SuspendLayout calls pair with EndInit and ResumeLayout at the end, so
		/// bindings and layout apply once.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.CircleFenceAccuracyCoeffSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.CircleFenceAccuracyCoeffLabel = new DevExpress.XtraEditors.LabelControl();
			this.CircleFenceAccuracyMinValueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.specialSituationTolerancesLabel = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CircleFenceAccuracyCoeffSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CircleFenceAccuracyMinValueSpinEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLayoutPanel.Controls.Add(this.CircleFenceAccuracyCoeffSpinEdit, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.CircleFenceAccuracyCoeffLabel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.CircleFenceAccuracyMinValueSpinEdit, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.specialSituationTolerancesLabel, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(360, 83);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// CircleFenceAccuracyCoeffSpinEdit
			// 
			this.CircleFenceAccuracyCoeffSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "CircleFenceAccuracyCoeff", true));
			this.CircleFenceAccuracyCoeffSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.CircleFenceAccuracyCoeffSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CircleFenceAccuracyCoeffSpinEdit.Location = new System.Drawing.Point(288, 24);
			this.CircleFenceAccuracyCoeffSpinEdit.Margin = new Padding(4, 0, 0, 4);
			this.CircleFenceAccuracyCoeffSpinEdit.Name = "circleFenceAccuracyCoeffSpinEdit";
			this.CircleFenceAccuracyCoeffSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.CircleFenceAccuracyCoeffSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CircleFenceAccuracyCoeffSpinEdit.Properties.Mask.EditMask = "F0";
			this.CircleFenceAccuracyCoeffSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.CircleFenceAccuracyCoeffSpinEdit.Properties.MaxValue = new decimal(new int[] {
            900,
            0,
            0,
            0});
			this.CircleFenceAccuracyCoeffSpinEdit.Size = new System.Drawing.Size(72, 20);
			this.CircleFenceAccuracyCoeffSpinEdit.TabIndex = 3;
			// 
			// CircleFenceAccuracyCoeffLabel
			// 
			this.CircleFenceAccuracyCoeffLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.CircleFenceAccuracyCoeffLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CircleFenceAccuracyCoeffLabel.Location = new System.Drawing.Point(0, 24);
			this.CircleFenceAccuracyCoeffLabel.Margin = new Padding(0, 0, 0, 4);
			this.CircleFenceAccuracyCoeffLabel.Name = "circleFenceAccuracyCoeffLabel";
			this.CircleFenceAccuracyCoeffLabel.Size = new System.Drawing.Size(284, 20);
			this.CircleFenceAccuracyCoeffLabel.TabIndex = 2;
			this.CircleFenceAccuracyCoeffLabel.Text = "GeoFence accuracy coefficient :";
			// 
			// CircleFenceAccuracyMinValueSpinEdit
			// 
			this.CircleFenceAccuracyMinValueSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "CircleFenceAccuracyMinValue", true));
			this.CircleFenceAccuracyMinValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.CircleFenceAccuracyMinValueSpinEdit.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.CircleFenceAccuracyMinValueSpinEdit.Location = new System.Drawing.Point(288, 0);
			this.CircleFenceAccuracyMinValueSpinEdit.Margin = new Padding(4, 0, 0, 4);
			this.CircleFenceAccuracyMinValueSpinEdit.Name = "circleFenceAccuracyMinValueSpinEdit";
			this.CircleFenceAccuracyMinValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.CircleFenceAccuracyMinValueSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CircleFenceAccuracyMinValueSpinEdit.Properties.Mask.EditMask = "F0";
			this.CircleFenceAccuracyMinValueSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.CircleFenceAccuracyMinValueSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			this.CircleFenceAccuracyMinValueSpinEdit.Size = new System.Drawing.Size(72, 20);
			this.CircleFenceAccuracyMinValueSpinEdit.TabIndex = 1;
			// 
			// specialSituationTolerancesLabel
			// 
			this.specialSituationTolerancesLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.specialSituationTolerancesLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.specialSituationTolerancesLabel.Location = new System.Drawing.Point(0, 0);
			this.specialSituationTolerancesLabel.Margin = new Padding(0, 0, 0, 4);
			this.specialSituationTolerancesLabel.Name = "specialSituationTolerancesLabel";
			this.specialSituationTolerancesLabel.Size = new System.Drawing.Size(284, 20);
			this.specialSituationTolerancesLabel.TabIndex = 0;
			this.specialSituationTolerancesLabel.Text = "Special situation tolerances";
			// 
			// DeviceDataHandlerGrpIndOptGeoFencesSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "DeviceDataHandlerGrpIndOptGeoFencesSheet";
			this.Size = new System.Drawing.Size(360, 83);
			this.Text = "GeoFences";
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CircleFenceAccuracyCoeffSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CircleFenceAccuracyMinValueSpinEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
