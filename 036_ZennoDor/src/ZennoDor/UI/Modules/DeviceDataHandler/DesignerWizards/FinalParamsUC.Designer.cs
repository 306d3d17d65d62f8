namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class FinalParamsUC
    {
        /// <summary>
        /// Требуется переменная конструктора.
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
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcDataParams = new DevExpress.XtraEditors.GroupControl();
            this.ceOldCoordsImageText = new DevExpress.XtraEditors.LabelControl();
            this.ceOldCoordsLimitText = new DevExpress.XtraEditors.LabelControl();
            this.ceOldDataImageText = new DevExpress.XtraEditors.LabelControl();
            this.ceOldDataLimitText = new DevExpress.XtraEditors.LabelControl();
            this.ceOldCoordsLimit = new DevExpress.XtraEditors.SpinEdit();
            this.ceOldCoordsImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.ceOldDataLimit = new DevExpress.XtraEditors.SpinEdit();
            this.ceOldDataImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.ceOldData = new DevExpress.XtraEditors.CheckEdit();
            this.ceOldCoords = new DevExpress.XtraEditors.CheckEdit();
            this.ceLastCoords = new DevExpress.XtraEditors.CheckEdit();
            this.ceLastData = new DevExpress.XtraEditors.CheckEdit();
            this.gcCANSetting = new DevExpress.XtraEditors.GroupControl();
            this.ceCANMotohours = new DevExpress.XtraEditors.CheckEdit();
            this.ceCANFuelConsumption = new DevExpress.XtraEditors.CheckEdit();
            this.ceCANDistance = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDataParams)).BeginInit();
            this.gcDataParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoordsLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoordsImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldDataLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldDataImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastCoords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCANSetting)).BeginInit();
            this.gcCANSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceCANMotohours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCANFuelConsumption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCANDistance.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcDataParams
            // 
            this.gcDataParams.Controls.Add(this.ceOldCoordsImageText);
            this.gcDataParams.Controls.Add(this.ceOldCoordsLimitText);
            this.gcDataParams.Controls.Add(this.ceOldDataImageText);
            this.gcDataParams.Controls.Add(this.ceOldDataLimitText);
            this.gcDataParams.Controls.Add(this.ceOldCoordsLimit);
            this.gcDataParams.Controls.Add(this.ceOldCoordsImage);
            this.gcDataParams.Controls.Add(this.ceOldDataLimit);
            this.gcDataParams.Controls.Add(this.ceOldDataImage);
            this.gcDataParams.Controls.Add(this.ceOldData);
            this.gcDataParams.Controls.Add(this.ceOldCoords);
            this.gcDataParams.Controls.Add(this.ceLastCoords);
            this.gcDataParams.Controls.Add(this.ceLastData);
            this.gcDataParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcDataParams.Location = new System.Drawing.Point(0, 0);
            this.gcDataParams.Name = "gcDataParams";
            this.gcDataParams.Size = new System.Drawing.Size(407, 224);
            this.gcDataParams.TabIndex = 9;
            this.gcDataParams.Text = "Параметры выгружаемых данных";
            // 
            // ceOldCoordsImageText
            // 
            this.ceOldCoordsImageText.Location = new System.Drawing.Point(36, 199);
            this.ceOldCoordsImageText.Name = "ceOldCoordsImageText";
            this.ceOldCoordsImageText.Size = new System.Drawing.Size(34, 13);
            this.ceOldCoordsImageText.TabIndex = 10;
            this.ceOldCoordsImageText.Text = "Значок:";
            // 
            // ceOldCoordsLimitText
            // 
            this.ceOldCoordsLimitText.Location = new System.Drawing.Point(36, 173);
            this.ceOldCoordsLimitText.Name = "ceOldCoordsLimitText";
            this.ceOldCoordsLimitText.Size = new System.Drawing.Size(70, 13);
            this.ceOldCoordsLimitText.TabIndex = 8;
            this.ceOldCoordsLimitText.Text = "Лимит времени:";
            // 
            // ceOldDataImageText
            // 
            this.ceOldDataImageText.Location = new System.Drawing.Point(36, 127);
            this.ceOldDataImageText.Name = "ceOldDataImageText";
            this.ceOldDataImageText.Size = new System.Drawing.Size(34, 13);
            this.ceOldDataImageText.TabIndex = 5;
            this.ceOldDataImageText.Text = "Значок:";
            // 
            // ceOldDataLimitText
            // 
            this.ceOldDataLimitText.Location = new System.Drawing.Point(36, 101);
            this.ceOldDataLimitText.Name = "ceOldDataLimitText";
            this.ceOldDataLimitText.Size = new System.Drawing.Size(70, 13);
            this.ceOldDataLimitText.TabIndex = 3;
            this.ceOldDataLimitText.Text = "Лимит времени:";
            // 
            // ceOldCoordsLimit
            // 
            this.ceOldCoordsLimit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ceOldCoordsLimit.Enabled = false;
            this.ceOldCoordsLimit.Location = new System.Drawing.Point(161, 170);
            this.ceOldCoordsLimit.Name = "ceOldCoordsLimit";
            this.ceOldCoordsLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceOldCoordsLimit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.ceOldCoordsLimit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ceOldCoordsLimit.Size = new System.Drawing.Size(80, 20);
            this.ceOldCoordsLimit.TabIndex = 9;
            // 
            // ceOldCoordsImage
            // 
            this.ceOldCoordsImage.Enabled = false;
            this.ceOldCoordsImage.Location = new System.Drawing.Point(161, 196);
            this.ceOldCoordsImage.Name = "ceOldCoordsImage";
            this.ceOldCoordsImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceOldCoordsImage.Properties.DropDownRows = 12;
            this.ceOldCoordsImage.Size = new System.Drawing.Size(138, 20);
            this.ceOldCoordsImage.TabIndex = 11;
            // 
            // ceOldDataLimit
            // 
            this.ceOldDataLimit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ceOldDataLimit.Enabled = false;
            this.ceOldDataLimit.Location = new System.Drawing.Point(161, 98);
            this.ceOldDataLimit.Name = "ceOldDataLimit";
            this.ceOldDataLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceOldDataLimit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.ceOldDataLimit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ceOldDataLimit.Size = new System.Drawing.Size(80, 20);
            this.ceOldDataLimit.TabIndex = 4;
            // 
            // ceOldDataImage
            // 
            this.ceOldDataImage.Enabled = false;
            this.ceOldDataImage.Location = new System.Drawing.Point(161, 124);
            this.ceOldDataImage.Name = "ceOldDataImage";
            this.ceOldDataImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceOldDataImage.Properties.DropDownRows = 12;
            this.ceOldDataImage.Size = new System.Drawing.Size(138, 20);
            this.ceOldDataImage.TabIndex = 6;
            // 
            // ceOldData
            // 
            this.ceOldData.Location = new System.Drawing.Point(15, 73);
            this.ceOldData.Name = "ceOldData";
            this.ceOldData.Properties.Caption = "Ограничить время устаревших данных";
            this.ceOldData.Size = new System.Drawing.Size(171, 20);
            this.ceOldData.TabIndex = 2;
            this.ceOldData.CheckedChanged += new System.EventHandler(this.ceOldData_CheckedChanged);
            // 
            // ceOldCoords
            // 
            this.ceOldCoords.Location = new System.Drawing.Point(15, 147);
            this.ceOldCoords.Name = "ceOldCoords";
            this.ceOldCoords.Properties.Caption = "Ограничить время устаревших координат";
            this.ceOldCoords.Size = new System.Drawing.Size(171, 20);
            this.ceOldCoords.TabIndex = 7;
            this.ceOldCoords.CheckedChanged += new System.EventHandler(this.ceOldCoords_CheckedChanged);
            // 
            // ceLastCoords
            // 
            this.ceLastCoords.Location = new System.Drawing.Point(15, 49);
            this.ceLastCoords.Name = "ceLastCoords";
            this.ceLastCoords.Properties.Caption = "Координаты последнего времени определения";
            this.ceLastCoords.Size = new System.Drawing.Size(171, 20);
            this.ceLastCoords.TabIndex = 1;
            // 
            // ceLastData
            // 
            this.ceLastData.Location = new System.Drawing.Point(15, 24);
            this.ceLastData.Name = "ceLastData";
            this.ceLastData.Properties.Caption = "Данные последнего времени определения";
            this.ceLastData.Size = new System.Drawing.Size(171, 20);
            this.ceLastData.TabIndex = 0;
            // 
            // gcCANSetting
            // 
            this.gcCANSetting.Controls.Add(this.ceCANMotohours);
            this.gcCANSetting.Controls.Add(this.ceCANFuelConsumption);
            this.gcCANSetting.Controls.Add(this.ceCANDistance);
            this.gcCANSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcCANSetting.Location = new System.Drawing.Point(0, 224);
            this.gcCANSetting.Name = "gcCANSetting";
            this.gcCANSetting.Size = new System.Drawing.Size(407, 99);
            this.gcCANSetting.TabIndex = 12;
            this.gcCANSetting.Text = "Параметры из CAN-конфигурации";
            // 
            // ceCANMotohours
            // 
            this.ceCANMotohours.Location = new System.Drawing.Point(15, 73);
            this.ceCANMotohours.Name = "ceCANMotohours";
            this.ceCANMotohours.Properties.Caption = "Общее количество моточасов";
            this.ceCANMotohours.Size = new System.Drawing.Size(171, 20);
            this.ceCANMotohours.TabIndex = 3;
            // 
            // ceCANFuelConsumption
            // 
            this.ceCANFuelConsumption.Location = new System.Drawing.Point(15, 48);
            this.ceCANFuelConsumption.Name = "ceCANFuelConsumption";
            this.ceCANFuelConsumption.Properties.Caption = "Общий расход топлива";
            this.ceCANFuelConsumption.Size = new System.Drawing.Size(171, 20);
            this.ceCANFuelConsumption.TabIndex = 2;
            // 
            // ceCANDistance
            // 
            this.ceCANDistance.Location = new System.Drawing.Point(15, 23);
            this.ceCANDistance.Name = "ceCANDistance";
            this.ceCANDistance.Properties.Caption = "Общий пробег";
            this.ceCANDistance.Size = new System.Drawing.Size(171, 20);
            this.ceCANDistance.TabIndex = 1;
            // 
            // FinalParamsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gcCANSetting);
            this.Controls.Add(this.gcDataParams);
            this.Name = "FinalParamsUC";
            this.Size = new System.Drawing.Size(461, 352);
            this.Load += new System.EventHandler(this.Init);
            this.Controls.SetChildIndex(this.gcDataParams, 0);
            this.Controls.SetChildIndex(this.gcCANSetting, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gcDataParams)).EndInit();
            this.gcDataParams.ResumeLayout(false);
            this.gcDataParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoordsLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoordsImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldDataLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldDataImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastCoords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCANSetting)).EndInit();
            this.gcCANSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceCANMotohours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCANFuelConsumption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCANDistance.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcDataParams;
        private DevExpress.XtraEditors.CheckEdit ceOldData;
        private DevExpress.XtraEditors.CheckEdit ceOldCoords;
        private DevExpress.XtraEditors.CheckEdit ceLastCoords;
        private DevExpress.XtraEditors.CheckEdit ceLastData;
        private DevExpress.XtraEditors.LabelControl ceOldCoordsLimitText;
        private DevExpress.XtraEditors.LabelControl ceOldDataLimitText;
        private DevExpress.XtraEditors.LabelControl ceOldDataImageText;
        private DevExpress.XtraEditors.LabelControl ceOldCoordsImageText;
        private DevExpress.XtraEditors.SpinEdit ceOldCoordsLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit ceOldCoordsImage;
        private DevExpress.XtraEditors.GroupControl gcCANSetting;
        private DevExpress.XtraEditors.CheckEdit ceCANMotohours;
        private DevExpress.XtraEditors.CheckEdit ceCANFuelConsumption;
        private DevExpress.XtraEditors.CheckEdit ceCANDistance;
        private DevExpress.XtraEditors.SpinEdit ceOldDataLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit ceOldDataImage;
    }
}
