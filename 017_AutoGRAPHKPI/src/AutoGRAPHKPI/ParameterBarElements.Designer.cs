namespace AutoGRAPHKPI {
  partial class ParameterBarElements : ParameterBaseControl {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing&&(components!=null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
      this.chartControl = new DevExpress.XtraCharts.ChartControl();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.comboParm = new DevExpress.XtraEditors.CheckedComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboParm.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // chartControl
      // 
      this.chartControl.CrosshairOptions.HighlightPoints = false;
      this.chartControl.CrosshairOptions.ShowArgumentLine = false;
      this.chartControl.CrosshairOptions.ShowCrosshairLabels = false;
      this.chartControl.CrosshairOptions.ShowGroupHeaders = false;
      this.chartControl.CrosshairOptions.ShowOnlyInFocusedPane = false;
      this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chartControl.EmptyChartText.Text = "Нет данных для отображения";
      this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
      this.chartControl.Location = new System.Drawing.Point(0, 0);
      this.chartControl.Name = "chartControl";
      this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
      this.chartControl.Size = new System.Drawing.Size(548, 458);
      this.chartControl.TabIndex = 1;
      chartTitle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      chartTitle1.Indent = 0;
      this.chartControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
      this.chartControl.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
      this.chartControl.ToolTipOptions.ShowForPoints = false;
      this.chartControl.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chartControl_ObjectHotTracked);
      this.chartControl.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chartControl_CustomDrawAxisLabel);
      // 
      // comboParm
      // 
      this.comboParm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.comboParm.EditValue = "";
      this.comboParm.Location = new System.Drawing.Point(419, 3);
      this.comboParm.Name = "comboParm";
      this.comboParm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboParm.Properties.DisplayMember = "Text";
      this.comboParm.Properties.ValueMember = "Value";
      this.comboParm.Size = new System.Drawing.Size(126, 20);
      this.comboParm.TabIndex = 4;
      this.comboParm.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboDfsGroups_EditValueChanging);
      // 
      // ParameterBarElements
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboParm);
      this.Controls.Add(this.chartControl);
      this.Name = "ParameterBarElements";
      this.Size = new System.Drawing.Size(548, 458);
      this.Load += new System.EventHandler(this.ParameterBarElements_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboParm.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraCharts.ChartControl chartControl;
    private DevExpress.Utils.ToolTipController toolTipController;
    private DevExpress.XtraEditors.CheckedComboBoxEdit comboParm;
  }
}
