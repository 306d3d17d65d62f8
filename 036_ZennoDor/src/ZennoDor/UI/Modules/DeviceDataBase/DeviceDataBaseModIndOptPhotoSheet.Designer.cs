namespace ZennoDor.UI.Modules.DeviceDataBase
{
	partial class DeviceDataBaseModIndOptPhotoSheet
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.photoFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
			this.label_RELTO = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.photoFolder.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// photoFolder
			// 
			this.photoFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.photoFolder.Location = new System.Drawing.Point(0, 24);
			this.photoFolder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.photoFolder.Name = "photoFolder";
			this.photoFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.photoFolder.Size = new System.Drawing.Size(476, 20);
			this.photoFolder.TabIndex = 1;
			this.photoFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.photoFolder_ButtonClick);
			this.photoFolder.EditValueChanged += new System.EventHandler(this.photoFolder_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(476, 20);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Папка с фотографиями:";
			// 
			// alertControl1
			// 
			this.alertControl1.AutoHeight = true;
			this.alertControl1.ShowPinButton = false;
			// 
			// label_RELTO
			// 
			this.label_RELTO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.label_RELTO.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.label_RELTO.Appearance.Image = global::ZennoDor.UI.Properties.Resources.xeq;
			this.label_RELTO.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label_RELTO.Appearance.Options.UseFont = true;
			this.label_RELTO.Appearance.Options.UseImage = true;
			this.label_RELTO.Appearance.Options.UseImageAlign = true;
			this.label_RELTO.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.label_RELTO.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.label_RELTO.Location = new System.Drawing.Point(0, 48);
			this.label_RELTO.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.label_RELTO.Name = "label_RELTO";
			this.label_RELTO.Size = new System.Drawing.Size(476, 20);
			this.label_RELTO.TabIndex = 2;
			this.label_RELTO.ToolTip = "Путь к папке хранится относительно папки данных пользователя";
			// 
			// DeviceDataBaseModIndOptPhotoSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.label_RELTO);
			this.Controls.Add(this.photoFolder);
			this.Controls.Add(this.labelControl1);
			this.Name = "DeviceDataBaseModIndOptPhotoSheet";
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(476, 100);
			this.Text = "Фотографии";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.photoFolder.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ButtonEdit photoFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
		private DevExpress.XtraEditors.LabelControl label_RELTO;
	}
}
