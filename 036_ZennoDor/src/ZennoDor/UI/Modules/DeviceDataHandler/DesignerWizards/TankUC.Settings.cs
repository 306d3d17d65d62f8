/*
 * Builds a fresh TankSettings object from the current state of the tank editor's controls.
 * GetSettings first records the selected sensor parameter. It then reads two sections, raising and
 * lowering, that mirror each other: detection type, minimum change, tolerance, an optional
 * additional-limit parameter, limit-type indices that carry an expression guid only above a
 * threshold, and the on/off limits. Spin values arrive boxed as decimal and are unboxed before
 * being narrowed to double or int.
 */
#nullable enable

using System.Linq;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    // the designer's parameter lists (035), not the module's image helpers
    using Extenders = global::ZennoDor.Modules.DeviceDataHandler.Extenders;
    public partial class TankUC : BasicItemUC
    {
        public override BasicSettings GetSettings()
        {
            var settings = new TankSettings();

            #region Фиксируем параметры датчика

            var currentParam = this.CurrentParam;
            if (currentParam != null)
            {
                // The parameter type is stored so that readers know which of the two fields below
                // is filled; only one of BaseParamField or ExpressionGuid is set per call.
                settings.IsBaseParam = currentParam.paramType;

                switch (currentParam.paramType)
                {
                    case ParamType.ReestrParameter:

                        settings.BaseParamField = currentParam.ParamField;

                        break;

                    default:

                        settings.ExpressionGuid = currentParam.ParamGuid;

                        break;

                }

            }

            #endregion Фиксируем параметры датчика


            settings.ValueOrReestrParam1 = this.firstValueParam;
            settings.ValueOrReestrParam2 = this.secondValueParam;

            // This is a direct cast, so an EditValue of any other type throws instead of being
            // skipped.
            settings.TankVolumeVoRP = (ValueOrReestrParam)this.TankVolumePopupContainer.EditValue;

            // With no current parameter, IsAutocistern keeps its default; otherwise only the
            // Autocistern bit of the GroupType flags is tested.
            if (this.CurrentParam != null)
                settings.IsAutocistern = this.CurrentParam.GroupType.HasFlag(AGInfoGroupType.Autocistern);

            settings.PresentDataAsFuelUp = this.AltSignCheck.Checked;

            // The type pattern leaves RefuelObject at its default when the editor holds null or a
            // value of another type.
            if (this.RefuelObjectEdit.EditValue is RefuelObjectType refuelObject)
                settings.RefuelObject = refuelObject;


            #region Роструст

            // An empty or foreign lookup value falls back to DifValue rather than throwing.
            settings.TypeRaising = this.DetectionTypeLookUp.EditValue is ChangesDetectionType raisingType ?
                    raisingType : ChangesDetectionType.DifValue;

            // The spin's value is a boxed decimal, and unboxing it straight to double would throw,
            // hence the double cast; for example, 2.5m becomes 2.5.
            settings.MinimalRaising = (double)(decimal)this.CalibrationSpin.EditValue;
            settings.IsAdditionalLimitRaising = this.IsAdditionalLimitRaisingCheck.Checked;

            // The enum unboxing needs a selected value, because a null EditValue throws here. The
            // int cast below truncates toward zero, so 7.9m becomes 7.
            settings.TolerantRasingSign = (TolerantBackChangeType)this.TolerantRaisingLookUp.EditValue;
            settings.TolerantRasingAbsValue = (int)(decimal)this.CapacitySpin.EditValue;


            if (this.AdditionalLimitsExpRaisingEdit.EditValue != null)
            {
                // The filtered parameter list is rebuilt, and the first DesignerParamExpression
                // accepted by MatchesConsumptionParam is taken; if none matches, the
                // additional-limit fields keep their defaults.
                var param = Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, this.CurrGuid)
                    .OfType<DesignerParamExpression>().FirstOrDefault(this.MatchesConsumptionParam);
                if (param != null)
                {
                    settings.AdditionalLimitsExpRaisingIsBaseParam = param.paramType;

                    switch (param.paramType)
                    {
                        case ParamType.ReestrParameter:

                            settings.AdditionalLimitsExpRaisingBaseParamField = param.ParamField;
                            break;

                        default:
                            settings.AdditionalLimitsExpRaisingExpressionGuid = param.ParamGuid;
                            break;

                    }
                }
            }

            // The index is always stored, but a guid is looked up only for indices above 2. For
            // example, index 3 takes the first ExpressionList entry accepted by
            // MatchesConsumptionExpr.
            settings.LimitTypeIndexInMovingRaising = this.ConsumptionExprEdit.SelectedIndex;
            if (this.ConsumptionExprEdit.SelectedIndex > 2)
            {
                var param = this.ExpressionList.FirstOrDefault(this.MatchesConsumptionExpr);
                if (param != null)
                    settings.LimitTypeExprInMovingRaisingGuid = param.ParamGuid;
            }

            // The parked combo uses a lower threshold than the moving one, so index 2 here already
            // triggers an expression lookup.
            settings.LimitTypeIndexOnParkRaising = this.ConsumptionAltExprEdit.SelectedIndex;
            if (this.ConsumptionAltExprEdit.SelectedIndex > 1)
            {
                var param = this.ExpressionList.FirstOrDefault(this.MatchesConsumptionAltExpr);
                if (param != null)
                    settings.LimitTypeExprOnParkRaisingGuid = param.ParamGuid;
            }

            // Each limit spin is truncated to int the same way as above.
            settings.OffLimitInMovingRaising = (int)(decimal)this.DepthSpin.EditValue;
            settings.OnLimitInMovingRaising = (int)(decimal)this.HeightSpin.EditValue;
            settings.OffLimitOnParkRaising = (int)(decimal)this.LengthSpin.EditValue;
            settings.OnLimitOnParkRaising = (int)(decimal)this.OnLimitOnParkRaisingEdit.EditValue;

            settings.TolerantBackChangeTime = (int)(decimal)this.LoweringSpin.EditValue;
            settings.RasingContrast = this.TolerantCheck.Checked;
            #endregion Роструст

            #region Роспуск

            // The lowering section repeats the raising steps with its own controls and the same
            // DifValue fallback.
            settings.TypeLowering = this.DetectionTypeAltLookUp.EditValue is ChangesDetectionType loweringType ?
                    loweringType : ChangesDetectionType.DifValue;

            settings.MinimalLowering = (double)(decimal)this.CorrectionSpin.EditValue;
            settings.IsAdditionalLimitLowering = this.AltReverseCheck.Checked;

            settings.TolerantLoweringSign = (TolerantBackChangeType)this.TolerantLoweringLookUp.EditValue;
            settings.TolerantLoweringAbsValue = (int)(decimal)this.DelaySpin.EditValue;


            if (this.AdditionalLimitsExpLoweringEdit.EditValue != null)
            {
                // The lowering parameter is matched with MatchesExpressionParam, not with the
                // predicate used for raising.
                var param = Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, this.CurrGuid)
                    .OfType<DesignerParamExpression>().FirstOrDefault(this.MatchesExpressionParam);
                if (param != null)
                {
                    settings.AdditionalLimitsExpLoweringIsBaseParam = param.paramType;

                    switch (param.paramType)
                    {
                        case ParamType.ReestrParameter:

                            settings.AdditionalLimitsExpLoweringBaseParamField = param.ParamField;
                            break;

                        default:
                            settings.AdditionalLimitsExpLoweringExpressionGuid = param.ParamGuid;
                            break;

                    }
                }
            }

            settings.LimitTypeIndexInMovingLowering = this.LimitTypeMovingLoweringCombo.SelectedIndex;
            // As with raising, a guid is stored only for an index above 2, and only if
            // MatchesRangeExpr finds an entry.
            if (this.LimitTypeMovingLoweringCombo.SelectedIndex > 2)
            {
                var param = this.ExpressionList.FirstOrDefault(this.MatchesRangeExpr);
                if (param != null)
                    settings.LimitTypeExprInMovingLoweringGuid = param.ParamGuid;
            }

            settings.LimitTypeIndexOnParkLowering = this.ExpressionAltCombo.SelectedIndex;
            // A parked index above 1 looks up an expression through MatchesRangeAltExpr.
            if (this.ExpressionAltCombo.SelectedIndex > 1)
            {
                var param = this.ExpressionList.FirstOrDefault(this.MatchesRangeAltExpr);
                if (param != null)
                    settings.LimitTypeExprOnParkLoweringGuid = param.ParamGuid;
            }

            settings.OffLimitInMovingLowering = (int)(decimal)this.OffLimitInMovingLoweringEdit.EditValue;
            settings.OnLimitInMovingLowering = (int)(decimal)this.OnLimitInMovingLoweringEdit.EditValue;
            settings.OffLimitOnParkLowering = (int)(decimal)this.OffLimitOnParkLoweringEdit.EditValue;
            settings.OnLimitOnParkLowering = (int)(decimal)this.OffsetSpin.EditValue;


            // A null spin value throws on unboxing here as well, aborting the whole call.
            settings.TolerantBackChangeTimeLowering = (int)(decimal)this.RaisingSpin.EditValue;
            settings.LoweringContrast = this.AltTolerantCheck.Checked;
            #endregion Роспуск

            // Nothing is validated before returning, so callers receive exactly what the controls
            // held, narrowed as described.
            return settings;
        }


    }
}
