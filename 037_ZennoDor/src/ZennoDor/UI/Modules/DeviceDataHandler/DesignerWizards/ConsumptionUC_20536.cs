/*
 * A designer-wizard control that edits consumption settings. GetSettings builds a
 * ConsumptionSettings object from the operator lookup, the selected base parameter expression, the
 * two value parameters held by the base class and two popup editors. RestoreSettings first sets up
 * the popup editors for double values, then loads a saved object back into the controls. The main
 * panel is visible only while the selected expression is of type Reestr.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using static ZennoDor.Modules.DeviceDataHandler.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
  public partial class ConsumptionUC : BasicItemUC
  {
    /// <summary>
    /// Holds designer-created components, which Dispose releases.
    /// </summary>
    private IContainer components;
    private LabelControl labelControl2;
    private LabelControl labelControl3;
    private ValueOrReestrPopupContainer popupContainerEdit5;
    private ValueOrReestrPopupContainer popupContainerEdit6;
    private LabelControl labelControl4;

    /// <summary>
    /// Builds the controls without base-class context; the other constructor passes the shell
    /// provider, GUID, parameter list and current expression on to BasicItemUC.
    /// </summary>
    public ConsumptionUC()
    {
      this.InitializeComponent();
    }

    public ConsumptionUC(
      GarraTix.UI.IZennoDor _baseShellProvider,
      Guid _CurrGuid,
      List<DesignerParam> ParamsList,
      DesignerParamExpression _currParam)
      : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
    {
      this.InitializeComponent();
    }

    private void ConsumptionUC_OnSelectBaseParam(object sender, EventArgs e)
    {
      // The tree list's source is rebuilt from the counters data source each time the base
      // parameter selection event fires.
      this.paramTreeList.DataSource = (object) Extenders.GetCountersDS(this.DesignerParams, (IZennoDor) this.baseShellProvider, this.CurrentParam);
      // The handler removes its existing subscription before subscribing again, so it stays
      // subscribed exactly once.
      this.OnSelectBaseParam -= new OnSelectBaseParamDelegate(this.ConsumptionUC_OnSelectBaseParam);
      this.OnSelectBaseParam += new OnSelectBaseParamDelegate(this.ConsumptionUC_OnSelectBaseParam);
    }

    /// <summary>
    /// When no expression is selected, the panel keeps whatever visibility it already had.
    /// </summary>
    private void UpdatePanelVisibility()
    {
      if (this.CurrentParamExpression == null)
        return;
      this.panelMain.Visible = this.CurrentParamExpression.paramType == ParamType.Reestr;
    }

    public override BasicSettings GetSettings()
    {
      ConsumptionSettings consumptionSettings = new ConsumptionSettings();
      // The lookup must hold an Operators value, since a null EditValue cannot be unboxed into the
      // enum.
      consumptionSettings.Operator = (Operators) this.OperatorLookUp.EditValue;
      if (this.CurrentParamExpression != null)
      {
        consumptionSettings.IsBaseParam = this.CurrentParamExpression.paramType;
        // Reestr expressions are saved by field and all others by GUID. RestoreSettings searches
        // on the same key.
        if (this.CurrentParamExpression.paramType != ParamType.Reestr)
          consumptionSettings.ExpressionGuid = this.CurrentParamExpression.ParamGuid;
        else
          consumptionSettings.BaseParamField = this.CurrentParamExpression.ParamField;
      }
      consumptionSettings.ValueOrReestrParam1 = this.firstValueParam;
      consumptionSettings.ValueOrReestrParam2 = this.secondValueParam;
      // Both editors' values are cast directly, so they must hold ValueOrReestrParam objects or
      // null.
      consumptionSettings.NumberOfImpulsesPerUnitVoRP = (ValueOrReestrParam) this.popupContainerEdit5.EditValue;
      consumptionSettings.CoefficientVoRP = (ValueOrReestrParam) this.popupContainerEdit6.EditValue;
      this.popupContainerEdit6.Refresh();
      return (BasicSettings) consumptionSettings;
    }

    public override void RestoreSettings(BasicSettings settings)
    {
      // Both editors are configured for double values, with defaults of 200 impulses per unit and
      // a coefficient of 1. This happens before the type check, so the editors are set up even
      // when the settings are not ConsumptionSettings.
      this.popupContainerEdit5.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.Double, false);
      this.popupContainerEdit5.setDefaultValue(200);
      this.popupContainerEdit6.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.Double, false);
      this.popupContainerEdit6.setDefaultValue(1);
      ConsumptionSettings consumptionSettings = settings as ConsumptionSettings;
      if (consumptionSettings == null)
        return;
      this.OperatorLookUp.EditValue = (object) settings.Operator;
      // Rebuilds the counters list and takes the first expression whose field (for Reestr) or GUID
      // (otherwise) matches the saved one. If nothing matches, the current expression stays
      // selected.
      DesignerParamExpression paramExpression = consumptionSettings.IsBaseParam == ParamType.Reestr ? ((IEnumerable) Extenders.GetCountersDS(this.DesignerParams, (IZennoDor) this.baseShellProvider, this.CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault<DesignerParamExpression>((Func<DesignerParamExpression, bool>) (e => e.ParamField == consumptionSettings.BaseParamField)) : ((IEnumerable) Extenders.GetCountersDS(this.DesignerParams, (IZennoDor) this.baseShellProvider, this.CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault<DesignerParamExpression>((Func<DesignerParamExpression, bool>) (e => e.ParamGuid == consumptionSettings.ExpressionGuid));
      if (paramExpression != null)
        this.CurrentParamExpression = paramExpression;
      this.firstValueParam = consumptionSettings.ValueOrReestrParam1;
      this.secondValueParam = consumptionSettings.ValueOrReestrParam2;
      // Applies the same visibility rule as UpdatePanelVisibility, using the expression just
      // restored.
      if (this.CurrentParamExpression != null)
        this.panelMain.Visible = this.CurrentParamExpression.paramType == ParamType.Reestr;
      this.popupContainerEdit5.EditValue = (object) consumptionSettings.NumberOfImpulsesPerUnitVoRP;
      this.popupContainerEdit5.Refresh();
      this.popupContainerEdit6.EditValue = (object) consumptionSettings.CoefficientVoRP;
      this.popupContainerEdit6.Refresh();
      // Runs after every field and editor value has been restored.
      this.UpdateEditorValue();
    }

    /// <summary>
    /// Disposes the designer components only on an explicit dispose, then lets the base class clean
    /// up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
