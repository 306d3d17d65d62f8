namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Параметры
	/// </summary>
    partial class DeviceDataHandlerElmDevComSheet
    {
        #region Методы

        /// <summary>
        /// Освобождения использованных ресурсов.
        /// </summary>
        /// <param name="disposing">Значение <b>true</b>, если управляемые неиспользуемые ресурсы должны быть удалены, иначе <b>false</b></param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
			this.gcolGeodeticGroup = new DevExpress.XtraEditors.GroupControl();
            this.chbShowGeodeticCoordinate = new DevExpress.XtraEditors.CheckEdit();
			this.lbLongitude = new DevExpress.XtraEditors.LabelControl();
			this.lbLanitude = new DevExpress.XtraEditors.LabelControl();
			this.spDevice = new DevExpress.XtraEditors.SpinEdit();
			this.lbDevice = new DevExpress.XtraEditors.LabelControl();
            this.gcolCrdFormat = new DevExpress.XtraEditors.GroupControl();
            this.chbCrdFormatSec = new DevExpress.XtraEditors.CheckEdit();
            this.chbCrdFormatMin = new DevExpress.XtraEditors.CheckEdit();
            this.chbCrdFormatGr = new DevExpress.XtraEditors.CheckEdit();
			this.editLongitudeText = new DevExpress.XtraEditors.TextEdit();
			this.editLatitudeText = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcolGeodeticGroup)).BeginInit();
			this.gcolGeodeticGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spDevice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editLatitudeText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editLongitudeText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowGeodeticCoordinate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcolCrdFormat)).BeginInit();
            this.gcolCrdFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatSec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatGr.Properties)).BeginInit();
			this.SuspendLayout();
			// gcolGeodeticGroup
			// 
			this.gcolGeodeticGroup.Controls.Add(this.spDevice);
			this.gcolGeodeticGroup.Controls.Add(this.lbDevice);
			this.gcolGeodeticGroup.Controls.Add(this.editLatitudeText);
			this.gcolGeodeticGroup.Controls.Add(this.lbLanitude);
			this.gcolGeodeticGroup.Controls.Add(this.editLongitudeText);
			this.gcolGeodeticGroup.Controls.Add(this.lbLongitude);
			this.gcolGeodeticGroup.Enabled = false;
			this.gcolGeodeticGroup.Location = new System.Drawing.Point(0, 27);
			this.gcolGeodeticGroup.Name = "gcolGeodeticGroup";
			this.gcolGeodeticGroup.Padding = new System.Windows.Forms.Padding(8);
			this.gcolGeodeticGroup.Size = new System.Drawing.Size(208, 110);
			this.gcolGeodeticGroup.TabIndex = 1;
			this.gcolGeodeticGroup.Text = "Географические координаты";
			// 
			// spDevice
			// 
			this.spDevice.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bs, "IsViewed", true));
			this.spDevice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spDevice.Location = new System.Drawing.Point(82, 77);
			this.spDevice.Margin = new System.Windows.Forms.Padding(0);
			this.spDevice.Name = "spDevice";
			this.spDevice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spDevice.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spDevice.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spDevice.Size = new System.Drawing.Size(116, 20);
			this.spDevice.TabIndex = 5;
			// 
			// lbDevice
			// 
			this.lbDevice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbDevice.Location = new System.Drawing.Point(10, 77);
			this.lbDevice.Margin = new System.Windows.Forms.Padding(0);
			this.lbDevice.Name = "lbDevice";
			this.lbDevice.Size = new System.Drawing.Size(72, 20);
			this.lbDevice.TabIndex = 4;
			this.lbDevice.Text = "устройство:";
			// 
			// editLatitudeText
			// 
			this.editLatitudeText.Location = new System.Drawing.Point(82, 53);
			this.editLatitudeText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.editLatitudeText.Name = "editLatitudeText";
			this.editLatitudeText.Properties.Appearance.Options.UseTextOptions = true;
			this.editLatitudeText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.editLatitudeText.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.editLatitudeText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.editLatitudeText.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.editLatitudeText.Size = new System.Drawing.Size(116, 20);
			this.editLatitudeText.TabIndex = 3;
			this.editLatitudeText.EditValueChanged += new System.EventHandler(this.editLatitudeText_EditValueChanged);
			this.editLatitudeText.Validating += new System.ComponentModel.CancelEventHandler(this.editLatitude_Validating);
			// 
			// lbLanitude
			// 
			this.lbLanitude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbLanitude.Location = new System.Drawing.Point(10, 53);
			this.lbLanitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lbLanitude.Name = "lbLanitude";
			this.lbLanitude.Size = new System.Drawing.Size(72, 20);
			this.lbLanitude.TabIndex = 2;
			this.lbLanitude.Text = "широта:";
			// 
			// editLongitudeText
			// 
			this.editLongitudeText.Location = new System.Drawing.Point(82, 29);
			this.editLongitudeText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.editLongitudeText.Name = "editLongitudeText";
			this.editLongitudeText.Properties.Appearance.Options.UseTextOptions = true;
			this.editLongitudeText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.editLongitudeText.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
			this.editLongitudeText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.editLongitudeText.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.editLongitudeText.Size = new System.Drawing.Size(116, 20);
			this.editLongitudeText.TabIndex = 1;
			this.editLongitudeText.EditValueChanged += new System.EventHandler(this.editLongitudeText_EditValueChanged);
			this.editLongitudeText.Validating += new System.ComponentModel.CancelEventHandler(this.editLatitude_Validating);
			// 
			// lbLongitude
			// 
			this.lbLongitude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbLongitude.Location = new System.Drawing.Point(10, 29);
			this.lbLongitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lbLongitude.Name = "lbLongitude";
			this.lbLongitude.Size = new System.Drawing.Size(72, 20);
			this.lbLongitude.TabIndex = 0;
			this.lbLongitude.Text = "долгота:";
			// 
			// chbShowGeodeticCoordinate
			// 
			this.chbShowGeodeticCoordinate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chbShowGeodeticCoordinate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bs, "IsViewed", true));
			this.chbShowGeodeticCoordinate.Location = new System.Drawing.Point(0, 0);
			this.chbShowGeodeticCoordinate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.chbShowGeodeticCoordinate.Name = "chbShowGeodeticCoordinate";
			this.chbShowGeodeticCoordinate.Properties.Caption = "отображать географические координаты";
			this.chbShowGeodeticCoordinate.Size = new System.Drawing.Size(408, 20);
			this.chbShowGeodeticCoordinate.TabIndex = 0;
            this.chbShowGeodeticCoordinate.CheckedChanged += new System.EventHandler(this.ShowGeodeticCoordinate_CheckedChanged);
			// 
			// gcolCrdFormat
			// 
			this.gcolCrdFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gcolCrdFormat.Controls.Add(this.chbCrdFormatSec);
			this.gcolCrdFormat.Controls.Add(this.chbCrdFormatMin);
			this.gcolCrdFormat.Controls.Add(this.chbCrdFormatGr);
			this.gcolCrdFormat.Enabled = false;
			this.gcolCrdFormat.Location = new System.Drawing.Point(214, 27);
			this.gcolCrdFormat.Name = "gcolCrdFormat";
			this.gcolCrdFormat.Padding = new System.Windows.Forms.Padding(8);
			this.gcolCrdFormat.Size = new System.Drawing.Size(194, 110);
			this.gcolCrdFormat.TabIndex = 2;
			this.gcolCrdFormat.Text = "Формат координат";
			// 
			// chbCrdFormatSec
			// 
			this.chbCrdFormatSec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chbCrdFormatSec.Location = new System.Drawing.Point(10, 77);
			this.chbCrdFormatSec.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.chbCrdFormatSec.Name = "chbCrdFormatSec";
			this.chbCrdFormatSec.Properties.Caption = "гр,мн,сек";
			this.chbCrdFormatSec.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chbCrdFormatSec.Properties.RadioGroupIndex = 0;
			this.chbCrdFormatSec.Size = new System.Drawing.Size(174, 20);
			this.chbCrdFormatSec.TabIndex = 2;
			this.chbCrdFormatSec.TabStop = false;
			this.chbCrdFormatSec.CheckedChanged += new System.EventHandler(this.chbCrdFormatGr_CheckedChanged);
			// 
			// chbCrdFormatMin
			// 
			this.chbCrdFormatMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chbCrdFormatMin.Location = new System.Drawing.Point(10, 53);
			this.chbCrdFormatMin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.chbCrdFormatMin.Name = "chbCrdFormatMin";
			this.chbCrdFormatMin.Properties.Caption = "гр,мин.";
			this.chbCrdFormatMin.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chbCrdFormatMin.Properties.RadioGroupIndex = 0;
			this.chbCrdFormatMin.Size = new System.Drawing.Size(174, 20);
			this.chbCrdFormatMin.TabIndex = 1;
			this.chbCrdFormatMin.TabStop = false;
			this.chbCrdFormatMin.CheckedChanged += new System.EventHandler(this.chbCrdFormatGr_CheckedChanged);
			// 
			// chbCrdFormatGr
			// 
			this.chbCrdFormatGr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chbCrdFormatGr.Location = new System.Drawing.Point(10, 29);
			this.chbCrdFormatGr.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.chbCrdFormatGr.Name = "chbCrdFormatGr";
			this.chbCrdFormatGr.Properties.Caption = "градусы";
			this.chbCrdFormatGr.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chbCrdFormatGr.Properties.RadioGroupIndex = 0;
			this.chbCrdFormatGr.Size = new System.Drawing.Size(174, 20);
			this.chbCrdFormatGr.TabIndex = 0;
			this.chbCrdFormatGr.TabStop = false;
			this.chbCrdFormatGr.CheckedChanged += new System.EventHandler(this.chbCrdFormatGr_CheckedChanged);
			// 
			// DeviceDataHandlerElmDevComSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gcolCrdFormat);
			this.Controls.Add(this.gcolGeodeticGroup);
			this.Controls.Add(this.chbShowGeodeticCoordinate);
			this.Name = "DeviceDataHandlerElmDevComSheet";
			this.SettingsGroupIndex = 3;
			this.Size = new System.Drawing.Size(408, 151);
			this.Text = "Устройство получения данных";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(DeviceDataHandlerElmDevComSheet_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(DeviceDataHandlerElmDevComSheet_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcolGeodeticGroup)).EndInit();
			this.gcolGeodeticGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spDevice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editLatitudeText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editLongitudeText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowGeodeticCoordinate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcolCrdFormat)).EndInit();
            this.gcolCrdFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatSec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbCrdFormatGr.Properties)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        #region Поля

		/// <summary>
		/// Контейнер с компонентами
		/// </summary>
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Группа географических координат
		/// </summary>
		private DevExpress.XtraEditors.GroupControl gcolGeodeticGroup;
		/// <summary>
		/// Отображать координаты
		/// </summary>
        private DevExpress.XtraEditors.CheckEdit chbShowGeodeticCoordinate;
		/// <summary>
		/// Надпись "Долгота"
		/// </summary>
		private DevExpress.XtraEditors.LabelControl lbLongitude;
		/// <summary>
		/// Надпись "Широта"
		/// </summary>
		private DevExpress.XtraEditors.LabelControl lbLanitude;
		/// <summary>
		/// Надпись "Устройство"
		/// </summary>
		private DevExpress.XtraEditors.LabelControl lbDevice;
		/// <summary>
		/// Группа "Формат координат"
		/// </summary>
        private DevExpress.XtraEditors.GroupControl gcolCrdFormat;
		/// <summary>
		/// Радио дающее установить формат градусы
		/// </summary>
        private DevExpress.XtraEditors.CheckEdit chbCrdFormatGr;
		/// <summary>
		/// Радио дающее установить формат градусы.минуты
		/// </summary>
        private DevExpress.XtraEditors.CheckEdit chbCrdFormatMin;
		/// <summary>
		/// Радио дающее установить формат градусы.минуты.секунды
		/// </summary>
        private DevExpress.XtraEditors.CheckEdit chbCrdFormatSec;
		/// <summary>
		/// Спин ввода номера устройства
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spDevice;
		/// <summary>
		/// Поле ввода долготы
		/// </summary>
		private DevExpress.XtraEditors.TextEdit editLongitudeText;
		/// <summary>
		/// Поле ввода широты
		/// </summary>
		private DevExpress.XtraEditors.TextEdit editLatitudeText;
		#endregion
	}
}
