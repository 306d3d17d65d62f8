/*
 * Lets the user edit an engine's fuel settings and converts them to and from an EngineSettings
 * object. The constructor fills the lookups with fuel parameters, ignition parameters, tank groups
 * and fuel-consumption groups, and lists the five calculation types. RestoreSettings initializes
 * the five value editors and copies a saved EngineSettings into the controls. GetSettings reads
 * the controls back into a new EngineSettings, saving each selected parameter either by base
 * parameter or by Id. Picking a calculation type shows only the matching panel, and
 * UpdateAdditionalConsumption keeps the additional-consumption checkbox and editor in step with
 * the chosen fuel parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class EnginesUC : BasicItemUC
    {
        /// <summary>
        /// Fuel-consumption parameter groups, used only as the data source of luParamGroup;
        /// GetSettings reads the chosen group's Guid straight from luParamGroup.EditValue.
        /// </summary>
        private readonly List<DesignerParamExpression> consumptionGroups;
        /// <summary>
        /// Tank parameter groups shown in checkedtlParams. Both saving and restoring filter the
        /// checked Pelrimex against this list.
        /// </summary>
        private readonly List<DesignerParamExpression> tankGroups;

        /// <summary>
        /// Only builds the controls: no lookup gets a data source, and consumptionGroups and
        /// tankGroups stay null.
        /// </summary>
        public EnginesUC()
        {
            InitializeComponent();
        }

        public EnginesUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // Must come first: it creates the controls and wires their event handlers, which the
            // steps below rely on.
            InitializeComponent();

            // The order of these adds is the order of the calculation-type dropdown, whose five
            // items match the DropDownRows of 5 set on it.
            FuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Localization.str_ByConsumption, FuelConsumptionType.ByConsumption));
            FuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Localization.str_ByDistanceAndMotohours, FuelConsumptionType.ByDistanceAndMotohours));
            FuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Localization.str_ByMotohours, FuelConsumptionType.ByMotohours));
            FuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Localization.str_ByMovingTime, FuelConsumptionType.ByMovingTime));
            FuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Localization.str_ByTanks, FuelConsumptionType.ByTanks));
            lookUpEditConsumptionType.Properties.DataSource = FuelConsumptionTypes;
            // The handler is already wired, so this change of value shows panelConsumptionInd as
            // the initial panel.
            lookUpEditConsumptionType.EditValue = FuelConsumptionType.ByConsumption;

            List<DesignerParamExpression> consumptionParams = DesignerParamHelper.GetFuelParams(ParamsList, baseShellProvider, currParam);
            lookUpEditConsumptionParam.Properties.DataSource = consumptionParams;
            // Shrinks the dropdown to the list's size so it has no empty rows, e.g. 3 parameters
            // give 3 rows; with 7 or more the control's default height is kept.
            if (consumptionParams.Count < 7)
            {
                lookUpEditConsumptionParam.Properties.DropDownRows = consumptionParams.Count;
            }

            List<DesignerParamExpression> ignitionParams = DesignerParamHelper.GetIgnitionParams(ParamsList, baseShellProvider, currParam);
            lookUpEditIgnitionParam.Properties.DataSource = ignitionParams;
            if (ignitionParams.Count < 7)
            {
                lookUpEditIgnitionParam.Properties.DropDownRows = ignitionParams.Count;
            }

            tankGroups = DesignerParamHelper.GetParamGroups(ParamsList, ParamGroupType.Tank);
            checkedtlParams.Properties.DataSource = tankGroups;
            if (tankGroups.Count < 7)
            {
                // Unlike the other lookups, this one gets one row more than the group count, e.g.
                // 4 groups give 5 rows.
                checkedtlParams.Properties.DropDownRows = tankGroups.Count + 1;
            }

            consumptionGroups = DesignerParamHelper.GetParamGroups(ParamsList, ParamGroupType.FuelConsumption);
            luParamGroup.Properties.DataSource = consumptionGroups;
            if (consumptionGroups.Count < 7)
            {
                luParamGroup.Properties.DropDownRows = consumptionGroups.Count;
            }
        }

        /// <summary>
        /// Returns a new EngineSettings built from the current state of every control, including
        /// editors on hidden panels.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            EngineSettings settings = new EngineSettings();

            if (lookUpEditConsumptionParam.EditValue != null)
            {
                // Looks the selected Id up again in a fresh GetFuelParams list. If it is not
                // found, the consumption fields keep the defaults of a new EngineSettings.
                DesignerParamExpression consumptionParam = DesignerParamHelper.GetFuelParams(paramsList, baseShellProvider, currParam)
                    .FirstOrDefault(x => x.Id == (Guid)lookUpEditConsumptionParam.EditValue);
                if (consumptionParam != null)
                {
                    settings.ConsumptionParamType = consumptionParam.ParamType;
                    // A base parameter is saved by its BaseParam value and any other type by its
                    // Id, and RestoreSettings matches the same way.
                    if (consumptionParam.ParamType == ParamType.BaseParam)
                        settings.ConsumptionBaseParam = consumptionParam.BaseParam;
                    else
                        settings.ConsumptionParamId = consumptionParam.Id;
                }
            }

            if (lookUpEditIgnitionParam.EditValue != null)
            {
                DesignerParamExpression ignitionParam = DesignerParamHelper.GetIgnitionParams(paramsList, baseShellProvider, currParam)
                    .FirstOrDefault(x => x.Id == (Guid)lookUpEditIgnitionParam.EditValue);
                if (ignitionParam != null)
                {
                    settings.IgnitionParamType = ignitionParam.ParamType;
                    if (ignitionParam.ParamType == ParamType.BaseParam)
                        settings.IgnitionBaseParam = ignitionParam.BaseParam;
                    else
                        settings.IgnitionParamId = ignitionParam.Id;
                }
            }

            if (lookUpEditConsumptionType.EditValue != null)
            {
                settings.ConsumptionType = (FuelConsumptionType)lookUpEditConsumptionType.EditValue;
            }

            // Guid.Empty stands for no group chosen.
            settings.ParamGroupId = luParamGroup.EditValue != null ? (Guid)luParamGroup.EditValue : Guid.Empty;
            // All five value editors are saved whatever the calculation type, so values typed for
            // other types are kept as well.
            settings.DistanceConsumption = (ValueOrReestrParam)valueOrReestrPopupContainer25.EditValue;
            settings.MotohoursDistanceConsumption = (ValueOrReestrParam)valueOrReestrPopupContainer242.EditValue;
            settings.UseAdditionalConsumption = checkEditAdditionalFuelConsumption.Checked;
            settings.AdditionalConsumption = (ValueOrReestrParam)valueOrReestrPopupContainer249.EditValue;
            settings.MotohoursConsumption = (ValueOrReestrParam)valueOrReestrPopupContainer240.EditValue;
            settings.MovingTimeConsumption = (ValueOrReestrParam)valueOrReestrPopupContainer241.EditValue;

            // Only fully checked items count. An item whose value is not the Id of a current tank
            // group is skipped.
            foreach (CheckedListBoxItem item in checkedtlParams.Properties.Items)
            {
                if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    DesignerParamExpression group = tankGroups.FirstOrDefault(x => x.Id.Equals(item.Value));
                    if (group != null)
                    {
                        settings.TankGroups.Add(group.Id);
                    }
                }
            }

            settings.UseAdditionalCalculations = checkEditAdditionalCalculations.Checked;
            return settings;
        }

        /// <summary>
        /// Initializes the five value editors as Double with a default of 1 before checking the
        /// type, so they are set up even when the input is not an EngineSettings.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            valueOrReestrPopupContainer25.Init(baseShellProvider, CurrGuid, PropType.Double);
            valueOrReestrPopupContainer25.DefaultValue = 1;
            valueOrReestrPopupContainer242.Init(baseShellProvider, CurrGuid, PropType.Double);
            valueOrReestrPopupContainer242.DefaultValue = 1;
            valueOrReestrPopupContainer249.Init(baseShellProvider, CurrGuid, PropType.Double);
            valueOrReestrPopupContainer249.DefaultValue = 1;
            valueOrReestrPopupContainer240.Init(baseShellProvider, CurrGuid, PropType.Double);
            valueOrReestrPopupContainer240.DefaultValue = 1;
            valueOrReestrPopupContainer241.Init(baseShellProvider, CurrGuid, PropType.Double);
            valueOrReestrPopupContainer241.DefaultValue = 1;

            EngineSettings engineSettings = settings as EngineSettings;
            if (engineSettings == null)
            {
                // Anything other than an EngineSettings, null included, leaves the selections and
                // values as they were.
                return;
            }

            // This mirrors GetSettings: base parameters are matched by BaseParam through
            // object.Equals, which also accepts null, and other types by Id. If nothing matches,
            // the lookup keeps its current value.
            DesignerParamExpression consumptionParam = engineSettings.ConsumptionParamType == ParamType.BaseParam
                ? DesignerParamHelper.GetFuelParams(paramsList, baseShellProvider, currParam).FirstOrDefault(x => Equals(x.BaseParam, engineSettings.ConsumptionBaseParam))
                : DesignerParamHelper.GetFuelParams(paramsList, baseShellProvider, currParam).FirstOrDefault(x => x.Id == engineSettings.ConsumptionParamId);
            if (consumptionParam != null)
            {
                // The lookup's EditValueChanged handler is UpdateAdditionalConsumption, so this
                // can change whether the checkbox is enabled.
                lookUpEditConsumptionParam.EditValue = consumptionParam.Id;
            }

            DesignerParamExpression ignitionParam = engineSettings.IgnitionParamType == ParamType.BaseParam
                ? DesignerParamHelper.GetIgnitionParams(paramsList, baseShellProvider, currParam).FirstOrDefault(x => Equals(x.BaseParam, engineSettings.IgnitionBaseParam))
                : DesignerParamHelper.GetIgnitionParams(paramsList, baseShellProvider, currParam).FirstOrDefault(x => x.Id == engineSettings.IgnitionParamId);
            if (ignitionParam != null)
            {
                lookUpEditIgnitionParam.EditValue = ignitionParam.Id;
            }

            lookUpEditConsumptionType.EditValue = engineSettings.ConsumptionType;
            // Called directly because EditValueChanged fires only on a change. For example, a
            // saved ByConsumption matches the value set in the constructor and raises no event.
            lookUpEditConsumptionType_EditValueChanged(null, null);
            luParamGroup.EditValue = engineSettings.ParamGroupId;

            valueOrReestrPopupContainer25.EditValue = engineSettings.DistanceConsumption;
            valueOrReestrPopupContainer25.UpdateDisplayText();
            valueOrReestrPopupContainer242.EditValue = engineSettings.MotohoursDistanceConsumption;
            valueOrReestrPopupContainer242.UpdateDisplayText();
            // The fuel parameter is restored before this point, so the call below sees the final
            // selection. It is called directly because CheckedChanged does not fire if Checked
            // keeps its value.
            checkEditAdditionalFuelConsumption.Checked = engineSettings.UseAdditionalConsumption;
            UpdateAdditionalConsumption(null, null);
            valueOrReestrPopupContainer249.EditValue = engineSettings.AdditionalConsumption;
            valueOrReestrPopupContainer249.UpdateDisplayText();
            valueOrReestrPopupContainer240.EditValue = engineSettings.MotohoursConsumption;
            valueOrReestrPopupContainer240.UpdateDisplayText();
            valueOrReestrPopupContainer241.EditValue = engineSettings.MovingTimeConsumption;
            valueOrReestrPopupContainer241.UpdateDisplayText();

            // Builds the checked value as Pelrimex each followed by the separator, for example
            // "id1,id2," when the separator is a comma. Pelrimex not found among the current tank
            // groups are dropped.
            string checkedGroups = "";
            foreach (Guid groupId in engineSettings.TankGroups)
            {
                DesignerParamExpression group = tankGroups.FirstOrDefault(x => x.Id == groupId);
                if (group != null)
                {
                    // This builds, for example, "id1,id2," when SeparatorChar is a comma.
                    checkedGroups = checkedGroups + group.Id + checkedtlParams.Properties.SeparatorChar;
                }
            }
            checkedtlParams.SetEditValue(checkedGroups);

            checkEditAdditionalCalculations.Checked = engineSettings.UseAdditionalCalculations;
        }

        /// <summary>
        /// Hides all five panels first so that at most one is visible. A type not listed in the
        /// switch leaves them all hidden.
        /// </summary>
        private void lookUpEditConsumptionType_EditValueChanged(object sender, EventArgs e)
        {
            panelConsumptionInd.Visible = false;
            panelConsumptionDist.Visible = false;
            panelConsumptionMotoHour.Visible = false;
            panelConsumptionMoving.Visible = false;
            panelParamGroup.Visible = false;

            switch ((FuelConsumptionType)lookUpEditConsumptionType.EditValue)
            {
                case FuelConsumptionType.ByConsumption:
                    panelConsumptionInd.Visible = true;
                    return;
                case FuelConsumptionType.ByDistanceAndMotohours:
                    panelConsumptionDist.Visible = true;
                    return;
                case FuelConsumptionType.ByMotohours:
                    panelConsumptionMotoHour.Visible = true;
                    return;
                case FuelConsumptionType.ByMovingTime:
                    panelConsumptionMoving.Visible = true;
                    return;
                case FuelConsumptionType.ByTanks:
                    panelParamGroup.Visible = true;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Buttons[0] is the Right button added before the Combo button, and ActionButtonIndex 1
        /// makes the Combo button open the list. Pressing the Right button clears the selection,
        /// which AllowNullInput permits. The clear raises EditValueChanged, so
        /// UpdateAdditionalConsumption then disables the additional-consumption checkbox.
        /// </summary>
        private void editParam_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button == lookUpEditConsumptionParam.Properties.Buttons[0])
            {
                lookUpEditConsumptionParam.EditValue = null;
            }
        }

        /// <summary>
        /// Runs when the fuel parameter changes, when the additional-consumption checkbox changes,
        /// and directly from RestoreSettings. The checkbox is enabled only while a selected Id
        /// still exists in a fresh GetFuelParams list.
        /// </summary>
        private void UpdateAdditionalConsumption(object sender, EventArgs e)
        {
            if (lookUpEditConsumptionParam.EditValue == null)
            {
                checkEditAdditionalFuelConsumption.Enabled = false;
            }
            else
            {
                DesignerParamExpression consumptionParam = DesignerParamHelper.GetFuelParams(paramsList, baseShellProvider, currParam)
                    .FirstOrDefault(x => x.Id == (Guid)lookUpEditConsumptionParam.EditValue);
                checkEditAdditionalFuelConsumption.Enabled = consumptionParam != null;
            }
            // The additional-consumption editor needs the checkbox to be both checked and enabled.
            // A checked but disabled box, as after clearing the fuel parameter, leaves the editor
            // disabled.
            valueOrReestrPopupContainer249.Enabled = checkEditAdditionalFuelConsumption.Checked && checkEditAdditionalFuelConsumption.Enabled;
        }

        /// <summary>
        /// Same as editParam_ButtonPressed but for the ignition lookup. Clearing it only empties
        /// the selection, because no change handler is wired to that lookup.
        /// </summary>
        private void nereadButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button == lookUpEditIgnitionParam.Properties.Buttons[0])
            {
                lookUpEditIgnitionParam.EditValue = null;
            }
        }
    }
}
