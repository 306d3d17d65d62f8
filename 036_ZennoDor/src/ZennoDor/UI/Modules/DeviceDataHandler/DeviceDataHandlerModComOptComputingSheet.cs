/*
 * Builds a DevExpress options panel whose three check boxes and numeric spinner bind their
 * EditValue through the inherited binding source bs to ComputingSheet properties, so edits flow to
 * the bound object.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;

#pragma warning disable IDE0017
namespace ZennoDor.UI.Modules.DeviceDataHandler;

public class DeviceDataHandlerModComOptComputingSheet : ModuleControl
{
	private IContainer components;

	private DevExpress.XtraEditors.CheckEdit CheckEditHistory;

	/// <summary>
	/// Whole numbers only, defaulting to 1 and capped at 2880.
	/// </summary>
	private DevExpress.XtraEditors.SpinEdit SpinEdit;

	private DevExpress.XtraEditors.LabelControl LabelControl;

	private DevExpress.XtraEditors.CheckEdit CheckEditButtonPL;

	private DevExpress.XtraEditors.CheckEdit CheckEditButtonPI;

	public DeviceDataHandlerModComOptComputingSheet()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		// InitializeComponent never assigns components, so normally only base disposal runs.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.CheckEditHistory = new DevExpress.XtraEditors.CheckEdit();
		this.SpinEdit = new DevExpress.XtraEditors.SpinEdit();
		this.LabelControl = new DevExpress.XtraEditors.LabelControl();
		this.CheckEditButtonPL = new DevExpress.XtraEditors.CheckEdit();
		this.CheckEditButtonPI = new DevExpress.XtraEditors.CheckEdit();
		((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditHistory.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.SpinEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditButtonPL.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditButtonPI.Properties)).BeginInit();
		base.SuspendLayout();
		// 
		// CheckEditHistory
		// 
		this.CheckEditHistory.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ComputingSheetDoButtonHistory", true));
		this.CheckEditHistory.Dock = System.Windows.Forms.DockStyle.Top;
		this.CheckEditHistory.Location = new System.Drawing.Point(0, 0);
		this.CheckEditHistory.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
		this.CheckEditHistory.Name = "CheckEditHistory";
		this.CheckEditHistory.Properties.Caption = ResourceStrings.DecryptString("", 61873);
		this.CheckEditHistory.Size = new System.Drawing.Size(360, 20);
		this.CheckEditHistory.TabIndex = 0;
		// 
		// SpinEdit
		// 
		this.SpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ComputingSheetDoButtonHistoryTime", true));
		this.SpinEdit.EditValue = new decimal(new int[] {
		1,
		0,
		0,
		0});
		this.SpinEdit.Location = new System.Drawing.Point(288, 65);
		this.SpinEdit.Margin = new System.Windows.Forms.Padding(0);
		this.SpinEdit.Name = "SpinEdit";
		this.SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton()});
		this.SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.SpinEdit.Properties.Mask.EditMask = "n0";
		this.SpinEdit.Properties.MaxValue = new decimal(new int[] {
		2880,
		0,
		0,
		0});
		this.SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.SpinEdit.Size = new System.Drawing.Size(72, 20);
		this.SpinEdit.TabIndex = 4;
		// 
		// LabelControl
		// 
		this.LabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.LabelControl.Location = new System.Drawing.Point(0, 65);
		this.LabelControl.Margin = new System.Windows.Forms.Padding(0);
		this.LabelControl.Name = "LabelControl";
		this.LabelControl.Size = new System.Drawing.Size(288, 20);
		this.LabelControl.TabIndex = 3;
		this.LabelControl.Text = ResourceStrings.DecryptString("", 59601);
		// 
		// CheckEditButtonPL
		// 
		this.CheckEditButtonPL.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ComputingSheetDoButtonPL", true));
		this.CheckEditButtonPL.Dock = System.Windows.Forms.DockStyle.Top;
		this.CheckEditButtonPL.Location = new System.Drawing.Point(0, 40);
		this.CheckEditButtonPL.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
		this.CheckEditButtonPL.Name = "CheckEditButtonPL";
		this.CheckEditButtonPL.Properties.Caption = ResourceStrings.DecryptString("", 57712);
		this.CheckEditButtonPL.Size = new System.Drawing.Size(360, 20);
		this.CheckEditButtonPL.TabIndex = 2;
		// 
		// CheckEditButtonPI
		// 
		this.CheckEditButtonPI.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ComputingSheetDoButtonPI", true));
		this.CheckEditButtonPI.Dock = System.Windows.Forms.DockStyle.Top;
		this.CheckEditButtonPI.Location = new System.Drawing.Point(0, 20);
		this.CheckEditButtonPI.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
		this.CheckEditButtonPI.Name = "CheckEditButtonPI";
		this.CheckEditButtonPI.Properties.Caption = ResourceStrings.DecryptString("", 57350);
		this.CheckEditButtonPI.Size = new System.Drawing.Size(360, 20);
		this.CheckEditButtonPI.TabIndex = 1;
		// 
		// DeviceDataHandlerModComOptComputingSheet
		// 
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.CheckEditButtonPL);
		this.Controls.Add(this.CheckEditButtonPI);
		this.Controls.Add(this.CheckEditHistory);
		this.Controls.Add(this.SpinEdit);
		this.Controls.Add(this.LabelControl);
		this.Name = "DeviceDataHandlerModComOptComputingSheet";
		base.Size = new System.Drawing.Size(360, 231);
		this.Text = ResourceStrings.DecryptString("", 57619);
		((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditHistory.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.SpinEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditButtonPL.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.CheckEditButtonPI.Properties)).EndInit();
		base.ResumeLayout(false);
	}
}
