namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	using System.ComponentModel;
	using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DevExpress.XtraEditors;
	using GarraTix;
	using ZennoDor.Modules.DeviceDataHandler;

	public partial class TankUC : BasicItemUC
	{
		public override void RestoreSettings(BasicSettings settings)
		{
			TankVolumePopupContainer.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			TankVolumePopupContainer.setDefaultValue(64);
			ParamMatcher matcher = new ParamMatcher();
			matcher.settings = settings as TankSettings;
			TankSettings tankSettings = matcher.settings;
			if (tankSettings == null)
			{
				return;
			}

			LookUpEditor.EditValue = settings.Operator;
			var designerParamExpression = tankSettings.IsBaseParam == ParamType.BaseParam ? global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTankDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesBaseParamField) : global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTankDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesExpressionGuid);
			if (designerParamExpression != null)
			{
				CurrentParam = designerParamExpression;
			}
			firstValueParam = tankSettings.ValueOrReestrParam1;
			secondValueParam = tankSettings.ValueOrReestrParam2;
			UpdateControlsVisibility();
			UpdateParamDisplay();
			AltSignCheck.Checked = tankSettings.PresentDataAsFuelUp;
			SignCheck.Checked = !tankSettings.PresentDataAsFuelUp;
			RefuelObjectEdit.EditValue = tankSettings.RefuelObject;
			TankVolumePopupContainer.EditValue = tankSettings.TankVolumeVoRP;
			TankVolumePopupContainer.Refresh();
			DetectionTypeLookUp.EditValue = tankSettings.TypeRaising;
			OnTypeLookUpChanged(DetectionTypeLookUp, null);
			CalibrationSpin.EditValue = tankSettings.MinimalRaising.ToString();
			TolerantRaisingLookUp.EditValue = tankSettings.TolerantRasingSign;
			CapacitySpin.EditValue = tankSettings.TolerantRasingAbsValue;
			LoweringSpin.EditValue = tankSettings.TolerantBackChangeTime;
			TolerantCheck.Checked = tankSettings.RasingContrast;
			IsAdditionalLimitRaisingCheck.Checked = tankSettings.IsAdditionalLimitRaising;
			OnAdditionalRaisingChanged(IsAdditionalLimitRaisingCheck, null);
			DesignerParamExpression designerParamExpression2;
			if (tankSettings.AdditionalLimitsExpRaisingIsBaseParam == ParamType.BaseParam)
			{
				designerParamExpression2 = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesRaisingBaseParamField);
			}
			else
			{
				designerParamExpression2 = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesRaisingExpressionGuid);
			}
			if (designerParamExpression2 != null)
			{
				AdditionalLimitsExpRaisingEdit.EditValue = designerParamExpression2.ParamGuid;
			}
			if (tankSettings.LimitTypeIndexInMovingRaising < 3)
			{
				ConsumptionExprEdit.SelectedIndex = tankSettings.LimitTypeIndexInMovingRaising;
			}
			else
			{
				DesignerParamExpression movingRaisingParam = ExpressionList.FirstOrDefault(matcher.MatchesMovingRaisingGuid);
				if (movingRaisingParam != null)
				{
					ConsumptionExprEdit.EditValue = FuelLabels.str_Litres + ResourceStrings.DecryptString("", 58331) + movingRaisingParam.ExpressionTitle;
				}
			}
			UpdateMovingRaisingLimitsEnabled(null, null);
			if (tankSettings.LimitTypeIndexOnParkRaising < 2)
			{
				ConsumptionAltExprEdit.SelectedIndex = tankSettings.LimitTypeIndexOnParkRaising;
			}
			else
			{
				DesignerParamExpression parkRaisingParam = ExpressionList.FirstOrDefault(matcher.MatchesParkRaisingGuid);
				if (parkRaisingParam != null)
				{
					ConsumptionAltExprEdit.EditValue = FuelLabels.str_Litres + ResourceStrings.DecryptString("", 58331) + parkRaisingParam.ExpressionTitle;
				}
			}
			UpdateParkRaisingLimitsEnabled(null, null);
			DepthSpin.EditValue = tankSettings.OffLimitInMovingRaising;
			HeightSpin.EditValue = tankSettings.OnLimitInMovingRaising;
			LengthSpin.EditValue = tankSettings.OffLimitOnParkRaising;
			OnLimitOnParkRaisingEdit.EditValue = tankSettings.OnLimitOnParkRaising;
			DetectionTypeAltLookUp.EditValue = tankSettings.TypeLowering;
			OnTypeLookUpChanged(DetectionTypeAltLookUp, null);
			CorrectionSpin.EditValue = tankSettings.MinimalLowering.ToString();
			TolerantLoweringLookUp.EditValue = tankSettings.TolerantLoweringSign;
			DelaySpin.EditValue = tankSettings.TolerantLoweringAbsValue;
			RaisingSpin.EditValue = tankSettings.TolerantBackChangeTimeLowering;
			AltTolerantCheck.Checked = tankSettings.LoweringContrast;
			AltReverseCheck.Checked = tankSettings.IsAdditionalLimitLowering;
			OnAdditionalLoweringChanged(AltReverseCheck, null);
			DesignerParamExpression designerParamExpression3;
			if (tankSettings.AdditionalLimitsExpLoweringIsBaseParam == ParamType.BaseParam)
			{
				designerParamExpression3 = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesLoweringBaseParamField);
			}
			else
			{
				designerParamExpression3 = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(matcher.MatchesLoweringExpressionGuid);
			}
			if (designerParamExpression3 != null)
			{
				AdditionalLimitsExpLoweringEdit.EditValue = designerParamExpression3.ParamGuid;
			}
			if (tankSettings.LimitTypeIndexInMovingLowering < 3)
			{
				LimitTypeMovingLoweringCombo.SelectedIndex = tankSettings.LimitTypeIndexInMovingLowering;
			}
			else
			{
				DesignerParamExpression movingLoweringParam = ExpressionList.FirstOrDefault(matcher.MatchesMovingLoweringGuid);
				if (movingLoweringParam != null)
				{
					LimitTypeMovingLoweringCombo.EditValue = FuelLabels.str_Litres + ResourceStrings.DecryptString("", 58331) + movingLoweringParam.ExpressionTitle;
				}
			}
			UpdateMovingLoweringLimitsEnabled(null, null);
			if (tankSettings.LimitTypeIndexOnParkLowering < 2)
			{
				ExpressionAltCombo.SelectedIndex = tankSettings.LimitTypeIndexOnParkLowering;
			}
			else
			{
				DesignerParamExpression parkLoweringParam = ExpressionList.FirstOrDefault(matcher.MatchesParkLoweringGuid);
				if (parkLoweringParam != null)
				{
					ExpressionAltCombo.EditValue = FuelLabels.str_Litres + ResourceStrings.DecryptString("", 58331) + parkLoweringParam.ExpressionTitle;
				}
			}
			UpdateParkLoweringLimitsEnabled(null, null);
			OffLimitInMovingLoweringEdit.EditValue = tankSettings.OffLimitInMovingLowering;
			OnLimitInMovingLoweringEdit.EditValue = tankSettings.OnLimitInMovingLowering;
			OffLimitOnParkLoweringEdit.EditValue = tankSettings.OffLimitOnParkLowering;
			OffsetSpin.EditValue = tankSettings.OnLimitOnParkLowering;
		}
		public override int GetHeight()
		{
			int result = 102;
			if (CurrentParam != null)
			{
				if (!CurrentParam.GroupType.HasFlag(AGInfoGroupType.ParamCalculated))
				{
					result += 2 + LoweringGroup.Height + RaisingGroup.Height;
				}
				else if (CurrentParam.ParamField == "RefuelRaising")
				{
					result += 24;
				}
			}
			return result;
		}
		private void OnAdditionalLoweringChanged(object sender, EventArgs e)
		{
			AdditionalLimitsExpLoweringEdit.Enabled = AltReverseCheck.Checked;
			var isChecked = AltReverseCheck.Checked;
			ThresholdLabel.Visible = isChecked;
			TimeoutLabel.Visible = isChecked;
			isChecked = AltReverseCheck.Checked;
			OffsetSpin.Visible = isChecked;
			OnLimitInMovingLoweringEdit.Visible = isChecked;
		}
		private void OnAdditionalRaisingChanged(object sender, EventArgs e)
		{
			AdditionalLimitsExpRaisingEdit.Enabled = IsAdditionalLimitRaisingCheck.Checked;
			var isChecked = IsAdditionalLimitRaisingCheck.Checked;
			LevelLabel.Visible = isChecked;
			VolumeLabel.Visible = isChecked;
			isChecked = IsAdditionalLimitRaisingCheck.Checked;
			OnLimitOnParkRaisingEdit.Visible = isChecked;
			HeightSpin.Visible = isChecked;
		}
		private void UpdateMovingRaisingLimitsEnabled(object sender, EventArgs e)
		{
			DepthSpin.Enabled = (HeightSpin.Enabled = (ConsumptionExprEdit.SelectedIndex != 0));
		}
		private void UpdateParkRaisingLimitsEnabled(object sender, EventArgs e)
		{
			LengthSpin.Enabled = (OnLimitOnParkRaisingEdit.Enabled = (ConsumptionAltExprEdit.SelectedIndex != 0));
		}
		private void UpdateMovingLoweringLimitsEnabled(object sender, EventArgs e)
		{
			OffLimitInMovingLoweringEdit.Enabled = (OnLimitInMovingLoweringEdit.Enabled = (LimitTypeMovingLoweringCombo.SelectedIndex != 0));
		}
		private void UpdateParkLoweringLimitsEnabled(object sender, EventArgs e)
		{
			OffLimitOnParkLoweringEdit.Enabled = (OffsetSpin.Enabled = (ExpressionAltCombo.SelectedIndex != 0));
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
