namespace ZennoDor.Modules.ElementSelector
{
    partial class ESAddNewColumn
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbColumn = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.columnTitleText = new DevExpress.XtraEditors.TextEdit();
            this.byParameterName = new DevExpress.XtraEditors.CheckEdit();
            this.checkByAlias = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.inAlignType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.flatImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.flatCaption = new DevExpress.XtraEditors.ButtonEdit();
            this.radioByImage = new DevExpress.XtraEditors.CheckEdit();
            this.radioByCaption = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTitleText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byParameterName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inAlignType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flatImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flatCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioByImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioByCaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbColumn
            // 
            this.cbColumn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbColumn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cbColumn.Location = new System.Drawing.Point(223, 181);
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Size = new System.Drawing.Size(75, 23);
            this.cbColumn.TabIndex = 2;
            this.cbColumn.Text = "Отмена";
            this.cbColumn.Click += new System.EventHandler(this.cbColumn_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnApply.Location = new System.Drawing.Point(120, 181);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Добавить";
            this.btnApply.Click += new System.EventHandler(this.cbApply_Click);
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Location = new System.Drawing.Point(12, 114);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Наименование колонки";
            // 
            // columnTitleText
            // 
            this.columnTitleText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.columnTitleText.Location = new System.Drawing.Point(146, 111);
            this.columnTitleText.Name = "columnTitleText";
            this.columnTitleText.Size = new System.Drawing.Size(259, 20);
            this.columnTitleText.TabIndex = 7;
            // 
            // byParameterName
            // 
            this.byParameterName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.byParameterName.Location = new System.Drawing.Point(162, 86);
            this.byParameterName.Name = "byParameterName";
            this.byParameterName.Properties.Caption = "по имени параметра в программе";
            this.byParameterName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.byParameterName.Properties.RadioGroupIndex = 1;
            this.byParameterName.Size = new System.Drawing.Size(144, 19);
            this.byParameterName.TabIndex = 5;
            this.byParameterName.TabStop = false;
            this.byParameterName.CheckedChanged += new System.EventHandler(this.byAlias_CheckedChanged);
            // 
            // checkByAlias
            // 
            this.checkByAlias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkByAlias.EditValue = true;
            this.checkByAlias.Location = new System.Drawing.Point(12, 86);
            this.checkByAlias.Name = "byAlias";
            this.checkByAlias.Properties.Caption = "по псевдониму поставщика";
            this.checkByAlias.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkByAlias.Properties.RadioGroupIndex = 1;
            this.checkByAlias.Size = new System.Drawing.Size(144, 19);
            this.checkByAlias.TabIndex = 4;
            this.checkByAlias.CheckedChanged += new System.EventHandler(this.byAlias_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.inAlignType);
            this.groupControl1.Controls.Add(this.columnTitleText);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.flatImage);
            this.groupControl1.Controls.Add(this.flatCaption);
            this.groupControl1.Controls.Add(this.byParameterName);
            this.groupControl1.Controls.Add(this.radioByImage);
            this.groupControl1.Controls.Add(this.checkByAlias);
            this.groupControl1.Controls.Add(this.radioByCaption);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(417, 171);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Параметры колонки";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Location = new System.Drawing.Point(12, 140);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(51, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Выравнивание текста";
            // 
            // inAlignType
            // 
            this.inAlignType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.inAlignType.Location = new System.Drawing.Point(146, 137);
            this.inAlignType.Name = "inAlignType";
            this.inAlignType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.inAlignType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.inAlignType.Size = new System.Drawing.Size(259, 20);
            this.inAlignType.TabIndex = 8;
            this.inAlignType.SelectedIndexChanged += new System.EventHandler(this.inAlignType_SelectedIndexChanged);
            // 
            // flatImage
            // 
            this.flatImage.Location = new System.Drawing.Point(146, 50);
            this.flatImage.Name = "flatImage";
            this.flatImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.flatImage.Size = new System.Drawing.Size(259, 20);
            this.flatImage.TabIndex = 3;
            // 
            // flatCaption
            // 
            this.flatCaption.Location = new System.Drawing.Point(146, 24);
            this.flatCaption.Name = "flatCaption";
            this.flatCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.flatCaption.Size = new System.Drawing.Size(259, 20);
            this.flatCaption.TabIndex = 1;
            this.flatCaption.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.flatCaption_ButtonPressed);
            this.flatCaption.TextChanged += new System.EventHandler(this.flatCaption_TextChanged);
            // 
            // radioByImage
            // 
            this.radioByImage.Location = new System.Drawing.Point(12, 50);
            this.radioByImage.Name = "radioByImage";
            this.radioByImage.Properties.Caption = "img:";
            this.radioByImage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioByImage.Properties.RadioGroupIndex = 0;
            this.radioByImage.Size = new System.Drawing.Size(120, 19);
            this.radioByImage.TabIndex = 2;
            this.radioByImage.TabStop = false;
            this.radioByImage.CheckedChanged += new System.EventHandler(this.byImage_CheckedChanged);
            // 
            // radioByCaption
            // 
            this.radioByCaption.EditValue = true;
            this.radioByCaption.Location = new System.Drawing.Point(12, 24);
            this.radioByCaption.Name = "radioByCaption";
            this.radioByCaption.Properties.Caption = "текст:";
            this.radioByCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioByCaption.Properties.RadioGroupIndex = 0;
            this.radioByCaption.Size = new System.Drawing.Size(120, 19);
            this.radioByCaption.TabIndex = 0;
            this.radioByCaption.CheckedChanged += new System.EventHandler(this.byImage_CheckedChanged);
            // 
            // ESAddNewColumn
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cbColumn;
            this.ClientSize = new System.Drawing.Size(417, 211);
            this.Controls.Add(this.cbColumn);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ESAddNewColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить параметр";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.ESAddNewColumn_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTitleText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byParameterName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkByAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inAlignType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flatImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flatCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioByImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioByCaption.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cbColumn;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.CheckEdit byParameterName;
        private DevExpress.XtraEditors.CheckEdit checkByAlias;
        private DevExpress.XtraEditors.TextEdit columnTitleText;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit radioByImage;
        private DevExpress.XtraEditors.CheckEdit radioByCaption;
        private DevExpress.XtraEditors.ButtonEdit flatCaption;
        private DevExpress.XtraEditors.ImageComboBoxEdit flatImage;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit inAlignType;
    }
}
