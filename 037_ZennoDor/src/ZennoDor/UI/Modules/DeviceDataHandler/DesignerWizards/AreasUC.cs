/*
 * A wizard page that edits FieldsSettings. The designer code builds a master check box and three
 * groups of spin editors and check boxes. GetSettings packs the controls' current values into a
 * new FieldsSettings, and RestoreSettings writes a stored one back into them. The master check box
 * decides whether the three groups are enabled, both when the user toggles it and when settings
 * are restored. The kit sensor group is built hidden, so enabling it shows nothing unless it is
 * made visible elsewhere.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

#endregion

// ReSharper disable once CheckNamespace
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

public partial class AreasUC : BasicUC
{
    private IContainer components ;

    private CheckEdit enableFieldsCheckEdit ;

    private PanelControl mainPanel ;

    private GroupControl departureThresholdsGroup ;

    private GroupControl kitSensorGroup ;

    private SpinEdit ignoreDeparturesDurationSpinEdit ;

    private LabelControl ignoreDeparturesDurationLabel ;

    private SpinEdit ignoreDeparturesDistanceSpinEdit ;

    private LabelControl ignoreDeparturesDistanceLabel ;

    private SpinEdit kitChangeTimeoutSpinEdit ;

    private LabelControl kitChangeTimeoutLabel ;

    private SpinEdit minimalSignalDurationSpinEdit ;

    private LabelControl minimalSignalDurationLabel ;

    private SpinEdit captureTimeoutSpinEdit ;

    private SpinEdit ignoreArrivalsDurationSpinEdit ;

    private LabelControl ignoreArrivalsDurationLabel ;

    private SpinEdit ignoreArrivalsDistanceSpinEdit ;

    private LabelControl ignoreArrivalsDistanceLabel ;

    private GroupControl overlapsGroup ;

    private CheckEdit accountPrevTripsCheckEdit ;

    private LabelControl captureTimeoutLabel ;

    /// <summary>
    /// Builds the controls only; the base page receives no shell provider, guid or parameter list.
    /// </summary>
    public AreasUC()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Hands the wizard context straight to BasicUC, then builds the same controls as the
    /// parameterless constructor.
    /// </summary>
    public AreasUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList,
        DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs on the Load event wired in the designer code, so the base page's bottom and right
    /// panels are hidden only once the page loads.
    /// </summary>
    private void AreasUC_Load(object sender, EventArgs e)
    {
        SetBottomPanelVisibility(false);
        SetRightPanelVisibility(false);
    }

    /// <summary>
    /// Each spin editor's EditValue is unboxed as decimal and then truncated to int, so it relies
    /// on the editor holding a boxed decimal. For example, the designer default of 1800 in the
    /// departures duration editor yields IgnoreDeparturesWithDuration = 1800. Check boxes map
    /// straight to booleans.
    /// </summary>
    public override BasicSettings GetSettings()
    {
        return new FieldsSettings
        {
            EnableFieldsComputing = enableFieldsCheckEdit.Checked,
            IgnoreArrivalsWithDistance = (int)(decimal)ignoreArrivalsDistanceSpinEdit.EditValue,
            IgnoreArrivalsWithDuration = (int)(decimal)ignoreArrivalsDurationSpinEdit.EditValue,
            IgnoreDeparturesWithDistance = (int)(decimal)ignoreDeparturesDistanceSpinEdit.EditValue,
            IgnoreDeparturesWithDuration = (int)(decimal)ignoreDeparturesDurationSpinEdit.EditValue,
            AccountPrevTripsOverlaps = accountPrevTripsCheckEdit.Checked,
            CaptureTimeout = (int)(decimal)captureTimeoutSpinEdit.EditValue,
            MinimalDurationOfSignal = (int)(decimal)minimalSignalDurationSpinEdit.EditValue,
            TimeoutForKitChange = (int)(decimal)kitChangeTimeoutSpinEdit.EditValue
        };
    }

    public override void RestoreSettings(BasicSettings settings)
    {
        // Settings of any other type are ignored, leaving every control as it was.
        if (settings is not FieldsSettings fieldsSettings) return;

        enableFieldsCheckEdit.Checked = fieldsSettings.EnableFieldsComputing;
        // Called directly so the groups' Enabled state follows the restored value even when
        // assigning Checked did not change it.
        EnableFieldsCheckEdit_CheckedChanged(enableFieldsCheckEdit, EventArgs.Empty);
        ignoreArrivalsDistanceSpinEdit.EditValue = fieldsSettings.IgnoreArrivalsWithDistance;
        ignoreArrivalsDurationSpinEdit.EditValue = fieldsSettings.IgnoreArrivalsWithDuration;
        ignoreDeparturesDistanceSpinEdit.EditValue = fieldsSettings.IgnoreDeparturesWithDistance;
        ignoreDeparturesDurationSpinEdit.EditValue = fieldsSettings.IgnoreDeparturesWithDuration;
        accountPrevTripsCheckEdit.Checked = fieldsSettings.AccountPrevTripsOverlaps;
        captureTimeoutSpinEdit.EditValue = fieldsSettings.CaptureTimeout;
        minimalSignalDurationSpinEdit.EditValue = fieldsSettings.MinimalDurationOfSignal;
        kitChangeTimeoutSpinEdit.EditValue = fieldsSettings.TimeoutForKitChange;
    }

    private void EnableFieldsCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
        // The chained assignment gives all three groups the check box's state; the designer starts
        // them disabled with the box unchecked.
        departureThresholdsGroup.Enabled = overlapsGroup.Enabled = kitSensorGroup.Enabled = enableFieldsCheckEdit.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
