using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPrm : ModuleControl
    {
        private IContainer components;
        private CheckEdit setMouseWheelForward;
        private CheckEdit setMouseWheelBackward;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private ZoomTrackBarControl setVectorZoomStep;
        private LabelControl labelControl3;
        private CheckEdit setLookUpMapView;
        private CheckEdit setLookUpSatView;
        private CheckEdit setLookUpNone;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            setMouseWheelForward = new CheckEdit();
            setMouseWheelBackward = new CheckEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            setVectorZoomStep = new ZoomTrackBarControl();
            labelControl3 = new LabelControl();
            setLookUpMapView = new CheckEdit();
            setLookUpSatView = new CheckEdit();
            setLookUpNone = new CheckEdit();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)setMouseWheelForward.Properties).BeginInit();
            ((ISupportInitialize)setMouseWheelBackward.Properties).BeginInit();
            ((ISupportInitialize)setVectorZoomStep).BeginInit();
            ((ISupportInitialize)setVectorZoomStep.Properties).BeginInit();
            ((ISupportInitialize)setLookUpMapView.Properties).BeginInit();
            ((ISupportInitialize)setLookUpSatView.Properties).BeginInit();
            ((ISupportInitialize)setLookUpNone.Properties).BeginInit();
            SuspendLayout();
            //
            // setMouseWheelForward
            //
            setMouseWheelForward.EditValue = true;
            setMouseWheelForward.Location = new Point(24, 22);
            setMouseWheelForward.Name = StringTable.Lookup(30689);
            setMouseWheelForward.Properties.Caption = StringTable.Lookup(28879);
            setMouseWheelForward.Properties.CheckStyle = CheckStyles.Radio;
            setMouseWheelForward.Properties.RadioGroupIndex = 1;
            setMouseWheelForward.Properties.Tag = 1;
            setMouseWheelForward.Size = new Size(297, 20);
            setMouseWheelForward.TabIndex = 1;
            setMouseWheelForward.Tag = StringTable.Lookup(30711);
            setMouseWheelForward.Click += setDirectionMouseWheel_Click;
            //
            // setMouseWheelBackward
            //
            setMouseWheelBackward.Location = new Point(24, 47);
            setMouseWheelBackward.Name = StringTable.Lookup(30709);
            setMouseWheelBackward.Properties.Caption = StringTable.Lookup(28729);
            setMouseWheelBackward.Properties.CheckStyle = CheckStyles.Radio;
            setMouseWheelBackward.Properties.RadioGroupIndex = 1;
            setMouseWheelBackward.Properties.Tag = -1;
            setMouseWheelBackward.Size = new Size(297, 20);
            setMouseWheelBackward.TabIndex = 2;
            setMouseWheelBackward.TabStop = false;
            setMouseWheelBackward.Tag = StringTable.Lookup(30706);
            setMouseWheelBackward.Click += setDirectionMouseWheel_Click;
            //
            // labelControl1
            //
            labelControl1.Location = new Point(16, 3);
            labelControl1.Name = StringTable.Lookup(30604);
            labelControl1.Size = new Size(101, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = StringTable.Lookup(30591);
            //
            // labelControl2
            //
            labelControl2.Location = new Point(16, 72);
            labelControl2.Name = StringTable.Lookup(30701);
            labelControl2.Size = new Size(159, 13);
            labelControl2.TabIndex = 3;
            labelControl2.Text = StringTable.Lookup(30682);
            //
            // setVectorZoomStep
            //
            setVectorZoomStep.EditValue = 10;
            setVectorZoomStep.Location = new Point(249, 72);
            setVectorZoomStep.Name = StringTable.Lookup(28679);
            setVectorZoomStep.Properties.LargeChange = 10;
            setVectorZoomStep.Properties.Maximum = 100;
            setVectorZoomStep.Properties.Middle = 55;
            setVectorZoomStep.Properties.Minimum = 10;
            setVectorZoomStep.Properties.SmallChange = 10;
            setVectorZoomStep.Size = new Size(124, 16);
            setVectorZoomStep.TabIndex = 4;
            setVectorZoomStep.Value = 10;
            setVectorZoomStep.EditValueChanged += setVectorZoomStep_EditValueChanged;
            //
            // labelControl3
            //
            labelControl3.Location = new Point(16, 91);
            labelControl3.Name = StringTable.Lookup(28723);
            labelControl3.Size = new Size(171, 13);
            labelControl3.TabIndex = 5;
            labelControl3.Text = StringTable.Lookup(28802);
            //
            // setLookUpMapView
            //
            setLookUpMapView.EditValue = true;
            setLookUpMapView.Location = new Point(24, 110);
            setLookUpMapView.Name = StringTable.Lookup(28774);
            setLookUpMapView.Properties.Caption = StringTable.Lookup(28757);
            setLookUpMapView.Properties.CheckStyle = CheckStyles.Radio;
            setLookUpMapView.Properties.RadioGroupIndex = 2;
            setLookUpMapView.Size = new Size(191, 20);
            setLookUpMapView.TabIndex = 6;
            setLookUpMapView.Click += setViewLookUp_Click;
            //
            // setLookUpSatView
            //
            setLookUpSatView.Location = new Point(24, 135);
            setLookUpSatView.Name = StringTable.Lookup(28898);
            setLookUpSatView.Properties.Caption = StringTable.Lookup(28881);
            setLookUpSatView.Properties.CheckStyle = CheckStyles.Radio;
            setLookUpSatView.Properties.RadioGroupIndex = 2;
            setLookUpSatView.Size = new Size(191, 20);
            setLookUpSatView.TabIndex = 7;
            setLookUpSatView.TabStop = false;
            setLookUpSatView.Click += setViewLookUp_Click;
            //
            // setLookUpNone
            //
            setLookUpNone.Location = new Point(24, 160);
            setLookUpNone.Name = StringTable.Lookup(30648);
            setLookUpNone.Properties.Caption = StringTable.Lookup(30639);
            setLookUpNone.Properties.CheckStyle = CheckStyles.Radio;
            setLookUpNone.Properties.RadioGroupIndex = 2;
            setLookUpNone.Size = new Size(191, 20);
            setLookUpNone.TabIndex = 8;
            setLookUpNone.TabStop = false;
            setLookUpNone.Click += setViewLookUp_Click;
            //
            // ucModuleCommonPrm
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(setLookUpNone);
            Controls.Add(setLookUpSatView);
            Controls.Add(setLookUpMapView);
            Controls.Add(labelControl3);
            Controls.Add(setVectorZoomStep);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(setMouseWheelBackward);
            Controls.Add(setMouseWheelForward);
            Name = "ucModuleCommonPrm";
            SettingsGroupIndex = 2;
            Size = new Size(445, 297);
            Text = StringTable.Lookup(28821);
            SetControlSettings += ucModuleCommonPrm_SetControlSettings;
            GetControlSettings += ucModuleCommonPrm_GetControlSettings;
            Load += ucModuleCommonPrm_Load;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)setMouseWheelForward.Properties).EndInit();
            ((ISupportInitialize)setMouseWheelBackward.Properties).EndInit();
            ((ISupportInitialize)setVectorZoomStep.Properties).EndInit();
            ((ISupportInitialize)setVectorZoomStep).EndInit();
            ((ISupportInitialize)setLookUpMapView.Properties).EndInit();
            ((ISupportInitialize)setLookUpSatView.Properties).EndInit();
            ((ISupportInitialize)setLookUpNone.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void ucModuleCommonPrm_GetControlSettings(Object sender, ControlSettingsEventArgs e)
        {
            setModuleCommon settingsObject = e.SettingsObject as setModuleCommon;
            if (settingsObject == null)
            {
                return;
            }
            settings = new setModuleCommon(settingsObject);
        }

        private void ucModuleCommonPrm_SetControlSettings(Object sender, ControlSettingsEventArgs e)
        {
            setModuleCommon settingsObject = e.SettingsObject as setModuleCommon;
            {
                if (settingsObject == null)
                {
                    return;
                }
                settingsObject.directionMouseWheel = settings.directionMouseWheel;
            }
            settingsObject.viewLookUp = settings.viewLookUp;
            settingsObject.stepVectorZoom = settings.stepVectorZoom;
        }

        private void setDirectionMouseWheel_Click(object sender, EventArgs e)
        {
            settings.directionMouseWheel = (int)(sender as CheckEdit).Properties.Tag;
        }

        private void setVectorZoomStep_EditValueChanged(object sender, EventArgs e)
        {
            settings.stepVectorZoom = (int)(sender as ZoomTrackBarControl).EditValue;
        }

        private setModuleCommon settings = new setModuleCommon();

        private void setViewLookUp_Click(object sender, EventArgs e)
        {
            settings.viewLookUp = (ViewLookUp)Array.IndexOf(viewLookUpChecks, sender as CheckEdit);
        }

        private CheckEdit[] directionMouseWheelChecks;
        private CheckEdit[] viewLookUpChecks;

        public ucModuleCommonPrm()
        {
            InitializeComponent();
            viewLookUpChecks = new CheckEdit[] { setLookUpMapView, setLookUpSatView, setLookUpNone };
            directionMouseWheelChecks = new CheckEdit[] { setMouseWheelBackward, null, setMouseWheelForward };
        }
    }
}
