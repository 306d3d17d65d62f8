/*
 * A dialog that gathers the settings for one grid column: the band that holds it, a name shown
 * either plain or as a bracketed alias, a value mode, a total kind and a row count from 1 to 5.
 * The constructors fill the band list and pick add or edit mode. The Load handler then sets the
 * captions for that mode and fills both value combos. After that, the public properties read and
 * write the controls directly. The caller reads IsOK after the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;

using GarraTix;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector;

public class AddNewColumn : XtraForm {

	public bool IsOK;
	[Translatable] public string str_AddColumn = "AddFormulaColumn";
	[Translatable] public string str_EditColumn = "RedFormulaColumn";
	[Translatable] public string str_Add = "Add";
	[Translatable] public string str_Save = "Save";
	[Translatable] public string str_ParameterNameCannotBeEmpty = "a";
	public sealed override string Text {
		get {
			return base.Text;
		}
		set {
			base.Text = value;
		}
	}
	[Translatable] public string[] arr_AddValueType = { "ShowTotalForEachRecord", "ShowCumulativeTotal", "ShowRunningTotal", "ShowPercentOfTotal" };
	[Translatable] public string[] arr_TotalValueType = { "TotalSum", "TotalMax", "TotalMin", "TotalAvg", "TotalFirst", "TotalLast", "NoTotal" };
	/// <summary>
	/// Stays at the enum's default value when the parameterless constructor is used or the edit
	/// constructor returns early.
	/// </summary>
	private readonly FormType _formType;

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraEditors.SimpleButton btnCancel;
	private DevExpress.XtraEditors.SimpleButton btnOK;
	private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
	private DevExpress.XtraEditors.GroupControl groupBox16;
	private DevExpress.XtraEditors.GroupControl groupBox17;
	private DevExpress.XtraEditors.ComboBoxEdit CB_Band;
	private DevExpress.XtraEditors.CheckEdit rbAlias;
	private DevExpress.XtraEditors.CheckEdit rbName;
	private DevExpress.XtraEditors.LabelControl lblBand;
	private DevExpress.XtraEditors.TextEdit tbParameterName;
	private DevExpress.XtraEditors.SpinEdit tbRowCount;
	private DevExpress.XtraEditors.LabelControl lblRowCount;
	private DevExpress.XtraEditors.ComboBoxEdit cbTotalValue;
	private DevExpress.XtraEditors.ComboBoxEdit cbAddValue;
	private DevExpress.XtraEditors.LabelControl lblInsideFunction;
	private DevExpress.XtraEditors.LabelControl lblTotalValue;
	private DevExpress.XtraEditors.LabelControl lblAddValue;
	/// <summary>
	/// Null when nothing is selected or when the selected item is not a GridBand.
	/// </summary>
	public DevExpress.XtraGrid.Views.BandedGrid.GridBand band {
		get {
			if (CB_Band.SelectedItem != null) {
				return (CB_Band.SelectedItem as GridBand);
			} else {
				return null;
			}
		}
		set {
			CB_Band.SelectedItem = value;
		}
	}
	/// <summary>
	/// Unlike the two value combos, this editor's text box is not disabled, so the text can differ
	/// from any listed band.
	/// </summary>
	public string bandText {
		get {
			return CB_Band.Text;
		}
	}
	/// <summary>
	/// Sets both check edits so that exactly one of them is checked. They share RadioGroupIndex 0.
	/// </summary>
	public bool byAlias {
		get {
			return rbAlias.Checked;
		}
		set {
			rbAlias.Checked = value;
			rbName.Checked = !value;
		}
	}
	/// <summary>
	/// In alias mode the text is wrapped in brackets: "Price" and "[Price" both give "[Price]". In
	/// name mode the text is returned as typed.
	/// </summary>
	public string columnText {
		get {
			string text = tbParameterName.Text;
			if (byAlias) {
				if (!text.StartsWith("[")) {
					text = "[" + text;
				}
				if (!text.EndsWith("]")) {
					text += "]";
				}
			}
			return text;
		}
		// Everything from a '[' that is not at position 0 is cut first, so "Cost[1]" becomes
		// "Cost". Name mode then strips a leading '[' and everything from the first ']', so
		// "[Sum]" becomes "Sum". The edit constructor calls this while rbName is still checked, so
		// text arriving there loses its brackets.
		set {
			int index = value.IndexOf("[");
			if (index > 0) {
				value = value.Remove(index);
			}
			if (byAlias) {
				if (!value.StartsWith("[")) {
					value = "[" + value;
				}
				if (!value.EndsWith("]")) {
					value += "]";
				}
			} else {
				if (value.StartsWith("[")) {
					value = value.Remove(0, 1);
				}
				if (value.IndexOf("]") != -1) {
					value = value.Remove(value.IndexOf("]"));
				}
			}
			tbParameterName.Text = value;
		}
	}
	/// <summary>
	/// The combo's index is cast to the enum, so the order of arr_AddValueType must match the
	/// enum's order. The setter also keeps the value in _addValueType, so the Load handler can
	/// apply it again once the items exist.
	/// </summary>
	public GarraTix.AddValueType addValueType {
		get {
			return (GarraTix.AddValueType) this.cbAddValue.SelectedIndex;
		}
		set {
			int num = (int) value;
			cbAddValue.SelectedIndex = num;
			_addValueType = value;
		}
	}
	public GarraTix.TotalValueType totalValueType {
		get {
			return (GarraTix.TotalValueType) this.cbTotalValue.SelectedIndex;
		}
		set {
			int num = (int) value;
			cbTotalValue.SelectedIndex = num;
			_totalValueType = value;
		}
	}
	public GarraTix.TotalValueType _totalValueType;
	public GarraTix.AddValueType _addValueType;
	public int rowCount {
		get {
			// The spin editor holds whole decimals limited to 1 through 5.
			return (int) (decimal) this.tbRowCount.EditValue;
		}
		set {
			tbRowCount.EditValue = value;
		}
	}
	private FormType form_type {
		set {
			btnOK.Text = value == FormType.ft_Add ? str_Add : str_Save;
			Text = value == FormType.ft_Add ? str_AddColumn : str_EditColumn;
		}
	}
	public AddNewColumn() {
		InitializeComponent();
	}
	/// <summary>
	/// Items must be added before an index is selected. Values the caller set before Load survive
	/// only in the backing fields and are applied again here.
	/// </summary>
	private void AddColumn_ChangeLanguage(object sender, EventArgs e) {
		form_type = _formType;
		cbAddValue.Properties.Items.AddRange(arr_AddValueType);
		cbAddValue.Properties.DropDownRows = arr_AddValueType.Length;
		cbAddValue.SelectedIndex = 0;
		addValueType = _addValueType;
		cbTotalValue.Properties.Items.AddRange(arr_TotalValueType);
		cbTotalValue.Properties.DropDownRows = arr_TotalValueType.Length;
		cbTotalValue.SelectedIndex = 0;
		totalValueType = _totalValueType;
	}
	public AddNewColumn(List<DevExpress.XtraGrid.Views.BandedGrid.GridBand> bands) {
		InitializeComponent();
		_formType = FormType.ft_Add;
		CB_Band.Properties.Items.AddRange(bands);
	}
	public AddNewColumn(string _ColumnText, List<DevExpress.XtraGrid.Views.BandedGrid.GridBand> bands) {
		InitializeComponent();
		// An empty text leaves the band list empty and the mode at its default.
		if (string.IsNullOrEmpty(_ColumnText)) {
			return;
		}
		columnText = _ColumnText;
		_formType = FormType.ft_Edit;
		CB_Band.Properties.Items.AddRange(bands);
	}
	private void btnOKClick(object sender, EventArgs e) {
		// Brackets are trimmed first, so "[]" counts as empty. In that case the error text is
		// shown and the form stays open.
		if (!string.IsNullOrEmpty(columnText.Trim('[', ']'))) {
			IsOK = true;
		} else {
			tbParameterName.ErrorText = str_ParameterNameCannotBeEmpty;
			return;
		}
		Close();
	}
	private void btnCancelClick(object sender, EventArgs e) {
		Close();
	}
	/// <summary>
	/// Wired to CheckedChanged of both check edits, so it runs twice per switch. The second run
	/// changes nothing.
	/// </summary>
	private void rbClick(object sender, EventArgs e) {
		columnText = tbParameterName.Text;
	}
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// cbTotalValue and its label start hidden. Enter and Escape map to OK and Cancel.
	/// </summary>
	private void InitializeComponent(){
		this.components = new System.ComponentModel.Container();
		this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
		this.btnOK = new DevExpress.XtraEditors.SimpleButton();
		this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
		this.groupBox16 = new DevExpress.XtraEditors.GroupControl();
		this.lblBand = new DevExpress.XtraEditors.LabelControl();
		this.CB_Band = new DevExpress.XtraEditors.ComboBoxEdit();
		this.groupBox17 = new DevExpress.XtraEditors.GroupControl();
		this.lblTotalValue = new DevExpress.XtraEditors.LabelControl();
		this.lblAddValue = new DevExpress.XtraEditors.LabelControl();
		this.cbTotalValue = new DevExpress.XtraEditors.ComboBoxEdit();
		this.cbAddValue = new DevExpress.XtraEditors.ComboBoxEdit();
		this.lblInsideFunction = new DevExpress.XtraEditors.LabelControl();
		this.tbRowCount = new DevExpress.XtraEditors.SpinEdit();
		this.lblRowCount = new DevExpress.XtraEditors.LabelControl();
		this.tbParameterName = new DevExpress.XtraEditors.TextEdit();
		this.rbAlias = new DevExpress.XtraEditors.CheckEdit();
		this.rbName = new DevExpress.XtraEditors.CheckEdit();
		((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.groupBox16)).BeginInit();
		this.groupBox16.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.CB_Band.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.groupBox17)).BeginInit();
		this.groupBox17.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbTotalValue.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAddValue.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tbRowCount.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tbParameterName.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rbAlias.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rbName.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = AnchorStyles.Bottom;
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(223, 185);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 3;
		this.btnCancel.Text = "btnCancel";
		this.btnCancel.Click += new System.EventHandler(this.btnCancelClick);
		// 
		// btnOK
		// 
		this.btnOK.Anchor = AnchorStyles.Bottom;
		this.btnOK.Location = new System.Drawing.Point(120, 185);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(75, 23);
		this.btnOK.TabIndex = 2;
		this.btnOK.Text = "btnOK";
		this.btnOK.Click += new System.EventHandler(this.btnOKClick);
		// 
		// dxValidationProvider1
		// 
		this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
		// 
		// groupBox16
		// 
		this.groupBox16.Controls.Add(this.lblBand);
		this.groupBox16.Controls.Add(this.CB_Band);
		this.groupBox16.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBox16.Location = new System.Drawing.Point(0, 0);
		this.groupBox16.Name = "groupBox16";
		this.groupBox16.Size = new System.Drawing.Size(417, 50);
		this.groupBox16.TabIndex = 0;
		this.groupBox16.Text = "showColumnIn";
		// 
		// lblBand
		// 
		this.lblBand.Location = new System.Drawing.Point(12, 27);
		this.lblBand.Name = "lblBand";
		this.lblBand.Size = new System.Drawing.Size(57, 13);
		this.lblBand.TabIndex = 26;
		this.lblBand.Text = "lblBand";
		// 
		// CB_Band
		// 
		this.CB_Band.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.CB_Band.Location = new System.Drawing.Point(110, 24);
		this.CB_Band.Name = "CB_Band";
		this.CB_Band.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.CB_Band.Size = new System.Drawing.Size(295, 20);
		this.CB_Band.TabIndex = 0;
		// 
		// groupBox17
		// 
		this.groupBox17.Controls.Add(this.lblTotalValue);
		this.groupBox17.Controls.Add(this.lblAddValue);
		this.groupBox17.Controls.Add(this.cbTotalValue);
		this.groupBox17.Controls.Add(this.cbAddValue);
		this.groupBox17.Controls.Add(this.lblInsideFunction);
		this.groupBox17.Controls.Add(this.tbRowCount);
		this.groupBox17.Controls.Add(this.lblRowCount);
		this.groupBox17.Controls.Add(this.tbParameterName);
		this.groupBox17.Controls.Add(this.rbAlias);
		this.groupBox17.Controls.Add(this.rbName);
		this.groupBox17.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBox17.Location = new System.Drawing.Point(0, 50);
		this.groupBox17.Name = "groupBox17";
		this.groupBox17.Size = new System.Drawing.Size(417, 129);
		this.groupBox17.TabIndex = 1;
		this.groupBox17.Text = "groupBox17";
		// 
		// lblTotalValue
		// 
		this.lblTotalValue.Location = new System.Drawing.Point(12, 136);
		this.lblTotalValue.Name = "lblTotalValue";
		this.lblTotalValue.Size = new System.Drawing.Size(57, 13);
		this.lblTotalValue.TabIndex = 33;
		this.lblTotalValue.Text = "lblTotalValue";
		this.lblTotalValue.Visible = false;
		// 
		// lblAddValue
		// 
		this.lblAddValue.Location = new System.Drawing.Point(12, 78);
		this.lblAddValue.Name = "lblAddValue";
		this.lblAddValue.Size = new System.Drawing.Size(124, 13);
		this.lblAddValue.TabIndex = 32;
		this.lblAddValue.Text = "lblAddValue";
		// 
		// cbTotalValue
		// 
		this.cbTotalValue.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.cbTotalValue.Location = new System.Drawing.Point(146, 133);
		this.cbTotalValue.Name = "cbTotalValue";
		this.cbTotalValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cbTotalValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cbTotalValue.Size = new System.Drawing.Size(259, 20);
		this.cbTotalValue.TabIndex = 4;
		this.cbTotalValue.Visible = false;
		// 
		// cbAddValue
		// 
		this.cbAddValue.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.cbAddValue.Location = new System.Drawing.Point(183, 75);
		this.cbAddValue.Name = "cbAddValue";
		this.cbAddValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cbAddValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cbAddValue.Size = new System.Drawing.Size(218, 20);
		this.cbAddValue.TabIndex = 3;
		// 
		// lblInsideFunction
		// 
		this.lblInsideFunction.Location = new System.Drawing.Point(12, 52);
		this.lblInsideFunction.Name = "lblInsideFunction";
		this.lblInsideFunction.Size = new System.Drawing.Size(120, 13);
		this.lblInsideFunction.TabIndex = 29;
		this.lblInsideFunction.Text = "lblInsideFunction";
		// 
		// tbRowCount
		// 
		this.tbRowCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
		this.tbRowCount.Location = new System.Drawing.Point(183, 101);
		this.tbRowCount.Name = "tbRowCount";
		this.tbRowCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.tbRowCount.Properties.IsFloatValue = false;
		((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)(this.tbRowCount.Properties.MaskSettings)).Set("MaskManagerType", "RegExMaskManager");
		this.tbRowCount.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
		this.tbRowCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
		this.tbRowCount.Size = new System.Drawing.Size(46, 20);
		this.tbRowCount.TabIndex = 5;
		// 
		// lblRowCount
		// 
		this.lblRowCount.Location = new System.Drawing.Point(12, 104);
		this.lblRowCount.Name = "lblRowCount";
		this.lblRowCount.Size = new System.Drawing.Size(60, 13);
		this.lblRowCount.TabIndex = 27;
		this.lblRowCount.Text = "lblRowCount";
		// 
		// tbParameterName
		// 
		this.tbParameterName.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
		this.tbParameterName.Location = new System.Drawing.Point(183, 49);
		this.tbParameterName.Name = "tbParameterName";
		this.tbParameterName.Size = new System.Drawing.Size(218, 20);
		this.tbParameterName.TabIndex = 2;
		// 
		// rbAlias
		// 
		this.rbAlias.Location = new System.Drawing.Point(183, 24);
		this.rbAlias.Name = "rbAlias";
		this.rbAlias.Properties.Caption = "rbAlias";
		this.rbAlias.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
		this.rbAlias.Properties.RadioGroupIndex = 0;
		this.rbAlias.Size = new System.Drawing.Size(144, 20);
		this.rbAlias.TabIndex = 1;
		this.rbAlias.TabStop = false;
		this.rbAlias.CheckedChanged += new System.EventHandler(this.rbClick);
		// 
		// rbName
		// 
		this.rbName.EditValue = true;
		this.rbName.Location = new System.Drawing.Point(12, 24);
		this.rbName.Name = "rbName";
		this.rbName.Properties.Caption = "rbName";
		this.rbName.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
		this.rbName.Properties.RadioGroupIndex = 0;
		this.rbName.Size = new System.Drawing.Size(144, 20);
		this.rbName.TabIndex = 0;
		this.rbName.CheckedChanged += new System.EventHandler(this.rbClick);
		// 
		// AddNewColumn
		// 
		this.AcceptButton = this.btnOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(417, 215);
		this.Controls.Add(this.groupBox17);
		this.Controls.Add(this.groupBox16);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnOK);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		this.MaximizeBox = false;
		this.Name = "AddNewColumn";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "AddFormulaColumn";
		this.TopMost = true;
		this.Load += new System.EventHandler(this.AddColumn_ChangeLanguage);
		((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.groupBox16)).EndInit();
		this.groupBox16.ResumeLayout(false);
		this.groupBox16.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.CB_Band.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.groupBox17)).EndInit();
		this.groupBox17.ResumeLayout(false);
		this.groupBox17.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbTotalValue.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAddValue.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tbRowCount.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tbParameterName.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rbAlias.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rbName.Properties)).EndInit();
		this.ResumeLayout(false);
	}
}
