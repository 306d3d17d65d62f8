/*
 * Predicates that test whether a DesignerParamExpression matches either the current value of a
 * TankUC editor or a value stored in a TankSettings. Each takes one expression and returns a bool.
 * The instance methods compare the expression's ParamGuid to a Guid held in an editor, or compare
 * a composed text to an editor's text. The nested ParamMatcher compares the expression's
 * ParamField or ParamGuid to one stored setting each.
 */
using System;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

#nullable disable
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
  public partial class TankUC : BasicItemUC
  {
    /// <summary>
    /// Returns true for any unit label other than the litres-per-100-km label, using ordinal string
    /// equality.
    /// </summary>
    private bool IsNotLitresPer100km(string e) => e != FuelLabels.str_LitresPer100km;

    private bool MatchesConsumptionParam(DesignerParamExpression e)
    {
      // The unboxing cast throws if EditValue is null or is not a Guid; the text matchers below
      // test for null first.
      return e.ParamGuid == (Guid) this.AdditionalLimitsExpRaisingEdit.EditValue;
    }

    private bool MatchesConsumptionExpr(DesignerParamExpression e)
    {
      // The expected text is the litres label, then a string from ResourceStrings.DecryptString,
      // then the expression title. It must equal the editor text exactly, including case.
      return this.ConsumptionExprEdit.EditValue != null && FuelLabels.str_Litres + ResourceStrings.DecryptString("", 60785) + e.ExpressionTitle == (string) this.ConsumptionExprEdit.EditValue;
    }

    private bool MatchesConsumptionAltExpr(DesignerParamExpression e)
    {
      return this.ConsumptionAltExprEdit.EditValue != null && FuelLabels.str_Litres + ResourceStrings.DecryptString("", 63151) + e.ExpressionTitle == (string) this.ConsumptionAltExprEdit.EditValue;
    }

    private bool MatchesExpressionParam(DesignerParamExpression e)
    {
      // Same Guid comparison as above, but against the lowering editor; it has the same cast
      // behaviour on null.
      return e.ParamGuid == (Guid) this.AdditionalLimitsExpLoweringEdit.EditValue;
    }

    private bool MatchesRangeExpr(DesignerParamExpression e)
    {
      // Each text matcher passes a different number to DecryptString, so the middle string may
      // differ from one editor to the next.
      return this.LimitTypeMovingLoweringCombo.EditValue != null && FuelLabels.str_Litres + ResourceStrings.DecryptString("", 58364) + e.ExpressionTitle == (string) this.LimitTypeMovingLoweringCombo.EditValue;
    }

    private bool MatchesRangeAltExpr(DesignerParamExpression e)
    {
      return this.ExpressionAltCombo.EditValue != null && FuelLabels.str_Litres + ResourceStrings.DecryptString("", 61832) + e.ExpressionTitle == (string) this.ExpressionAltCombo.EditValue;
    }

    /// <summary>
    /// Holds one TankSettings, so that its methods can serve as predicates bound to those settings.
    /// </summary>
    private sealed class ParamMatcher
    {
      /// <summary>
      /// Must be assigned before any method is called; while it is null, every method throws.
      /// </summary>
      public TankSettings settings;

      internal bool MatchesBaseParamField(DesignerParamExpression e)
      {
        // Matches on ParamField, not on Guid, unlike the Guid-based matchers.
        return e.ParamField == this.settings.BaseParamField;
      }

      internal bool MatchesExpressionGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.ExpressionGuid;
      }

      internal bool MatchesRaisingBaseParamField(DesignerParamExpression e)
      {
        return e.ParamField == this.settings.AdditionalLimitsExpRaisingBaseParamField;
      }

      internal bool MatchesRaisingExpressionGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.AdditionalLimitsExpRaisingExpressionGuid;
      }

      internal bool MatchesMovingRaisingGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.LimitTypeExprInMovingRaisingGuid;
      }

      internal bool MatchesParkRaisingGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.LimitTypeExprOnParkRaisingGuid;
      }

      internal bool MatchesLoweringBaseParamField(DesignerParamExpression e)
      {
        return e.ParamField == this.settings.AdditionalLimitsExpLoweringBaseParamField;
      }

      internal bool MatchesLoweringExpressionGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.AdditionalLimitsExpLoweringExpressionGuid;
      }

      internal bool MatchesMovingLoweringGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.LimitTypeExprInMovingLoweringGuid;
      }

      internal bool MatchesParkLoweringGuid(DesignerParamExpression e)
      {
        return e.ParamGuid == this.settings.LimitTypeExprOnParkLoweringGuid;
      }
    }
  }
}
