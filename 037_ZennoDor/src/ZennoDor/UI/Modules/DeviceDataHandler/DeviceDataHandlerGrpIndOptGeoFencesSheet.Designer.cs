using GarraTix.UI;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  public class DeviceDataHandlerGrpIndOptGeoFencesSheet : ModuleControl
  {
    private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer) null;
    private System.Windows.Forms.TableLayoutPanel tablePanel;
    private DevExpress.XtraEditors.SpinEdit spinRadius;
    private DevExpress.XtraEditors.LabelControl labelRadius;
    private DevExpress.XtraEditors.SpinEdit spinMinimumSpeed;
    private DevExpress.XtraEditors.LabelControl labelMinimumSpeed;

    public DeviceDataHandlerGrpIndOptGeoFencesSheet()
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
      this.spinRadius = new SpinEdit();
      this.labelRadius = new LabelControl();
      this.spinMinimumSpeed = new SpinEdit();
      this.labelMinimumSpeed = new LabelControl();
      this.bs.BeginInit();
      this.tablePanel.SuspendLayout();
      spinMinimumSpeed.Properties.BeginInit();
      spinRadius.Properties.BeginInit();
      this.SuspendLayout();
      // 
      // tablePanel
      // 
      this.tablePanel.BackColor = System.Drawing.Color.Transparent;
      this.tablePanel.ColumnCount = 2;
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
      this.tablePanel.Controls.Add(this.spinMinimumSpeed, 1, 1);
      this.tablePanel.Controls.Add(this.labelMinimumSpeed, 0, 1);
      this.tablePanel.Controls.Add(this.spinRadius, 1, 0);
      this.tablePanel.Controls.Add(this.labelRadius, 0, 0);
      this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel.Location = new System.Drawing.Point(0, 0);
      this.tablePanel.Name = "tablePanel";
      this.tablePanel.RowCount = 2;
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.tablePanel.Size = new System.Drawing.Size(360, 83);
      this.tablePanel.TabIndex = 0;
      // 
      // spinMinimumSpeed
      // 
      this.spinMinimumSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "MinimumSpeed", true));
      this.spinMinimumSpeed.Dock = System.Windows.Forms.DockStyle.Top;
      this.spinMinimumSpeed.EditValue = 0M;
      this.spinMinimumSpeed.Location = new System.Drawing.Point(288, 24);
      this.spinMinimumSpeed.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
      this.spinMinimumSpeed.Name = "spinMinimumSpeed";
      this.spinMinimumSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinMinimumSpeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.spinMinimumSpeed.Properties.Mask.EditMask = "d";
      this.spinMinimumSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinMinimumSpeed.Properties.MaxValue = 900;
      this.spinMinimumSpeed.Size = new System.Drawing.Size(72, 20);
      this.spinMinimumSpeed.TabIndex = 3;
      // 
      // labelMinimumSpeed
      // 
      this.labelMinimumSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelMinimumSpeed.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelMinimumSpeed.Location = new System.Drawing.Point(0, 24);
      this.labelMinimumSpeed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.labelMinimumSpeed.Name = "labelMinimumSpeed";
      this.labelMinimumSpeed.Size = new System.Drawing.Size(284, 20);
      this.labelMinimumSpeed.TabIndex = 2;
      this.labelMinimumSpeed.Text = "Minimum speed (km/h)";
      // 
      // spinRadius
      // 
      this.spinRadius.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "Radius", true));
      this.spinRadius.Dock = System.Windows.Forms.DockStyle.Top;
      this.spinRadius.EditValue = 20M;
      this.spinRadius.Location = new System.Drawing.Point(288, 0);
      this.spinRadius.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
      this.spinRadius.Name = "spinRadius";
      this.spinRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinRadius.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.spinRadius.Properties.Mask.EditMask = "d";
      this.spinRadius.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinRadius.Properties.MaxValue = 1500;
      this.spinRadius.Size = new System.Drawing.Size(72, 20);
      this.spinRadius.TabIndex = 1;
      // 
      // labelRadius
      // 
      this.labelRadius.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelRadius.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelRadius.Location = new System.Drawing.Point(0, 0);
      this.labelRadius.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.labelRadius.Name = "labelRadius";
      this.labelRadius.Size = new System.Drawing.Size(284, 20);
      this.labelRadius.TabIndex = 0;
      this.labelRadius.Text = "Radius";
      // 
      // DeviceDataHandlerGrpIndOptGeoFencesSheet
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.tablePanel);
      this.Name = "DeviceDataHandlerGrpIndOptGeoFencesSheet";
      this.Size = new System.Drawing.Size(360, 83);
      this.Text = "Geofences";
      this.bs.EndInit();
      this.tablePanel.ResumeLayout(false);
      this.tablePanel.PerformLayout();
      spinMinimumSpeed.Properties.EndInit();
      spinRadius.Properties.EndInit();
      this.ResumeLayout(false);
    }
  }
}
