/*
 * Edits a distance setting as one of two radio choices. Either a member is taken from
 * DistancesBaseMembersList, or a counter (only those with no prms) is taken together with a
 * radius. GetSettings turns the chosen Guid key into that item's qname. RestoreSettings maps the
 * qname back to a key and reapplies which controls are enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ServerProtocol;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DistanceUC : BasicItemUC
    {
        public DistanceUC()
        {
            InitializeComponent();
        }
        public DistanceUC(GarraTix.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            SpoLkMembers.Properties.DataSource = (baseShellProvider as AutoGRAPH).CommonFields.DistancesBaseMembersList;

            // Only counters whose prms is null are offered for selection.
            IEnumerable<DesignerParamExpression> _counters = (baseShellProvider as AutoGRAPH).CommonFields.CountersBaseMembersList.Where(a => a.prms == null);
            SpoLkCounters.Properties.DataSource = _counters.ToList();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        public override BasicSettings GetSettings()
        {
            DistanceSettings settings = new DistanceSettings();
            settings.byCounter = checkEditByCounter.Checked;

            // The list that is searched depends on the radio choice. If nothing is selected, both
            // predicates return false, member is null, and valueOriginal keeps its default.
            DesignerParamExpression member = checkEditByMember.Checked ? (baseShellProvider as AutoGRAPH).CommonFields.DistancesBaseMembersList.FirstOrDefault(CheckItemById) : (baseShellProvider as AutoGRAPH).CommonFields.CountersBaseMembersList.FirstOrDefault(CheckCounterById);
            if (member != null) settings.valueOriginal = member.qname;

            // Falls back to 10, the designer's initial radius, when the spin edit is empty.
            settings.radius = (decimal)(spinEditRadius.EditValue ?? 10m);
            return settings;
        }
        public override void RestoreSettings(BasicSettings settings)
        {
            DistanceSettings distSettings = settings as DistanceSettings;
            // Settings of any other type are ignored and leave the controls unchanged.
            if (distSettings == null) return;
            checkEditByMember.Checked = !distSettings.byCounter;
            checkEditByCounter.Checked = distSettings.byCounter;
            // Called directly because CheckedChanged does not fire when the stored state equals
            // the current one.
            SetLookEditVisibility(null, null);
            // A qname with no matching item leaves the lookup's selection unchanged.
            if (!distSettings.byCounter) { DesignerParamExpression member = (baseShellProvider as AutoGRAPH).CommonFields.DistancesBaseMembersList.FirstOrDefault(f => f.qname == distSettings.valueOriginal); if (member != null) SpoLkMembers.EditValue = member.getKey(); }
            else { DesignerParamExpression member = (baseShellProvider as AutoGRAPH).CommonFields.CountersBaseMembersList.FirstOrDefault(f => f.qname == distSettings.valueOriginal); if (member != null) SpoLkCounters.EditValue = member.getKey(); }
            spinEditRadius.EditValue = (decimal)distSettings.radius;
        }

        /// <summary>
        /// The radius applies only in counter mode, so it is enabled together with the counter
        /// lookup.
        /// </summary>
        private void SetLookEditVisibility(object sender, EventArgs e)
        {
            SpoLkMembers.Enabled = checkEditByMember.Checked;
            SpoLkCounters.Enabled = !checkEditByMember.Checked;
            spinEditRadius.Enabled = !checkEditByMember.Checked;
        }

        private bool CheckItemById(DesignerParamExpression a)
        {
            // EditValue holds the item's Key, the lookup's ValueMember, as a Guid.
            if (SpoLkMembers.EditValue != null) return a.getKey().Equals((Guid)SpoLkMembers.EditValue);
            return false;
        }
        private bool CheckCounterById(DesignerParamExpression a)
        {
            if (SpoLkCounters.EditValue != null) return a.getKey().Equals((Guid)SpoLkCounters.EditValue);
            return false;
        }
    }
}
