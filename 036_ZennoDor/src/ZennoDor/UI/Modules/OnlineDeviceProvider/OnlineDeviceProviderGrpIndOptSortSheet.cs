using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderGrpIndOptSortSheet : ModuleControl
    {
        internal GarraTix.IZennoDor Shell;

        public OnlineDeviceProviderGrpIndOptSortSheet() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// returns the settings encapsulated in this control to put these settings into a datagrid
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e"><see cref="GarraTix.ControlSettingsEventArgs"/>, of the settings</param>
        void OnlineDeviceProviderGrpIndOptSortSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // get the settings object's state
            if (e.SettingsObject is DataSortSettings devSet)
            {
                // configure the component
                devSet.sortData = checkEditSortData.Checked;
            }

            return;
        }

        /// <summary>
        /// Sets the settings in the component from the setting object from datagrid
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e"><see cref="GarraTix.ControlSettingsEventArgs"/> of the settings</param>
        void OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // get the settings object's state
            if (e.SettingsObject is DataSortSettings devSet)
            {
                // configure the component
                checkEditSortData.Checked = simpleButtonSortData.Enabled = devSet.sortData;
            }

            return;
        }

        private void simpleButtonSortData_Click(object sender, EventArgs e)
        {
            new ForceResortData() { DisplayTitle = ((GarraTix.UI.IZennoDor)Shell).DevicesProvider.GetDataFolder(), Shell = Shell }.ShowDialog();
        }

        private void checkEditSortData_CheckedChanged(object sender, EventArgs e)
        {
            simpleButtonSortData.Enabled = checkEditSortData.Checked;
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            checkEditSortData = new DevExpress.XtraEditors.CheckEdit();
            simpleButtonSortData = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSortData.Properties).BeginInit();
            SuspendLayout();
            // 
            // checkEditSortData
            // 
            checkEditSortData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkEditSortData.Location = new System.Drawing.Point(0, 3);
            checkEditSortData.Name = "checkEditSortData";
            checkEditSortData.Properties.Caption = "Sortiere Daten mit ID<->MD auf GB SD Karte";
            checkEditSortData.Size = new System.Drawing.Size(249, 20);
            checkEditSortData.TabIndex = 0;
            checkEditSortData.CheckedChanged += checkEditSortData_CheckedChanged;
            // 
            // simpleButtonSortData
            // 
            simpleButtonSortData.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonSortData.Location = new System.Drawing.Point(255, 1);
            simpleButtonSortData.Name = "simpleButtonSortData";
            simpleButtonSortData.Size = new System.Drawing.Size(115, 23);
            simpleButtonSortData.TabIndex = 1;
            simpleButtonSortData.Text = "Sortieren erzwingen";
            simpleButtonSortData.Click += simpleButtonSortData_Click;
            // 
            // OnlineDeviceProviderGrpIndOptSortSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(simpleButtonSortData);
            Controls.Add(checkEditSortData);
            Name = "OnlineDeviceProviderGrpIndOptSortSheet";
            Size = new System.Drawing.Size(370, 39);
            Text = "Sortieren";
            SetControlSettings += OnlineDeviceProviderGrpIndOptSortSheet_SetControlSettings;
            GetControlSettings += OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSortData.Properties).EndInit();
            ResumeLayout(false);
        }

        System.ComponentModel.IContainer components;
        DevExpress.XtraEditors.CheckEdit checkEditSortData;
        DevExpress.XtraEditors.SimpleButton simpleButtonSortData;
        #endregion
    }
}
