/*
 * Option page for technical chart settings that maps two ModIndSettings flags, the Y axis starting
 * from zero and point aggregation, to checkboxes. The Get handler loads the flags into the
 * checkboxes and the Set handler writes them back; both are attached in InitializeComponent and
 * ignore any settings object of another type.
 */
using DevExpress.XtraEditors;

namespace IxdeLin
{
    public class ChartsTechModIndOptSheet : GarraTix.ModuleControl
    {
        #region Fields (3) 

        private System.ComponentModel.IContainer components;
        private CheckEdit checkYfromZero;
        private CheckEdit checkAggregatePoints;

        #endregion Fields 

        #region Methods (4) 
 
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void ControlSettings_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModIndSettings sett = e.SettingsObject as ModIndSettings;
            if (sett == null) return;
            checkYfromZero.Checked = sett.AxisYFromZero;
            checkAggregatePoints.Checked = sett.AggregatePoints;
        }

        private void ControlSettings_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModIndSettings sett = e.SettingsObject as ModIndSettings;
            if (sett == null) return;
            sett.AxisYFromZero = checkYfromZero.Checked;
            // This checkbox is hidden in InitializeComponent, so the user cannot change it and it
            // writes back whatever value the Get handler loaded.
            sett.AggregatePoints = checkAggregatePoints.Checked;
        }

        private void InitializeComponent()
        {
            checkYfromZero = new CheckEdit();
            checkAggregatePoints = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkYfromZero.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkAggregatePoints.Properties).BeginInit();
            SuspendLayout();
            // 
            // checkYfromZero
            // 
            checkYfromZero.Dock = System.Windows.Forms.DockStyle.Top;
            checkYfromZero.Location = new System.Drawing.Point(0, 0);
            checkYfromZero.Name = "";
            checkYfromZero.Properties.Caption = "";
            checkYfromZero.Size = new System.Drawing.Size(351, 19);
            checkYfromZero.TabIndex = 0;
            // 
            // checkAggregatePoints
            // 
            checkAggregatePoints.Dock = System.Windows.Forms.DockStyle.Top;
            checkAggregatePoints.Location = new System.Drawing.Point(0, 19);
            checkAggregatePoints.Name = "";
            checkAggregatePoints.Properties.Caption = "";
            checkAggregatePoints.Size = new System.Drawing.Size(351, 19);
            checkAggregatePoints.TabIndex = 1;
            checkAggregatePoints.Visible = false;
            // 
            // ChartsTechModIndOptSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(checkAggregatePoints);
            Controls.Add(checkYfromZero);
            Name = "";
            Size = new System.Drawing.Size(351, 262);
            Text = "";
            SetControlSettings += new GarraTix.ControlSettingsEventHandler(ControlSettings_SetControlSettings);
            GetControlSettings += new GarraTix.ControlSettingsEventHandler(ControlSettings_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkYfromZero.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkAggregatePoints.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion Methods 
        #region Constructors (1) 
        public ChartsTechModIndOptSheet()
        {
            InitializeComponent();
        }
        #endregion Constructors 
    }
}
