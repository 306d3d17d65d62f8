/*
 * Lets the user set up a distance calculation, either from an entry in the distances list picked
 * in lookUp_DateParam or from a counter picked in lookUp_OdometerParam together with an
 * impulses-per-km value. The two radio buttons pick the source, and
 * checkEdit_AutoSelect_CheckedChanged keeps the enabled editors and the visibility of the
 * exclude-transportation box in step with that choice. GetSettings turns the editors into a
 * DistanceSettings, and RestoreSettings loads one back into them, matching the stored field name
 * against the same lists that fill the lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DistanceUC : BasicItemUC
    {
        public DistanceUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the main panel holds this wizard's editors, so the base class's bottom and right
        /// panels are hidden once the control loads.
        /// </summary>
        void DistanceUC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        public DistanceUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            // Lookup values are parameter Guids (ValueMember "Guid"), and GetSettings and
            // RestoreSettings resolve them against these same storage lists.
            lookUp_DateParam.Properties.DataSource = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList;

            // Only counter expressions whose prms is null are offered for the odometer choice.
            lookUp_OdometerParam.Properties.DataSource = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList.OfType<DesignerParamExpression>().Where(e=> e.prms == null).ToList();
        }

        public override BasicSettings GetSettings()
        {
            var res = new DistanceSettings();

            // ByOdometer takes the state of checkEdit_AccumulateByDate; when it is true,
            // RestoreSettings looks the field up in the counters list.
            res.ByOdometer = checkEdit_AccumulateByDate.Checked;

            // The checked radio decides which lookup and which list supply the field, so the value
            // in the disabled lookup is ignored.
            var selectedParam = checkEdit_AccumulateByOdometer.Checked ?
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid?)lookUp_DateParam.EditValue) :
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid?)lookUp_OdometerParam.EditValue);

            // With no match, for example when nothing is selected, DistanceFieldName keeps its
            // default.
            if (selectedParam != null)
                res.DistanceFieldName = selectedParam.ParamField;

            res.ExcludeTransportation = checkEdit_ExcludeTransportation.Checked;

            // An empty spin editor falls back to 10, the same value the designer gives it at
            // start.
            res.NumberOfImpulsesPerKm = (decimal)((spinEditNumberOfImpulsesPerKm.EditValue == null) ? 10m : spinEditNumberOfImpulsesPerKm.EditValue);

            return res;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Settings of any other type are ignored and the editors stay as they are.
            var acc = settings as DistanceSettings;

            if (acc == null)
                return;

            // The two radios share RadioGroupIndex 0, so exactly one is set here.
            checkEdit_AccumulateByOdometer.Checked = !acc.ByOdometer;
            checkEdit_AccumulateByDate.Checked = acc.ByOdometer;

            // Called directly because setting Checked to its current value raises no
            // CheckedChanged, which would leave the enabled states stale.
            checkEdit_AutoSelect_CheckedChanged(null, null);

            // Setting lookUp_DateParam.EditValue below fires this handler again through
            // EditValueChanged, which updates the exclude box's visibility for the restored field.
            if (acc.ByOdometer)
            {
                var Param = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == acc.DistanceFieldName);
                if (Param != null)
                    lookUp_OdometerParam.EditValue = Param.ParamGuid;
            }
            else
            {
                var Param = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == acc.DistanceFieldName);
                if (Param != null)
                    lookUp_DateParam.EditValue = Param.ParamGuid;
            }

            checkEdit_ExcludeTransportation.Checked = acc.ExcludeTransportation;

            spinEditNumberOfImpulsesPerKm.EditValue = acc.NumberOfImpulsesPerKm;
            
        }

        /// <summary>
        /// Runs on both the odometer radio's CheckedChanged and lookUp_DateParam's
        /// EditValueChanged.
        /// </summary>
        private void checkEdit_AutoSelect_CheckedChanged(object sender, EventArgs e)
        {
            lookUp_DateParam.Enabled = checkEdit_AccumulateByOdometer.Checked;
            lookUp_OdometerParam.Enabled = !checkEdit_AccumulateByOdometer.Checked;
            spinEditNumberOfImpulsesPerKm.Enabled = !checkEdit_AccumulateByOdometer.Checked;

            bool visibility = false;

            if (checkEdit_AccumulateByOdometer.Checked)
            {
                var selectedParam = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamGuid == (Guid?)lookUp_DateParam.EditValue);

                // The exclude-transportation box is shown only when the distances source is active
                // and its selected field is named "Distance"; in every other case it is hidden.
                if (selectedParam != null && selectedParam.ParamField == "Distance")
                    visibility = true;
            }

            checkEdit_ExcludeTransportation.Visible = visibility;
        }

    }
}
