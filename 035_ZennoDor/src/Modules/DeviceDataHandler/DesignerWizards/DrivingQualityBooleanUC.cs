/*
 * A WinForms control that edits one boolean evaluation setting: a true/false choice in an image
 * combo plus three whole-number spin editors (minimal value, duration, report icon index).
 * GetSettings reads the editors into a new DrivingQualityBooleanSettings, and SetSettings writes
 * one back. The combo gets its two items only when Load fires, after the constructor has already
 * set its value to true. The str_On and str_Off captions in effect at that moment are the ones the
 * items show.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;



namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class DrivingQualityBooleanUC : UserControl
    {
        private System.ComponentModel.IContainer components;
        private SpinEdit NumericUpDownMinimalValue;
        private LabelControl LabelControl2;
        private PanelControl PanelControl1;
        private GroupControl GroupControl1;
        private LabelControl LabelControl1;
        private LabelControl LabelControl3;
        private SpinEdit NumericUpDownIcon;
        private ImageComboBoxEdit ImageComboBoxEdit1;
        private DevExpress.Utils.ImageCollection ImageCollection1;
        private LabelControl LabelControl4;
        private SpinEdit NumericUpDownDuration;

        /// <summary>
        /// Read only when Load builds the combo items, so changing these after Load does not
        /// relabel the items already added.
        /// </summary>
        [Translatable]
        public string str_On = "ON";
        [Translatable]
        public string str_Off = "OFF";

        public DrivingQualityBooleanUC()
        {
            InitializeComponent();
            // From here on EditValue holds a bool, which GetSettings casts back with (bool).
            ImageComboBoxEdit1.EditValue = true;
        }

        private void DrivingQualityBooleanUC_Load(object sender, EventArgs e)
        {
            // Each item pairs a caption, the bool kept in EditValue and an index into
            // ImageCollection1: true uses image 0 and false uses image 1.
            ImageComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(str_On, true, 0), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(str_Off, false, 1) });
        }

        /// <summary>
        /// The spin editors hold decimals, so each value is unboxed to decimal before it becomes an
        /// int; a value above int.MaxValue is capped at int.MaxValue before the conversion.
        /// </summary>
        public DrivingQualityBooleanSettings GetSettings()
        {
            // Arguments go in the order minimal value, duration, logical choice, icon id.
            return new DrivingQualityBooleanSettings((int)Math.Min((decimal)NumericUpDownMinimalValue.EditValue, int.MaxValue), (int)Math.Min((decimal)NumericUpDownDuration.EditValue, int.MaxValue), (bool)ImageComboBoxEdit1.EditValue, (int)Math.Min((decimal)NumericUpDownIcon.EditValue, int.MaxValue));
        }

        public void SetSettings(DrivingQualityBooleanSettings settings)
        {
            // A null argument leaves every editor unchanged.
            if (settings != null)
            {
                // The minimal value editor maps to the settings' Longitude property.
                NumericUpDownMinimalValue.EditValue = settings.Longitude;
                NumericUpDownDuration.EditValue = settings.Duration;
                ImageComboBoxEdit1.EditValue = settings.Logical;
                NumericUpDownIcon.EditValue = settings.IconId;
            }
        }

        public void SetCaption(string Caption)
        {
            GroupControl1.Text = Caption;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrivingQualityBooleanUC));
            this.NumericUpDownMinimalValue = new SpinEdit();
            this.LabelControl2 = new LabelControl();
            this.PanelControl1 = new PanelControl();
            this.LabelControl4 = new LabelControl();
            this.NumericUpDownDuration = new SpinEdit();
            this.ImageComboBoxEdit1 = new ImageComboBoxEdit();
            this.ImageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.NumericUpDownIcon = new SpinEdit();
            this.LabelControl3 = new LabelControl();
            this.LabelControl1 = new LabelControl();
            this.GroupControl1 = new GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMinimalValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).BeginInit();
            this.PanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupControl1)).BeginInit();
            this.GroupControl1.SuspendLayout();
            this.SuspendLayout();

            // NumericUpDownMinimalValue
            this.NumericUpDownMinimalValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.NumericUpDownMinimalValue.EditValue = new decimal(new int[] { 60, 0, 0, 0 });
            this.NumericUpDownMinimalValue.Location = new System.Drawing.Point(207, 31);
            this.NumericUpDownMinimalValue.Name = "NumericUpDownMinimalValue";
            this.NumericUpDownMinimalValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.NumericUpDownMinimalValue.Properties.IsFloatValue = false;
            this.NumericUpDownMinimalValue.Properties.Mask.EditMask = "N00";
            this.NumericUpDownMinimalValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.NumericUpDownMinimalValue.Properties.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.NumericUpDownMinimalValue.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownMinimalValue.Size = new System.Drawing.Size(100, 20);
            this.NumericUpDownMinimalValue.TabIndex = 3;
            // LabelControl2
            this.LabelControl2.Location = new System.Drawing.Point(7, 34);
            this.LabelControl2.Name = "LabelControl2";
            this.LabelControl2.Size = new System.Drawing.Size(82, 13);
            this.LabelControl2.TabIndex = 2;
            this.LabelControl2.Text = "Minimal Value:";

            // PanelControl1
            this.PanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanelControl1.Controls.Add(this.LabelControl4);
            this.PanelControl1.Controls.Add(this.NumericUpDownDuration);
            this.PanelControl1.Controls.Add(this.ImageComboBoxEdit1);
            this.PanelControl1.Controls.Add(this.NumericUpDownIcon);
            this.PanelControl1.Controls.Add(this.LabelControl3);
            this.PanelControl1.Controls.Add(this.LabelControl1);
            this.PanelControl1.Controls.Add(this.LabelControl2);
            this.PanelControl1.Controls.Add(this.NumericUpDownMinimalValue);
            this.PanelControl1.Dock = DockStyle.Fill;
            this.PanelControl1.Location = new System.Drawing.Point(2, 20);
            this.PanelControl1.Name = "PanelControl1";
            this.PanelControl1.Size = new System.Drawing.Size(313, 109);
            this.PanelControl1.TabIndex = 0;

            // LabelControl4
            this.LabelControl4.Location = new System.Drawing.Point(7, 58);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(86, 13);
            this.LabelControl4.TabIndex = 4;
            this.LabelControl4.Text = "Time of Duration:";
            // NumericUpDownDuration
            this.NumericUpDownDuration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.NumericUpDownDuration.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.NumericUpDownDuration.Location = new System.Drawing.Point(207, 55);
            this.NumericUpDownDuration.Name = "NumericUpDownDuration";
            this.NumericUpDownDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.NumericUpDownDuration.Properties.IsFloatValue = false;
            this.NumericUpDownDuration.Properties.Mask.EditMask = "N00";
            this.NumericUpDownDuration.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.NumericUpDownDuration.Properties.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.NumericUpDownDuration.Size = new System.Drawing.Size(100, 20);
            this.NumericUpDownDuration.TabIndex = 5;
            // ImageComboBoxEdit1
            this.ImageComboBoxEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ImageComboBoxEdit1.Location = new System.Drawing.Point(207, 7);
            this.ImageComboBoxEdit1.Name = "ImageComboBoxEdit1";
            this.ImageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.ImageComboBoxEdit1.Properties.LargeImages = this.ImageCollection1;
            this.ImageComboBoxEdit1.Properties.SmallImages = this.ImageCollection1;
            this.ImageComboBoxEdit1.Size = new System.Drawing.Size(100, 20);
            this.ImageComboBoxEdit1.TabIndex = 1;
            // ImageCollection1
            this.ImageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection1.ImageStream")));
            this.ImageCollection1.Images.SetKeyName(0, "true.png");
            this.ImageCollection1.Images.SetKeyName(1, "false.png");
            // NumericUpDownIcon
            this.NumericUpDownIcon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.NumericUpDownIcon.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownIcon.Location = new System.Drawing.Point(207, 79);
            this.NumericUpDownIcon.Name = "NumericUpDownIcon";
            this.NumericUpDownIcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.NumericUpDownIcon.Properties.IsFloatValue = false;
            this.NumericUpDownIcon.Properties.Mask.EditMask = "N00";
            this.NumericUpDownIcon.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.NumericUpDownIcon.Properties.MaxValue = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.NumericUpDownIcon.Size = new System.Drawing.Size(100, 20);
            this.NumericUpDownIcon.TabIndex = 7;
            // LabelControl3
            this.LabelControl3.Location = new System.Drawing.Point(7, 82);
            this.LabelControl3.Name = "LabelControl3";
            this.LabelControl3.Size = new System.Drawing.Size(160, 13);
            this.LabelControl3.TabIndex = 6;
            this.LabelControl3.Text = "Report icon index (0-Inherited):";
            // LabelControl1
            this.LabelControl1.Location = new System.Drawing.Point(7, 10);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(148, 13);
            this.LabelControl1.TabIndex = 0;
            this.LabelControl1.Text = "Radar Data Evaluation how:";
            // GroupControl1
            this.GroupControl1.Controls.Add(this.PanelControl1);
            this.GroupControl1.Dock = DockStyle.Fill;
            this.GroupControl1.Location = new System.Drawing.Point(0, 0);
            this.GroupControl1.Name = "GroupControl1";
            this.GroupControl1.Size = new System.Drawing.Size(317, 131);
            this.GroupControl1.TabIndex = 0;
            // DrivingQualityBooleanUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.GroupControl1);
            this.Name = "DrivingQualityBooleanUC";
            this.Size = new System.Drawing.Size(317, 131);
            this.Load += DrivingQualityBooleanUC_Load;
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMinimalValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).EndInit();
            this.PanelControl1.ResumeLayout(false);
            this.PanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupControl1)).EndInit();
            this.GroupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
