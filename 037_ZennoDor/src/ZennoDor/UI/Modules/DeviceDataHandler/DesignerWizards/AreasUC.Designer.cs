#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

// ReSharper disable once CheckNamespace
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

public partial class AreasUC
{
   private void InitializeComponent()
   {
      enableFieldsCheckEdit = new CheckEdit();
      mainPanel = new PanelControl();
      kitSensorGroup = new GroupControl();
      kitChangeTimeoutSpinEdit = new SpinEdit();
      kitChangeTimeoutLabel = new LabelControl();
      minimalSignalDurationSpinEdit = new SpinEdit();
      minimalSignalDurationLabel = new LabelControl();
      captureTimeoutSpinEdit = new SpinEdit();
      captureTimeoutLabel = new LabelControl();
      overlapsGroup = new GroupControl();
      accountPrevTripsCheckEdit = new CheckEdit();
      departureThresholdsGroup = new GroupControl();
      ignoreDeparturesDurationSpinEdit = new SpinEdit();
      ignoreDeparturesDurationLabel = new LabelControl();
      ignoreDeparturesDistanceSpinEdit = new SpinEdit();
      ignoreDeparturesDistanceLabel = new LabelControl();
      ignoreArrivalsDurationSpinEdit = new SpinEdit();
      ignoreArrivalsDurationLabel = new LabelControl();
      ignoreArrivalsDistanceSpinEdit = new SpinEdit();
      ignoreArrivalsDistanceLabel = new LabelControl();
      ((ISupportInitialize)enableFieldsCheckEdit.Properties).BeginInit();
      ((ISupportInitialize)mainPanel).BeginInit();
      mainPanel.SuspendLayout();
      ((ISupportInitialize)kitSensorGroup).BeginInit();
      kitSensorGroup.SuspendLayout();
      ((ISupportInitialize)kitChangeTimeoutSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)minimalSignalDurationSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)captureTimeoutSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)overlapsGroup).BeginInit();
      overlapsGroup.SuspendLayout();
      ((ISupportInitialize)accountPrevTripsCheckEdit.Properties).BeginInit();
      ((ISupportInitialize)departureThresholdsGroup).BeginInit();
      departureThresholdsGroup.SuspendLayout();
      ((ISupportInitialize)ignoreDeparturesDurationSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)ignoreDeparturesDistanceSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)ignoreArrivalsDurationSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)ignoreArrivalsDistanceSpinEdit.Properties).BeginInit();
      SuspendLayout();
      //
      // enableFieldsCheckEdit
      //
      enableFieldsCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      enableFieldsCheckEdit.Location = new Point(8, 8);
      enableFieldsCheckEdit.Name = "advancedCheckBox1";
      enableFieldsCheckEdit.Properties.Caption = "GENAVGPARAM_AREA_CHK_ENABLE";
      enableFieldsCheckEdit.Size = new Size(418, 20);
      enableFieldsCheckEdit.TabIndex = 0;
      enableFieldsCheckEdit.CheckedChanged += EnableFieldsCheckEdit_CheckedChanged;
      //
      // ignoreDeparturesDurationSpinEdit
      //
      ignoreDeparturesDurationSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      ignoreDeparturesDurationSpinEdit.EditValue = new decimal(new[] { 1800, 0, 0, 0 });
      ignoreDeparturesDurationSpinEdit.Location = new Point(356, 101);
      ignoreDeparturesDurationSpinEdit.Margin = new Padding(4, 0, 0, 4);
      ignoreDeparturesDurationSpinEdit.Name = "advancedSpinEdit5";
      ignoreDeparturesDurationSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      ignoreDeparturesDurationSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      ignoreDeparturesDurationSpinEdit.Properties.IsFloatValue = false;
      ignoreDeparturesDurationSpinEdit.Properties.Mask.EditMask = "0.00";
      ignoreDeparturesDurationSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      ignoreDeparturesDurationSpinEdit.Properties.MaxValue = new decimal(new[] { 7200, 0, 0, 0 });
      ignoreDeparturesDurationSpinEdit.Size = new Size(72, 20);
      ignoreDeparturesDurationSpinEdit.TabIndex = 7;
      //
      // ignoreDeparturesDurationLabel
      //
      ignoreDeparturesDurationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ignoreDeparturesDurationLabel.AutoSizeMode = LabelAutoSizeMode.None;
      ignoreDeparturesDurationLabel.Location = new Point(12, 101);
      ignoreDeparturesDurationLabel.Margin = new Padding(0, 0, 0, 4);
      ignoreDeparturesDurationLabel.Name = "labelControl2";
      ignoreDeparturesDurationLabel.Size = new Size(328, 20);
      ignoreDeparturesDurationLabel.TabIndex = 6;
      ignoreDeparturesDurationLabel.Text = "GENAVGPARAM_AREA_TIMEOUTEDGES";
      //
      // ignoreDeparturesDistanceSpinEdit
      //
      ignoreDeparturesDistanceSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      ignoreDeparturesDistanceSpinEdit.EditValue = new decimal(new[] { 1000, 0, 0, 0 });
      ignoreDeparturesDistanceSpinEdit.Location = new Point(356, 77);
      ignoreDeparturesDistanceSpinEdit.Margin = new Padding(4, 0, 0, 4);
      ignoreDeparturesDistanceSpinEdit.Name = "advancedSpinEdit2";
      ignoreDeparturesDistanceSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      ignoreDeparturesDistanceSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      ignoreDeparturesDistanceSpinEdit.Properties.IsFloatValue = false;
      ignoreDeparturesDistanceSpinEdit.Properties.Mask.EditMask = "0.00";
      ignoreDeparturesDistanceSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      ignoreDeparturesDistanceSpinEdit.Properties.MaxValue = new decimal(new[] { 10000, 0, 0, 0 });
      ignoreDeparturesDistanceSpinEdit.Size = new Size(72, 20);
      ignoreDeparturesDistanceSpinEdit.TabIndex = 5;
      //
      // ignoreDeparturesDistanceLabel
      //
      ignoreDeparturesDistanceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ignoreDeparturesDistanceLabel.AutoSizeMode = LabelAutoSizeMode.None;
      ignoreDeparturesDistanceLabel.Location = new Point(12, 77);
      ignoreDeparturesDistanceLabel.Margin = new Padding(0, 0, 0, 4);
      ignoreDeparturesDistanceLabel.Name = "labelControl1";
      ignoreDeparturesDistanceLabel.Size = new Size(328, 20);
      ignoreDeparturesDistanceLabel.TabIndex = 4;
      ignoreDeparturesDistanceLabel.Text = "GENAVGPARAM_AREA_GSMPBSDEPTIMEDISTTHRESDEP";
      //
      // kitSensorGroup
      //
      kitSensorGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      kitSensorGroup.Controls.Add(kitChangeTimeoutSpinEdit);
      kitSensorGroup.Controls.Add(kitChangeTimeoutLabel);
      kitSensorGroup.Controls.Add(minimalSignalDurationSpinEdit);
      kitSensorGroup.Controls.Add(minimalSignalDurationLabel);
      kitSensorGroup.Controls.Add(captureTimeoutSpinEdit);
      kitSensorGroup.Controls.Add(captureTimeoutLabel);
      kitSensorGroup.Enabled = false;
      kitSensorGroup.Location = new Point(1, 226);
      kitSensorGroup.Name = "groupControl3";
      kitSensorGroup.Size = new Size(434, 98);
      kitSensorGroup.TabIndex = 3;
      kitSensorGroup.Text = "GENAVGPARAM_TITLE_KITSENSOR";
      kitSensorGroup.Visible = false;
      //
      // ignoreArrivalsDurationSpinEdit
      //
      ignoreArrivalsDurationSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      ignoreArrivalsDurationSpinEdit.EditValue = new decimal(new[] { 180, 0, 0, 0 });
      ignoreArrivalsDurationSpinEdit.Location = new Point(356, 47);
      ignoreArrivalsDurationSpinEdit.Margin = new Padding(4, 0, 0, 4);
      ignoreArrivalsDurationSpinEdit.Name = "advancedSpinEdit3";
      ignoreArrivalsDurationSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      ignoreArrivalsDurationSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      ignoreArrivalsDurationSpinEdit.Properties.IsFloatValue = false;
      ignoreArrivalsDurationSpinEdit.Properties.Mask.EditMask = "0.00";
      ignoreArrivalsDurationSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      ignoreArrivalsDurationSpinEdit.Properties.MaxValue = new decimal(new[] { 7200, 0, 0, 0 });
      ignoreArrivalsDurationSpinEdit.Size = new Size(72, 20);
      ignoreArrivalsDurationSpinEdit.TabIndex = 3;
      //
      // ignoreArrivalsDurationLabel
      //
      ignoreArrivalsDurationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ignoreArrivalsDurationLabel.AutoSizeMode = LabelAutoSizeMode.None;
      ignoreArrivalsDurationLabel.Location = new Point(12, 47);
      ignoreArrivalsDurationLabel.Margin = new Padding(0, 0, 0, 4);
      ignoreArrivalsDurationLabel.Name = "labelControl3";
      ignoreArrivalsDurationLabel.Size = new Size(328, 20);
      ignoreArrivalsDurationLabel.TabIndex = 2;
      ignoreArrivalsDurationLabel.Text = "GENAVGPARAM_AREA_GSMPBSARRTIMEDISTTHRESARR";
      //
      // ignoreArrivalsDistanceSpinEdit
      //
      ignoreArrivalsDistanceSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      ignoreArrivalsDistanceSpinEdit.EditValue = new decimal(new[] { 1000, 0, 0, 0 });
      ignoreArrivalsDistanceSpinEdit.Location = new Point(356, 23);
      ignoreArrivalsDistanceSpinEdit.Margin = new Padding(4, 0, 0, 4);
      ignoreArrivalsDistanceSpinEdit.Name = "advancedSpinEdit4";
      ignoreArrivalsDistanceSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      ignoreArrivalsDistanceSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      ignoreArrivalsDistanceSpinEdit.Properties.IsFloatValue = false;
      ignoreArrivalsDistanceSpinEdit.Properties.Mask.EditMask = "0.00";
      ignoreArrivalsDistanceSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      ignoreArrivalsDistanceSpinEdit.Properties.MaxValue = new decimal(new[] { 10000, 0, 0, 0 });
      ignoreArrivalsDistanceSpinEdit.Size = new Size(72, 20);
      ignoreArrivalsDistanceSpinEdit.TabIndex = 1;
      //
      // ignoreArrivalsDistanceLabel
      //
      ignoreArrivalsDistanceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ignoreArrivalsDistanceLabel.AutoSizeMode = LabelAutoSizeMode.None;
      ignoreArrivalsDistanceLabel.Location = new Point(12, 23);
      ignoreArrivalsDistanceLabel.Margin = new Padding(0, 0, 0, 4);
      ignoreArrivalsDistanceLabel.Name = "labelControl4";
      ignoreArrivalsDistanceLabel.Size = new Size(328, 20);
      ignoreArrivalsDistanceLabel.TabIndex = 0;
      ignoreArrivalsDistanceLabel.Text = "GENAVGPARAM_AREA_GSMPBSTIMEDISTTHRESDEP";
      
      //
      // kitChangeTimeoutSpinEdit
      //
      kitChangeTimeoutSpinEdit.Properties.MaxValue = new decimal(new[] { 60, 0, 0, 0 });
      kitChangeTimeoutSpinEdit.Properties.MinValue = new decimal(new[] { 1, 0, 0, 0 });
      kitChangeTimeoutSpinEdit.Size = new Size(72, 20);
      kitChangeTimeoutSpinEdit.TabIndex = 5;
      //
      // kitChangeTimeoutLabel
      //
      kitChangeTimeoutLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      kitChangeTimeoutLabel.AutoSizeMode = LabelAutoSizeMode.None;
      kitChangeTimeoutLabel.Location = new Point(12, 73);
      kitChangeTimeoutLabel.Margin = new Padding(0, 0, 0, 4);
      kitChangeTimeoutLabel.Name = "labelControl6";
      kitChangeTimeoutLabel.Size = new Size(328, 16);
      kitChangeTimeoutLabel.TabIndex = 4;
      kitChangeTimeoutLabel.Text = "GENAVGPARAM_AREA_MINTIMEWITHOUTSIGNALKITSENSOR";
      //
      // minimalSignalDurationSpinEdit
      //
      minimalSignalDurationSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      minimalSignalDurationSpinEdit.EditValue = new decimal(new[] { 3, 0, 0, 0 });
      minimalSignalDurationSpinEdit.Location = new Point(356, 47);
      minimalSignalDurationSpinEdit.Margin = new Padding(4, 0, 0, 4);
      minimalSignalDurationSpinEdit.Name = "advancedSpinEdit5";
      minimalSignalDurationSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      minimalSignalDurationSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      minimalSignalDurationSpinEdit.Properties.IsFloatValue = false;
      minimalSignalDurationSpinEdit.Properties.Mask.EditMask = "0.00";
      minimalSignalDurationSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      minimalSignalDurationSpinEdit.Properties.MaxValue = new decimal(new[] { 20, 0, 0, 0 });
      minimalSignalDurationSpinEdit.Properties.MinValue = new decimal(new[] { 1, 0, 0, 0 });
      minimalSignalDurationSpinEdit.Size = new Size(72, 20);
      minimalSignalDurationSpinEdit.TabIndex = 3;
      //
      // minimalSignalDurationLabel
      //
      minimalSignalDurationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      minimalSignalDurationLabel.AutoSizeMode = LabelAutoSizeMode.None;
      minimalSignalDurationLabel.Location = new Point(12, 47);
      minimalSignalDurationLabel.Margin = new Padding(0, 0, 0, 4);
      minimalSignalDurationLabel.Name = "labelControl7";
      minimalSignalDurationLabel.Size = new Size(328, 20);
      minimalSignalDurationLabel.TabIndex = 2;
      minimalSignalDurationLabel.Text = "GENAVGPARAM_AREA_JOINTIMEOUTKITSENSOR";
      //
      // captureTimeoutSpinEdit
      //
      captureTimeoutSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      captureTimeoutSpinEdit.EditValue = new decimal(new[] { 7, 0, 0, 0 });
      captureTimeoutSpinEdit.Location = new Point(356, 23);
      captureTimeoutSpinEdit.Margin = new Padding(4, 0, 0, 4);
      captureTimeoutSpinEdit.Name = "advancedSpinEdit6";
      captureTimeoutSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      captureTimeoutSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      captureTimeoutSpinEdit.Properties.IsFloatValue = false;
      captureTimeoutSpinEdit.Properties.Mask.EditMask = "0.00";
      captureTimeoutSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      captureTimeoutSpinEdit.Properties.MaxValue = new decimal(new[] { 20, 0, 0, 0 });
      captureTimeoutSpinEdit.Properties.MinValue = new decimal(new[] { 1, 0, 0, 0 });
      captureTimeoutSpinEdit.Size = new Size(72, 20);
      captureTimeoutSpinEdit.TabIndex = 1;
      //
      // captureTimeoutLabel
      //
      captureTimeoutLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      captureTimeoutLabel.AutoSizeMode = LabelAutoSizeMode.None;
      captureTimeoutLabel.Location = new Point(12, 23);
      captureTimeoutLabel.Margin = new Padding(0, 0, 0, 4);
      captureTimeoutLabel.Name = "labelControl8";
      captureTimeoutLabel.Size = new Size(328, 20);
      captureTimeoutLabel.TabIndex = 0;
      captureTimeoutLabel.Text = "ESTABLISHSENBIDINKITMC";
      //
      // overlapsGroup
      //
      overlapsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      overlapsGroup.Controls.Add(accountPrevTripsCheckEdit);
      overlapsGroup.Enabled = false;
      overlapsGroup.Location = new Point(1, 166);
      overlapsGroup.Name = "groupControl5";
      overlapsGroup.Size = new Size(434, 54);
      overlapsGroup.TabIndex = 2;
      overlapsGroup.Text = "GENAVGPARAM_AREA_OVERLAPINGCALCULATIONS";
      //
      // accountPrevTripsCheckEdit
      //
      accountPrevTripsCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      accountPrevTripsCheckEdit.Location = new Point(12, 23);
      accountPrevTripsCheckEdit.Name = "advancedCheckBox2";
      accountPrevTripsCheckEdit.Properties.Caption = "GENAVGPARAM_AREA_ACCOUNTPREVTRIP";
      accountPrevTripsCheckEdit.Size = new Size(416, 20);
      accountPrevTripsCheckEdit.TabIndex = 0;
      //
      // departureThresholdsGroup
      //
      departureThresholdsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      departureThresholdsGroup.Controls.Add(ignoreDeparturesDurationSpinEdit);
      departureThresholdsGroup.Controls.Add(ignoreDeparturesDurationLabel);
      departureThresholdsGroup.Controls.Add(ignoreDeparturesDistanceSpinEdit);
      departureThresholdsGroup.Controls.Add(ignoreDeparturesDistanceLabel);
      departureThresholdsGroup.Controls.Add(ignoreArrivalsDurationSpinEdit);
      departureThresholdsGroup.Controls.Add(ignoreArrivalsDurationLabel);
      departureThresholdsGroup.Controls.Add(ignoreArrivalsDistanceSpinEdit);
      departureThresholdsGroup.Controls.Add(ignoreArrivalsDistanceLabel);
      departureThresholdsGroup.Enabled = false;
      departureThresholdsGroup.Location = new Point(1, 33);
      departureThresholdsGroup.Name = "groupControl2";
      departureThresholdsGroup.Size = new Size(434, 127);
      departureThresholdsGroup.TabIndex = 1;
      departureThresholdsGroup.Text = "GENAVGPARAM_AREA_DEPTHRESHOLDS";
      //
      // mainPanel
      //
      mainPanel.Controls.Add(kitSensorGroup);
      mainPanel.Controls.Add(overlapsGroup);
      mainPanel.Controls.Add(departureThresholdsGroup);
      mainPanel.Controls.Add(enableFieldsCheckEdit);
      mainPanel.Dock = DockStyle.Fill;
      mainPanel.Location = new Point(0, 0);
      mainPanel.Name = "panelControl1";
      mainPanel.Size = new Size(436, 326);
      mainPanel.TabIndex = 0;
      //
      // kitChangeTimeoutSpinEdit
      //
      kitChangeTimeoutSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      kitChangeTimeoutSpinEdit.EditValue = new decimal(new[] { 7, 0, 0, 0 });
      kitChangeTimeoutSpinEdit.Location = new Point(356, 71);
      kitChangeTimeoutSpinEdit.Margin = new Padding(4, 0, 0, 4);
      kitChangeTimeoutSpinEdit.Name = "advancedSpinEdit7";
      kitChangeTimeoutSpinEdit.Properties.Buttons.AddRange(new[] { new EditorButton() });
      kitChangeTimeoutSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      kitChangeTimeoutSpinEdit.Properties.IsFloatValue = false;
      kitChangeTimeoutSpinEdit.Properties.Mask.EditMask = "0.00";
      kitChangeTimeoutSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      //
      // AreasUC
      //
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      Controls.Add(mainPanel);
      Name = "AreasUC";
      Size = new Size(490, 347);
      Load += AreasUC_Load;
      Controls.SetChildIndex(mainPanel, 0);
      ((ISupportInitialize)enableFieldsCheckEdit.Properties).EndInit();
      ((ISupportInitialize)mainPanel).EndInit();
      mainPanel.ResumeLayout(false);
      ((ISupportInitialize)kitSensorGroup).EndInit();
      kitSensorGroup.ResumeLayout(false);
      ((ISupportInitialize)kitChangeTimeoutSpinEdit.Properties).EndInit();
      ((ISupportInitialize)minimalSignalDurationSpinEdit.Properties).EndInit();
      ((ISupportInitialize)captureTimeoutSpinEdit.Properties).EndInit();
      ((ISupportInitialize)overlapsGroup).EndInit();
      overlapsGroup.ResumeLayout(false);
      ((ISupportInitialize)accountPrevTripsCheckEdit.Properties).EndInit();
      ((ISupportInitialize)departureThresholdsGroup).EndInit();
      departureThresholdsGroup.ResumeLayout(false);
      ((ISupportInitialize)ignoreDeparturesDurationSpinEdit.Properties).EndInit();
      ((ISupportInitialize)ignoreDeparturesDistanceSpinEdit.Properties).EndInit();
      ((ISupportInitialize)ignoreArrivalsDurationSpinEdit.Properties).EndInit();
      ((ISupportInitialize)ignoreArrivalsDistanceSpinEdit.Properties).EndInit();
      ResumeLayout(false);
   }
}
