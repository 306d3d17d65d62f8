/*
 * A DevExpress user control that edits a DrivingQualityBooleanSettings through three integer spin
 * editors and a two-item sensor-state image combo box. SetSettings copies a settings object into
 * the editors, and GetSettings builds a new one from them. The combo items are only added when the
 * Load event fires.
 */
using ZennoDor.Modules.DeviceDataHandler;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
  public class DrivingQualityBooleanUC : UserControl
  {
    private IContainer components;
    private DevExpress.XtraEditors.SpinEdit periodSpinEdit;
    private DevExpress.XtraEditors.LabelControl periodLabel;
    private DevExpress.XtraEditors.PanelControl contentPanel;
    private DevExpress.XtraEditors.GroupControl captionGroup;
    private DevExpress.XtraEditors.LabelControl sensorStateLabel;
    private DevExpress.XtraEditors.LabelControl penaltyPointsLabel;
    private DevExpress.XtraEditors.SpinEdit penaltyPointsSpinEdit;
    private DevExpress.XtraEditors.ImageComboBoxEdit sensorStateComboBox;
    private DevExpress.Utils.ImageCollection sensorStateImages;
    private DevExpress.XtraEditors.LabelControl minSpeedLabel;
    private DevExpress.XtraEditors.SpinEdit minSpeedSpinEdit;
    /// <summary>
    /// Text for the true item of the combo box; it is read when Load fires, so it must be set
    /// before then.
    /// </summary>
    [GarraTix.TranslatableAttribute]
    public string str_On = "";
    [GarraTix.TranslatableAttribute]
    public string str_Off = "";
    public DrivingQualityBooleanUC()
    {
      this.InitializeComponent();
      // Selects true before any combo items exist; once Load adds the items, true matches the
      // str_On entry.
      this.sensorStateComboBox.EditValue = true;
    }
    /// <summary>
    /// Load handler, attached at the end of the designer method; adds the true item with image 0
    /// and the false item with image 1.
    /// </summary>
    private void InitializeComponent(object sender, EventArgs e)
    {
      this.sensorStateComboBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[2]
      {
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(this.str_On, true, 0),
        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(this.str_Off, false, 1)
      });
    }
    public DrivingQualityBooleanSettings GetSettings()
    {
      // Each spin value is a decimal and is clamped before the int cast, so 3000000000 becomes
      // 2147483647 instead of overflowing.
      return new DrivingQualityBooleanSettings((int) Math.Min((decimal) this.periodSpinEdit.EditValue, int.MaxValue), (int) Math.Min((decimal) this.minSpeedSpinEdit.EditValue, int.MaxValue), (bool) this.sensorStateComboBox.EditValue, (int) Math.Min((decimal) this.penaltyPointsSpinEdit.EditValue, int.MaxValue));
    }
    public void SetSettings(DrivingQualityBooleanSettings settings)
    {
      // A null settings object leaves every editor unchanged.
      if (settings == null)
        return;
      this.periodSpinEdit.EditValue = ((object) settings.PeriodOfTime);
      this.minSpeedSpinEdit.EditValue = ((object) settings.MinSpeedLimit);
      this.sensorStateComboBox.EditValue = ((object) settings.SensorOn);
      this.penaltyPointsSpinEdit.EditValue = ((object) settings.PenaltyPoints);
    }
    public void SetCaption(string Caption)
    {
        this.captionGroup.Text = Caption;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// The BeginInit and SuspendLayout calls are paired with EndInit and ResumeLayout at the end,
    /// so properties are applied as one batch.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager e = new ComponentResourceManager(typeof (DrivingQualityBooleanUC));
      this.components = new System.ComponentModel.Container();

        this.periodLabel = new DevExpress.XtraEditors.LabelControl();
      this.contentPanel = new DevExpress.XtraEditors.PanelControl();
      this.captionGroup = new DevExpress.XtraEditors.GroupControl();
      this.sensorStateLabel = new DevExpress.XtraEditors.LabelControl();
      this.penaltyPointsLabel = new DevExpress.XtraEditors.LabelControl();
      this.penaltyPointsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      this.sensorStateComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.sensorStateImages = new DevExpress.Utils.ImageCollection(this.components);
      this.minSpeedLabel = new DevExpress.XtraEditors.LabelControl();
      this.minSpeedSpinEdit = new DevExpress.XtraEditors.SpinEdit();

      this.periodSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      ((System.ComponentModel.ISupportInitialize)(this.periodSpinEdit.Properties)).BeginInit();

      ((System.ComponentModel.ISupportInitialize) this.contentPanel).BeginInit();
      this.contentPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.minSpeedSpinEdit.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.sensorStateComboBox.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.sensorStateImages).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.penaltyPointsSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.captionGroup).BeginInit();
      this.captionGroup.SuspendLayout();
      this.SuspendLayout();

      this.periodSpinEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.periodSpinEdit.EditValue = new decimal(new int[4]
      {
        60,
        0,
        0,
        0
      });
      this.periodSpinEdit.Location = new System.Drawing.Point(207, 31);
      this.periodSpinEdit.Name = "_qzr";
      this.periodSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.periodSpinEdit.Properties.IsFloatValue = false;
      this.periodSpinEdit.Properties.Mask.EditMask = "N00";
      this.periodSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.periodSpinEdit.Properties.MaxValue = new decimal(new int[4]
      {
        1410065407,
        2,
        0,
        0
      });
      this.periodSpinEdit.Properties.MinValue = new decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.periodSpinEdit.Size = new System.Drawing.Size(100, 20);
      this.periodSpinEdit.TabIndex = 3;

      this.periodLabel.Location = new System.Drawing.Point(7, 34);
      this.periodLabel.Name = "_qzs";
      this.periodLabel.Size = new System.Drawing.Size(82, 13);
      this.periodLabel.TabIndex = 2;
      this.periodLabel.Text = "Producefiles/DrivingQualityBooleanUC_qzs";
      this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.contentPanel.Controls.Add((Control) this.minSpeedLabel);
      this.contentPanel.Controls.Add((Control) this.minSpeedSpinEdit);
      this.contentPanel.Controls.Add((Control) this.sensorStateComboBox);
      this.contentPanel.Controls.Add((Control) this.penaltyPointsSpinEdit);
      this.contentPanel.Controls.Add((Control) this.penaltyPointsLabel);
      this.contentPanel.Controls.Add((Control) this.sensorStateLabel);
      this.contentPanel.Controls.Add((Control) this.periodLabel);
      this.contentPanel.Controls.Add((Control) this.periodSpinEdit);
      this.contentPanel.Dock = DockStyle.Fill;
      this.contentPanel.Location = new System.Drawing.Point(2, 23);
      this.contentPanel.Name = "_qzt";
      this.contentPanel.Size = new System.Drawing.Size(313, 106);
      this.contentPanel.TabIndex = 0;
      this.captionGroup.Controls.Add((Control) this.contentPanel);
      this.captionGroup.Dock = DockStyle.Fill;
      this.captionGroup.Location = new System.Drawing.Point(0, 0);
      this.captionGroup.Name = "_qzu";
      this.captionGroup.Size = new System.Drawing.Size(317, 131);
      this.captionGroup.TabIndex = 0;
      this.sensorStateLabel.Location = new System.Drawing.Point(7, 10);
      this.sensorStateLabel.Name = "_qzv";
      this.sensorStateLabel.Size = new System.Drawing.Size(148, 13);
      this.sensorStateLabel.TabIndex = 0;
      this.sensorStateLabel.Text = "Producefiles/DrivingQualityBooleanUC_qzv";
      this.penaltyPointsLabel.Location = new System.Drawing.Point(7, 82);
      this.penaltyPointsLabel.Name = "_qzw";
      this.penaltyPointsLabel.Size = new System.Drawing.Size(160, 13);
      this.penaltyPointsLabel.TabIndex = 6;
      this.penaltyPointsLabel.Text = "Producefiles/DrivingQualityBooleanUC_qzw";
      this.penaltyPointsSpinEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.penaltyPointsSpinEdit.EditValue = new decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.penaltyPointsSpinEdit.Location = new System.Drawing.Point(207, 79);
      this.penaltyPointsSpinEdit.Name = "_qzx";
      this.penaltyPointsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.penaltyPointsSpinEdit.Properties.IsFloatValue = false;
      this.penaltyPointsSpinEdit.Properties.Mask.EditMask = "N00";
      this.penaltyPointsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.penaltyPointsSpinEdit.Properties.MaxValue = new decimal(new int[4]
      {
        1410065407,
        2,
        0,
        0
      });
      this.penaltyPointsSpinEdit.Size = new System.Drawing.Size(100, 20);
      this.penaltyPointsSpinEdit.TabIndex = 7;
      this.sensorStateComboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.sensorStateComboBox.Location = new System.Drawing.Point(207, 7);
      this.sensorStateComboBox.Name = "_qzy";
      this.sensorStateComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.sensorStateComboBox.Properties.LargeImages = (object) this.sensorStateImages;
      this.sensorStateComboBox.Properties.SmallImages = (object) this.sensorStateImages;
      this.sensorStateComboBox.Size = new System.Drawing.Size(100, 20);
      this.sensorStateComboBox.TabIndex = 1;
      this.sensorStateImages.ImageStream = (ImageCollectionStreamer) e.GetObject("qzz.ImageStream");
      this.sensorStateImages.Images.SetKeyName(0, (string) null);
      this.sensorStateImages.Images.SetKeyName(1, (string) null);
      this.minSpeedLabel.Location = new System.Drawing.Point(7, 58);
      this.minSpeedLabel.Name = "_raa";
      this.minSpeedLabel.Size = new System.Drawing.Size(86, 13);
      this.minSpeedLabel.TabIndex = 4;
      this.minSpeedLabel.Text = "Producefiles/DrivingQualityBooleanUC_raa";
      this.minSpeedSpinEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      this.minSpeedSpinEdit.EditValue = new decimal(new int[4]);
      this.minSpeedSpinEdit.Location = new System.Drawing.Point(207, 55);
      this.minSpeedSpinEdit.Name = "_rab";
      this.minSpeedSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.minSpeedSpinEdit.Properties.IsFloatValue = false;
      this.minSpeedSpinEdit.Properties.Mask.EditMask = "N00";
      this.minSpeedSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.minSpeedSpinEdit.Properties.MaxValue = new decimal(new int[4]
      {
        1410065407,
        2,
        0,
        0
      });
      this.minSpeedSpinEdit.Size = new System.Drawing.Size(100, 20);
      this.minSpeedSpinEdit.TabIndex = 5;

        this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add((Control) this.captionGroup);
      this.Name = "DrivingQualityBooleanUC";
      this.Size = new System.Drawing.Size(317, 131);
      this.Load += new EventHandler(this.InitializeComponent);
      ((System.ComponentModel.ISupportInitialize)(this.periodSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.contentPanel).EndInit();
      this.contentPanel.ResumeLayout(false);
      this.contentPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.minSpeedSpinEdit.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.sensorStateComboBox.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.sensorStateImages).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.penaltyPointsSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.captionGroup).EndInit();
      this.captionGroup.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
