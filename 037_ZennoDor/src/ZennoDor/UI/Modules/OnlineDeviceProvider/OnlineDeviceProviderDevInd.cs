/*
 * A settings control with a label and a password box, bound to a DevIndSettings object. The
 * GetControlSettings handler copies the object's password into the box, and the SetControlSettings
 * handler copies the box text back. InitializeComponent attaches both handlers.
 */
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderDevInd : GarraTix.UI.ModuleControl
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.TextEdit pwdBox;

        private DevExpress.XtraEditors.LabelControl label1;

        public OnlineDeviceProviderDevInd()
        {
            this.InitializeComponent();
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
        }

        private void OnGetControlSettings(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            // If the settings object is not a DevIndSettings, the box is disabled and cleared, so
            // no earlier password stays visible.
            DevIndSettings settings = e.SettingsObject as DevIndSettings;
            if (settings != null)
            {
                pwdBox.Text = settings.password;
                pwdBox.Enabled = true;
            }
            else
            {
                pwdBox.Enabled = false;
                pwdBox.Text = "";
            }
        }

        private void OnSetControlSettings(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            // Writes back only to a DevIndSettings object; any other settings object is left
            // untouched.
            if (e.SettingsObject is DevIndSettings settings)
            {
                settings.password = pwdBox.Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so the null check is needed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits the password box to 8 characters and wires the load and settings events.
        /// </summary>
        private void InitializeComponent()
        {
            this.pwdBox = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pwdBox.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // pwdBox
            // 
            this.pwdBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pwdBox.EditValue = "";
            this.pwdBox.Location = new System.Drawing.Point(234, 0);
            this.pwdBox.Name = global::ResourceStrings.Decrypt("", 60469);
            this.pwdBox.Properties.MaxLength = 8;
            this.pwdBox.Size = new System.Drawing.Size(89, 20);
            this.pwdBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = global::ResourceStrings.Decrypt("", 63119);
            this.label1.Size = new System.Drawing.Size(225, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = global::ResourceStrings.Decrypt("", 60774);
            // 
            // OnlineDeviceProviderDevInd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pwdBox);
            this.Controls.Add(this.label1);
            this.Name = global::ResourceStrings.Decrypt("", 59754);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(323, 82);
            this.Text = global::ResourceStrings.Decrypt("", 63106);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pwdBox.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
