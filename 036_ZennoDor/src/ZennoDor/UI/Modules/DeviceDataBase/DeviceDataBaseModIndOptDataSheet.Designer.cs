using GarraTix.UI;
using ControlSettingsEventHandler = GarraTix.ControlSettingsEventHandler;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataBase
	{
	partial class DeviceDataBaseModIndOptDataSheet
		{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		 #region 组件设计器生成的代码

		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			this.btnDataFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
			this.lblRelativeTo = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDataFolder.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnDataFolder
			// 
			this.btnDataFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.btnDataFolder.Location = new System.Drawing.Point(0, 24);
			this.btnDataFolder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.btnDataFolder.Name = "btnDataFolder";
			this.btnDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.btnDataFolder.Size = new System.Drawing.Size(476, 20);
			this.btnDataFolder.TabIndex = 1;
			this.btnDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.InitSelectPath);
			this.btnDataFolder.EditValueChanged += new System.EventHandler(this.btnDataFolder_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(476, 20);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = ResourceStrings.DecryptString("", 59420);
			// 
			// lblRelativeTo
			// 
			this.lblRelativeTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblRelativeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblRelativeTo.Appearance.Font = new System.Drawing.Font("微软雅黑", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lblRelativeTo.Appearance.Image = global::ZennoDor.UI.Properties.Resources.确认2;
			this.lblRelativeTo.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRelativeTo.Appearance.Options.UseFont = true;
			this.lblRelativeTo.Appearance.Options.UseImage = true;
			this.lblRelativeTo.Appearance.Options.UseImageAlign = true;
			this.lblRelativeTo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.lblRelativeTo.Location = new System.Drawing.Point(0, 48);
			this.lblRelativeTo.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.lblRelativeTo.Name = "lblRelativeTo";
			this.lblRelativeTo.Size = new System.Drawing.Size(476, 20);
			this.lblRelativeTo.TabIndex = 2;
			this.lblRelativeTo.ToolTip = "绝对路径基于初始目录。";
			// 
			// DataDataBaseModIndOptDataSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblRelativeTo);
			this.Controls.Add(this.btnDataFolder);
			this.Controls.Add(this.labelControl1);
			this.Name = "DataDataBaseModIndOptDataSheet";
			this.Size = new System.Drawing.Size(476, 89);
			this.Text = "无样图";
			this.GetControlSettings += new ControlSettingsEventHandler(this.GetSettings);
			this.SetControlSettings += new ControlSettingsEventHandler(this.UpdateSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDataFolder.Properties)).EndInit();
			this.alertControl.AutoHeight = true;
			this.alertControl.ShowPinButton = false;
			this.ResumeLayout(false);

			}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ButtonEdit btnDataFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private DevExpress.XtraBars.Alerter.AlertControl alertControl;
		private DevExpress.XtraEditors.LabelControl lblRelativeTo;
		}
	}
