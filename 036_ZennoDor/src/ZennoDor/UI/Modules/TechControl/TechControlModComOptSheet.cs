using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TechControl;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TechControl
{
    /// <summary>
    /// The module's common settings sheet (beside the inspected objects' templates): whether the module is on, and whether
    /// the mileages are recalculated periodically and how often (the module's ModComSettings).
    /// </summary>
    public class TechControlModComOptSheet : ModuleControl
    {
        private CheckEdit ceEnabled;
        private CheckEdit cePeriodicUpdate;
        private TimeSpanEdit tseUpdatePeriod;

        public TechControlModComOptSheet()
        {
            InitializeComponent();
        }

        private void TechControlModComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModComSettings settings)
            {
                ceEnabled.Checked = settings.Enabled;
                cePeriodicUpdate.Checked = settings.PeriodicUpdate;
                tseUpdatePeriod.TimeSpan = settings.UpdatePeriod;
                tseUpdatePeriod.Enabled = settings.PeriodicUpdate;
            }
        }

        private void TechControlModComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModComSettings settings)
            {
                settings.Enabled = ceEnabled.Checked;
                settings.PeriodicUpdate = cePeriodicUpdate.Checked;
                settings.UpdatePeriod = tseUpdatePeriod.TimeSpan;
            }
        }

        private void cePeriodicUpdate_CheckedChanged(object sender, EventArgs e)
        {
            tseUpdatePeriod.Enabled = cePeriodicUpdate.Checked;
        }

        private void InitializeComponent()
        {
            this.ceEnabled = new CheckEdit();
            this.cePeriodicUpdate = new CheckEdit();
            this.tseUpdatePeriod = new TimeSpanEdit();
            this.SuspendLayout();
            this.ceEnabled.Location = new Point(8, 8);
            this.ceEnabled.Size = new Size(300, 20);
            this.ceEnabled.Text = "Enabled";
            this.cePeriodicUpdate.Location = new Point(8, 36);
            this.cePeriodicUpdate.Size = new Size(300, 20);
            this.cePeriodicUpdate.Text = "Periodic update";
            this.cePeriodicUpdate.CheckedChanged += new EventHandler(this.cePeriodicUpdate_CheckedChanged);
            this.tseUpdatePeriod.Location = new Point(28, 64);
            this.tseUpdatePeriod.Size = new Size(120, 20);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.ceEnabled);
            this.Controls.Add(this.cePeriodicUpdate);
            this.Controls.Add(this.tseUpdatePeriod);
            this.Name = nameof(TechControlModComOptSheet);
            this.Size = new Size(400, 257);
            this.Text = "Technical control settings";
            this.SetControlSettings += new ControlSettingsEventHandler(this.TechControlModComOptSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.TechControlModComOptSheet_GetControlSettings);
            this.ResumeLayout(false);
        }
    }
}
