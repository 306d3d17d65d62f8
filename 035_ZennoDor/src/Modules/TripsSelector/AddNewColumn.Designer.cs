namespace ZennoDor.Modules.TripsSelector
{
	partial class AddNewColumn
	{
		private System.ComponentModel.IContainer components = null;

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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
			this.gcBand = new DevExpress.XtraEditors.GroupControl();
			this.lblBand = new DevExpress.XtraEditors.LabelControl();
			this.cbeBands = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gcColumn = new DevExpress.XtraEditors.GroupControl();
			this.lblTotalValueType = new DevExpress.XtraEditors.LabelControl();
			this.lblAddValueType = new DevExpress.XtraEditors.LabelControl();
			this.cbeTotalValueType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbeAddValueType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblColumnText = new DevExpress.XtraEditors.LabelControl();
			this.sedRowCount = new DevExpress.XtraEditors.SpinEdit();
			this.lblRowCount = new DevExpress.XtraEditors.LabelControl();
			this.teColumnText = new DevExpress.XtraEditors.TextEdit();
			this.cbByAlias = new DevExpress.XtraEditors.CheckEdit();
			this.cbByText = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcBand)).BeginInit();
			this.gcBand.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeBands.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcColumn)).BeginInit();
			this.gcColumn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeTotalValueType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeAddValueType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sedRowCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teColumnText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbByAlias.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbByText.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(223, 185);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.Location = new System.Drawing.Point(120, 185);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Добавить";
			this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// dxValidationProvider
			// 
			this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
			// 
			// gcBand
			// 
			this.gcBand.Controls.Add(this.lblBand);
			this.gcBand.Controls.Add(this.cbeBands);
			this.gcBand.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcBand.Location = new System.Drawing.Point(0, 0);
			this.gcBand.Name = "gcBand";
			this.gcBand.Size = new System.Drawing.Size(417, 50);
			this.gcBand.TabIndex = 0;
			this.gcBand.Text = "Группа";
			// 
			// lblBand
			// 
			this.lblBand.Location = new System.Drawing.Point(12, 27);
			this.lblBand.Name = "lblBand";
			this.lblBand.Size = new System.Drawing.Size(57, 13);
			this.lblBand.TabIndex = 26;
			this.lblBand.Text = "Группа:";
			// 
			// cbeBands
			// 
			this.cbeBands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbeBands.Location = new System.Drawing.Point(110, 24);
			this.cbeBands.Name = "cbeBands";
			this.cbeBands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeBands.Size = new System.Drawing.Size(295, 20);
			this.cbeBands.TabIndex = 0;
			// 
			// gcColumn
			// 
			this.gcColumn.Controls.Add(this.lblTotalValueType);
			this.gcColumn.Controls.Add(this.lblAddValueType);
			this.gcColumn.Controls.Add(this.cbeTotalValueType);
			this.gcColumn.Controls.Add(this.cbeAddValueType);
			this.gcColumn.Controls.Add(this.lblColumnText);
			this.gcColumn.Controls.Add(this.sedRowCount);
			this.gcColumn.Controls.Add(this.lblRowCount);
			this.gcColumn.Controls.Add(this.teColumnText);
			this.gcColumn.Controls.Add(this.cbByAlias);
			this.gcColumn.Controls.Add(this.cbByText);
			this.gcColumn.Dock = System.Windows.Forms.DockStyle.Top;
			this.gcColumn.Location = new System.Drawing.Point(0, 50);
			this.gcColumn.Name = "gcColumn";
			this.gcColumn.Size = new System.Drawing.Size(417, 129);
			this.gcColumn.TabIndex = 1;
			this.gcColumn.Text = "Столбец";
			// 
			// lblTotalValueType
			// 
			this.lblTotalValueType.Location = new System.Drawing.Point(12, 136);
			this.lblTotalValueType.Name = "lblTotalValueType";
			this.lblTotalValueType.Size = new System.Drawing.Size(57, 13);
			this.lblTotalValueType.TabIndex = 33;
			this.lblTotalValueType.Text = "Тип итога:";
			this.lblTotalValueType.Visible = false;
			// 
			// lblAddValueType
			// 
			this.lblAddValueType.Location = new System.Drawing.Point(12, 78);
			this.lblAddValueType.Name = "lblAddValueType";
			this.lblAddValueType.Size = new System.Drawing.Size(83, 13);
			this.lblAddValueType.TabIndex = 32;
			this.lblAddValueType.Text = "Тип значения:";
			// 
			// cbeTotalValueType
			// 
			this.cbeTotalValueType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbeTotalValueType.Location = new System.Drawing.Point(146, 133);
			this.cbeTotalValueType.Name = "cbeTotalValueType";
			this.cbeTotalValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeTotalValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeTotalValueType.Size = new System.Drawing.Size(259, 20);
			this.cbeTotalValueType.TabIndex = 4;
			this.cbeTotalValueType.Visible = false;
			// 
			// cbeAddValueType
			// 
			this.cbeAddValueType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbeAddValueType.Location = new System.Drawing.Point(146, 75);
			this.cbeAddValueType.Name = "cbeAddValueType";
			this.cbeAddValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeAddValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeAddValueType.Size = new System.Drawing.Size(259, 20);
			this.cbeAddValueType.TabIndex = 3;
			// 
			// lblColumnText
			// 
			this.lblColumnText.Location = new System.Drawing.Point(12, 52);
			this.lblColumnText.Name = "lblColumnText";
			this.lblColumnText.Size = new System.Drawing.Size(120, 13);
			this.lblColumnText.TabIndex = 29;
			this.lblColumnText.Text = "Текст столбца:";
			// 
			// sedRowCount
			// 
			this.sedRowCount.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sedRowCount.Location = new System.Drawing.Point(146, 101);
			this.sedRowCount.Name = "sedRowCount";
			this.sedRowCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.sedRowCount.Properties.IsFloatValue = false;
			this.sedRowCount.Properties.Mask.EditMask = "N00";
			this.sedRowCount.Properties.MaxValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.sedRowCount.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sedRowCount.Size = new System.Drawing.Size(42, 20);
			this.sedRowCount.TabIndex = 5;
			// 
			// lblRowCount
			// 
			this.lblRowCount.Location = new System.Drawing.Point(12, 104);
			this.lblRowCount.Name = "lblRowCount";
			this.lblRowCount.Size = new System.Drawing.Size(60, 13);
			this.lblRowCount.TabIndex = 27;
			this.lblRowCount.Text = "Число строк:";
			// 
			// teColumnText
			// 
			this.teColumnText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.teColumnText.Location = new System.Drawing.Point(146, 49);
			this.teColumnText.Name = "teColumnText";
			this.teColumnText.Size = new System.Drawing.Size(259, 20);
			this.teColumnText.TabIndex = 2;
			// 
			// cbByAlias
			// 
			this.cbByAlias.Location = new System.Drawing.Point(162, 24);
			this.cbByAlias.Name = "cbByAlias";
			this.cbByAlias.Properties.Caption = "По псевдониму";
			this.cbByAlias.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.cbByAlias.Properties.RadioGroupIndex = 0;
			this.cbByAlias.Size = new System.Drawing.Size(144, 19);
			this.cbByAlias.TabIndex = 1;
			this.cbByAlias.TabStop = false;
			this.cbByAlias.CheckedChanged += new System.EventHandler(this.cbByAlias_CheckedChanged);
			// 
			// cbByText
			// 
			this.cbByText.EditValue = true;
			this.cbByText.Location = new System.Drawing.Point(12, 24);
			this.cbByText.Name = "cbByText";
			this.cbByText.Properties.Caption = "По тексту";
			this.cbByText.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.cbByText.Properties.RadioGroupIndex = 0;
			this.cbByText.Size = new System.Drawing.Size(144, 19);
			this.cbByText.TabIndex = 0;
			this.cbByText.CheckedChanged += new System.EventHandler(this.cbByAlias_CheckedChanged);
			// 
			// AddNewColumn
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(417, 215);
			this.Controls.Add(this.gcColumn);
			this.Controls.Add(this.gcBand);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "AddNewColumn";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Столбец";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.AddNewColumn_Load);
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcBand)).EndInit();
			this.gcBand.ResumeLayout(false);
			this.gcBand.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeBands.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcColumn)).EndInit();
			this.gcColumn.ResumeLayout(false);
			this.gcColumn.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeTotalValueType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeAddValueType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sedRowCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teColumnText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbByAlias.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbByText.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
		private DevExpress.XtraEditors.GroupControl gcBand;
		private DevExpress.XtraEditors.GroupControl gcColumn;
		private DevExpress.XtraEditors.ComboBoxEdit cbeBands;
		private DevExpress.XtraEditors.CheckEdit cbByAlias;
		private DevExpress.XtraEditors.CheckEdit cbByText;
		private DevExpress.XtraEditors.LabelControl lblBand;
		private DevExpress.XtraEditors.TextEdit teColumnText;
		private DevExpress.XtraEditors.SpinEdit sedRowCount;
		private DevExpress.XtraEditors.LabelControl lblRowCount;
		private DevExpress.XtraEditors.ComboBoxEdit cbeTotalValueType;
		private DevExpress.XtraEditors.ComboBoxEdit cbeAddValueType;
		private DevExpress.XtraEditors.LabelControl lblColumnText;
		private DevExpress.XtraEditors.LabelControl lblTotalValueType;
		private DevExpress.XtraEditors.LabelControl lblAddValueType;
	}
}
