/*
 * A wizard page for the final parameters of a device data designer, covering date stamps for the
 * latest and for old data and coordinates, plus three CanUS sensor flags. The constructor fills
 * the two image pickers from the shared DesignerPanel.SmallImages collection. GetSettings reads
 * every control into a new FinalParamsSettings, and RestoreSettings writes one back. After
 * restoring, it calls the two checkbox handlers directly so that the image and period editors are
 * enabled only when their checkbox is ticked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Wizard step whose state round-trips through FinalParamsSettings via the BasicUC overrides
    /// below.
    /// </summary>
    public class FinalParamsUC : BasicUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only, so neither image picker gets any items or images.
        /// </summary>
        public FinalParamsUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base receives the shell provider, designer id, parameter list and current
        /// expression; this constructor then loads the image pickers.
        /// </summary>
        public FinalParamsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            // Both pickers use the shared image list so that each item's image index resolves to a
            // picture.
            oldDataImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            oldCoordsImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;

            ImageCollection images = DesignerPanel.SmallImages;
            ImageComboBoxItem[] items = new ImageComboBoxItem[images.Images.Count];
            for (int i = 0; i < images.Images.Count; i++)
            {
                // Each item shows the key without its extension, stores the full key as its value
                // and uses position i as its image index; for example, key "car.png" at index 0
                // gives description "car", value "car.png" and image 0.
                items[i] = new ImageComboBoxItem(Path.ChangeExtension(images.Images.Keys[i], null), images.Images.Keys[i], i);
            }

            // The same items array is added to both pickers, so both offer identical choices in
            // the same order.
            oldDataImageEdit.Properties.Items.AddRange(items);
            oldCoordsImageEdit.Properties.Items.AddRange(items);
        }

        private void FinalParamsUC_Load(object sender, EventArgs e)
        {
            // This page does not use the base control's bottom and right panels, so it hides them
            // on load.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// An empty image picker gives a null image name; otherwise its value is the stored full
        /// key. The period spin edits allow only 1 to 9999999, so the decimal-to-int cast always
        /// fits.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            return new FinalParamsSettings
            {
                NeedLastDataTime = currStampDataCheck.Checked,
                NeedLastCoordsTime = currStampCoordsCheck.Checked,
                NeedOldData = oldDataStampCheck.Checked,
                NeedOldCoords = oldStamperCoordsCheck.Checked,
                OldDataImage = oldDataImageEdit.EditValue != null ? oldDataImageEdit.EditValue.ToString() : null,
                OldDataTimeLimit = (int)(decimal)oldDataStampLimitEdit.EditValue,
                OldCoordsImage = oldCoordsImageEdit.EditValue != null ? oldCoordsImageEdit.EditValue.ToString() : null,
                OldCoordsTimeLimit = (int)(decimal)oldCoordsStampLimitEdit.EditValue,
                CANTotalDistance = canUsMileageCheck.Checked,
                CANTotalConsumption = canUsFuelCheck.Checked,
                CANMotohours = canUsMotohoursCheck.Checked
            };
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // A null argument or settings of another type leaves every control unchanged.
            FinalParamsSettings finalSettings = settings as FinalParamsSettings;
            if (finalSettings == null)
                return;

            currStampDataCheck.Checked = finalSettings.NeedLastDataTime;
            currStampCoordsCheck.Checked = finalSettings.NeedLastCoordsTime;

            oldDataStampCheck.Checked = finalSettings.NeedOldData;
            oldDataImageEdit.EditValue = finalSettings.OldDataImage;
            oldDataStampLimitEdit.EditValue = finalSettings.OldDataTimeLimit;
            // The handler is called directly because setting Checked to its current value raises
            // no CheckedChanged. Without this call, the editors could stay disabled while the box
            // is ticked.
            oldDataStampCheck_Checked_Changed(oldDataStampCheck, EventArgs.Empty);

            oldStamperCoordsCheck.Checked = finalSettings.NeedOldCoords;
            oldCoordsImageEdit.EditValue = finalSettings.OldCoordsImage;
            oldCoordsStampLimitEdit.EditValue = finalSettings.OldCoordsTimeLimit;
            oldStampCoordsCheck_Checked_Changed(oldStamperCoordsCheck, EventArgs.Empty);

            canUsMileageCheck.Checked = finalSettings.CANTotalDistance;
            canUsFuelCheck.Checked = finalSettings.CANTotalConsumption;
            canUsMotohoursCheck.Checked = finalSettings.CANMotohours;
        }

        /// <summary>
        /// The designer wires this to oldDataStampCheck.CheckedChanged, and both dependent editors
        /// start disabled.
        /// </summary>
        private void oldDataStampCheck_Checked_Changed(object sender, EventArgs e)
        {
            oldDataImageEdit.Enabled = oldDataStampLimitEdit.Enabled = oldDataStampCheck.Checked;
        }

        private void oldStampCoordsCheck_Checked_Changed(object sender, EventArgs e)
        {
            // Same rule for coordinates: the image picker and period editor work only while
            // oldStamperCoordsCheck is ticked.
            oldCoordsImageEdit.Enabled = oldCoordsStampLimitEdit.Enabled = oldStamperCoordsCheck.Checked;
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
        private void InitializeComponent()
        {
            this.generalParamsGroup = new DevExpress.XtraEditors.GroupControl();
            this.oldCoordsStampLimit = new DevExpress.XtraEditors.LabelControl();
            this.currCoordsStampLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldDataStampLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.currDataStampLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldCoordsStampLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.oldCoordsImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.oldDataStampLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.oldDataImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.oldDataStampCheck = new DevExpress.XtraEditors.CheckEdit();
            this.oldStamperCoordsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.currStampCoordsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.currStampDataCheck = new DevExpress.XtraEditors.CheckEdit();
            this.canusGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.canUsMotohoursCheck = new DevExpress.XtraEditors.CheckEdit();
            this.canUsFuelCheck = new DevExpress.XtraEditors.CheckEdit();
            this.canUsMileageCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.generalParamsGroup)).BeginInit();
            this.generalParamsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsStampLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataStampLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataStampCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldStamperCoordsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currStampCoordsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currStampDataCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canusGroupControl)).BeginInit();
            this.canusGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canUsMotohoursCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canUsFuelCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canUsMileageCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // generalParamsGroup
            // 
            this.generalParamsGroup.Controls.Add(this.oldCoordsStampLimit);
            this.generalParamsGroup.Controls.Add(this.currCoordsStampLimitLabel);
            this.generalParamsGroup.Controls.Add(this.oldDataStampLimitLabel);
            this.generalParamsGroup.Controls.Add(this.currDataStampLimitLabel);
            this.generalParamsGroup.Controls.Add(this.oldCoordsStampLimitEdit);
            this.generalParamsGroup.Controls.Add(this.oldCoordsImageEdit);
            this.generalParamsGroup.Controls.Add(this.oldDataStampLimitEdit);
            this.generalParamsGroup.Controls.Add(this.oldDataImageEdit);
            this.generalParamsGroup.Controls.Add(this.oldDataStampCheck);
            this.generalParamsGroup.Controls.Add(this.oldStamperCoordsCheck);
            this.generalParamsGroup.Controls.Add(this.currStampCoordsCheck);
            this.generalParamsGroup.Controls.Add(this.currStampDataCheck);
            this.generalParamsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalParamsGroup.Location = new System.Drawing.Point(0, 0);
            this.generalParamsGroup.Name = "generalParamsGroup";
            this.generalParamsGroup.Size = new System.Drawing.Size(407, 224);
            this.generalParamsGroup.TabIndex = 9;
            this.generalParamsGroup.Text = "Общие параметры";
            // 
            // oldCoordsStampLimit
            // 
            this.oldCoordsStampLimit.Location = new System.Drawing.Point(36, 199);
            this.oldCoordsStampLimit.Name = "oldCoordsStampLimit";
            this.oldCoordsStampLimit.Size = new System.Drawing.Size(34, 13);
            this.oldCoordsStampLimit.TabIndex = 10;
            this.oldCoordsStampLimit.Text = "Период:";
            // 
            // currCoordsStampLimitLabel
            // 
            this.currCoordsStampLimitLabel.Location = new System.Drawing.Point(36, 173);
            this.currCoordsStampLimitLabel.Name = "currCoordsStampLimitLabel";
            this.currCoordsStampLimitLabel.Size = new System.Drawing.Size(70, 13);
            this.currCoordsStampLimitLabel.TabIndex = 8;
            this.currCoordsStampLimitLabel.Text = "Изображение:";
            // 
            // oldDataStampLimitLabel
            // 
            this.oldDataStampLimitLabel.Location = new System.Drawing.Point(36, 127);
            this.oldDataStampLimitLabel.Name = "oldDataStampLimitLabel";
            this.oldDataStampLimitLabel.Size = new System.Drawing.Size(34, 13);
            this.oldDataStampLimitLabel.TabIndex = 5;
            this.oldDataStampLimitLabel.Text = "Период:";
            // 
            // currDataStampLimitLabel
            // 
            this.currDataStampLimitLabel.Location = new System.Drawing.Point(36, 101);
            this.currDataStampLimitLabel.Name = "currDataStampLimitLabel";
            this.currDataStampLimitLabel.Size = new System.Drawing.Size(70, 13);
            this.currDataStampLimitLabel.TabIndex = 3;
            this.currDataStampLimitLabel.Text = "Изображение:";
            // 
            // oldCoordsStampLimitEdit
            // 
            this.oldCoordsStampLimitEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldCoordsStampLimitEdit.Enabled = false;
            this.oldCoordsStampLimitEdit.Location = new System.Drawing.Point(161, 170);
            this.oldCoordsStampLimitEdit.Name = "oldCoordsStampLimitEdit";
            this.oldCoordsStampLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldCoordsStampLimitEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldCoordsStampLimitEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldCoordsStampLimitEdit.Size = new System.Drawing.Size(80, 20);
            this.oldCoordsStampLimitEdit.TabIndex = 9;
            // 
            // oldCoordsImageEdit
            // 
            this.oldCoordsImageEdit.Enabled = false;
            this.oldCoordsImageEdit.Location = new System.Drawing.Point(161, 196);
            this.oldCoordsImageEdit.Name = "oldCoordsImageEdit";
            this.oldCoordsImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldCoordsImageEdit.Properties.DropDownRows = 12;
            this.oldCoordsImageEdit.Size = new System.Drawing.Size(138, 20);
            this.oldCoordsImageEdit.TabIndex = 11;
            // 
            // oldDataStampLimitEdit
            // 
            this.oldDataStampLimitEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldDataStampLimitEdit.Enabled = false;
            this.oldDataStampLimitEdit.Location = new System.Drawing.Point(161, 98);
            this.oldDataStampLimitEdit.Name = "oldDataStampLimitEdit";
            this.oldDataStampLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDataStampLimitEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldDataStampLimitEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldDataStampLimitEdit.Size = new System.Drawing.Size(80, 20);
            this.oldDataStampLimitEdit.TabIndex = 4;
            // 
            // oldDataImageEdit
            // 
            this.oldDataImageEdit.Enabled = false;
            this.oldDataImageEdit.Location = new System.Drawing.Point(161, 124);
            this.oldDataImageEdit.Name = "oldDataImageEdit";
            this.oldDataImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDataImageEdit.Properties.DropDownRows = 12;
            this.oldDataImageEdit.Size = new System.Drawing.Size(138, 20);
            this.oldDataImageEdit.TabIndex = 6;
            // 
            // oldDataStampCheck
            // 
            this.oldDataStampCheck.Location = new System.Drawing.Point(15, 73);
            this.oldDataStampCheck.Name = "oldDataStampCheck";
            this.oldDataStampCheck.Properties.Caption = "Отметка даты старых данных на карту";
            this.oldDataStampCheck.Size = new System.Drawing.Size(171, 20);
            this.oldDataStampCheck.TabIndex = 2;
            this.oldDataStampCheck.CheckedChanged += new System.EventHandler(this.oldDataStampCheck_Checked_Changed);
            // 
            // oldStamperCoordsCheck
            // 
            this.oldStamperCoordsCheck.Location = new System.Drawing.Point(15, 147);
            this.oldStamperCoordsCheck.Name = "oldStampCoordsCheck";
            this.oldStamperCoordsCheck.Properties.Caption = "Отметка даты старых координат на карту";
            this.oldStamperCoordsCheck.Size = new System.Drawing.Size(171, 20);
            this.oldStamperCoordsCheck.TabIndex = 7;
            this.oldStamperCoordsCheck.CheckedChanged += new System.EventHandler(this.oldStampCoordsCheck_Checked_Changed);
            // 
            // currStampCoordsCheck
            // 
            this.currStampCoordsCheck.Location = new System.Drawing.Point(15, 49);
            this.currStampCoordsCheck.Name = "currStampCoordsCheck";
            this.currStampCoordsCheck.Properties.Caption = "Отметка даты последних координат на карту";
            this.currStampCoordsCheck.Size = new System.Drawing.Size(171, 20);
            this.currStampCoordsCheck.TabIndex = 1;
            // 
            // currStampDataCheck
            // 
            this.currStampDataCheck.Location = new System.Drawing.Point(15, 24);
            this.currStampDataCheck.Name = "currStampDataCheck";
            this.currStampDataCheck.Properties.Caption = "Отметка даты последних данных на карту";
            this.currStampDataCheck.Size = new System.Drawing.Size(171, 20);
            this.currStampDataCheck.TabIndex = 0;
            // 
            // canusGroupControl
            // 
            this.canusGroupControl.Controls.Add(this.canUsMotohoursCheck);
            this.canusGroupControl.Controls.Add(this.canUsFuelCheck);
            this.canusGroupControl.Controls.Add(this.canUsMileageCheck);
            this.canusGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.canusGroupControl.Location = new System.Drawing.Point(0, 224);
            this.canusGroupControl.Name = "canusGroupControl";
            this.canusGroupControl.Size = new System.Drawing.Size(407, 99);
            this.canusGroupControl.TabIndex = 12;
            this.canusGroupControl.Text = "CanUS датчики";
            // 
            // canUsMotohoursCheck
            // 
            this.canUsMotohoursCheck.Location = new System.Drawing.Point(15, 73);
            this.canUsMotohoursCheck.Name = "canUsMotohoursCheck";
            this.canUsMotohoursCheck.Properties.Caption = "Десятичное моточасы";
            this.canUsMotohoursCheck.Size = new System.Drawing.Size(171, 20);
            this.canUsMotohoursCheck.TabIndex = 3;
            // 
            // canUsFuelCheck
            // 
            this.canUsFuelCheck.Location = new System.Drawing.Point(15, 48);
            this.canUsFuelCheck.Name = "canUsFuelCheck";
            this.canUsFuelCheck.Properties.Caption = "Дополнительные ПТС";
            this.canUsFuelCheck.Size = new System.Drawing.Size(171, 20);
            this.canUsFuelCheck.TabIndex = 2;
            // 
            // canUsMileageCheck
            // 
            this.canUsMileageCheck.Location = new System.Drawing.Point(15, 23);
            this.canUsMileageCheck.Name = "canUsMileageCheck";
            this.canUsMileageCheck.Properties.Caption = "Дополнительный километраж";
            this.canUsMileageCheck.Size = new System.Drawing.Size(171, 20);
            this.canUsMileageCheck.TabIndex = 1;
            // 
            // FinalParamsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.canusGroupControl);
            this.Controls.Add(this.generalParamsGroup);
            this.Name = "FinalParamsUC";
            this.Size = new System.Drawing.Size(461, 352);
            this.Load += new System.EventHandler(this.FinalParamsUC_Load);
            this.Controls.SetChildIndex(this.generalParamsGroup, 0);
            this.Controls.SetChildIndex(this.canusGroupControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.generalParamsGroup)).EndInit();
            this.generalParamsGroup.ResumeLayout(false);
            this.generalParamsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsStampLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataStampLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataStampCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldStamperCoordsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currStampCoordsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currStampDataCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canusGroupControl)).EndInit();
            this.canusGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.canUsMotohoursCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canUsFuelCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canUsMileageCheck.Properties)).EndInit();
            ResumeLayout(false);

        }
    
    #endregion

        private DevExpress.XtraEditors.GroupControl generalParamsGroup;
        private DevExpress.XtraEditors.CheckEdit oldDataStampCheck;
        private DevExpress.XtraEditors.CheckEdit oldStamperCoordsCheck;
        private DevExpress.XtraEditors.CheckEdit currStampCoordsCheck;
        private DevExpress.XtraEditors.CheckEdit currStampDataCheck;
        /// <summary>
        /// Its EditValue is the full image key of the chosen item, which GetSettings turns into
        /// OldDataImage.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit oldDataImageEdit;
        private DevExpress.XtraEditors.SpinEdit oldDataStampLimitEdit;
        private DevExpress.XtraEditors.LabelControl oldCoordsStampLimit;
        private DevExpress.XtraEditors.LabelControl currCoordsStampLimitLabel;
        private DevExpress.XtraEditors.LabelControl oldDataStampLimitLabel;
        private DevExpress.XtraEditors.LabelControl currDataStampLimitLabel;
        private DevExpress.XtraEditors.SpinEdit oldCoordsStampLimitEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit oldCoordsImageEdit;
        private DevExpress.XtraEditors.GroupControl canusGroupControl;
        private DevExpress.XtraEditors.CheckEdit canUsMotohoursCheck;
        private DevExpress.XtraEditors.CheckEdit canUsFuelCheck;
        private DevExpress.XtraEditors.CheckEdit canUsMileageCheck;
    }
}
