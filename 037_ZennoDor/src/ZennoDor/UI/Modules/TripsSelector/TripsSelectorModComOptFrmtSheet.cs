/*
 * Builds a settings sheet with four labelled combo boxes in a two-column table, each bound through
 * the inherited bs binding source to DataDirectory, SourceProgram, TargetProgram or OutputFormat.
 * A fifth row holds a resource text label spanning both columns.
 */
namespace ZennoDor.UI.Modules.TripsSelector;

using DevExpress.XtraEditors.Controls;
using GarraTix.UI;
using System.ComponentModel;

public class TripsSelectorModComOptFrmtSheet : ModuleControl
{
	#region Variables

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_0;
	private DevExpress.XtraEditors.LabelControl labelControl_5;
	private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_gftype;
	private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_atgScriptLoad;
	private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_targetsd;
	private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_sourcesd;
	private DevExpress.XtraEditors.LabelControl labelControl_3;
	private DevExpress.XtraEditors.LabelControl labelControl_2;
	private DevExpress.XtraEditors.LabelControl labelControl_1;
	private DevExpress.XtraEditors.LabelControl labelControl_6;

	#endregion

	#region Constructors

	public TripsSelectorModComOptFrmtSheet()
    {
		InitializeComponent();
    }

	#endregion

	#region Methods

	protected override void Dispose(bool disposing)
	{
		// The break stops the loop after one pass, so this acts as a single check.
		while (disposing && (components != null))
		{
			components.Dispose();
			break;
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket all property setup, so bindings and
	/// layout apply only once every control is configured.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorModComOptFrmtSheet));
		this.tableLayoutPanel_0 = new System.Windows.Forms.TableLayoutPanel();
		this.labelControl_6 = new DevExpress.XtraEditors.LabelControl();
		this.comboBoxEdit_gftype = new DevExpress.XtraEditors.ComboBoxEdit();
		this.labelControl_5 = new DevExpress.XtraEditors.LabelControl();
		this.comboBoxEdit_targetsd = new DevExpress.XtraEditors.ComboBoxEdit();
		this.labelControl_3 = new DevExpress.XtraEditors.LabelControl();
		this.comboBoxEdit_sourcesd = new DevExpress.XtraEditors.ComboBoxEdit();
		this.labelControl_2 = new DevExpress.XtraEditors.LabelControl();
		this.comboBoxEdit_atgScriptLoad = new DevExpress.XtraEditors.ComboBoxEdit();
		this.labelControl_1 = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
		this.tableLayoutPanel_0.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_gftype.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_targetsd.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_sourcesd.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_atgScriptLoad.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// tableLayoutPanel_0
		// 
		this.tableLayoutPanel_0.BackColor = System.Drawing.Color.Transparent;
		this.tableLayoutPanel_0.ColumnCount = 2;
		this.tableLayoutPanel_0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
		this.tableLayoutPanel_0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel_0.Controls.Add(this.labelControl_6, 0, 4);
		this.tableLayoutPanel_0.Controls.Add(this.comboBoxEdit_gftype, 1, 3);
		this.tableLayoutPanel_0.Controls.Add(this.labelControl_5, 0, 3);
		this.tableLayoutPanel_0.Controls.Add(this.comboBoxEdit_targetsd, 1, 2);
		this.tableLayoutPanel_0.Controls.Add(this.labelControl_3, 0, 2);
		this.tableLayoutPanel_0.Controls.Add(this.comboBoxEdit_sourcesd, 1, 1);
		this.tableLayoutPanel_0.Controls.Add(this.labelControl_2, 0, 1);
		this.tableLayoutPanel_0.Controls.Add(this.comboBoxEdit_atgScriptLoad, 1, 0);
		this.tableLayoutPanel_0.Controls.Add(this.labelControl_1, 0, 0);
		this.tableLayoutPanel_0.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel_0.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanel_0.Name = "tableLayoutPanel_0";
		this.tableLayoutPanel_0.RowCount = 5;
		this.tableLayoutPanel_0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		this.tableLayoutPanel_0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		this.tableLayoutPanel_0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
		this.tableLayoutPanel_0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
		this.tableLayoutPanel_0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel_0.Size = new System.Drawing.Size(360, 288);
		this.tableLayoutPanel_0.TabIndex = 0;
		// 
		// labelControl_6
		// 
		this.labelControl_6.Appearance.Options.UseTextOptions = true;
		this.labelControl_6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		this.labelControl_6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.tableLayoutPanel_0.SetColumnSpan(this.labelControl_6, 2);
		this.labelControl_6.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelControl_6.Location = new System.Drawing.Point(0, 112);
		this.labelControl_6.Margin = new System.Windows.Forms.Padding(0);
		this.labelControl_6.Name = "labelControl_6";
		this.labelControl_6.Size = new System.Drawing.Size(360, 176);
		this.labelControl_6.TabIndex = 8;
		this.labelControl_6.Text = resources.GetString("labelControl_6.Text");
		// 
		// comboBoxEdit_gftype
		// 
		this.comboBoxEdit_gftype.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OutputFormat", true));
		this.comboBoxEdit_gftype.Dock = System.Windows.Forms.DockStyle.Top;
		this.comboBoxEdit_gftype.Location = new System.Drawing.Point(140, 80);
		this.comboBoxEdit_gftype.Margin = new System.Windows.Forms.Padding(0);
		this.comboBoxEdit_gftype.Name = "comboBoxEdit_gftype";
		this.comboBoxEdit_gftype.Properties.AutoComplete = false;
		this.comboBoxEdit_gftype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboBoxEdit_gftype.Properties.Items.AddRange(new object[] {
            "GF1",
            "GF2",
            "GF3",
            "GF4",
            "GF5",
            "GF6",
            "GF7"});
		this.comboBoxEdit_gftype.Size = new System.Drawing.Size(220, 20);
		this.comboBoxEdit_gftype.TabIndex = 7;
		// 
		// labelControl_5
		// 
		this.labelControl_5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.labelControl_5.Dock = System.Windows.Forms.DockStyle.Top;
		this.labelControl_5.Location = new System.Drawing.Point(0, 80);
		this.labelControl_5.Margin = new System.Windows.Forms.Padding(0);
		this.labelControl_5.Name = "labelControl_5";
		this.labelControl_5.Size = new System.Drawing.Size(140, 20);
		this.labelControl_5.TabIndex = 6;
		this.labelControl_5.Text = "Output Format";
		// 
		// comboBoxEdit_targetsd
		// 
		this.comboBoxEdit_targetsd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TargetProgram", true));
		this.comboBoxEdit_targetsd.Dock = System.Windows.Forms.DockStyle.Top;
		this.comboBoxEdit_targetsd.EditValue = "";
		this.comboBoxEdit_targetsd.Location = new System.Drawing.Point(140, 48);
		this.comboBoxEdit_targetsd.Margin = new System.Windows.Forms.Padding(0);
		this.comboBoxEdit_targetsd.Name = "comboBoxEdit_targetsd";
		this.comboBoxEdit_targetsd.Properties.AutoComplete = false;
		this.comboBoxEdit_targetsd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboBoxEdit_targetsd.Properties.Items.AddRange(new object[] {
            "AVATAR"});
		this.comboBoxEdit_targetsd.Size = new System.Drawing.Size(220, 20);
		this.comboBoxEdit_targetsd.TabIndex = 5;
		// 
		// labelControl_3
		// 
		this.labelControl_3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.labelControl_3.Dock = System.Windows.Forms.DockStyle.Top;
		this.labelControl_3.Location = new System.Drawing.Point(0, 48);
		this.labelControl_3.Margin = new System.Windows.Forms.Padding(0);
		this.labelControl_3.Name = "labelControl_3";
		this.labelControl_3.Size = new System.Drawing.Size(140, 20);
		this.labelControl_3.TabIndex = 4;
		this.labelControl_3.Text = "Target Program:";
		// 
		// comboBoxEdit_sourcesd
		// 
		this.comboBoxEdit_sourcesd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SourceProgram", true));
		this.comboBoxEdit_sourcesd.Dock = System.Windows.Forms.DockStyle.Top;
		this.comboBoxEdit_sourcesd.EditValue = "";
		this.comboBoxEdit_sourcesd.Location = new System.Drawing.Point(140, 24);
		this.comboBoxEdit_sourcesd.Margin = new System.Windows.Forms.Padding(0);
		this.comboBoxEdit_sourcesd.Name = "comboBoxEdit_sourcesd";
		this.comboBoxEdit_sourcesd.Properties.AutoComplete = false;
		this.comboBoxEdit_sourcesd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboBoxEdit_sourcesd.Properties.Items.AddRange(new object[] {
            "GISTAM"});
		this.comboBoxEdit_sourcesd.Size = new System.Drawing.Size(220, 20);
		this.comboBoxEdit_sourcesd.TabIndex = 3;
		// 
		// labelControl_2
		// 
		this.labelControl_2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.labelControl_2.Dock = System.Windows.Forms.DockStyle.Top;
		this.labelControl_2.Location = new System.Drawing.Point(0, 24);
		this.labelControl_2.Margin = new System.Windows.Forms.Padding(0);
		this.labelControl_2.Name = "labelControl_2";
		this.labelControl_2.Size = new System.Drawing.Size(140, 20);
		this.labelControl_2.TabIndex = 2;
		this.labelControl_2.Text = "Source Program";
		// 
		// comboBoxEdit_atgScriptLoad
		// 
		this.comboBoxEdit_atgScriptLoad.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DataDirectory", true));
		this.comboBoxEdit_atgScriptLoad.Dock = System.Windows.Forms.DockStyle.Top;
		this.comboBoxEdit_atgScriptLoad.EditValue = "";
		this.comboBoxEdit_atgScriptLoad.Location = new System.Drawing.Point(140, 0);
		this.comboBoxEdit_atgScriptLoad.Margin = new System.Windows.Forms.Padding(0);
		this.comboBoxEdit_atgScriptLoad.Name = "comboBoxEdit_atgScriptLoad";
		this.comboBoxEdit_atgScriptLoad.Properties.AutoComplete = false;
		this.comboBoxEdit_atgScriptLoad.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboBoxEdit_atgScriptLoad.Properties.Items.AddRange(new object[] {
			"Trips1"});
		this.comboBoxEdit_atgScriptLoad.Size = new System.Drawing.Size(220, 20);
		this.comboBoxEdit_atgScriptLoad.TabIndex = 1;
		// 
		// labelControl_1
		// 
		this.labelControl_1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.labelControl_1.Dock = System.Windows.Forms.DockStyle.Top;
		this.labelControl_1.Location = new System.Drawing.Point(0, 0);
		this.labelControl_1.Margin = new System.Windows.Forms.Padding(0);
		this.labelControl_1.Name = "labelControl_1";
		this.labelControl_1.Size = new System.Drawing.Size(140, 20);
		this.labelControl_1.TabIndex = 0;
		this.labelControl_1.Text = "Output Directory";
		// 
		// TripsSelectorModComOptFrmtSheet
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.tableLayoutPanel_0);
		this.Name = "TripsSelectorModComOptFrmtSheet";
		this.SettingsGroupIndex = 1;
		this.Size = new System.Drawing.Size(360, 288);
		this.Text = "Trips 1 Sheet";
		((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
		this.tableLayoutPanel_0.ResumeLayout(false);
		this.tableLayoutPanel_0.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_gftype.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_targetsd.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_sourcesd.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_atgScriptLoad.Properties)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion
}
