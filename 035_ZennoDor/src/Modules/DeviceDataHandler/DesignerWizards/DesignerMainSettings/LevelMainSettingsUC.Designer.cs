using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class LevelMainSettingsUC : BasicMainSettingsUC
    {
        private Dictionary<string, PropType> AllProperties;

        private IContainer components = null;
        private PanelControl LevelTabControl;
        private LabelControl StaticLevelUpperYellowVoltageLimitLabel;
        private SpinEdit StaticLevelLowerYellowVoltageLimitSpinEdit;
        private SpinEdit StaticLevelUpperYellowVoltageLimitSpinEdit;
        private LabelControl StaticLevelLowerYellowVoltageLimitLabel;
        private LabelControl DynamicLevelActivityCheckPeriodLabel;
        private CheckEdit SWDUsageoOfTemperatureCorrectionCheckEdit;
        private CheckEdit StaticLevelSwitchOffCheckEdit;
        private SpinEdit DynamicLevelActivityLevelSpinEdit;
        private LabelControl DynamicLevelActivityLevelLabel;
        private SpinEdit DynamicLevelActivityCheckPeriodSpinEdit;
        private GroupControl BaseParamsGroupControl;
        private LabelControl AssignedMeasurementParamsLabel;
        private PanelControl MainTabControl;
        private SpinEdit StaticLevelSwitchOffLevelSpinEdit;
        private SpinEdit StaticLevelSwitchOffPeriodSpinEdit;
        private LabelControl StaticLevelSwitchOffLevelLabel;
        private LabelControl StaticLevelSwitchOffPeriodLabel;
        private SpinEdit StaticLevelLowerRedVoltageLimitSpinEdit;
        private SpinEdit StaticLevelUpperRedVoltageLimitSpinEdit;
        private LabelControl StaticLevelLowerRedVoltageLimitLabel;
        private LabelControl StaticLevelUpperRedVoltageLimitLabel;
        private CheckedComboBoxEdit AssignedMeasurementParamsComboBoxEdit;
        private PanelControl BaseactionsTabControl;
        private PanelControl DynamicLevelSettingsTabControl;
        private LabelControl LevelDependentDensityTypeLabel;
        private ComboBoxEdit LevelDependentDensityTypeComboBoxEdit;
        private LabelControl StaticLevelYellowVoltageLimitsLabel;
        private PanelControl LowerLimitPanelControl;
        private SpinEdit LottVSpinEdit;
        private ImageComboBoxEdit LottVImageComboBoxEdit;
        private GroupControl DynamicTimeLabelsGroupControl;
        private LabelControl LottDaysLabel;
        private SpinEdit LottDaysSpinEdit;
        private ImageComboBoxEdit LottDaysImageComboBoxEdit;
        private LabelControl LottMonthLabel;
        private SpinEdit LottMonthSpinEdit;
        private ImageComboBoxEdit LottMonthImageComboBoxEdit;
        private LabelControl LottHoursLabel;
        private SpinEdit LottHoursSpinEdit;
        private ImageComboBoxEdit LottHoursImageComboBoxEdit;
        private LabelControl LottVLabel;
        private PanelControl StaticLevelVisiblePanelControl;
        private CheckEdit StaticLevelVisibleCheckEdit;

        [Translatable]
        public string StrGroupEditingToolTip = "Add a new expression";

        public LevelMainSettingsUC()
        {
            InitializeComponent();
        }

        public LevelMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, decimal? OffLowerLimit = null, decimal? OffUpperLimit = null):
            base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            AssignedMeasurementParamsComboBoxEdit.Properties.Items.AddRange(ParamsList.GetExpressionParams(baseShellProvider, null));
            AssignedMeasurementParamsComboBoxEdit.Properties.DropDownRows = 12;

            StaticLevelUpperRedVoltageLimitSpinEdit.EditValue = OffUpperLimit;
            StaticLevelLowerRedVoltageLimitSpinEdit.EditValue = OffLowerLimit;
            StaticLevelUpperYellowVoltageLimitSpinEdit.EditValue = null;
            StaticLevelLowerYellowVoltageLimitSpinEdit.EditValue = null;
            LottVSpinEdit.EditValue = null;
            LottHoursSpinEdit.EditValue = null;
            LottMonthSpinEdit.EditValue = null;
            LottDaysSpinEdit.EditValue = null;

            LottVImageComboBoxEdit.ToolTip = TextHelper.WrapText(40, Properties.Resources.LottVToolTip);
            LottHoursImageComboBoxEdit.ToolTip = TextHelper.WrapText(40, Properties.Resources.LottHoursToolTip);
            LottMonthImageComboBoxEdit.ToolTip = TextHelper.WrapText(40, Properties.Resources.LottMonthToolTip);
            LottDaysImageComboBoxEdit.ToolTip = TextHelper.WrapText(40, Properties.Resources.LottDaysToolTip);

            LottVImageComboBoxEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            LottHoursImageComboBoxEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            LottMonthImageComboBoxEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            LottDaysImageComboBoxEdit.Properties.SmallImages = DesignerPanel.SmallImages;

            ImageCollection images = DesignerPanel.SmallImages;
            var imageItems = new ImageComboBoxItem[images.Images.Count];
            for (int i = 0; i < images.Images.Count; i++)
            {
                imageItems[i] = new ImageComboBoxItem(Path.ChangeExtension(images.Images.Keys[i], null), images.Images.Keys[i], i);
            }
            LottVImageComboBoxEdit.Properties.Items.AddRange(imageItems);
            LottHoursImageComboBoxEdit.Properties.Items.AddRange(imageItems);
            LottMonthImageComboBoxEdit.Properties.Items.AddRange(imageItems);
            LottDaysImageComboBoxEdit.Properties.Items.AddRange(imageItems);
        }

        void LevelMainSettingsUC_Load(object sender, EventArgs e)
        {
            LevelDependentDensityTypeComboBoxEdit.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
        }

        public override BasicMainSettings GetSettings()
        {
            var LevelMDS = new LevelMainSettings();
            foreach (CheckedListBoxItem Item in AssignedMeasurementParamsComboBoxEdit.Properties.Items)
            {
                if (Item.CheckState == CheckState.Checked)
                {
                    var Param = ParamsList.GetExpressionParams(baseShellProvider, null).FirstOrDefault(p => p.ParamHashCode == (int)Item.Value.GetHashCode());
                    if (Param != null)
                    {
                        switch (Param.ParamType)
                        {
                            case ParamType.Expression:
                                LevelMDS.MeasurementExpressionList.Add(Param.ID);
                                break;
                            case ParamType.BaseParam:
                                LevelMDS.ParamList.Add(Param.ParamName);
                                break;
                        }
                    }
                }
            }
            LevelMDS.IsHidden = StaticLevelVisibleCheckEdit.Checked;
            LevelMDS.StaticLevelUpperRedVoltageLimit = (decimal?)StaticLevelUpperRedVoltageLimitSpinEdit.EditValue;
            LevelMDS.StaticLevelLowerRedVoltageLimit = (decimal?)StaticLevelLowerRedVoltageLimitSpinEdit.EditValue;
            LevelMDS.StaticLevelAlarmVoltageSwitchOffTime = (decimal)StaticLevelSwitchOffPeriodSpinEdit.EditValue;
            LevelMDS.StaticLevelAlarmVoltageSwitchOffLevel = (decimal)StaticLevelSwitchOffLevelSpinEdit.EditValue;
            LevelMDS.StaticLevelUpperYellVoltageLimit = (decimal?)StaticLevelUpperYellowVoltageLimitSpinEdit.EditValue;
            LevelMDS.StaticLevelLowerYellVoltageLimit = (decimal?)StaticLevelLowerYellowVoltageLimitSpinEdit.EditValue;
            LevelMDS.LevelDependentDensityType = LevelDependentDensityTypeComboBoxEdit.Text;
            LevelMDS.DynamicLevelActivityCheckPeriod = (decimal)DynamicLevelActivityCheckPeriodSpinEdit.EditValue;
            LevelMDS.DynamicLevelActivityLevel = (decimal)DynamicLevelActivityLevelSpinEdit.EditValue;
            LevelMDS.StaticLevelSwitchOff = StaticLevelSwitchOffCheckEdit.Checked;
            LevelMDS.UsageOfTemperatureCorrection = SWDUsageoOfTemperatureCorrectionCheckEdit.Checked;

            LevelMDS.LottVImage = LottVImageComboBoxEdit.EditValue != null
                ? LottVImageComboBoxEdit.EditValue.ToString()
                : null;
            LevelMDS.LottV = (decimal?)LottVSpinEdit.EditValue;
            LevelMDS.LottHoursImage = LottHoursImageComboBoxEdit.EditValue != null
                ? LottHoursImageComboBoxEdit.EditValue.ToString()
                : null;
            LevelMDS.LottHours = (decimal?)LottHoursSpinEdit.EditValue;
            LevelMDS.LottMonthImage = LottMonthImageComboBoxEdit.EditValue != null
                ? LottMonthImageComboBoxEdit.EditValue.ToString()
                : null;
            LevelMDS.LottMonth = (decimal?)LottMonthSpinEdit.EditValue;
            LevelMDS.LottDaysImage = LottDaysImageComboBoxEdit.EditValue != null
                ? LottDaysImageComboBoxEdit.EditValue.ToString()
                : null;
            LevelMDS.LottDays = (decimal?)LottDaysSpinEdit.EditValue;
            return LevelMDS;
        }

        public override void RestoreSettings(BasicMainSettings settings)
        {
            if (!(settings is LevelMainSettings))
                return;
            var Setting = (LevelMainSettings)settings;
            var checkedEditItemsString = "";
            foreach (var idparam in Setting.MeasurementExpressionList)
            {
                var Param = ParamsList.GetExpressionParams(baseShellProvider, null).FirstOrDefault(p => p.ID == idparam);
                if (Param != null)
                {
                    checkedEditItemsString += Param.ID + AssignedMeasurementParamsComboBoxEdit.Properties.SeparatorChar.ToString() + " ";
                }
            }
            foreach (var idparam in Setting.ParamList)
            {
                var Param = ParamsList.GetExpressionParams(baseShellProvider, null).FirstOrDefault(p => p.ParamName == idparam);
                if (Param != null)
                {
                    checkedEditItemsString += Param.ID + AssignedMeasurementParamsComboBoxEdit.Properties.SeparatorChar.ToString() + " ";
                }
            }
            AssignedMeasurementParamsComboBoxEdit.EditValue = checkedEditItemsString;
            StaticLevelVisibleCheckEdit.Checked = Setting.IsHidden;
            StaticLevelUpperRedVoltageLimitSpinEdit.EditValue = Setting.StaticLevelUpperRedVoltageLimit;
            StaticLevelLowerRedVoltageLimitSpinEdit.EditValue = Setting.StaticLevelLowerRedVoltageLimit;
            StaticLevelSwitchOffPeriodSpinEdit.EditValue = Setting.StaticLevelAlarmVoltageSwitchOffTime;
            StaticLevelSwitchOffLevelSpinEdit.EditValue = Setting.StaticLevelAlarmVoltageSwitchOffLevel;
            StaticLevelUpperYellowVoltageLimitSpinEdit.EditValue = Setting.StaticLevelUpperYellVoltageLimit;
            StaticLevelLowerYellowVoltageLimitSpinEdit.EditValue = Setting.StaticLevelLowerYellVoltageLimit;
            LevelDependentDensityTypeComboBoxEdit.Text = Setting.LevelDependentDensityType;
            DynamicLevelActivityCheckPeriodSpinEdit.EditValue = Setting.DynamicLevelActivityCheckPeriod;
            DynamicLevelActivityLevelSpinEdit.EditValue = Setting.DynamicLevelActivityLevel;
            StaticLevelSwitchOffCheckEdit.Checked = Setting.StaticLevelSwitchOff;
            SWDUsageoOfTemperatureCorrectionCheckEdit.Checked = Setting.UsageOfTemperatureCorrection;

            LottVImageComboBoxEdit.EditValue = Setting.LottVImage;
            LottVSpinEdit.EditValue = Setting.LottV;

            LottHoursImageComboBoxEdit.EditValue = Setting.LottHoursImage;
            LottHoursSpinEdit.EditValue = Setting.LottHours;

            LottMonthImageComboBoxEdit.EditValue = Setting.LottMonthImage;
            LottMonthSpinEdit.EditValue = Setting.LottMonth;

            LottDaysImageComboBoxEdit.EditValue = Setting.LottDaysImage;
            LottDaysSpinEdit.EditValue = Setting.LottDays;
        }

        private void LevelDependentDensityTypeComboBoxEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            LevelDependentDensityTypeComboBoxEdit.Properties.Items.Clear();
            if (baseShellProvider != null)
            {
                AllProperties = baseShellProvider.PropertiesManager.GetAllPropertiesByType(ElementType.INPUT, CurrGuid, true);
            }
            if (AllProperties != null)
            {
                LevelDependentDensityTypeComboBoxEdit.Properties.Items.AddRange(AllProperties.Where(p=>p.Value == PropType.Expression).Select(p=>p.Key).OrderBy(p=>p).ToList());
            }
        }

        private void LevelDependentDensityTypeComboBoxEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (e.KeyChar == '_'));
        }

        private void LevelDependentDensityTypeComboBoxEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var editText = e.NewValue as string;
            if (!String.IsNullOrEmpty(editText))
            {
                e.Cancel = !editText.All((c) => char.IsLetterOrDigit(c) || char.IsControl(c) || c == '_') || (!char.IsLetter(editText[0]) && (editText[0] != '_'));
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void LevelDependentDensityTypeComboBoxEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Close)
                return;
            var param = new RegistryProperty(((ComboBoxEdit)sender).EditValue as string);
            param.Type = PropType.Expression;

            baseShellProvider.PropertiesManager.AddProperty(ElementType.INPUT, CurrGuid, param, false, false);
        }

        private void SelectedText_Changed(object sender, EventArgs e)
        {
            var Control = (ComboBoxEdit) sender;
            var editText = Control.EditValue as string;
            Control.Properties.Buttons[1].Enabled = editText.IsVarName();
        }

        private void StaticLevelVisibleCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (StaticLevelVisibleCheckEdit.Checked)
            {
                BaseParamsGroupControl.Visible = DynamicLevelSettingsTabControl.Visible = false;
                MainTabControl.Height -= 81;
                this.Height -= 202;
                this.LevelTabControl.Height = this.Height;
            }
            else
            {
                this.Height += 202;
                LevelTabControl.Height = this.Height;
                BaseParamsGroupControl.Visible = DynamicLevelSettingsTabControl.Visible = true;
                MainTabControl.Height += 81;
            }
            if (this.Parent != null)
            {
                if (this.Parent.Parent is LayoutControl)
                {
                    if (this.Parent.Parent.Parent is DesignerPanel)
                    {
                        var _layoutControl = this.Parent.Parent as LayoutControl;
                        _layoutControl.SuspendLayout();
                        var _designerPanel = this.Parent.Parent.Parent as DesignerPanel;
                        var _pasDesignerLayoutControlItem = _designerPanel.pasDesignerLayoutControlItem;
                        _pasDesignerLayoutControlItem.MaxSize =
                            new Size(_pasDesignerLayoutControlItem.MaxSize.Width, this.Height + 3);
                        _pasDesignerLayoutControlItem.MinSize =
                            new Size(_pasDesignerLayoutControlItem.MinSize.Width, this.Height + 3);
                        _layoutControl.ResumeLayout();
                    }
                }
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

        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.LevelTabControl = new DevExpress.XtraEditors.PanelControl();
            this.LowerLimitPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.DynamicTimeLabelsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.LottDaysLabel = new DevExpress.XtraEditors.LabelControl();
            this.LottDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.LottDaysImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.LottMonthLabel = new DevExpress.XtraEditors.LabelControl();
            this.LottMonthSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.LottMonthImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.LottHoursLabel = new DevExpress.XtraEditors.LabelControl();
            this.LottHoursSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.LottHoursImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.LottVLabel = new DevExpress.XtraEditors.LabelControl();
            this.LottVSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.LottVImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.MainTabControl = new DevExpress.XtraEditors.PanelControl();
            this.BaseactionsTabControl = new DevExpress.XtraEditors.PanelControl();
            this.StaticLevelYellowVoltageLimitsLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelUpperYellowVoltageLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelLowerYellowVoltageLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelUpperYellowVoltageLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.StaticLevelLowerYellowVoltageLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DynamicLevelSettingsTabControl = new DevExpress.XtraEditors.PanelControl();
            this.DynamicLevelActivityCheckPeriodSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.LevelDependentDensityTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DynamicLevelActivityCheckPeriodLabel = new DevExpress.XtraEditors.LabelControl();
            this.DynamicLevelActivityLevelLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelSwitchOffCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.LevelDependentDensityTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.SWDUsageoOfTemperatureCorrectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.DynamicLevelActivityLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.BaseParamsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.AssignedMeasurementParamsComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.StaticLevelSwitchOffLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.StaticLevelSwitchOffPeriodSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.StaticLevelSwitchOffLevelLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelSwitchOffPeriodLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelLowerRedVoltageLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.StaticLevelUpperRedVoltageLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.StaticLevelLowerRedVoltageLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelUpperRedVoltageLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.AssignedMeasurementParamsLabel = new DevExpress.XtraEditors.LabelControl();
            this.StaticLevelVisiblePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.StaticLevelVisibleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelTabControl)).BeginInit();
            this.LevelTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimitPanelControl)).BeginInit();
            this.LowerLimitPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicTimeLabelsGroupControl)).BeginInit();
            this.DynamicTimeLabelsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LottDaysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottDaysImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottMonthSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottMonthImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottHoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottHoursImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottVSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottVImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).BeginInit();
            this.MainTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseactionsTabControl)).BeginInit();
            this.BaseactionsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelUpperYellowVoltageLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelLowerYellowVoltageLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelSettingsTabControl)).BeginInit();
            this.DynamicLevelSettingsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelActivityCheckPeriodSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelDependentDensityTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SWDUsageoOfTemperatureCorrectionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelActivityLevelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseParamsGroupControl)).BeginInit();
            this.BaseParamsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AssignedMeasurementParamsComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffLevelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffPeriodSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelVisiblePanelControl)).BeginInit();
            this.StaticLevelVisiblePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelVisibleCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // LevelTabControl
            // 
            this.LevelTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LevelTabControl.Controls.Add(this.LowerLimitPanelControl);
            this.LevelTabControl.Controls.Add(this.MainTabControl);
            this.LevelTabControl.Controls.Add(this.BaseParamsGroupControl);
            this.LevelTabControl.Controls.Add(this.StaticLevelVisiblePanelControl);
            this.LevelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LevelTabControl.Location = new System.Drawing.Point(0, 0);
            this.LevelTabControl.Name = "LevelTabControl";
            this.LevelTabControl.Size = new System.Drawing.Size(450, 402);
            this.LevelTabControl.TabIndex = 0;
            // 
            // LowerLimitPanelControl
            // 
            this.LowerLimitPanelControl.Controls.Add(this.DynamicTimeLabelsGroupControl);
            this.LowerLimitPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LowerLimitPanelControl.Location = new System.Drawing.Point(0, 276);
            this.LowerLimitPanelControl.Name = "LowerLimitPanelControl";
            this.LowerLimitPanelControl.Size = new System.Drawing.Size(450, 126);
            this.LowerLimitPanelControl.TabIndex = 3;
            // 
            // DynamicTimeLabelsGroupControl
            // 
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottDaysLabel);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottDaysSpinEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottDaysImageComboBoxEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottMonthLabel);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottMonthSpinEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottMonthImageComboBoxEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottHoursLabel);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottHoursSpinEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottHoursImageComboBoxEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottVLabel);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottVSpinEdit);
            this.DynamicTimeLabelsGroupControl.Controls.Add(this.LottVImageComboBoxEdit);
            this.DynamicTimeLabelsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DynamicTimeLabelsGroupControl.Location = new System.Drawing.Point(2, 2);
            this.DynamicTimeLabelsGroupControl.Name = "DynamicTimeLabelsGroupControl";
            this.DynamicTimeLabelsGroupControl.Size = new System.Drawing.Size(446, 122);
            this.DynamicTimeLabelsGroupControl.TabIndex = 0;
            this.DynamicTimeLabelsGroupControl.Text = "Indication";
            // 
            // LottDaysLabel
            // 
            this.LottDaysLabel.Location = new System.Drawing.Point(7, 99);
            this.LottDaysLabel.Name = "LottDaysLabel";
            this.LottDaysLabel.Size = new System.Drawing.Size(66, 13);
            this.LottDaysLabel.TabIndex = 9;
            this.LottDaysLabel.Text = "Days";
            // 
            // LottDaysSpinEdit
            // 
            this.LottDaysSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LottDaysSpinEdit.Location = new System.Drawing.Point(132, 96);
            this.LottDaysSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.LottDaysSpinEdit.Name = "LottDaysSpinEdit";
            this.LottDaysSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottDaysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LottDaysSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.LottDaysSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.LottDaysSpinEdit.TabIndex = 10;
            // 
            // LottDaysImageComboBoxEdit
            // 
            this.LottDaysImageComboBoxEdit.Location = new System.Drawing.Point(214, 96);
            this.LottDaysImageComboBoxEdit.Name = "LottDaysImageComboBoxEdit";
            this.LottDaysImageComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottDaysImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LottDaysImageComboBoxEdit.Properties.DropDownRows = 12;
            this.LottDaysImageComboBoxEdit.Size = new System.Drawing.Size(153, 20);
            this.LottDaysImageComboBoxEdit.TabIndex = 11;
            // 
            // LottMonthLabel
            // 
            this.LottMonthLabel.Location = new System.Drawing.Point(7, 75);
            this.LottMonthLabel.Name = "LottMonthLabel";
            this.LottMonthLabel.Size = new System.Drawing.Size(74, 13);
            this.LottMonthLabel.TabIndex = 6;
            this.LottMonthLabel.Text = "Month";
            // 
            // LottMonthSpinEdit
            // 
            this.LottMonthSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LottMonthSpinEdit.Location = new System.Drawing.Point(132, 72);
            this.LottMonthSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.LottMonthSpinEdit.Name = "LottMonthSpinEdit";
            this.LottMonthSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottMonthSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LottMonthSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.LottMonthSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.LottMonthSpinEdit.TabIndex = 7;
            // 
            // LottMonthImageComboBoxEdit
            // 
            this.LottMonthImageComboBoxEdit.Location = new System.Drawing.Point(214, 72);
            this.LottMonthImageComboBoxEdit.Name = "LottMonthImageComboBoxEdit";
            this.LottMonthImageComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottMonthImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LottMonthImageComboBoxEdit.Properties.DropDownRows = 12;
            this.LottMonthImageComboBoxEdit.Size = new System.Drawing.Size(153, 20);
            this.LottMonthImageComboBoxEdit.TabIndex = 8;
            // 
            // LottHoursLabel
            // 
            this.LottHoursLabel.Location = new System.Drawing.Point(7, 51);
            this.LottHoursLabel.Name = "LottHoursLabel";
            this.LottHoursLabel.Size = new System.Drawing.Size(74, 13);
            this.LottHoursLabel.TabIndex = 3;
            this.LottHoursLabel.Text = "Hours";
            // 
            // LottHoursSpinEdit
            // 
            this.LottHoursSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LottHoursSpinEdit.Location = new System.Drawing.Point(132, 48);
            this.LottHoursSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.LottHoursSpinEdit.Name = "LottHoursSpinEdit";
            this.LottHoursSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottHoursSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LottHoursSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.LottHoursSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.LottHoursSpinEdit.TabIndex = 4;
            // 
            // LottHoursImageComboBoxEdit
            // 
            this.LottHoursImageComboBoxEdit.Location = new System.Drawing.Point(214, 48);
            this.LottHoursImageComboBoxEdit.Name = "LottHoursImageComboBoxEdit";
            this.LottHoursImageComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottHoursImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LottHoursImageComboBoxEdit.Properties.DropDownRows = 12;
            this.LottHoursImageComboBoxEdit.Size = new System.Drawing.Size(153, 20);
            this.LottHoursImageComboBoxEdit.TabIndex = 5;
            // 
            // LottVLabel
            // 
            this.LottVLabel.Location = new System.Drawing.Point(7, 27);
            this.LottVLabel.Name = "LottVLabel";
            this.LottVLabel.Size = new System.Drawing.Size(66, 13);
            this.LottVLabel.TabIndex = 0;
            this.LottVLabel.Text = "Value";
            // 
            // LottVSpinEdit
            // 
            this.LottVSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LottVSpinEdit.Location = new System.Drawing.Point(132, 24);
            this.LottVSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.LottVSpinEdit.Name = "LottVSpinEdit";
            this.LottVSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottVSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LottVSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.LottVSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.LottVSpinEdit.TabIndex = 1;
            // 
            // LottVImageComboBoxEdit
            // 
            this.LottVImageComboBoxEdit.Location = new System.Drawing.Point(214, 24);
            this.LottVImageComboBoxEdit.Name = "LottVImageComboBoxEdit";
            this.LottVImageComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.LottVImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LottVImageComboBoxEdit.Properties.DropDownRows = 12;
            this.LottVImageComboBoxEdit.Size = new System.Drawing.Size(153, 20);
            this.LottVImageComboBoxEdit.TabIndex = 2;
            // 
            // MainTabControl
            // 
            this.MainTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MainTabControl.Controls.Add(this.BaseactionsTabControl);
            this.MainTabControl.Controls.Add(this.DynamicLevelSettingsTabControl);
            this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainTabControl.Location = new System.Drawing.Point(0, 149);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.Size = new System.Drawing.Size(450, 127);
            this.MainTabControl.TabIndex = 2;
            // 
            // BaseactionsTabControl
            // 
            this.BaseactionsTabControl.Controls.Add(this.StaticLevelYellowVoltageLimitsLabel);
            this.BaseactionsTabControl.Controls.Add(this.StaticLevelUpperYellowVoltageLimitLabel);
            this.BaseactionsTabControl.Controls.Add(this.StaticLevelLowerYellowVoltageLimitLabel);
            this.BaseactionsTabControl.Controls.Add(this.StaticLevelUpperYellowVoltageLimitSpinEdit);
            this.BaseactionsTabControl.Controls.Add(this.StaticLevelLowerYellowVoltageLimitSpinEdit);
            this.BaseactionsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseactionsTabControl.Location = new System.Drawing.Point(0, 81);
            this.BaseactionsTabControl.Name = "BaseactionsTabControl";
            this.BaseactionsTabControl.Size = new System.Drawing.Size(450, 46);
            this.BaseactionsTabControl.TabIndex = 1;
            // 
            // StaticLevelYellowVoltageLimitsLabel
            // 
            this.StaticLevelYellowVoltageLimitsLabel.Location = new System.Drawing.Point(9, 5);
            this.StaticLevelYellowVoltageLimitsLabel.Name = "StaticLevelYellowVoltageLimitsLabel";
            this.StaticLevelYellowVoltageLimitsLabel.Size = new System.Drawing.Size(69, 13);
            this.StaticLevelYellowVoltageLimitsLabel.TabIndex = 0;
            this.StaticLevelYellowVoltageLimitsLabel.Text = "Warning limits";
            // 
            // StaticLevelUpperYellowVoltageLimitLabel
            // 
            this.StaticLevelUpperYellowVoltageLimitLabel.Location = new System.Drawing.Point(21, 24);
            this.StaticLevelUpperYellowVoltageLimitLabel.Name = "StaticLevelUpperYellowVoltageLimitLabel";
            this.StaticLevelUpperYellowVoltageLimitLabel.Size = new System.Drawing.Size(44, 13);
            this.StaticLevelUpperYellowVoltageLimitLabel.TabIndex = 1;
            this.StaticLevelUpperYellowVoltageLimitLabel.Text = "Upper";
            // 
            // StaticLevelLowerYellowVoltageLimitLabel
            // 
            this.StaticLevelLowerYellowVoltageLimitLabel.Location = new System.Drawing.Point(186, 24);
            this.StaticLevelLowerYellowVoltageLimitLabel.Name = "StaticLevelLowerYellowVoltageLimitLabel";
            this.StaticLevelLowerYellowVoltageLimitLabel.Size = new System.Drawing.Size(48, 13);
            this.StaticLevelLowerYellowVoltageLimitLabel.TabIndex = 3;
            this.StaticLevelLowerYellowVoltageLimitLabel.Text = "Lower";
            // 
            // StaticLevelUpperYellowVoltageLimitSpinEdit
            // 
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Location = new System.Drawing.Point(91, 21);
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Name = "StaticLevelUpperYellowVoltageLimitSpinEdit";
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.Size = new System.Drawing.Size(52, 20);
            this.StaticLevelUpperYellowVoltageLimitSpinEdit.TabIndex = 2;
            // 
            // StaticLevelLowerYellowVoltageLimitSpinEdit
            // 
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Location = new System.Drawing.Point(259, 21);
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Name = "StaticLevelLowerYellowVoltageLimitSpinEdit";
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.Size = new System.Drawing.Size(52, 20);
            this.StaticLevelLowerYellowVoltageLimitSpinEdit.TabIndex = 4;
            // 
            // DynamicLevelSettingsTabControl
            // 
            this.DynamicLevelSettingsTabControl.Controls.Add(this.DynamicLevelActivityCheckPeriodSpinEdit);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.LevelDependentDensityTypeComboBoxEdit);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.DynamicLevelActivityCheckPeriodLabel);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.DynamicLevelActivityLevelLabel);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.StaticLevelSwitchOffCheckEdit);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.LevelDependentDensityTypeLabel);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.SWDUsageoOfTemperatureCorrectionCheckEdit);
            this.DynamicLevelSettingsTabControl.Controls.Add(this.DynamicLevelActivityLevelSpinEdit);
            this.DynamicLevelSettingsTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.DynamicLevelSettingsTabControl.Location = new System.Drawing.Point(0, 0);
            this.DynamicLevelSettingsTabControl.Name = "DynamicLevelSettingsTabControl";
            this.DynamicLevelSettingsTabControl.Size = new System.Drawing.Size(450, 81);
            this.DynamicLevelSettingsTabControl.TabIndex = 0;
            // 
            // DynamicLevelActivityCheckPeriodSpinEdit
            // 
            this.DynamicLevelActivityCheckPeriodSpinEdit.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.DynamicLevelActivityCheckPeriodSpinEdit.Location = new System.Drawing.Point(186, 31);
            this.DynamicLevelActivityCheckPeriodSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.DynamicLevelActivityCheckPeriodSpinEdit.Name = "DynamicLevelActivityCheckPeriodSpinEdit";
            this.DynamicLevelActivityCheckPeriodSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.DynamicLevelActivityCheckPeriodSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DynamicLevelActivityCheckPeriodSpinEdit.Properties.Mask.EditMask = "d";
            this.DynamicLevelActivityCheckPeriodSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DynamicLevelActivityCheckPeriodSpinEdit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.DynamicLevelActivityCheckPeriodSpinEdit.Size = new System.Drawing.Size(63, 20);
            this.DynamicLevelActivityCheckPeriodSpinEdit.TabIndex = 3;
            // 
            // LevelDependentDensityTypeComboBoxEdit
            // 
            this.LevelDependentDensityTypeComboBoxEdit.Location = new System.Drawing.Point(91, 6);
            this.LevelDependentDensityTypeComboBoxEdit.Name = "LevelDependentDensityTypeComboBoxEdit";
            this.LevelDependentDensityTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.LevelDependentDensityTypeComboBoxEdit.Size = new System.Drawing.Size(158, 20);
            this.LevelDependentDensityTypeComboBoxEdit.TabIndex = 1;
            this.LevelDependentDensityTypeComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.LevelDependentDensityTypeComboBoxEdit_QueryPopUp);
            this.LevelDependentDensityTypeComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LevelDependentDensityTypeComboBoxEdit_ButtonPressed);
            this.LevelDependentDensityTypeComboBoxEdit.TextChanged += new System.EventHandler(this.SelectedText_Changed);
            this.LevelDependentDensityTypeComboBoxEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.LevelDependentDensityTypeComboBoxEdit_EditValueChanging);
            this.LevelDependentDensityTypeComboBoxEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LevelDependentDensityTypeComboBoxEdit_KeyPress);
            // 
            // DynamicLevelActivityCheckPeriodLabel
            // 
            this.DynamicLevelActivityCheckPeriodLabel.Location = new System.Drawing.Point(9, 34);
            this.DynamicLevelActivityCheckPeriodLabel.Name = "DynamicLevelActivityCheckPeriodLabel";
            this.DynamicLevelActivityCheckPeriodLabel.Size = new System.Drawing.Size(150, 13);
            this.DynamicLevelActivityCheckPeriodLabel.TabIndex = 2;
            this.DynamicLevelActivityCheckPeriodLabel.Text = "Activity check period";
            // 
            // DynamicLevelActivityLevelLabel
            // 
            this.DynamicLevelActivityLevelLabel.Location = new System.Drawing.Point(9, 58);
            this.DynamicLevelActivityLevelLabel.Name = "DynamicLevelActivityLevelLabel";
            this.DynamicLevelActivityLevelLabel.Size = new System.Drawing.Size(134, 13);
            this.DynamicLevelActivityLevelLabel.TabIndex = 5;
            this.DynamicLevelActivityLevelLabel.Text = "Activity level";
            // 
            // StaticLevelSwitchOffCheckEdit
            // 
            this.StaticLevelSwitchOffCheckEdit.Location = new System.Drawing.Point(259, 54);
            this.StaticLevelSwitchOffCheckEdit.Name = "StaticLevelSwitchOffCheckEdit";
            this.StaticLevelSwitchOffCheckEdit.Properties.Caption = "Switch off";
            this.StaticLevelSwitchOffCheckEdit.Size = new System.Drawing.Size(126, 19);
            this.StaticLevelSwitchOffCheckEdit.TabIndex = 7;
            // 
            // LevelDependentDensityTypeLabel
            // 
            this.LevelDependentDensityTypeLabel.Location = new System.Drawing.Point(9, 9);
            this.LevelDependentDensityTypeLabel.Name = "LevelDependentDensityTypeLabel";
            this.LevelDependentDensityTypeLabel.Size = new System.Drawing.Size(26, 13);
            this.LevelDependentDensityTypeLabel.TabIndex = 0;
            this.LevelDependentDensityTypeLabel.Text = "Density";
            // 
            // SWDUsageoOfTemperatureCorrectionCheckEdit
            // 
            this.SWDUsageoOfTemperatureCorrectionCheckEdit.Location = new System.Drawing.Point(259, 31);
            this.SWDUsageoOfTemperatureCorrectionCheckEdit.Name = "SWDUsageoOfTemperatureCorrectionCheckEdit";
            this.SWDUsageoOfTemperatureCorrectionCheckEdit.Properties.Caption = "Temperature correction";
            this.SWDUsageoOfTemperatureCorrectionCheckEdit.Size = new System.Drawing.Size(126, 19);
            this.SWDUsageoOfTemperatureCorrectionCheckEdit.TabIndex = 4;
            // 
            // DynamicLevelActivityLevelSpinEdit
            // 
            this.DynamicLevelActivityLevelSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DynamicLevelActivityLevelSpinEdit.Location = new System.Drawing.Point(186, 55);
            this.DynamicLevelActivityLevelSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.DynamicLevelActivityLevelSpinEdit.Name = "DynamicLevelActivityLevelSpinEdit";
            this.DynamicLevelActivityLevelSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.DynamicLevelActivityLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DynamicLevelActivityLevelSpinEdit.Properties.Mask.EditMask = "d";
            this.DynamicLevelActivityLevelSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DynamicLevelActivityLevelSpinEdit.Size = new System.Drawing.Size(63, 20);
            this.DynamicLevelActivityLevelSpinEdit.TabIndex = 6;
            // 
            // BaseParamsGroupControl
            // 
            this.BaseParamsGroupControl.Controls.Add(this.AssignedMeasurementParamsComboBoxEdit);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelSwitchOffLevelSpinEdit);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelSwitchOffPeriodSpinEdit);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelSwitchOffLevelLabel);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelSwitchOffPeriodLabel);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelLowerRedVoltageLimitSpinEdit);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelUpperRedVoltageLimitSpinEdit);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelLowerRedVoltageLimitLabel);
            this.BaseParamsGroupControl.Controls.Add(this.StaticLevelUpperRedVoltageLimitLabel);
            this.BaseParamsGroupControl.Controls.Add(this.AssignedMeasurementParamsLabel);
            this.BaseParamsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.BaseParamsGroupControl.Location = new System.Drawing.Point(0, 28);
            this.BaseParamsGroupControl.Name = "BaseParamsGroupControl";
            this.BaseParamsGroupControl.Size = new System.Drawing.Size(450, 121);
            this.BaseParamsGroupControl.TabIndex = 1;
            this.BaseParamsGroupControl.Text = "Base parameters";
            // 
            // AssignedMeasurementParamsComboBoxEdit
            // 
            this.AssignedMeasurementParamsComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AssignedMeasurementParamsComboBoxEdit.Location = new System.Drawing.Point(9, 43);
            this.AssignedMeasurementParamsComboBoxEdit.Name = "AssignedMeasurementParamsComboBoxEdit";
            this.AssignedMeasurementParamsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.AssignedMeasurementParamsComboBoxEdit.Properties.DisplayMember = "ParamName";
            this.AssignedMeasurementParamsComboBoxEdit.Properties.ValueMember = "ID";
            this.AssignedMeasurementParamsComboBoxEdit.Size = new System.Drawing.Size(435, 20);
            this.AssignedMeasurementParamsComboBoxEdit.TabIndex = 1;
            // 
            // StaticLevelSwitchOffLevelSpinEdit
            // 
            this.StaticLevelSwitchOffLevelSpinEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.StaticLevelSwitchOffLevelSpinEdit.Location = new System.Drawing.Point(332, 93);
            this.StaticLevelSwitchOffLevelSpinEdit.Name = "StaticLevelSwitchOffLevelSpinEdit";
            this.StaticLevelSwitchOffLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StaticLevelSwitchOffLevelSpinEdit.Properties.IsFloatValue = false;
            this.StaticLevelSwitchOffLevelSpinEdit.Properties.Mask.EditMask = "d";
            this.StaticLevelSwitchOffLevelSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelSwitchOffLevelSpinEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.StaticLevelSwitchOffLevelSpinEdit.Size = new System.Drawing.Size(53, 20);
            this.StaticLevelSwitchOffLevelSpinEdit.TabIndex = 9;
            // 
            // StaticLevelSwitchOffPeriodSpinEdit
            // 
            this.StaticLevelSwitchOffPeriodSpinEdit.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.StaticLevelSwitchOffPeriodSpinEdit.Location = new System.Drawing.Point(332, 67);
            this.StaticLevelSwitchOffPeriodSpinEdit.Name = "StaticLevelSwitchOffPeriodSpinEdit";
            this.StaticLevelSwitchOffPeriodSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StaticLevelSwitchOffPeriodSpinEdit.Properties.IsFloatValue = false;
            this.StaticLevelSwitchOffPeriodSpinEdit.Properties.Mask.EditMask = "d";
            this.StaticLevelSwitchOffPeriodSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelSwitchOffPeriodSpinEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.StaticLevelSwitchOffPeriodSpinEdit.Size = new System.Drawing.Size(53, 20);
            this.StaticLevelSwitchOffPeriodSpinEdit.TabIndex = 7;
            // 
            // StaticLevelSwitchOffLevelLabel
            // 
            this.StaticLevelSwitchOffLevelLabel.Location = new System.Drawing.Point(186, 96);
            this.StaticLevelSwitchOffLevelLabel.Name = "StaticLevelSwitchOffLevelLabel";
            this.StaticLevelSwitchOffLevelLabel.Size = new System.Drawing.Size(130, 13);
            this.StaticLevelSwitchOffLevelLabel.TabIndex = 8;
            this.StaticLevelSwitchOffLevelLabel.Text = "Switch-off level";
            // 
            // StaticLevelSwitchOffPeriodLabel
            // 
            this.StaticLevelSwitchOffPeriodLabel.Location = new System.Drawing.Point(186, 70);
            this.StaticLevelSwitchOffPeriodLabel.Name = "StaticLevelSwitchOffPeriodLabel";
            this.StaticLevelSwitchOffPeriodLabel.Size = new System.Drawing.Size(117, 13);
            this.StaticLevelSwitchOffPeriodLabel.TabIndex = 6;
            this.StaticLevelSwitchOffPeriodLabel.Text = "Switch-off time";
            // 
            // StaticLevelLowerRedVoltageLimitSpinEdit
            // 
            this.StaticLevelLowerRedVoltageLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Location = new System.Drawing.Point(121, 93);
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Name = "StaticLevelLowerRedVoltageLimitSpinEdit";
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties.IsFloatValue = false;
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties.Mask.EditMask = "d";
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelLowerRedVoltageLimitSpinEdit.Size = new System.Drawing.Size(53, 20);
            this.StaticLevelLowerRedVoltageLimitSpinEdit.TabIndex = 5;
            // 
            // StaticLevelUpperRedVoltageLimitSpinEdit
            // 
            this.StaticLevelUpperRedVoltageLimitSpinEdit.EditValue = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Location = new System.Drawing.Point(121, 67);
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Name = "StaticLevelUpperRedVoltageLimitSpinEdit";
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties.IsFloatValue = false;
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties.Mask.EditMask = "d";
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StaticLevelUpperRedVoltageLimitSpinEdit.Size = new System.Drawing.Size(53, 20);
            this.StaticLevelUpperRedVoltageLimitSpinEdit.TabIndex = 3;
            // 
            // StaticLevelLowerRedVoltageLimitLabel
            // 
            this.StaticLevelLowerRedVoltageLimitLabel.Location = new System.Drawing.Point(9, 96);
            this.StaticLevelLowerRedVoltageLimitLabel.Name = "StaticLevelLowerRedVoltageLimitLabel";
            this.StaticLevelLowerRedVoltageLimitLabel.Size = new System.Drawing.Size(94, 13);
            this.StaticLevelLowerRedVoltageLimitLabel.TabIndex = 4;
            this.StaticLevelLowerRedVoltageLimitLabel.Text = "Lower limit";
            // 
            // StaticLevelUpperRedVoltageLimitLabel
            // 
            this.StaticLevelUpperRedVoltageLimitLabel.Location = new System.Drawing.Point(9, 70);
            this.StaticLevelUpperRedVoltageLimitLabel.Name = "StaticLevelUpperRedVoltageLimitLabel";
            this.StaticLevelUpperRedVoltageLimitLabel.Size = new System.Drawing.Size(94, 13);
            this.StaticLevelUpperRedVoltageLimitLabel.TabIndex = 2;
            this.StaticLevelUpperRedVoltageLimitLabel.Text = "Upper limit";
            // 
            // AssignedMeasurementParamsLabel
            // 
            this.AssignedMeasurementParamsLabel.Location = new System.Drawing.Point(9, 24);
            this.AssignedMeasurementParamsLabel.Name = "AssignedMeasurementParamsLabel";
            this.AssignedMeasurementParamsLabel.Size = new System.Drawing.Size(157, 13);
            this.AssignedMeasurementParamsLabel.TabIndex = 0;
            this.AssignedMeasurementParamsLabel.Text = "Measurement parameters";
            // 
            // StaticLevelVisiblePanelControl
            // 
            this.StaticLevelVisiblePanelControl.Controls.Add(this.StaticLevelVisibleCheckEdit);
            this.StaticLevelVisiblePanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.StaticLevelVisiblePanelControl.Location = new System.Drawing.Point(0, 0);
            this.StaticLevelVisiblePanelControl.Name = "StaticLevelVisiblePanelControl";
            this.StaticLevelVisiblePanelControl.Size = new System.Drawing.Size(450, 28);
            this.StaticLevelVisiblePanelControl.TabIndex = 0;
            // 
            // StaticLevelVisibleCheckEdit
            // 
            this.StaticLevelVisibleCheckEdit.Location = new System.Drawing.Point(9, 5);
            this.StaticLevelVisibleCheckEdit.Name = "StaticLevelVisibleCheckEdit";
            this.StaticLevelVisibleCheckEdit.Properties.Caption = "Hidden";
            this.StaticLevelVisibleCheckEdit.Size = new System.Drawing.Size(126, 19);
            this.StaticLevelVisibleCheckEdit.TabIndex = 0;
            this.StaticLevelVisibleCheckEdit.CheckedChanged += new System.EventHandler(this.StaticLevelVisibleCheckEdit_CheckedChanged);
            // 
            // LevelMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LevelTabControl);
            this.Name = "LevelMainSettingsUC";
            this.Size = new System.Drawing.Size(450, 402);
            this.Load += new System.EventHandler(this.LevelMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LevelTabControl)).EndInit();
            this.LevelTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimitPanelControl)).EndInit();
            this.LowerLimitPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DynamicTimeLabelsGroupControl)).EndInit();
            this.DynamicTimeLabelsGroupControl.ResumeLayout(false);
            this.DynamicTimeLabelsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LottDaysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottDaysImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottMonthSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottMonthImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottHoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottHoursImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottVSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LottVImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BaseactionsTabControl)).EndInit();
            this.BaseactionsTabControl.ResumeLayout(false);
            this.BaseactionsTabControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelUpperYellowVoltageLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelLowerYellowVoltageLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelSettingsTabControl)).EndInit();
            this.DynamicLevelSettingsTabControl.ResumeLayout(false);
            this.DynamicLevelSettingsTabControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelActivityCheckPeriodSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelDependentDensityTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SWDUsageoOfTemperatureCorrectionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicLevelActivityLevelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseParamsGroupControl)).EndInit();
            this.BaseParamsGroupControl.ResumeLayout(false);
            this.BaseParamsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AssignedMeasurementParamsComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffLevelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelSwitchOffPeriodSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelLowerRedVoltageLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelUpperRedVoltageLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelVisiblePanelControl)).EndInit();
            this.StaticLevelVisiblePanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StaticLevelVisibleCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
