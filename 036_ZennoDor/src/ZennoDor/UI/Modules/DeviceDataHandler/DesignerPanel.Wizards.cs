using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>
        /// The tree's focus moved (as 037's twin does it): the node left keeps what its wizard holds, and the focused
        /// expression gets its name, texts, extra types and the wizard of its kind (with the main settings of the kinds
        /// that have them), filled from its settings. The kinds stand under the names the designer's groups load by (001 holds
        /// the names 035's and 037's designers switch on as their aliases).
        /// </summary>
        private void OnParamTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            nameEdit.ErrorText = null;
            rootLayoutGroup.BeginUpdate();
            SaveNodeSettings(e.OldNode);
            paramTree.RefreshNode(e.OldNode);
            panelForUC.Visible = true;
            foreach (Control control in panelForUC.Controls)
                control.Dispose();
            panelForUC.Controls.Clear();
            foreach (Control control in panelMainSettings.Controls)
                control.Dispose();
            panelMainSettings.Controls.Clear();

            bool unitsShown = false, mainSettingsShown = false;
            int mainSettingsHeight = 0, wizardHeight = 0;
            DesignerParam param = GetParamForNode(paramTree.FocusedNode);
            if (param != null)
            {
                ColorEdit.EditValue = param.GraphColor;
                LayoutVisibility visibility = LayoutVisibility.Always;
                if (param is DesignerParamExpression expression)
                {
                    descriptionEdit.Validating -= ValidateParamName;
                    nameEdit.Validating -= ValidateParamName;
                    descriptionEdit.Text = expression.ParamDescription;
                    nameEdit.Text = expression.ParamField;
                    descriptionEdit.Validating += ValidateParamName;
                    nameEdit.Validating += ValidateParamName;
                    FillAdditionalTypes(expression);

                    BasicUC wizard = null;
                    BasicMainSettingsUC mainSettings = null;
                    switch (expression.ParamGroupType)
                    {
                        case ParamGroupType.Calculation:
                        case ParamGroupType.Common:
                            wizard = MakeCommonWizard(expression);
                            visibility = LayoutVisibility.Never;
                            break;
                        case ParamGroupType.Sensors:
                            wizard = new BasicContainer(panelForUC, typeof(SensorUC), OperatorType.Logical, Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Top };
                            mainSettings = new SensorMainSettingsUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Top };
                            break;
                        case ParamGroupType.Levels:
                            (wizard, mainSettings) = MakeLevelWizard(expression, null, null);
                            break;
                        case ParamGroupType.FuelLevels:
                            (wizard, mainSettings) = MakeLevelWizard(expression, 0m, 4095m);
                            break;
                        case ParamGroupType.Pressures:
                        case ParamGroupType.Rotations:
                            (wizard, mainSettings) = MakeLevelWizard(expression, 0m, null);
                            break;
                        case ParamGroupType.Temperatures:
                            wizard = new BasicContainer(panelForUC, typeof(TemperatureUC), OperatorType.Math, Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Top };
                            mainSettings = new TemperatureMainSettingsUC(Shell, CurrentElementGuid, designerParams) { Dock = DockStyle.Top };
                            break;
                        case ParamGroupType.Tanks:
                            wizard = new TankUC(scrollPanel, Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                            break;
                        case ParamGroupType.Engines:
                            wizard = new EnginesUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                            break;
                        case ParamGroupType.Consumptions:
                            wizard = new BasicContainer(panelForUC, typeof(ConsumptionUC), OperatorType.Math, Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Top };
                            var consumption = new ConsumptionMainSettingsUC(Shell, CurrentElementGuid, designerParams) { Dock = DockStyle.Top };
                            consumption.OnChangeConsumptionType += SetPanelVisible;
                            mainSettings = consumption;
                            break;
                        case ParamGroupType.GeoFences:
                            wizard = new GeoFencesUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                            break;
                        case ParamGroupType.Distances:
                            wizard = new DistanceUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                            break;
                        case ParamGroupType.Identifiers:
                        case ParamGroupType.Identificators:
                        case ParamGroupType.Drivers:
                        case ParamGroupType.Implement:
                        case ParamGroupType.PelriMex:
                            wizard = new IdentificatorsUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill, UCType = expression.ParamGroupType };
                            break;
                    }

                    unitsShown = mainSettings is LevelMainSettingsUC || mainSettings is ConsumptionMainSettingsUC;
                    NameEdit.EditValue = expression.UnitsCaption;
                    ordinateCaptionEdit.EditValue = expression.OrdinateCaption;
                    ThicknessEdit.EditValue = (decimal)expression.Thickness;
                    if (wizard != null)
                    {
                        wizard.OnChangeUnitsEvent += SetDefaultName;
                        TranslateExtendersUi.TranslateForm(wizard);
                        wizard.RestoreSettings(expression.Settings);
                        panelForUC.Controls.Add(wizard);
                        int height = wizard.GetHeight();
                        if (height > 0)
                            wizardHeight = height + 3;
                    }
                    if (mainSettings != null)
                    {
                        TranslateExtendersUi.TranslateForm(mainSettings);
                        mainSettings.RestoreSettings(expression.MainSettings);
                        panelMainSettings.Controls.Add(mainSettings);
                        mainSettingsShown = true;
                        mainSettingsHeight = mainSettings.Height + 3;
                    }
                    paramTree.OptionsBehavior.ImmediateEditor = false;
                }
                else
                {
                    visibility = LayoutVisibility.Never;
                    paramTree.OptionsBehavior.ImmediateEditor = true;
                }
                buttonsLayoutItem.Visibility = visibility;
            }

            paramTree.RefreshNode(e.OldNode);
            paramTree.RefreshNode(e.Node);
            unitLabel.Visible = NameEdit.Visible = unitsShown;
            panelMainSettings.Height = mainSettingsHeight;
            panelMainSettings.Visible = mainSettingsShown;
            if (wizardHeight > 0)
            {
                panelForUC.Height = wizardHeight;
                panelForUC.Dock = DockStyle.Top;
            }
            else
                panelForUC.Dock = DockStyle.Fill;
            rootLayoutGroup.EndUpdate();
        }

        /// <summary>The extra parameter types an expression of its kind may have, those it has checked.</summary>
        private void FillAdditionalTypes(DesignerParamExpression expression)
        {
            AdditionalTypesEdit.SetEditValue(string.Empty);
            List<AdditionalParamItem> items = additionalParamList.GetAdditionalParamByType(expression.ParamGroupType);
            if (items.Count == 0)
            {
                AdditionalTypesEdit.Properties.DataSource = null;
                AdditionalTypesEdit.Enabled = false;
                return;
            }
            // one row for each type and one more, 15 at most
            AdditionalTypesEdit.Properties.DropDownRows = items.Count + 1 > 15 ? 15 : items.Count + 1;
            AdditionalTypesEdit.Properties.DataSource = items;
            AdditionalTypesEdit.Enabled = true;
            string value = string.Empty;
            foreach (AdditionalParamType type in expression.AdditionalParamTypeList)
                value += type + AdditionalTypesEdit.Properties.SeparatorChar.ToString();
            AdditionalTypesEdit.SetEditValue(value);
        }

        /// <summary>A level's wizard (a container of level rows) and its main settings with the value limits of its kind.</summary>
        private (BasicUC, BasicMainSettingsUC) MakeLevelWizard(DesignerParamExpression expression, decimal? lower, decimal? upper)
            => (new BasicContainer(panelForUC, typeof(LevelUC), OperatorType.Math, Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Top, UCType = expression.ParamGroupType },
                new LevelMainSettingsUC(Shell, CurrentElementGuid, designerParams, lower, upper) { Dock = DockStyle.Top });

        /// <summary>The wizard of a common expression, by its kind (none for the speed and the tachograph, which no wizard edits here).</summary>
        private BasicUC MakeCommonWizard(DesignerParamExpression expression)
        {
            switch (expression.CommonChildType)
            {
                case CommonChildType.Area:
                case CommonChildType.AreaCalculation:
                    return new AreasUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                case CommonChildType.WorkingTimeControl:
                case CommonChildType.TimeCalculation:
                    return new WorkingTimeControlUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                case CommonChildType.TableParams:
                case CommonChildType.TableValue:
                    return new TableParamsUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                case CommonChildType.FinalParams:
                case CommonChildType.FinalParam:
                case CommonChildType.FuelRate:
                    return new FinalParamsUC(Shell, CurrentElementGuid, designerParams, expression) { Dock = DockStyle.Fill };
                case CommonChildType.PunchList:
                case CommonChildType.DrivingQuality:
                case CommonChildType.DrivingQualityControl:
                case CommonChildType.DriverQualityRate:
                    return new DrivingQualityUC(Shell, CurrentElementGuid, designerParams, expression, Synchronizer, SavedIndex) { Dock = DockStyle.Fill };
                case CommonChildType.TechControl:
                case CommonChildType.TO:
                    return new TechControlUC(Shell, CurrentElementGuid, designerParams, expression, Synchronizer) { Dock = DockStyle.Fill };
                default:
                    return null;
            }
        }
    }
}
