/*
 * Edits distance settings through two radio options, each paired with a lookup of parameters from
 * the BaseMemberStorage resolved out of the global DryIoc container in its current scope. The
 * constructor fills both lookups. GetSettings turns the chosen radio, the matching lookup entry,
 * the checkbox and the impulses-per-kilometre spin into a DistanceSettings, and RestoreSettings
 * maps such an object back onto the controls. The editors hold selections as ParamGuid values but
 * the settings store ParamField, so both methods translate between them through the same storage
 * lists.
 */
using System;
using System.Linq;
using DryIoc;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DistanceUC : BasicItemUC
    {

        /// <summary>
        /// Only builds the controls; the lookups get no data source, so they stay empty.
        /// </summary>
        public DistanceUC() {
            InitializeComponent();
        }
        
        public DistanceUC(GarraTix.UI.IZennoDor _baseShellProvider, System.Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            this.lookUpDistanceParam.Properties.DataSource = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).DistancesBaseMembersList;
            // Unlike the distance lookup, the counter lookup lists only DesignerParamExpression
            // entries whose prms is null; GetSettings searches the whole counter list, so a
            // counter outside this filter could still be matched by its ParamGuid.
            this.lookUpCounterParam.Properties.DataSource = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).CountersBaseMembersList.OfType<DesignerParamExpression>().Where(delegate(DesignerParamExpression e) {
                return e.prms == null;
            }).ToList();
        }

        private void DistanceUC_Load(object sender, EventArgs e) {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }
        
        public override ZennoDor.Modules.DeviceDataHandler.BasicSettings GetSettings()
        {
            DistanceSettings _result = new DistanceSettings();
            _result.ByOdometer = this.checkByOdometer.Checked;
            DesignerParamExpression _value;
            // With the distance radio off, the counter choice is used. Each search first requires
            // a non-null EditValue, so an empty lookup yields null and DistanceFieldName keeps
            // whatever value DistanceSettings starts with.
            if (!this.checkByDistanceParam.Checked)
            {
                _value = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).CountersBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(delegate(DesignerParamExpression e) {
                    return this.lookUpCounterParam.EditValue != null && ((DesignerParam)e).ParamGuid == (System.Guid)this.lookUpCounterParam.EditValue;
                });
            }
            else
            {
                _value = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(delegate(DesignerParamExpression e) {
                    return this.lookUpDistanceParam.EditValue != null && ((DesignerParam)e).ParamGuid == (System.Guid)this.lookUpDistanceParam.EditValue;
                });
            }
            if (_value != null) _result.DistanceFieldName = ((DesignerParam)_value).ParamField;
            _result.ExcludeTransportation = this.checkExcludeTransportation.Checked;
            // A null spin value falls back to 10, the same value the designer sets initially.
            _result.NumberOfImpulsesPerKm = (decimal)(this.spinImpulsesPerKm.EditValue ?? 10m);
            return _result;
        }

        public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            DistanceSettings _settings = settings as DistanceSettings;
            // A null argument or another settings type leaves every control untouched.
            if (_settings == null) return;
            this.checkByDistanceParam.Checked = !_settings.ByOdometer;
            this.checkByOdometer.Checked = _settings.ByOdometer;
            // Called directly because CheckedChanged fires only when the value actually changes,
            // so restoring the current state would otherwise skip it; the handler must accept a
            // null sender and null arguments.
            OnModeChanged(null, null);
            // The stored field name is looked up in the list for the restored mode; if nothing
            // matches, that lookup keeps its previous selection.
            if (!_settings.ByOdometer)
            {
                DesignerParamExpression _value = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(delegate(DesignerParamExpression e) {
                    return ((DesignerParam)e).ParamField == _settings.DistanceFieldName;
                });
                if (_value != null)
                    this.lookUpDistanceParam.EditValue = ((DesignerParam)_value).ParamGuid;
            }
            else
            {
                DesignerParamExpression j = DryIoc.Resolver.Resolve<BaseMemberStorage>(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).WithCurrentScope(((DryIoc.IResolverContext)(ZennoDor.Classes.GlobalSettings.Container)).CurrentScope)).CountersBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(delegate(DesignerParamExpression e) {
                    return ((DesignerParam)e).ParamField == _settings.DistanceFieldName;
                });
                if (j != null)
                    this.lookUpCounterParam.EditValue = ((DesignerParam)j).ParamGuid;
            }
            this.checkExcludeTransportation.Checked = _settings.ExcludeTransportation;
            this.spinImpulsesPerKm.EditValue = _settings.NumberOfImpulsesPerKm;
        }
    }
}
