namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComOptAreaFormatPrmsSheet
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.imageFileFormatImageComboBoxEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.autoSelectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageFileFormatImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoSelectCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 22);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(130, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Формат файла:";
            // 
            // imageFileFormatImageComboBoxEdit
            // 
            this.imageFileFormatImageComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageFileFormatImageComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("", this.bs, "", true));
            this.imageFileFormatImageComboBoxEdit.Enabled = false;
            this.imageFileFormatImageComboBoxEdit.Location = new System.Drawing.Point(136, 23);
            this.imageFileFormatImageComboBoxEdit.Margin = new System.Windows.Forms.Padding(0);
            this.imageFileFormatImageComboBoxEdit.Name = "imageFileFormatImageComboBoxEdit";
            this.imageFileFormatImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageFileFormatImageComboBoxEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ImageFileFormatAsText", "")});
            this.imageFileFormatImageComboBoxEdit.Properties.DisplayMember = "ImageFileFormatAsText";
            this.imageFileFormatImageComboBoxEdit.Properties.NullText = "";
            this.imageFileFormatImageComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.imageFileFormatImageComboBoxEdit.Properties.PopupSizeable = false;
            this.imageFileFormatImageComboBoxEdit.Properties.ShowHeader = false;
            this.imageFileFormatImageComboBoxEdit.Properties.ValueMember = "ImageFileFormatAsValue";
            this.imageFileFormatImageComboBoxEdit.Size = new System.Drawing.Size(221, 20);
            this.imageFileFormatImageComboBoxEdit.TabIndex = 4;
            // 
            // autoSelectCheckEdit
            // 
            this.autoSelectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("", this.bs, "", true));
            this.autoSelectCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.autoSelectCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.autoSelectCheckEdit.Name = "autoSelectCheckEdit";
            this.autoSelectCheckEdit.Properties.Caption = "Автоматически задавать формат файла в зависимости от типа области данных";
            this.autoSelectCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.autoSelectCheckEdit.TabIndex = 2;
            this.autoSelectCheckEdit.CheckedChanged += new System.EventHandler(this.autoSelectCheckEdit_CheckedChanged);
            // 
            // DeviceDataHandlerModComOptAreaFormatPrmsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.imageFileFormatImageComboBoxEdit);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.autoSelectCheckEdit);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "DeviceDataHandlerModComOptAreaFormatPrmsSheet";
            this.Size = new System.Drawing.Size(360, 55);
            this.Text = "";
            this.ControlSettingsChanging += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_ControlSettingsChanging);
            this.ControlShown += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_ControlShown);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageFileFormatImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoSelectCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit imageFileFormatImageComboBoxEdit;
        private DevExpress.XtraEditors.CheckEdit autoSelectCheckEdit;
    }
}
