/*
 * Edits the main settings of a sensor: sample time, display caption, image and color, plus an
 * optional over-limit group with its own caption, image and color. RestoreSettings pushes a
 * SensorMainSettings into the editors and keeps it in _MainSettings. GetSettings builds a new
 * object from the editors plus the caption strings held in _MainSettings. Multilingual titles are
 * edited in a caption dialog and stored as language strings, while text typed into the caption
 * editors goes straight into _MainSettings. The over-limit editors are enabled only while grouping
 * is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class SensorMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Holds the text values that no editor stores directly (Title, Caption,
        /// OverLimitTitleFirst, OverLimitCaptionFirst). RestoreSettings replaces it, and
        /// GetSettings copies these values from it.
        /// </summary>
        SensorMainSettings _MainSettings = new SensorMainSettings();

        public SensorMainSettingsUC()
        {
            InitializeComponent();
            // The color editors store colors as integers. Setting an int 0 replaces the designer's
            // Color.Empty so that the (int) unboxing in GetSettings meets an integer.
            colorGroup.EditValue = 0;
            colorOverLimitGroup.EditValue = 0;
        }

        public SensorMainSettingsUC(GarraTix.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, DesignerParamExpression currParam) : 
            base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            colorGroup.EditValue = 0;
            colorOverLimitGroup.EditValue = 0;

            cboGroupImage.Properties.SmallImages = DesignerPanel.SmallImages;
            cboObjEventImage.Properties.SmallImages = DesignerPanel.SmallImages;

            // Each item shows the caption looked up for an image key, carries that key as its
            // value and uses the image at the same position. A key K at position 3 gives an item
            // valued K with image 3, and choosing it later saves K as the image index.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem[] imageItems = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[DesignerPanel.SmallImages.Images.Count];

            for (int i = 0; i < DesignerPanel.SmallImages.Images.Count; i++)
            {
                imageItems[i] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Global.Lang.CaptionsLang.GetSectionCaption(DesignerPanel.SmallImages.Images.Keys[i], null), DesignerPanel.SmallImages.Images.Keys[i], i);
            }
            
            // The same item array fills both image combos, so they offer an identical list.
            cboGroupImage.Properties.Items.AddRange(imageItems);
            cboObjEventImage.Properties.Items.AddRange(imageItems);

            // The integer is read as an ARGB value. A later RestoreSettings call with non-null
            // settings overwrites this color.
            colorGroup.Color = Color.FromArgb(currParam.ColorIndexOverLimit);
        }

        private void SensorMainSettingsUC_Load(object sender, EventArgs e)
        {

        }

        public override BasicMainSettings GetSettings()
        {
            SensorMainSettings sets = new SensorMainSettings();

            // The spin editor holds a decimal, at most 86400 by its designer setting.
            // Convert.ToInt32 rounds it to an int.
            sets.SampleTime = Convert.ToInt32((decimal)spinSampleTime.EditValue);
            // These come from _MainSettings, not from the editors; typed caption text reaches them
            // through the EditValueChanged handlers.
            sets.Title = _MainSettings.Title;
            sets.Caption = _MainSettings.Caption;
            sets.OverLimitCaptionFirst = _MainSettings.OverLimitCaptionFirst;
            // An empty image selection is saved as null.
            sets.ImageIndex = cboGroupImage.EditValue != null ? cboGroupImage.EditValue.ToString() : null;
            sets.ColorIndexOverLimit = (int)colorGroup.EditValue;
            sets.OverLimitGrouping = chkOverLimitGrouping.Checked;
            sets.OverLimitTitleFirst = _MainSettings.OverLimitTitleFirst;
            sets.OverLimitImageIndexNext = cboObjEventImage.EditValue != null ? cboObjEventImage.EditValue.ToString() : null;
            sets.OverLimitColorIndex = (int)colorOverLimitGroup.EditValue;

            return sets;
        }

        public override void RestoreSettings(BasicMainSettings settings)
        {
            SensorMainSettings BaseSets = settings as SensorMainSettings;

            // A null or non-sensor argument leaves fresh default settings in place and the editors
            // unchanged.
            _MainSettings = BaseSets ?? new SensorMainSettings();

            if (BaseSets == null)
            {
                return;
            }

            spinSampleTime.EditValue = (decimal)BaseSets.SampleTime;
            btnEditCaption.EditValue = BaseSets.Caption;
            cboGroupImage.EditValue = BaseSets.ImageIndex;
            colorGroup.EditValue = BaseSets.ColorIndexOverLimit;
            chkOverLimitGrouping.Checked = BaseSets.OverLimitGrouping;
            btnEditGroupingTitleFirst.EditValue = BaseSets.OverLimitCaptionFirst;
            cboObjEventImage.EditValue = BaseSets.OverLimitImageIndexNext;
            colorOverLimitGroup.EditValue = BaseSets.OverLimitColorIndex;

            // Called directly because assigning an unchanged Checked value does not raise
            // CheckedChanged, and the enabled states must still match the restored flag.
            chkOverLimitGrouping_CheckedChanged(chkOverLimitGrouping, EventArgs.Empty);
        }

        private void chkOverLimitGrouping_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives all six over-limit controls the checkbox state.
            label9.Enabled = btnEditGroupingTitleFirst.Enabled = label8.Enabled =
            cboObjEventImage.Enabled = label7.Enabled = colorOverLimitGroup.Enabled = chkOverLimitGrouping.Checked;
        }

        /// <summary>
        /// Copies OverLimitTitleFirst into a multi-caption for the current language set and opens
        /// the caption dialog. On a positive result, it stores the language string and shows the
        /// caption for the current language.
        /// </summary>
        private void btnEditGroupingTitleFirst_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
            Global.Common.CopyDeviceMultiCaption(multiCaption, _MainSettings.OverLimitTitleFirst, GlobalData.Lang);

            ConstructorEditCaptionForm multiCaptionForm = new ConstructorEditCaptionForm();
            Global.Common.ShowDialogForm(multiCaptionForm, GetParentForm());
            Global.Common.LocalizeForm(multiCaptionForm);
            multiCaptionForm.MultiCaption = multiCaption;
            Global.Common.ProcessToLangsSets(multiCaptionForm, this);

            if (multiCaptionForm.mModalResult)
            {
                _MainSettings.OverLimitTitleFirst = multiCaption.ToLangsString();

                // The handler is detached while the displayed caption is set, so that text is not
                // copied into OverLimitCaptionFirst.
                btnEditGroupingTitleFirst.EditValueChanged -= btnEditGroupingTitleFirst_EditValueChanged;
                btnEditGroupingTitleFirst.EditValue = Global.Lang.CaptionsLang.GetSectionCaption(_MainSettings.OverLimitTitleFirst, string.Empty, GlobalData.Lang.lang);
                btnEditGroupingTitleFirst.EditValueChanged += btnEditGroupingTitleFirst_EditValueChanged;
            }
        }

        private void btnEditGroupingTitleFirst_EditValueChanged(object sender, EventArgs e)
        {
            // A null value keeps the previous caption.
            if (btnEditGroupingTitleFirst.EditValue != null)
            {
                _MainSettings.OverLimitCaptionFirst = btnEditGroupingTitleFirst.EditValue.ToString();
            }
        }

        /// <summary>
        /// Same flow as the over-limit title, working on Title and the Caption editor.
        /// </summary>
        private void btnEditCaption_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
            Global.Common.CopyDeviceMultiCaption(multiCaption, _MainSettings.Title, GlobalData.Lang);

            ConstructorEditCaptionForm multiCaptionForm = new ConstructorEditCaptionForm();
            Global.Common.ShowDialogForm(multiCaptionForm, GetParentForm());
            Global.Common.LocalizeForm(multiCaptionForm);
            multiCaptionForm.MultiCaption = multiCaption;
            Global.Common.ProcessToLangsSets(multiCaptionForm, this);

            if (multiCaptionForm.mModalResult)
            {
                _MainSettings.Title = multiCaption.ToLangsString();

                // The handler is detached so the shown caption does not overwrite Caption.
                btnEditCaption.EditValueChanged -= btnEditCaption_EditValueChanged;
                btnEditCaption.EditValue = Global.Lang.CaptionsLang.GetSectionCaption(_MainSettings.Title, string.Empty, GlobalData.Lang.lang);
                btnEditCaption.EditValueChanged += btnEditCaption_EditValueChanged;
            }
        }

        private void btnEditCaption_EditValueChanged(object sender, EventArgs e)
        {
            if (btnEditCaption.EditValue != null)
            {
                _MainSettings.Caption = btnEditCaption.EditValue.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The over-limit controls start disabled, and both color editors keep colors as integers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.spinSampleTime = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.cboGroupImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.btnEditCaption = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.colorGroup = new DevExpress.XtraEditors.ColorEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkOverLimitGrouping = new DevExpress.XtraEditors.CheckEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.colorOverLimitGroup = new DevExpress.XtraEditors.ColorEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.btnEditGroupingTitleFirst = new DevExpress.XtraEditors.ButtonEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.cboObjEventImage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSampleTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGroupImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverLimitGrouping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOverLimitGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGroupingTitleFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjEventImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.spinSampleTime);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(351, 32);
            this.panelControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Sample time (sec):";
            // 
            // spinSampleTime
            // 
            this.spinSampleTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinSampleTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSampleTime.Location = new System.Drawing.Point(261, 7);
            this.spinSampleTime.Name = "spinSampleTime";
            this.spinSampleTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSampleTime.Properties.Mask.EditMask = "d";
            this.spinSampleTime.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.spinSampleTime.Size = new System.Drawing.Size(80, 20);
            this.spinSampleTime.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Image:";
            // 
            // cboGroupImage
            // 
            this.cboGroupImage.Location = new System.Drawing.Point(89, 50);
            this.cboGroupImage.Name = "cboGroupImage";
            this.cboGroupImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboGroupImage.Properties.DropDownRows = 12;
            this.cboGroupImage.Size = new System.Drawing.Size(80, 20);
            this.cboGroupImage.TabIndex = 1;
            // 
            // btnEditCaption
            // 
            this.btnEditCaption.Location = new System.Drawing.Point(89, 24);
            this.btnEditCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.btnEditCaption.Name = "btnEditCaption";
            this.btnEditCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnEditCaption.Size = new System.Drawing.Size(252, 20);
            this.btnEditCaption.TabIndex = 33;
            this.btnEditCaption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEditCaption_Click);
            this.btnEditCaption.EditValueChanged += new System.EventHandler(this.btnEditCaption_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.colorGroup);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.btnEditCaption);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.cboGroupImage);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 32);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(351, 75);
            this.groupControl1.TabIndex = 34;
            this.groupControl1.Text = "Display";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(181, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Color:";
            // 
            // colorGroup
            // 
            this.colorGroup.EditValue = System.Drawing.Color.Empty;
            this.colorGroup.Location = new System.Drawing.Point(241, 50);
            this.colorGroup.Name = "colorGroup";
            this.colorGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorGroup.Properties.StoreColorAsInteger = true;
            this.colorGroup.Size = new System.Drawing.Size(100, 20);
            this.colorGroup.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(14, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Caption:";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.chkOverLimitGrouping);
            this.groupControl2.Controls.Add(this.label7);
            this.groupControl2.Controls.Add(this.colorOverLimitGroup);
            this.groupControl2.Controls.Add(this.label9);
            this.groupControl2.Controls.Add(this.btnEditGroupingTitleFirst);
            this.groupControl2.Controls.Add(this.label8);
            this.groupControl2.Controls.Add(this.cboObjEventImage);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 107);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(351, 97);
            this.groupControl2.TabIndex = 35;
            this.groupControl2.Text = "Over limit";
            // 
            // chkOverLimitGrouping
            // 
            this.chkOverLimitGrouping.Location = new System.Drawing.Point(14, 23);
            this.chkOverLimitGrouping.Name = "chkOverLimitGrouping";
            this.chkOverLimitGrouping.Properties.Caption = "Group events over the limit";
            this.chkOverLimitGrouping.Size = new System.Drawing.Size(327, 19);
            this.chkOverLimitGrouping.TabIndex = 37;
            this.chkOverLimitGrouping.CheckedChanged += new System.EventHandler(this.chkOverLimitGrouping_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(181, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Color:";
            // 
            // colorOverLimitGroup
            // 
            this.colorOverLimitGroup.EditValue = System.Drawing.Color.Empty;
            this.colorOverLimitGroup.Enabled = false;
            this.colorOverLimitGroup.Location = new System.Drawing.Point(241, 72);
            this.colorOverLimitGroup.Name = "colorOverLimitGroup";
            this.colorOverLimitGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorOverLimitGroup.Properties.StoreColorAsInteger = true;
            this.colorOverLimitGroup.Size = new System.Drawing.Size(100, 20);
            this.colorOverLimitGroup.TabIndex = 35;
            // 
            // label9
            // 
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(14, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "Caption:";
            // 
            // btnEditGroupingTitleFirst
            // 
            this.btnEditGroupingTitleFirst.Enabled = false;
            this.btnEditGroupingTitleFirst.Location = new System.Drawing.Point(89, 46);
            this.btnEditGroupingTitleFirst.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.btnEditGroupingTitleFirst.Name = "btnEditGroupingTitleFirst";
            this.btnEditGroupingTitleFirst.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnEditGroupingTitleFirst.Size = new System.Drawing.Size(252, 20);
            this.btnEditGroupingTitleFirst.TabIndex = 33;
            this.btnEditGroupingTitleFirst.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEditGroupingTitleFirst_Click);
            this.btnEditGroupingTitleFirst.EditValueChanged += new System.EventHandler(this.btnEditGroupingTitleFirst_EditValueChanged);
            // 
            // label8
            // 
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(14, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Image:";
            // 
            // cboObjEventImage
            // 
            this.cboObjEventImage.Enabled = false;
            this.cboObjEventImage.Location = new System.Drawing.Point(89, 72);
            this.cboObjEventImage.Name = "cboObjEventImage";
            this.cboObjEventImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboObjEventImage.Properties.DropDownRows = 12;
            this.cboObjEventImage.Size = new System.Drawing.Size(80, 20);
            this.cboObjEventImage.TabIndex = 1;
            // 
            // SensorMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "SensorMainSettingsUC";
            this.Size = new System.Drawing.Size(351, 204);
            this.Load += new System.EventHandler(this.SensorMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSampleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGroupImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverLimitGrouping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOverLimitGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGroupingTitleFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjEventImage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SpinEdit spinSampleTime;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cboGroupImage;
        private DevExpress.XtraEditors.ButtonEdit btnEditCaption;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.ColorEdit colorGroup;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkOverLimitGrouping;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.ColorEdit colorOverLimitGroup;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.ButtonEdit btnEditGroupingTitleFirst;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.ImageComboBoxEdit cboObjEventImage;
    }
}
