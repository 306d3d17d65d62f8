namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class ValueOrReestrUC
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
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            this.spinEditValue = new DevExpress.XtraEditors.SpinEdit();
            this.radioBoolean = new DevExpress.XtraEditors.CheckEdit();
            this.radioReestrType = new DevExpress.XtraEditors.CheckEdit();
            this.lbReestrTypes = new DevExpress.XtraEditors.ListBoxControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.txtRegistryPropertyName = new DevExpress.XtraEditors.ButtonEdit();
            this.txtStringValue = new DevExpress.XtraEditors.TextEdit();
            this.boolValue = new DevExpress.XtraEditors.CheckEdit();
            this.txtHexValue = new DevExpress.XtraEditors.TextEdit();
            this.lbHex = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioBoolean.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioReestrType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbReestrTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistryPropertyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStringValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHexValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEditValue
            // 
            this.spinEditValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditValue.Location = new System.Drawing.Point(98, 3);
            this.spinEditValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.spinEditValue.Name = "spinEditValue";
            this.spinEditValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditValue.Size = new System.Drawing.Size(103, 20);
            this.spinEditValue.TabIndex = 2;
            this.spinEditValue.Enter += new System.EventHandler(this.spinEditValue_Enter);
            this.spinEditValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEditValue_KeyDown);
            // 
            // radioBoolean
            // 
            this.radioBoolean.EditValue = true;
            this.radioBoolean.Location = new System.Drawing.Point(4, 3);
            this.radioBoolean.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioBoolean.Name = "radioBoolean";
            this.radioBoolean.Properties.Caption = "bool";
            this.radioBoolean.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioBoolean.Properties.RadioGroupIndex = 0;
            this.radioBoolean.Size = new System.Drawing.Size(88, 20);
            this.radioBoolean.TabIndex = 0;
            this.radioBoolean.CheckedChanged += new System.EventHandler(this.radioBoolean_CheckedChanged);
            // 
            // radioReestrType
            // 
            this.radioReestrType.Location = new System.Drawing.Point(4, 33);
            this.radioReestrType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioReestrType.Name = "radioReestrType";
            this.radioReestrType.Properties.Caption = "Реестровый тип";
            this.radioReestrType.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioReestrType.Properties.RadioGroupIndex = 0;
            this.radioReestrType.Size = new System.Drawing.Size(142, 20);
            this.radioReestrType.TabIndex = 6;
            this.radioReestrType.TabStop = false;
            this.radioReestrType.CheckedChanged += new System.EventHandler(this.radioBoolean_CheckedChanged);
            // 
            // lbReestrTypes
            // 
            this.lbReestrTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbReestrTypes.Enabled = false;
            this.lbReestrTypes.Location = new System.Drawing.Point(23, 62);
            this.lbReestrTypes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbReestrTypes.Name = "lbReestrTypes";
            this.lbReestrTypes.Size = new System.Drawing.Size(178, 82);
            this.lbReestrTypes.TabIndex = 7;
            this.lbReestrTypes.SelectedIndexChanged += new System.EventHandler(this.lbReestrTypes_SelectedIndexChanged);
            this.lbReestrTypes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbReestrTypes_DoubleClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(64, 173);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "OK";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtRegistryPropertyName
            // 
            this.txtRegistryPropertyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegistryPropertyName.EditValue = "";
            this.txtRegistryPropertyName.Enabled = false;
            this.txtRegistryPropertyName.Location = new System.Drawing.Point(23, 147);
            this.txtRegistryPropertyName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtRegistryPropertyName.Name = "txtRegistryPropertyName";
            this.txtRegistryPropertyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.txtRegistryPropertyName.Properties.NullText = "(новый параметр)";
            this.txtRegistryPropertyName.Size = new System.Drawing.Size(178, 20);
            toolTipItem1.Text = "создание свойства в реестре";
            superToolTip1.Items.Add(toolTipItem1);
            this.txtRegistryPropertyName.SuperTip = superToolTip1;
            this.txtRegistryPropertyName.TabIndex = 8;
            this.txtRegistryPropertyName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.createProp);
            this.txtRegistryPropertyName.EditValueChanged += new System.EventHandler(this.txtRegistryPropertyName_EditValueChanged);
            // 
            // txtStringValue
            // 
            this.txtStringValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStringValue.EditValue = "";
            this.txtStringValue.Location = new System.Drawing.Point(98, 3);
            this.txtStringValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtStringValue.Name = "txtStringValue";
            this.txtStringValue.Size = new System.Drawing.Size(103, 20);
            this.txtStringValue.TabIndex = 3;
            this.txtStringValue.Visible = false;
            this.txtStringValue.Enter += new System.EventHandler(this.txtStringValue_Enter);
            this.txtStringValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStringValue_KeyDown);
            // 
            // boolValue
            // 
            this.boolValue.Location = new System.Drawing.Point(140, 3);
            this.boolValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.boolValue.Name = "boolValue";
            this.boolValue.Properties.Caption = "";
            this.boolValue.Size = new System.Drawing.Size(20, 20);
            this.boolValue.TabIndex = 1;
            // 
            // txtHexValue
            // 
            this.txtHexValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHexValue.EditValue = "00 00 00 00";
            this.txtHexValue.Location = new System.Drawing.Point(114, 3);
            this.txtHexValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtHexValue.Name = "txtHexValue";
            this.txtHexValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHexValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHexValue.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtHexValue.Properties.MaskSettings.Set("mask", '\0');
            this.txtHexValue.Properties.MaskSettings.Set("MaskName", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtHexValue.Properties.MaskSettings.Set("Mask", "((00) |)*");
            this.txtHexValue.Properties.MaskSettings.Set("AutoComplete", false);
            this.txtHexValue.Properties.MaxLength = 8;
            this.txtHexValue.Size = new System.Drawing.Size(87, 20);
            this.txtHexValue.TabIndex = 5;
            this.txtHexValue.Visible = false;
            this.txtHexValue.Enter += new System.EventHandler(this.txtHexValue_Enter);
            this.txtHexValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textHexValue_KeyDown);
            this.txtHexValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHexValue_KeyPress);
            // 
            // lbHex
            // 
            this.lbHex.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbHex.Location = new System.Drawing.Point(98, 3);
            this.lbHex.Name = "lbHex";
            this.lbHex.Size = new System.Drawing.Size(16, 20);
            this.lbHex.TabIndex = 4;
            this.lbHex.Text = "hex";
            this.lbHex.Visible = false;
            // 
            // ValueOrReestrUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtRegistryPropertyName);
            this.Controls.Add(this.lbReestrTypes);
            this.Controls.Add(this.radioReestrType);
            this.Controls.Add(this.txtHexValue);
            this.Controls.Add(this.lbHex);
            this.Controls.Add(this.txtStringValue);
            this.Controls.Add(this.spinEditValue);
            this.Controls.Add(this.boolValue);
            this.Controls.Add(this.radioBoolean);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(198, 207);
            this.Name = "ValueOrReestrUC";
            this.Size = new System.Drawing.Size(205, 205);
            this.Load += new System.EventHandler(this.ValueOrReestrUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioBoolean.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioReestrType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbReestrTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistryPropertyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStringValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHexValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SpinEdit spinEditValue;
        private DevExpress.XtraEditors.CheckEdit radioBoolean;
        private DevExpress.XtraEditors.CheckEdit radioReestrType;
        private DevExpress.XtraEditors.ListBoxControl lbReestrTypes;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.ButtonEdit txtRegistryPropertyName;
        private DevExpress.XtraEditors.TextEdit txtStringValue;
        private DevExpress.XtraEditors.CheckEdit boolValue;
        private DevExpress.XtraEditors.TextEdit txtHexValue;
        private DevExpress.XtraEditors.LabelControl lbHex;
    }
}
