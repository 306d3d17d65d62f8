/*
 * A settings page for the map background color and the visibility of the top and bottom bars. It
 * follows the same event path as the cursor page. GetControlSettings stores the incoming
 * setModuleIndividual in settModule, Load copies settModule into the color and check editors, and
 * SetControlSettings writes all three editor values back to the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarraTix;
using GarraTix.UI;

namespace JallaDex.UI
{
    public class ucModuleIndividualPrm : ModuleControl
    {
        setModuleIndividual settModule = new setModuleIndividual();

        public ucModuleIndividualPrm()
        {
            InitializeComponent();
        }
        new void InitializeComponent(Object e, EventArgs ev)
        {
            colorEdit.Color = Color.FromArgb(settModule.backgroundColorInt);
            checkEditTopBar.Checked = settModule.IsVisibleTopBar;
            checkEditBottomBar.Checked = settModule.IsVisibleBottomBar;
        }
        private void ReceiveControlSettings(Object e, ControlSettingsEventArgs ea)
        {
            if (ea.SettingsObject is not setModuleIndividual c)
                return;

            // The editors read this only on Load.
            settModule = new setModuleIndividual(c);
        }
        private void SendControlSettings(Object e, ControlSettingsEventArgs ea)
        {
            if (ea.SettingsObject is not setModuleIndividual c)
                return;

            // Every field is taken from the editors, so the values settModule held are replaced by
            // what the user sees.
            c.backgroundColorInt = colorEdit.Color.ToArgb();
            c.IsVisibleTopBar = checkEditTopBar.Checked;
            c.IsVisibleBottomBar = checkEditBottomBar.Checked;
        }

        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent()
        {
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.checkEditTopBar = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBottomBar = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTopBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBottomBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(3, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(86, 13);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "Цвет фона карты";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(255, 0);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Properties.ShowSystemColors = false;
            this.colorEdit.Properties.ShowWebColors = false;
            this.colorEdit.Size = new System.Drawing.Size(135, 20);
            this.colorEdit.TabIndex = 3;
            // 
            // checkEditTopBar
            // 
            this.checkEditTopBar.EditValue = true;
            this.checkEditTopBar.Location = new System.Drawing.Point(3, 26);
            this.checkEditTopBar.Name = "checkEditTopBar";
            this.checkEditTopBar.Properties.Caption = "Показывать верхнюю панель с элеметами управления";
            this.checkEditTopBar.Size = new System.Drawing.Size(245, 20);
            this.checkEditTopBar.TabIndex = 4;
            // 
            // checkEditBottomBar
            // 
            this.checkEditBottomBar.EditValue = true;
            this.checkEditBottomBar.Location = new System.Drawing.Point(3, 51);
            this.checkEditBottomBar.Name = "checkEditBottomBar";
            this.checkEditBottomBar.Properties.Caption = "Показывать нижнюю информацию о координатах и направлении";
            this.checkEditBottomBar.Size = new System.Drawing.Size(245, 20);
            this.checkEditBottomBar.TabIndex = 5;
            // 
            // ucModuleIndividualPrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.checkEditBottomBar);
            this.Controls.Add(this.checkEditTopBar);
            this.Controls.Add(this.colorEdit);
            this.Controls.Add(this.labelControl8);
            this.Name = "ucModuleIndividualPrm";
            this.Size = new System.Drawing.Size(432, 280);
            this.SettingsGroupIndex = 2;
            this.Text = "Доступные параметры";
            this.SetControlSettings += new ControlSettingsEventHandler(SendControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(ReceiveControlSettings);

            this.Load += new System.EventHandler(InitializeComponent);
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTopBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBottomBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private DevExpress.XtraEditors.CheckEdit checkEditTopBar;
        private DevExpress.XtraEditors.CheckEdit checkEditBottomBar;
    }
}
