/*
 * Edits the settings of a tank-type parameter in the designer wizard. The constructor fills the
 * lookups and limit-type combos from the parameter list, and the host calls `RestoreSettings` to
 * load a stored `TankSettings` into the controls and `GetSettings` to read them back into a new
 * one. `SetPanelsVisibility` runs when the base parameter changes and after a restore. It switches
 * between a refuel layout (accounting mode, refuel object) and a tank layout (volume plus raising
 * and lowering groups), then resizes the host from `GetHeight`. The limit-type combos and the
 * stored indexes share one item order, so constructor, save and restore must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using GarraTix;
using GarraTix.UI;

using ZennoDor.Modules.DeviceDataHandler;


namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public partial class TankUC : BasicItemUC
	{
		/// <summary>
		/// Host scroll control. `SetPanelsVisibility` sets its height from `GetHeight` plus 3
		/// whenever the layout changes.
		/// </summary>
		private readonly XtraScrollableControl ParentUC;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Expressions of the `Constants` group. Their titles make up the tail of both combo lists,
		/// and they map a selected text back to a guid and a stored guid back to a text.
		/// </summary>
		private readonly List<DesignerParamExpression> ParamExpressions = new List<DesignerParamExpression>();
		/// <summary>
		/// Items for the two moving combos: 0 None, 1 litres per hour, 2 litres per 100 km, then
		/// one entry per constant expression from index 3. That layout is why moving indexes above
		/// 2 are saved and restored through a guid.
		/// </summary>
		private readonly List<string> paramZnachList = new List<string>();
		/// <summary>
		/// Items for the two park combos: the moving list without the per-100 km entry. Expressions
		/// therefore start at index 2, and park indexes above 1 go through a guid.
		/// </summary>
		private readonly List<string> paramExpAndZnachList = new List<string>();

		/// <summary>
		/// Detection types offered. One array serves both the raising and the lowering lookup.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] detectionTypeLookUpEditItems = new[]
		{
			new LookUpEditItem(ChangesDetectionType.Discret, Resources.strAbsolutDiscret),
			new LookUpEditItem(ChangesDetectionType.Impulses, Resources.strImpulses),
			new LookUpEditItem(ChangesDetectionType.Movings, Resources.strMovings)
		};

		/// <summary>
		/// Sign choices for the raising tolerance lookup; the constructor selects `SpadLevel`
		/// first.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems = new[]
		{
			new LookUpEditItem(TolerantBackChangeType.SpadLevel, Resources.strSpadLevel),
			new LookUpEditItem(TolerantBackChangeType.BorderLevel, Resources.strBorderLevel)
		};

		/// <summary>
		/// Sign choices for the lowering tolerance lookup, with the same two entries as the raising
		/// array.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems =
			new[]
			{	
				new LookUpEditItem(TolerantBackChangeType.SpadLevel, Resources.strSpadLevel),
				new LookUpEditItem(TolerantBackChangeType.BorderLevel, Resources.strBorderLevel)
			};

		/// <summary>
		/// Refuel targets, shown only for refuel parameters whose field is "HisoptParams".
		/// </summary>
		[Translatable]
		public LookUpEditItem[] refuelObjectLookUpEditItems = new[]
		{
			new LookUpEditItem(RefuelObjectType.Tank, Resources.strTank),
			new LookUpEditItem(RefuelObjectType.Consumer, Resources.strConsumer)
		};

		/// <summary>
		/// Builds the controls only. No data sources or combo items are set, so the lookups and
		/// combos stay empty.
		/// </summary>
		public TankUC()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Order matters here: controls must exist before data is bound, and the combo lists must
		/// be complete before they are copied into the combos.
		/// </summary>
		public TankUC(XtraScrollableControl ParentUC, GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList,
					  DesignerParamExpression _currParam)
			: base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			ParamExpressions = new List<DesignerParamExpression>();
			paramZnachList = new List<string>();
			paramExpAndZnachList = new List<string>();
			InitializeComponent();
			this.ParentUC = ParentUC;
			// Only constant-group expressions take part; other parameter kinds never appear in the
			// limit-type combos.
			ParamExpressions.AddRange(ParamsList.GetExpressionListByType(ParamGroupType.Constants));
			paramZnachList.Add(UiStrings.str_None);
			paramZnachList.Add(UiStrings.str_LitresPerHour);
			paramZnachList.Add(UiStrings.str_LitresPer100km);
			foreach (var param in ParamExpressions)
			{
				// Each entry is the litres text, a literal unit suffix and the expression title.
				// `GetSettings` and `RestoreSettings` rebuild this exact string to match entries,
				// so the three places must stay identical.
				paramZnachList.Add(UiStrings.str_Litres + @" кг/" + param.ExpressionTitle);
			}

			// Filters by string equality, which drops the per-100 km entry and shifts every
			// expression entry one place left. With two constants A and B, the moving list has 5
			// items (A at 3) and the park list 4 (A at 2).
			paramExpAndZnachList = paramZnachList.Where(e => e != UiStrings.str_LitresPer100km).ToList();

			// Main parameter picker. `RestoreSettings` searches the same `GetTankDS` source to
			// re-find a stored parameter.
			paramTreeList.DataSource = Extenders.GetTankDS(ParamsList, baseShellProvider, CurrentParam);
			// The parameter popup closes on lost focus or on a click outside it.
			ContainerEditParam.Properties.CloseOnLostFocus = true;
			ContainerEditParam.Properties.CloseOnOuterMouseClick = true;
			// The base panels are hidden; this control uses only its own layout.
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);

			raisingTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
			// One drop-down row per item shows every choice without a scrollbar.
			raisingTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			// Runs the detection-type handler with the lookup as sender, so dependent controls
			// start in step with the current (still unset) value.
			OnDetectionTypeChanged(raisingTypeLookUp, null);
			loweringTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
			loweringTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			OnDetectionTypeChanged(loweringTypeLookUp, null);

			// Each lookup gets its own query result; `OfType` keeps only `DesignerParamExpression`
			// items from the untyped source.
			raisingAdditionalLimitLookUp.Properties.DataSource = ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>();
			loweringAdditionalLimitLookUp.Properties.DataSource = ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>();

			raisingSignLookUp.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
			raisingSignLookUp.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
			// A sign is preselected because `GetSettings` casts `EditValue` directly to
			// `TolerantBackChangeType` with no null check.
			raisingSignLookUp.EditValue = TolerantBackChangeType.SpadLevel;
			loweringSignLookUp.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
			loweringSignLookUp.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
			loweringSignLookUp.EditValue = TolerantBackChangeType.SpadLevel;

			refuelObjectLookUp.Properties.DataSource = refuelObjectLookUpEditItems;
			refuelObjectLookUp.Properties.DropDownRows = refuelObjectLookUpEditItems.Length;
			// Tank is the default refuel target; `GetSettings` keeps the settings default if the
			// lookup holds no `RefuelObjectType`.
			refuelObjectLookUp.EditValue = RefuelObjectType.Tank;

			raisingMovingLimitTypeCombo.Properties.Items.AddRange(paramZnachList);
			// Index 0 (None) leaves the paired on/off spins disabled through the
			// `SelectedIndexChanged` handlers.
			raisingMovingLimitTypeCombo.SelectedIndex = 0;
			raisingParkLimitTypeCombo.Properties.Items.AddRange(paramExpAndZnachList);
			raisingParkLimitTypeCombo.SelectedIndex = 0;
			loweringMovingLimitTypeCombo.Properties.Items.AddRange(paramZnachList);
			loweringMovingLimitTypeCombo.SelectedIndex = 0;
			loweringParkLimitTypeCombo.Properties.Items.AddRange(paramExpAndZnachList);
			loweringParkLimitTypeCombo.SelectedIndex = 0;

			// Later base-parameter selections re-run the layout switch and resize the host.
			OnSelectBaseParam += SetPanelsVisibility;
		}

		/// <summary>
		/// On `Load`, raising starts as Impulses and lowering as Discret.
		/// </summary>
		private void ContainerEditParam_Load(object sender, EventArgs e)
		{
			raisingTypeLookUp.EditValue = ChangesDetectionType.Impulses;
			loweringTypeLookUp.EditValue = ChangesDetectionType.Discret;
		}
		/// <summary>
		/// Three layouts follow: no current expression hides everything shown here; a `Refuels`
		/// expression shows the accounting-mode pair; any other expression shows the tank volume
		/// and the raising/lowering settings.
		/// </summary>
		private void SetPanelsVisibility()
		{
			// Layout is suspended around the visibility changes and resumed at the end.
			settingsScrollable.SuspendLayout();

			// A refuel (autotank) parameter is one whose group flags include `Refuels`.
			var currSType = CurrentParamExpression != null && CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.Refuels);

			// The refuel-object selector applies only to the "HisoptParams" field within refuel
			// parameters.
			var refuelPanelVisibility = currSType && CurrentParamExpression.ParamField == "HisoptParams";

			var valueOrRestrParamVisibility = CurrentParamExpression != null && !currSType;

			// The operator and accounting-mode labels share one position, and their visibility
			// conditions exclude each other.
			operatorLabel.Visible = tankVolumeContainer.Visible = settingsScrollable.Visible = valueOrRestrParamVisibility;

			consumptionCheck.Visible = fuelUpCheck.Visible = accountingModeLabel.Visible = currSType;
			refuelObjectLabel.Visible = refuelObjectLookUp.Visible = refuelPanelVisibility;
			// `GetHeight` reads the same conditions, so the host height matches the layout set
			// just above.
			ParentUC.Height = GetHeight() + 3;
			settingsScrollable.ResumeLayout();
		}

		/// <summary>
		/// Base height 102. A non-refuel expression adds 2 plus both group heights: with the
		/// designer heights 270 and 269 that gives 643. A refuel "HisoptParams" expression adds 24
		/// (126 in all) for the refuel-object row. Other refuel expressions, or no expression, stay
		/// at 102.
		/// </summary>
		public override int GetHeight()
		{
			var height = 102;
			if (CurrentParamExpression != null)
			{
				if (!CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.Refuels))
					height += 2 + raisingGroup.Height + loweringGroup.Height;
				else if (CurrentParamExpression.ParamField == "HisoptParams")
					height += 24;
			}

			return height;
		}

	
		/// <summary>
		/// Reads every control into a new `TankSettings`. Raising and lowering values are always
		/// written, even when their panels are hidden.
		/// </summary>
		public override BasicSettings GetSettings()
		{
			var settings = new TankSettings();
			if (CurrentParamExpression != null)
			{
				// `IsBaseParam` stores the parameter kind. A base parameter is identified by its
				// field name, any other by its expression guid; `RestoreSettings` matches by the
				// same pair.
				settings.IsBaseParam = CurrentParamExpression.paramType;
				if (CurrentParamExpression.paramType == ParamType.Base)
					settings.BaseParamField = CurrentParamExpression.ParamField;
				else
					settings.ExpressionGuid = CurrentParamExpression.ParamGuid;
			}

			settings.ValueOrReestrParam1 = firstValueParam;
			settings.ValueOrReestrParam2 = secondValueParam;

			// The volume editor value is cast directly, so it must hold a `ValueOrReestrParam`.
			settings.TankVolumeVoRP = (ValueOrReestrParam)tankVolumeContainer.EditValue;

            if (CurrentParamExpression != null)
                settings.IsAutocistern = CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.Refuels);


            settings.PresentDataAsFuelUp = fuelUpCheck.Checked;
			// Only assigned when the lookup holds a `RefuelObjectType`; otherwise the
			// `TankSettings` default stays.
			if (refuelObjectLookUp.EditValue is RefuelObjectType refuelObject)
				settings.RefuelObject = refuelObject;

			// Falls back to Discret when the lookup has no detection type selected.
			settings.TypeRaising = raisingTypeLookUp.EditValue is ChangesDetectionType
				? (ChangesDetectionType)raisingTypeLookUp.EditValue
				: ChangesDetectionType.Discret;

			{
				// The spin `EditValue` is unboxed as `decimal`, then converted to `double` or
				// `int`.
				settings.MinimalRaising = (double)(decimal)minimalRaisingSpin.EditValue;
				settings.TolerantRasingAbsValue = (int)(decimal)raisingAbsValueSpin.EditValue;
				settings.TolerantRasingSign = (TolerantBackChangeType)raisingSignLookUp.EditValue;
				settings.TolerantBackChangeTime = (int)(decimal)raisingBackChangeTimeSpin.EditValue;
				settings.RasingContrast = raisingContrastCheck.Checked;
				settings.IsAdditionalLimitRaising = raisingAdditionalLimitCheck.Checked;

				// A null lookup value yields no parameter. Otherwise the levels source is queried
				// again and scanned for the selected guid, and an unmatched guid also yields null.
				DesignerParamExpression currentAditionalParam = raisingAdditionalLimitLookUp.EditValue switch
				{
					null => null,
					_ => ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(g => g.ParamGuid == (Guid)raisingAdditionalLimitLookUp.EditValue),
				};
				// Without a match, the additional-limit reference fields keep their defaults.
				if (currentAditionalParam != null)
				{
					settings.AdditionalLimitsExpRaisingIsBaseParam = currentAditionalParam.paramType;
					if (currentAditionalParam.paramType == ParamType.Base)
						settings.AdditionalLimitsExpRaisingBaseParamField = currentAditionalParam.ParamField;
					else
						settings.AdditionalLimitsExpRaisingExpressionGuid = currentAditionalParam.ParamGuid;
				}
			}

			// The index is saved whatever it is; a guid is saved as well only for expression
			// entries.
			settings.LimitTypeIndexInMovingRaising = raisingMovingLimitTypeCombo.SelectedIndex;

			// Above 2 means an expression entry in the moving list (see `paramZnachList`).
			if (raisingMovingLimitTypeCombo.SelectedIndex > 2)
			{
				// Matches by rebuilding each expression's display text; if none matches, no guid
				// is saved and the stored index alone remains.
				DesignerParamExpression curparam =
					ParamExpressions.FirstOrDefault(
						f => raisingMovingLimitTypeCombo.EditValue != null && UiStrings.str_Litres + @" кг/" + f.ExpressionTitle == (string)raisingMovingLimitTypeCombo.EditValue);
				if (curparam != null)
					settings.LimitTypeExprInMovingRaisingGuid = curparam.ParamGuid;
			}

			
			settings.LimitTypeIndexOnParkRaising = raisingParkLimitTypeCombo.SelectedIndex;
			// Park lists lack the per-100 km entry, so expressions start at index 2 here.
			if (raisingParkLimitTypeCombo.SelectedIndex > 1)
			{
				DesignerParamExpression curparam =
					ParamExpressions.FirstOrDefault(
						f => raisingParkLimitTypeCombo.EditValue != null && UiStrings.str_Litres + @" кг/" + f.ExpressionTitle == (string)raisingParkLimitTypeCombo.EditValue);
				if (curparam != null)
					settings.LimitTypeExprOnParkRaisingGuid = curparam.ParamGuid;
			}

			// The on/off values are saved even when the spins are disabled by a None selection.
			settings.OffLimitInMovingRaising = (int)(decimal)raisingOffMovingSpin.EditValue;
			settings.OnLimitInMovingRaising = (int)(decimal)raisingOnMovingSpin.EditValue;
			settings.OffLimitOnParkRaising = (int)(decimal)raisingOffParkSpin.EditValue;
			settings.OnLimitOnParkRaising = (int)(decimal)raisingOnParkSpin.EditValue;
			// The lowering block mirrors raising, field for field.
			settings.TypeLowering = loweringTypeLookUp.EditValue is ChangesDetectionType
				? (ChangesDetectionType)loweringTypeLookUp.EditValue
				: ChangesDetectionType.Discret;
			settings.MinimalLowering = (double)(decimal)minimalLoweringSpin.EditValue;
			settings.TolerantLoweringAbsValue = (int)(decimal)loweringAbsValueSpin.EditValue;
			settings.TolerantLoweringSign = (TolerantBackChangeType)loweringSignLookUp.EditValue;
			settings.TolerantBackChangeTimeLowering = (int)(decimal)loweringBackChangeTimeSpin.EditValue;
			settings.LoweringContrast = loweringContrastCheck.Checked;
			settings.IsAdditionalLimitLowering = loweringAdditionalLimitCheck.Checked;
			{
				// Same lookup-to-expression resolution as for raising, against the lowering
				// lookup.
				DesignerParamExpression currentAditionalParam = loweringAdditionalLimitLookUp.EditValue switch
				{
					null => null,
					_ => ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(g => g.ParamGuid == (Guid)loweringAdditionalLimitLookUp.EditValue),
				};
				if (currentAditionalParam != null)
				{
					settings.AdditionalLimitsExpLoweringIsBaseParam = currentAditionalParam.paramType;
					if (currentAditionalParam.paramType == ParamType.Base)
						settings.AdditionalLimitsExpLoweringBaseParamField = currentAditionalParam.ParamField;
					else
						settings.AdditionalLimitsExpLoweringExpressionGuid = currentAditionalParam.ParamGuid;
				}

			}

			settings.LimitTypeIndexInMovingLowering = loweringMovingLimitTypeCombo.SelectedIndex;
			// Expression entries begin at index 3 in the moving list.
			if (loweringMovingLimitTypeCombo.SelectedIndex > 2)
			{
				DesignerParamExpression curparam =
					ParamExpressions.FirstOrDefault(
						f => loweringMovingLimitTypeCombo.EditValue != null && UiStrings.str_Litres + @" кг/" + f.ExpressionTitle == (string)loweringMovingLimitTypeCombo.EditValue);
				if (curparam != null)
					settings.LimitTypeExprInMovingLoweringGuid = curparam.ParamGuid;
			}
			settings.LimitTypeIndexOnParkLowering = loweringParkLimitTypeCombo.SelectedIndex;
			// Expression entries begin at index 2 in the park list.
			if (loweringParkLimitTypeCombo.SelectedIndex > 1)
			{
				DesignerParamExpression curparam =
					ParamExpressions.FirstOrDefault(
						f => loweringParkLimitTypeCombo.EditValue != null && UiStrings.str_Litres + @" кг/" + f.ExpressionTitle == (string)loweringParkLimitTypeCombo.EditValue);
				if (curparam != null)
					settings.LimitTypeExprOnParkLoweringGuid = curparam.ParamGuid;
			}

			settings.OffLimitInMovingLowering = (int)(decimal)loweringOffMovingSpin.EditValue;
			settings.OnLimitInMovingLowering = (int)(decimal)loweringOnMovingSpin.EditValue;
			settings.OffLimitOnParkLowering = (int)(decimal)loweringOffParkSpin.EditValue;
			settings.OnLimitOnParkLowering = (int)(decimal)loweringOnParkSpin.EditValue;

			return settings;
		}
		/// <summary>
		/// Loads stored values back into the controls. The order counts: the main parameter and
		/// layout are set first, each combo before its spins, and the handlers are run directly
		/// after each assignment so enabled and visible states follow the restored values.
		/// </summary>
		public override void RestoreSettings(BasicSettings settings)
		{
			// The volume editor is configured before the type check, so it has a default of 64
			// even when `settings` is not a `TankSettings`.
			tankVolumeContainer.setAGParams(baseShellProvider, CurrGuid, PropType.BuiltinValue, false);
			tankVolumeContainer.setDefaultValue(64);
			if (!(settings is TankSettings s)) return;
			OperatorLookUp.EditValue = settings.Operator;

			// Finds the stored parameter in the same source as the main picker, by field name for
			// base parameters or by guid otherwise.
			var oParam = s.IsBaseParam == ParamType.Base
				? ((System.Collections.IEnumerable)Extenders.GetTankDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == s.BaseParamField)
				: ((System.Collections.IEnumerable)Extenders.GetTankDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == s.ExpressionGuid);
			// If nothing matches, the current expression is left as it was.
			if (oParam != null)
			{
				CurrentParamExpression = oParam;
			}

			firstValueParam = s.ValueOrReestrParam1;
			secondValueParam = s.ValueOrReestrParam2;
			// Visibility is recomputed only after the expression is restored, so the layout
			// matches the loaded parameter.
			SetPanelsVisibility();
			this.UpdateEditorValue();
			// Both boxes of the radio pair (shared `RadioGroupIndex`) are set from one flag, so
			// exactly one ends up checked.
			fuelUpCheck.Checked = s.PresentDataAsFuelUp;
			consumptionCheck.Checked = !s.PresentDataAsFuelUp;
			refuelObjectLookUp.EditValue = s.RefuelObject;
			tankVolumeContainer.EditValue = s.TankVolumeVoRP;
			tankVolumeContainer.Refresh();

			raisingTypeLookUp.EditValue = s.TypeRaising;
			// Calls the handler directly instead of relying on the change event.
			OnDetectionTypeChanged(raisingTypeLookUp, null);
			minimalRaisingSpin.EditValue = s.MinimalRaising.ToString();
			raisingSignLookUp.EditValue = s.TolerantRasingSign;
			raisingAbsValueSpin.EditValue = s.TolerantRasingAbsValue;
			raisingBackChangeTimeSpin.EditValue = s.TolerantBackChangeTime;
			raisingContrastCheck.Checked = s.RasingContrast;
			raisingAdditionalLimitCheck.Checked = s.IsAdditionalLimitRaising;
			// Runs the check's handler directly so state that depends on the restored flag follows
			// it.
			OnRaisingAdditionalLimitChanged(raisingAdditionalLimitCheck, null);

			// One query serves both match branches below.
			var rexprOLC = ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>();
			var rlimitOffb = s.AdditionalLimitsExpRaisingIsBaseParam == ParamType.Base
				? rexprOLC.FirstOrDefault(e => e.ParamField == s.AdditionalLimitsExpRaisingBaseParamField)
				: rexprOLC.FirstOrDefault(e => e.ParamGuid == s.AdditionalLimitsExpRaisingExpressionGuid);
			// An unmatched stored reference leaves the lookup's previous value in place.
			if (rlimitOffb != null)
			{
				raisingAdditionalLimitLookUp.EditValue = rlimitOffb.ParamGuid;
			}

			// Indexes 0–2 are fixed entries and are restored by position. Higher ones are found by
			// guid and selected by display text, because expression positions depend on the
			// current constant list.
			if (s.LimitTypeIndexInMovingRaising < 3)
			{
				raisingMovingLimitTypeCombo.SelectedIndex = s.LimitTypeIndexInMovingRaising;
			}
			else
			{
				var ex = ParamExpressions.FirstOrDefault(e => e.ParamGuid == s.LimitTypeExprInMovingRaisingGuid);
				// If the expression no longer exists, the combo keeps its previous selection (None
				// after construction).
				if (ex != null)
				{
					raisingMovingLimitTypeCombo.EditValue = UiStrings.str_Litres + @" кг/" + ex.ExpressionTitle
						;
				}
			}
			// Run directly, so the spins' enabled state follows the restored selection even when
			// the index did not change.
			OnRaisingMovingLimitTypeChanged(null, null);
			// Fixed park entries occupy indexes 0 and 1 only.
			if (s.LimitTypeIndexOnParkRaising < 2)
			{
				raisingParkLimitTypeCombo.SelectedIndex = s.LimitTypeIndexOnParkRaising;
			}
			else
			{
				var ex = ParamExpressions.FirstOrDefault(e => e.ParamGuid == s.LimitTypeExprOnParkRaisingGuid);
				if (ex != null)
				{
					raisingParkLimitTypeCombo.EditValue = UiStrings.str_Litres + @" кг/" + ex.ExpressionTitle
						;
				}
			}
			OnRaisingParkLimitTypeChanged(null, null);

			// Spin values are restored after the combos; a None selection leaves them disabled but
			// filled.
			raisingOffMovingSpin.EditValue = s.OffLimitInMovingRaising;
			raisingOnMovingSpin.EditValue = s.OnLimitInMovingRaising;
			raisingOffParkSpin.EditValue = s.OffLimitOnParkRaising;
			raisingOnParkSpin.EditValue = s.OnLimitOnParkRaising;

			// The lowering block mirrors raising, with the same ordering and handler calls.
			loweringTypeLookUp.EditValue = s.TypeLowering;
			OnDetectionTypeChanged(loweringTypeLookUp, null);
			minimalLoweringSpin.EditValue = s.MinimalLowering.ToString();
			loweringSignLookUp.EditValue = s.TolerantLoweringSign;
			loweringAbsValueSpin.EditValue = s.TolerantLoweringAbsValue;
			loweringBackChangeTimeSpin.EditValue = s.TolerantBackChangeTimeLowering;
			loweringContrastCheck.Checked = s.LoweringContrast;
			loweringAdditionalLimitCheck.Checked = s.IsAdditionalLimitLowering;
			OnLoweringAdditionalLimitChanged(loweringAdditionalLimitCheck, null);

			// The ternary evaluates only the branch chosen by the stored parameter kind.
			var rexprLLb = s.AdditionalLimitsExpLoweringIsBaseParam == ParamType.Base
				? ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == s.AdditionalLimitsExpLoweringBaseParamField)
				: ((System.Collections.IEnumerable)Extenders.GetLevelsFiltrationDS(DesignerParams, baseShellProvider, CurrentParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == s.AdditionalLimitsExpLoweringExpressionGuid);
			if (rexprLLb != null)
			{
				loweringAdditionalLimitLookUp.EditValue = rexprLLb.ParamGuid;
			}

			// Moving-list rule as for raising: fixed entries below 3, expressions by guid.
			if (s.LimitTypeIndexInMovingLowering < 3)
			{
				loweringMovingLimitTypeCombo.SelectedIndex = s.LimitTypeIndexInMovingLowering;
			}
			else
			{
				var ex = ParamExpressions.FirstOrDefault(e => e.ParamGuid == s.LimitTypeExprInMovingLoweringGuid);
				if (ex != null)
				{
					loweringMovingLimitTypeCombo.EditValue = UiStrings.str_Litres + @" кг/" + ex.ExpressionTitle
						;
				}
			}
			OnLoweringMovingLimitTypeChanged(null, null);
			// Park-list rule: fixed entries below 2, expressions by guid.
			if (s.LimitTypeIndexOnParkLowering < 2)
			{
				loweringParkLimitTypeCombo.SelectedIndex = s.LimitTypeIndexOnParkLowering;
			}
			else
			{
				var ex = ParamExpressions.FirstOrDefault(e => e.ParamGuid == s.LimitTypeExprOnParkLoweringGuid);
				if (ex != null)
				{
					loweringParkLimitTypeCombo.EditValue = UiStrings.str_Litres + @" кг/" + ex.ExpressionTitle
						;
				}
			}
			OnLoweringParkLimitTypeChanged(null, null);

			loweringOffMovingSpin.EditValue = s.OffLimitInMovingLowering;
			loweringOnMovingSpin.EditValue = s.OnLimitInMovingLowering;
			loweringOffParkSpin.EditValue = s.OffLimitOnParkLowering;
			loweringOnParkSpin.EditValue = s.OnLimitOnParkLowering;
		}

		/// <summary>
		/// The on/off spins are usable only when a limit type other than None (index 0) is
		/// selected; for example index 1 enables both.
		/// </summary>
		private void OnRaisingMovingLimitTypeChanged(object sender, EventArgs e)
		{
			raisingOffMovingSpin.Enabled = raisingOnMovingSpin.Enabled = raisingMovingLimitTypeCombo.SelectedIndex != 0;
		}

		private void OnRaisingParkLimitTypeChanged(object sender, EventArgs e)
		{
			raisingOffParkSpin.Enabled = raisingOnParkSpin.Enabled = raisingParkLimitTypeCombo.SelectedIndex != 0;
		}

		private void OnLoweringMovingLimitTypeChanged(object sender, EventArgs e)
		{
			loweringOffMovingSpin.Enabled = loweringOnMovingSpin.Enabled = loweringMovingLimitTypeCombo.SelectedIndex != 0;
		}

		private void OnLoweringParkLimitTypeChanged(object sender, EventArgs e)
		{
			loweringOffParkSpin.Enabled = loweringOnParkSpin.Enabled = loweringParkLimitTypeCombo.SelectedIndex != 0;
		}

		/// <summary>
		/// The designer component container is released when managed resources are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelRaisingLimits = new DevExpress.XtraEditors.PanelControl();
			this.raisingAdditionalLimitLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.raisingAdditionalLimitCheck = new DevExpress.XtraEditors.CheckEdit();
			this.raisingOnParkSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingOnMovingSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingOffParkSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingOffMovingSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingOutLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingAndLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingOffLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingOnLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingLimitHeaderLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingMovingLimitTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.raisingParkLimitTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelRaisingTolerance = new DevExpress.XtraEditors.PanelControl();
			this.raisingBackChangeTimeSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingDelayLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingSignLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingSignLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.raisingContrastCheck = new DevExpress.XtraEditors.CheckEdit();
			this.raisingAbsValueSpin = new DevExpress.XtraEditors.SpinEdit();
			this.raisingComparisonLabel = new DevExpress.XtraEditors.LabelControl();
			this.panelRaisingType = new DevExpress.XtraEditors.PanelControl();
			this.minimalRaisingHintLabel = new DevExpress.XtraEditors.LabelControl();
			this.raisingTypeLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.minimalRaisingSpin = new DevExpress.XtraEditors.SpinEdit();
			this.minimalRaisingLabel = new DevExpress.XtraEditors.LabelControl();
			this.panelLoweringLimits = new DevExpress.XtraEditors.PanelControl();
			this.loweringAdditionalLimitLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.loweringAdditionalLimitCheck = new DevExpress.XtraEditors.CheckEdit();
			this.loweringOnParkSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringOnMovingSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringOffParkSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringOffMovingSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringOutLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringAndLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringOffLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringOnLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringLimitHeaderLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringMovingLimitTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.loweringParkLimitTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelLoweringTolerance = new DevExpress.XtraEditors.PanelControl();
			this.loweringBackChangeTimeSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringDelayLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringSignLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.loweringSignLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringContrastCheck = new DevExpress.XtraEditors.CheckEdit();
			this.loweringAbsValueSpin = new DevExpress.XtraEditors.SpinEdit();
			this.loweringComparisonLabel = new DevExpress.XtraEditors.LabelControl();
			this.panelLoweringType = new DevExpress.XtraEditors.PanelControl();
			this.minimalLoweringHintLabel = new DevExpress.XtraEditors.LabelControl();
			this.loweringTypeLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.minimalLoweringLabel = new DevExpress.XtraEditors.LabelControl();
			this.minimalLoweringSpin = new DevExpress.XtraEditors.SpinEdit();
			this.formulaLabel = new DevExpress.XtraEditors.LabelControl();
			this.operatorLabel = new DevExpress.XtraEditors.LabelControl();
			this.fuelUpCheck = new DevExpress.XtraEditors.CheckEdit();
			this.consumptionCheck = new DevExpress.XtraEditors.CheckEdit();
			this.accountingModeLabel = new DevExpress.XtraEditors.LabelControl();
			this.tankVolumeContainer = new ValueOrReestrPopupContainer();
			this.loweringGroup = new DevExpress.XtraEditors.GroupControl();
			this.raisingGroup = new DevExpress.XtraEditors.GroupControl();
			this.settingsScrollable = new DevExpress.XtraEditors.XtraScrollableControl();
			this.refuelObjectLabel = new DevExpress.XtraEditors.LabelControl();
			this.refuelObjectLookUp = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingLimits)).BeginInit();
			this.panelRaisingLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.raisingAdditionalLimitLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingAdditionalLimitCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOnParkSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOnMovingSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOffParkSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOffMovingSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingMovingLimitTypeCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingParkLimitTypeCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingTolerance)).BeginInit();
			this.panelRaisingTolerance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.raisingBackChangeTimeSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingSignLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingContrastCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingAbsValueSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingType)).BeginInit();
			this.panelRaisingType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.raisingTypeLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minimalRaisingSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringLimits)).BeginInit();
			this.panelLoweringLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.loweringAdditionalLimitLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringAdditionalLimitCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOnParkSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOnMovingSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOffParkSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOffMovingSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringMovingLimitTypeCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringParkLimitTypeCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringTolerance)).BeginInit();
			this.panelLoweringTolerance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.loweringBackChangeTimeSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringSignLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringContrastCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringAbsValueSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringType)).BeginInit();
			this.panelLoweringType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.loweringTypeLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minimalLoweringSpin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fuelUpCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consumptionCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tankVolumeContainer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringGroup)).BeginInit();
			this.loweringGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.raisingGroup)).BeginInit();
			this.raisingGroup.SuspendLayout();
			this.settingsScrollable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.refuelObjectLookUp.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.panelLeft.Size = new System.Drawing.Size(107, 674);
			this.panelLeft.Visible = false;
			// 
			// panelBaseParam
			// 
			this.panelBaseParam.Controls.Add(this.settingsScrollable);
			this.panelBaseParam.Controls.Add(this.tankVolumeContainer);
			this.panelBaseParam.Controls.Add(this.fuelUpCheck);
			this.panelBaseParam.Controls.Add(this.operatorLabel);
			this.panelBaseParam.Controls.Add(this.formulaLabel);
			this.panelBaseParam.Controls.Add(this.accountingModeLabel);
			this.panelBaseParam.Controls.Add(this.refuelObjectLabel);
			this.panelBaseParam.Controls.Add(this.refuelObjectLookUp);
			this.panelBaseParam.Controls.Add(this.consumptionCheck);
			this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBaseParam.Location = new System.Drawing.Point(107, 0);
			this.panelBaseParam.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.panelBaseParam.Size = new System.Drawing.Size(761, 674);
			this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.consumptionCheck, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.refuelObjectLookUp, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.refuelObjectLabel, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.accountingModeLabel, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.formulaLabel, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.operatorLabel, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.fuelUpCheck, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.tankVolumeContainer, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.settingsScrollable, 0);
			// 
			// panelMain
			// 
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMain.Location = new System.Drawing.Point(844, 0);
			this.panelMain.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.panelMain.Size = new System.Drawing.Size(24, 674);
			this.panelMain.Visible = false;
			// 
			// ContainerEditParam
			// 
			this.ContainerEditParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.ContainerEditParam.Location = new System.Drawing.Point(7, 35);
			this.ContainerEditParam.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.ContainerEditParam.Size = new System.Drawing.Size(411, 20);
			// 
			// lblDataSource
			// 
			this.lblDataSource.Visible = false;
			// 
			// panelRaisingLimits
			// 
			this.panelRaisingLimits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelRaisingLimits.Controls.Add(this.raisingAdditionalLimitLookUp);
			this.panelRaisingLimits.Controls.Add(this.raisingAdditionalLimitCheck);
			this.panelRaisingLimits.Controls.Add(this.raisingOnParkSpin);
			this.panelRaisingLimits.Controls.Add(this.raisingOnMovingSpin);
			this.panelRaisingLimits.Controls.Add(this.raisingOffParkSpin);
			this.panelRaisingLimits.Controls.Add(this.raisingOffMovingSpin);
			this.panelRaisingLimits.Controls.Add(this.raisingOutLabel);
			this.panelRaisingLimits.Controls.Add(this.raisingAndLabel);
			this.panelRaisingLimits.Controls.Add(this.raisingOffLabel);
			this.panelRaisingLimits.Controls.Add(this.raisingOnLabel);
			this.panelRaisingLimits.Controls.Add(this.raisingLimitHeaderLabel);
			this.panelRaisingLimits.Controls.Add(this.raisingMovingLimitTypeCombo);
			this.panelRaisingLimits.Controls.Add(this.raisingParkLimitTypeCombo);
			this.panelRaisingLimits.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRaisingLimits.Location = new System.Drawing.Point(2, 147);
			this.panelRaisingLimits.Margin = new System.Windows.Forms.Padding(0);
			this.panelRaisingLimits.Name = "panelRaisingLimits";
			this.panelRaisingLimits.Size = new System.Drawing.Size(750, 121);
			this.panelRaisingLimits.TabIndex = 7;
			this.panelRaisingLimits.Visible = false;
			// 
			// raisingAdditionalLimitLookUp
			// 
			this.raisingAdditionalLimitLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingAdditionalLimitLookUp.Enabled = false;
			this.raisingAdditionalLimitLookUp.Location = new System.Drawing.Point(206, 1);
			this.raisingAdditionalLimitLookUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.raisingAdditionalLimitLookUp.Name = "raisingAdditionalLimitLookUp";
			this.raisingAdditionalLimitLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.raisingAdditionalLimitLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.raisingAdditionalLimitLookUp.Properties.DisplayMember = "Name";
			this.raisingAdditionalLimitLookUp.Properties.NullText = "";
			this.raisingAdditionalLimitLookUp.Properties.ShowFooter = false;
			this.raisingAdditionalLimitLookUp.Properties.ShowHeader = false;
			this.raisingAdditionalLimitLookUp.Properties.ShowLines = false;
			this.raisingAdditionalLimitLookUp.Properties.ValueMember = "ParamsGuid";
			this.raisingAdditionalLimitLookUp.Size = new System.Drawing.Size(528, 20);
			this.raisingAdditionalLimitLookUp.TabIndex = 12;
			// 
			// raisingAdditionalLimitCheck
			// 
			this.raisingAdditionalLimitCheck.Location = new System.Drawing.Point(12, 1);
			this.raisingAdditionalLimitCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.raisingAdditionalLimitCheck.Name = "raisingAdditionalLimitCheck";
			this.raisingAdditionalLimitCheck.Properties.Caption = "Отклонения с учётом времени";
			this.raisingAdditionalLimitCheck.Size = new System.Drawing.Size(202, 20);
			this.raisingAdditionalLimitCheck.TabIndex = 11;
			this.raisingAdditionalLimitCheck.CheckedChanged += new System.EventHandler(this.OnRaisingAdditionalLimitChanged);
			// 
			// raisingOnParkSpin
			// 
			this.raisingOnParkSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.raisingOnParkSpin.Enabled = false;
			this.raisingOnParkSpin.Location = new System.Drawing.Point(285, 81);
			this.raisingOnParkSpin.Margin = new System.Windows.Forms.Padding(0);
			this.raisingOnParkSpin.Name = "raisingOnParkSpin";
			this.raisingOnParkSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingOnParkSpin.Properties.Mask.EditMask = "n0";
			this.raisingOnParkSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingOnParkSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.raisingOnParkSpin.Size = new System.Drawing.Size(74, 20);
			this.raisingOnParkSpin.TabIndex = 10;
			this.raisingOnParkSpin.Visible = false;
			// 
			// raisingOnMovingSpin
			// 
			this.raisingOnMovingSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.raisingOnMovingSpin.Enabled = false;
			this.raisingOnMovingSpin.Location = new System.Drawing.Point(285, 53);
			this.raisingOnMovingSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingOnMovingSpin.Name = "raisingOnMovingSpin";
			this.raisingOnMovingSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingOnMovingSpin.Properties.Mask.EditMask = "n0";
			this.raisingOnMovingSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingOnMovingSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.raisingOnMovingSpin.Size = new System.Drawing.Size(74, 20);
			this.raisingOnMovingSpin.TabIndex = 9;
			this.raisingOnMovingSpin.Visible = false;
			// 
			// raisingOffParkSpin
			// 
			this.raisingOffParkSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.raisingOffParkSpin.Enabled = false;
			this.raisingOffParkSpin.Location = new System.Drawing.Point(206, 81);
			this.raisingOffParkSpin.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.raisingOffParkSpin.Name = "raisingOffParkSpin";
			this.raisingOffParkSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingOffParkSpin.Properties.Mask.EditMask = "n0";
			this.raisingOffParkSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingOffParkSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.raisingOffParkSpin.Size = new System.Drawing.Size(74, 20);
			this.raisingOffParkSpin.TabIndex = 8;
			// 
			// raisingOffMovingSpin
			// 
			this.raisingOffMovingSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.raisingOffMovingSpin.Enabled = false;
			this.raisingOffMovingSpin.Location = new System.Drawing.Point(206, 53);
			this.raisingOffMovingSpin.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
			this.raisingOffMovingSpin.Name = "raisingOffMovingSpin";
			this.raisingOffMovingSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingOffMovingSpin.Properties.Mask.EditMask = "n0";
			this.raisingOffMovingSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingOffMovingSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.raisingOffMovingSpin.Size = new System.Drawing.Size(74, 20);
			this.raisingOffMovingSpin.TabIndex = 2;
			// 
			// raisingOutLabel
			// 
			this.raisingOutLabel.Location = new System.Drawing.Point(285, 31);
			this.raisingOutLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingOutLabel.Name = "raisingOutLabel";
			this.raisingOutLabel.Size = new System.Drawing.Size(18, 13);
			this.raisingOutLabel.TabIndex = 5;
			this.raisingOutLabel.Text = "ВНЕ:";
			this.raisingOutLabel.Visible = false;
			// 
			// raisingAndLabel
			// 
			this.raisingAndLabel.Location = new System.Drawing.Point(206, 31);
			this.raisingAndLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingAndLabel.Name = "raisingAndLabel";
			this.raisingAndLabel.Size = new System.Drawing.Size(20, 13);
			this.raisingAndLabel.TabIndex = 4;
			this.raisingAndLabel.Text = "И:";
			this.raisingAndLabel.Visible = false;
			// 
			// raisingOffLabel
			// 
			this.raisingOffLabel.Location = new System.Drawing.Point(12, 84);
			this.raisingOffLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingOffLabel.Name = "raisingOffLabel";
			this.raisingOffLabel.Size = new System.Drawing.Size(42, 13);
			this.raisingOffLabel.TabIndex = 3;
			this.raisingOffLabel.Text = "ВЫКЛИЗ:";
			// 
			// raisingOnLabel
			// 
			this.raisingOnLabel.Location = new System.Drawing.Point(12, 57);
			this.raisingOnLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingOnLabel.Name = "raisingOnLabel";
			this.raisingOnLabel.Size = new System.Drawing.Size(51, 13);
			this.raisingOnLabel.TabIndex = 2;
			this.raisingOnLabel.Text = "ВКЛИЗ: ";
			// 
			// raisingLimitHeaderLabel
			// 
			this.raisingLimitHeaderLabel.Location = new System.Drawing.Point(77, 31);
			this.raisingLimitHeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingLimitHeaderLabel.Name = "raisingLimitHeaderLabel";
			this.raisingLimitHeaderLabel.Size = new System.Drawing.Size(59, 13);
			this.raisingLimitHeaderLabel.TabIndex = 1;
			this.raisingLimitHeaderLabel.Text = "В движении:";
			// 
			// raisingMovingLimitTypeCombo
			// 
			this.raisingMovingLimitTypeCombo.Location = new System.Drawing.Point(77, 53);
			this.raisingMovingLimitTypeCombo.Margin = new System.Windows.Forms.Padding(0, 0, 10, 5);
			this.raisingMovingLimitTypeCombo.Name = "raisingMovingLimitTypeCombo";
			this.raisingMovingLimitTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.raisingMovingLimitTypeCombo.Properties.PopupSizeable = true;
			this.raisingMovingLimitTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.raisingMovingLimitTypeCombo.Size = new System.Drawing.Size(119, 20);
			this.raisingMovingLimitTypeCombo.TabIndex = 6;
			this.raisingMovingLimitTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnRaisingMovingLimitTypeChanged);
			// 
			// raisingParkLimitTypeCombo
			// 
			this.raisingParkLimitTypeCombo.Location = new System.Drawing.Point(77, 81);
			this.raisingParkLimitTypeCombo.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.raisingParkLimitTypeCombo.Name = "raisingParkLimitTypeCombo";
			this.raisingParkLimitTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.raisingParkLimitTypeCombo.Properties.PopupSizeable = true;
			this.raisingParkLimitTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.raisingParkLimitTypeCombo.Size = new System.Drawing.Size(119, 20);
			this.raisingParkLimitTypeCombo.TabIndex = 7;
			this.raisingParkLimitTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnRaisingParkLimitTypeChanged);
			// 
			// panelRaisingTolerance
			// 
			this.panelRaisingTolerance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelRaisingTolerance.Controls.Add(this.raisingBackChangeTimeSpin);
			this.panelRaisingTolerance.Controls.Add(this.raisingDelayLabel);
			this.panelRaisingTolerance.Controls.Add(this.raisingSignLabel);
			this.panelRaisingTolerance.Controls.Add(this.raisingSignLookUp);
			this.panelRaisingTolerance.Controls.Add(this.raisingContrastCheck);
			this.panelRaisingTolerance.Controls.Add(this.raisingAbsValueSpin);
			this.panelRaisingTolerance.Controls.Add(this.raisingComparisonLabel);
			this.panelRaisingTolerance.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRaisingTolerance.Location = new System.Drawing.Point(2, 90);
			this.panelRaisingTolerance.Margin = new System.Windows.Forms.Padding(0);
			this.panelRaisingTolerance.Name = "panelRaisingTolerance";
			this.panelRaisingTolerance.Size = new System.Drawing.Size(750, 57);
			this.panelRaisingTolerance.TabIndex = 5;
			this.panelRaisingTolerance.Visible = false;
			// 
			// raisingBackChangeTimeSpin
			// 
			this.raisingBackChangeTimeSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingBackChangeTimeSpin.EditValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.raisingBackChangeTimeSpin.Location = new System.Drawing.Point(671, 1);
			this.raisingBackChangeTimeSpin.Margin = new System.Windows.Forms.Padding(0);
			this.raisingBackChangeTimeSpin.Name = "raisingBackChangeTimeSpin";
			this.raisingBackChangeTimeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingBackChangeTimeSpin.Properties.Mask.EditMask = "n0";
			this.raisingBackChangeTimeSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingBackChangeTimeSpin.Properties.MaxLength = 3;
			this.raisingBackChangeTimeSpin.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.raisingBackChangeTimeSpin.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.raisingBackChangeTimeSpin.Size = new System.Drawing.Size(63, 20);
			this.raisingBackChangeTimeSpin.TabIndex = 16;
			// 
			// raisingDelayLabel
			// 
			this.raisingDelayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingDelayLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.raisingDelayLabel.Location = new System.Drawing.Point(613, 1);
			this.raisingDelayLabel.Margin = new System.Windows.Forms.Padding(9, 0, 0, 5);
			this.raisingDelayLabel.Name = "raisingDelayLabel";
			this.raisingDelayLabel.Size = new System.Drawing.Size(58, 23);
			this.raisingDelayLabel.TabIndex = 15;
			this.raisingDelayLabel.Text = "Задержка:";
			// 
			// raisingSignLabel
			// 
			this.raisingSignLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingSignLabel.Appearance.Options.UseTextOptions = true;
			this.raisingSignLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.raisingSignLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.raisingSignLabel.Enabled = false;
			this.raisingSignLabel.Location = new System.Drawing.Point(520, 1);
			this.raisingSignLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
			this.raisingSignLabel.Name = "raisingSignLabel";
			this.raisingSignLabel.Size = new System.Drawing.Size(84, 23);
			this.raisingSignLabel.TabIndex = 14;
			// 
			// raisingSignLookUp
			// 
			this.raisingSignLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingSignLookUp.Location = new System.Drawing.Point(130, 1);
			this.raisingSignLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingSignLookUp.Name = "raisingSignLookUp";
			this.raisingSignLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.raisingSignLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.raisingSignLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.raisingSignLookUp.Properties.DisplayMember = "Key";
			this.raisingSignLookUp.Properties.NullText = "";
			this.raisingSignLookUp.Properties.ShowFooter = false;
			this.raisingSignLookUp.Properties.ShowHeader = false;
			this.raisingSignLookUp.Properties.ValueMember = "Value";
			this.raisingSignLookUp.Size = new System.Drawing.Size(292, 20);
			this.raisingSignLookUp.TabIndex = 13;
			this.raisingSignLookUp.EditValueChanged += new System.EventHandler(this.OnRaisingToleranceChanged);
			// 
			// raisingContrastCheck
			// 
			this.raisingContrastCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingContrastCheck.Location = new System.Drawing.Point(12, 25);
			this.raisingContrastCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.raisingContrastCheck.Name = "raisingContrastCheck";
			this.raisingContrastCheck.Properties.Caption = "Отклонения с учётом времени";
			this.raisingContrastCheck.Size = new System.Drawing.Size(585, 20);
			this.raisingContrastCheck.TabIndex = 12;
			// 
			// raisingAbsValueSpin
			// 
			this.raisingAbsValueSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingAbsValueSpin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.raisingAbsValueSpin.Location = new System.Drawing.Point(431, 1);
			this.raisingAbsValueSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingAbsValueSpin.Name = "raisingAbsValueSpin";
			this.raisingAbsValueSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.raisingAbsValueSpin.Properties.Mask.EditMask = "n0";
			this.raisingAbsValueSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.raisingAbsValueSpin.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.raisingAbsValueSpin.Size = new System.Drawing.Size(84, 20);
			this.raisingAbsValueSpin.TabIndex = 1;
			this.raisingAbsValueSpin.EditValueChanged += new System.EventHandler(this.OnRaisingToleranceChanged);
			// 
			// raisingComparisonLabel
			// 
			this.raisingComparisonLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.raisingComparisonLabel.Location = new System.Drawing.Point(12, 0);
			this.raisingComparisonLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingComparisonLabel.Name = "raisingComparisonLabel";
			this.raisingComparisonLabel.Size = new System.Drawing.Size(112, 23);
			this.raisingComparisonLabel.TabIndex = 0;
			this.raisingComparisonLabel.Text = "Эталон сравнения:";
			// 
			// panelRaisingType
			// 
			this.panelRaisingType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelRaisingType.Controls.Add(this.minimalRaisingHintLabel);
			this.panelRaisingType.Controls.Add(this.raisingTypeLookUp);
			this.panelRaisingType.Controls.Add(this.minimalRaisingSpin);
			this.panelRaisingType.Controls.Add(this.minimalRaisingLabel);
			this.panelRaisingType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRaisingType.Location = new System.Drawing.Point(2, 23);
			this.panelRaisingType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.panelRaisingType.Name = "panelRaisingType";
			this.panelRaisingType.Size = new System.Drawing.Size(750, 67);
			this.panelRaisingType.TabIndex = 6;
			// 
			// minimalRaisingHintLabel
			// 
			this.minimalRaisingHintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.minimalRaisingHintLabel.Enabled = false;
			this.minimalRaisingHintLabel.Location = new System.Drawing.Point(222, 37);
			this.minimalRaisingHintLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
			this.minimalRaisingHintLabel.Name = "minimalRaisingHintLabel";
			this.minimalRaisingHintLabel.Size = new System.Drawing.Size(84, 23);
			this.minimalRaisingHintLabel.TabIndex = 15;
			this.minimalRaisingHintLabel.Visible = false;
			// 
			// raisingTypeLookUp
			// 
			this.raisingTypeLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.raisingTypeLookUp.Location = new System.Drawing.Point(12, 9);
			this.raisingTypeLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.raisingTypeLookUp.Name = "raisingTypeLookUp";
			this.raisingTypeLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.raisingTypeLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.raisingTypeLookUp.Properties.DisplayMember = "Key";
			this.raisingTypeLookUp.Properties.NullText = "";
			this.raisingTypeLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.raisingTypeLookUp.Properties.ShowFooter = false;
			this.raisingTypeLookUp.Properties.ShowHeader = false;
			this.raisingTypeLookUp.Properties.ValueMember = "Value";
			this.raisingTypeLookUp.Size = new System.Drawing.Size(723, 20);
			this.raisingTypeLookUp.TabIndex = 3;
			this.raisingTypeLookUp.EditValueChanged += new System.EventHandler(this.OnDetectionTypeChanged);
			// 
			// minimalRaisingSpin
			// 
			this.minimalRaisingSpin.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.minimalRaisingSpin.Location = new System.Drawing.Point(130, 37);
			this.minimalRaisingSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.minimalRaisingSpin.Name = "minimalRaisingSpin";
			this.minimalRaisingSpin.Properties.Appearance.Options.UseTextOptions = true;
			this.minimalRaisingSpin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.minimalRaisingSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.minimalRaisingSpin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.minimalRaisingSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.minimalRaisingSpin.Size = new System.Drawing.Size(84, 20);
			this.minimalRaisingSpin.TabIndex = 1;
			this.minimalRaisingSpin.Visible = false;
			this.minimalRaisingSpin.EditValueChanged += new System.EventHandler(this.OnRaisingToleranceChanged);
			// 
			// minimalRaisingLabel
			// 
			this.minimalRaisingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.minimalRaisingLabel.Location = new System.Drawing.Point(12, 37);
			this.minimalRaisingLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.minimalRaisingLabel.Name = "minimalRaisingLabel";
			this.minimalRaisingLabel.Size = new System.Drawing.Size(112, 23);
			this.minimalRaisingLabel.TabIndex = 0;
			this.minimalRaisingLabel.Text = "Эталон сравнения:";
			this.minimalRaisingLabel.Visible = false;
			// 
			// panelLoweringLimits
			// 
			this.panelLoweringLimits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLoweringLimits.Controls.Add(this.loweringAdditionalLimitLookUp);
			this.panelLoweringLimits.Controls.Add(this.loweringAdditionalLimitCheck);
			this.panelLoweringLimits.Controls.Add(this.loweringOnParkSpin);
			this.panelLoweringLimits.Controls.Add(this.loweringOnMovingSpin);
			this.panelLoweringLimits.Controls.Add(this.loweringOffParkSpin);
			this.panelLoweringLimits.Controls.Add(this.loweringOffMovingSpin);
			this.panelLoweringLimits.Controls.Add(this.loweringOutLabel);
			this.panelLoweringLimits.Controls.Add(this.loweringAndLabel);
			this.panelLoweringLimits.Controls.Add(this.loweringOffLabel);
			this.panelLoweringLimits.Controls.Add(this.loweringOnLabel);
			this.panelLoweringLimits.Controls.Add(this.loweringLimitHeaderLabel);
			this.panelLoweringLimits.Controls.Add(this.loweringMovingLimitTypeCombo);
			this.panelLoweringLimits.Controls.Add(this.loweringParkLimitTypeCombo);
			this.panelLoweringLimits.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLoweringLimits.Location = new System.Drawing.Point(2, 147);
			this.panelLoweringLimits.Margin = new System.Windows.Forms.Padding(0);
			this.panelLoweringLimits.Name = "panelLoweringLimits";
			this.panelLoweringLimits.Size = new System.Drawing.Size(750, 120);
			this.panelLoweringLimits.TabIndex = 10;
			this.panelLoweringLimits.Visible = false;
			// 
			// loweringAdditionalLimitLookUp
			// 
			this.loweringAdditionalLimitLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringAdditionalLimitLookUp.Enabled = false;
			this.loweringAdditionalLimitLookUp.Location = new System.Drawing.Point(206, 1);
			this.loweringAdditionalLimitLookUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.loweringAdditionalLimitLookUp.Name = "loweringAdditionalLimitLookUp";
			this.loweringAdditionalLimitLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loweringAdditionalLimitLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.loweringAdditionalLimitLookUp.Properties.DisplayMember = "Name";
			this.loweringAdditionalLimitLookUp.Properties.NullText = "";
			this.loweringAdditionalLimitLookUp.Properties.ShowFooter = false;
			this.loweringAdditionalLimitLookUp.Properties.ShowHeader = false;
			this.loweringAdditionalLimitLookUp.Properties.ShowLines = false;
			this.loweringAdditionalLimitLookUp.Properties.ValueMember = "ParamsGuid";
			this.loweringAdditionalLimitLookUp.Size = new System.Drawing.Size(528, 20);
			this.loweringAdditionalLimitLookUp.TabIndex = 12;
			// 
			// loweringAdditionalLimitCheck
			// 
			this.loweringAdditionalLimitCheck.Location = new System.Drawing.Point(12, 1);
			this.loweringAdditionalLimitCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.loweringAdditionalLimitCheck.Name = "loweringAdditionalLimitCheck";
			this.loweringAdditionalLimitCheck.Properties.Caption = "Отклонения с учётом времени";
            this.loweringAdditionalLimitCheck.Size = new System.Drawing.Size(172, 20);
			this.loweringAdditionalLimitCheck.TabIndex = 11;
			this.loweringAdditionalLimitCheck.CheckedChanged += new System.EventHandler(this.OnLoweringAdditionalLimitChanged);
			// 
			// loweringOnParkSpin
			// 
			this.loweringOnParkSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.loweringOnParkSpin.Enabled = false;
			this.loweringOnParkSpin.Location = new System.Drawing.Point(285, 81);
			this.loweringOnParkSpin.Margin = new System.Windows.Forms.Padding(0);
			this.loweringOnParkSpin.Name = "loweringOnParkSpin";
			this.loweringOnParkSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringOnParkSpin.Properties.Mask.EditMask = "n0";
			this.loweringOnParkSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringOnParkSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.loweringOnParkSpin.Size = new System.Drawing.Size(74, 20);
			this.loweringOnParkSpin.TabIndex = 10;
			this.loweringOnParkSpin.Visible = false;
			// 
			// loweringOnMovingSpin
			// 
			this.loweringOnMovingSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.loweringOnMovingSpin.Enabled = false;
			this.loweringOnMovingSpin.Location = new System.Drawing.Point(285, 53);
			this.loweringOnMovingSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringOnMovingSpin.Name = "loweringOnMovingSpin";
			this.loweringOnMovingSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringOnMovingSpin.Properties.Mask.EditMask = "n0";
			this.loweringOnMovingSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringOnMovingSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.loweringOnMovingSpin.Size = new System.Drawing.Size(74, 20);
			this.loweringOnMovingSpin.TabIndex = 9;
			this.loweringOnMovingSpin.Visible = false;
			// 
			// loweringOffParkSpin
			// 
			this.loweringOffParkSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.loweringOffParkSpin.Enabled = false;
			this.loweringOffParkSpin.Location = new System.Drawing.Point(206, 81);
			this.loweringOffParkSpin.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.loweringOffParkSpin.Name = "loweringOffParkSpin";
			this.loweringOffParkSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringOffParkSpin.Properties.Mask.EditMask = "n0";
			this.loweringOffParkSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringOffParkSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.loweringOffParkSpin.Size = new System.Drawing.Size(74, 20);
			this.loweringOffParkSpin.TabIndex = 8;
			// 
			// loweringOffMovingSpin
			// 
			this.loweringOffMovingSpin.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.loweringOffMovingSpin.Enabled = false;
			this.loweringOffMovingSpin.Location = new System.Drawing.Point(206, 53);
			this.loweringOffMovingSpin.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
			this.loweringOffMovingSpin.Name = "loweringOffMovingSpin";
			this.loweringOffMovingSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringOffMovingSpin.Properties.Mask.EditMask = "n0";
			this.loweringOffMovingSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringOffMovingSpin.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.loweringOffMovingSpin.Size = new System.Drawing.Size(74, 20);
			this.loweringOffMovingSpin.TabIndex = 2;
			// 
			// loweringOutLabel
			// 
			this.loweringOutLabel.Location = new System.Drawing.Point(285, 31);
			this.loweringOutLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringOutLabel.Name = "loweringOutLabel";
			this.loweringOutLabel.Size = new System.Drawing.Size(18, 13);
			this.loweringOutLabel.TabIndex = 5;
			this.loweringOutLabel.Text = "ВНЕ:";
			this.loweringOutLabel.Visible = false;
			// 
			// loweringAndLabel
			// 
			this.loweringAndLabel.Location = new System.Drawing.Point(206, 31);
			this.loweringAndLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringAndLabel.Name = "loweringAndLabel";
			this.loweringAndLabel.Size = new System.Drawing.Size(20, 13);
			this.loweringAndLabel.TabIndex = 4;
			this.loweringAndLabel.Text = "И:";
			this.loweringAndLabel.Visible = false;
			// 
			// loweringOffLabel
			// 
			this.loweringOffLabel.Location = new System.Drawing.Point(12, 84);
			this.loweringOffLabel.Margin = new System.Windows.Forms.Padding(0);
			this.loweringOffLabel.Name = "loweringOffLabel";
			this.loweringOffLabel.Size = new System.Drawing.Size(42, 13);
			this.loweringOffLabel.TabIndex = 3;
			this.loweringOffLabel.Text = "ВЫКЛИЗ:";
			// 
			// loweringOnLabel
			// 
			this.loweringOnLabel.Location = new System.Drawing.Point(12, 57);
			this.loweringOnLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringOnLabel.Name = "loweringOnLabel";
			this.loweringOnLabel.Size = new System.Drawing.Size(51, 13);
			this.loweringOnLabel.TabIndex = 2;
			this.loweringOnLabel.Text = "ВКЛИЗ: ";
			// 
			// loweringLimitHeaderLabel
			// 
			this.loweringLimitHeaderLabel.Location = new System.Drawing.Point(77, 31);
			this.loweringLimitHeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringLimitHeaderLabel.Name = "loweringLimitHeaderLabel";
			this.loweringLimitHeaderLabel.Size = new System.Drawing.Size(68, 13);
			this.loweringLimitHeaderLabel.TabIndex = 1;
			this.loweringLimitHeaderLabel.Text = "На стоянке:";
			// 
			// loweringMovingLimitTypeCombo
			// 
			this.loweringMovingLimitTypeCombo.Location = new System.Drawing.Point(77, 53);
			this.loweringMovingLimitTypeCombo.Margin = new System.Windows.Forms.Padding(0, 0, 10, 5);
			this.loweringMovingLimitTypeCombo.Name = "loweringMovingLimitTypeCombo";
			this.loweringMovingLimitTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loweringMovingLimitTypeCombo.Properties.PopupSizeable = true;
			this.loweringMovingLimitTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.loweringMovingLimitTypeCombo.Size = new System.Drawing.Size(119, 20);
			this.loweringMovingLimitTypeCombo.TabIndex = 6;
			this.loweringMovingLimitTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnLoweringMovingLimitTypeChanged);
			// 
			// loweringParkLimitTypeCombo
			// 
			this.loweringParkLimitTypeCombo.Location = new System.Drawing.Point(77, 81);
			this.loweringParkLimitTypeCombo.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.loweringParkLimitTypeCombo.Name = "loweringParkLimitTypeCombo";
			this.loweringParkLimitTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loweringParkLimitTypeCombo.Properties.PopupSizeable = true;
			this.loweringParkLimitTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.loweringParkLimitTypeCombo.Size = new System.Drawing.Size(119, 20);
			this.loweringParkLimitTypeCombo.TabIndex = 7;
			this.loweringParkLimitTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnLoweringParkLimitTypeChanged);
			// 
			// panelLoweringTolerance
			// 
			this.panelLoweringTolerance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLoweringTolerance.Controls.Add(this.loweringBackChangeTimeSpin);
			this.panelLoweringTolerance.Controls.Add(this.loweringDelayLabel);
			this.panelLoweringTolerance.Controls.Add(this.loweringSignLookUp);
			this.panelLoweringTolerance.Controls.Add(this.loweringSignLabel);
			this.panelLoweringTolerance.Controls.Add(this.loweringContrastCheck);
			this.panelLoweringTolerance.Controls.Add(this.loweringAbsValueSpin);
			this.panelLoweringTolerance.Controls.Add(this.loweringComparisonLabel);
			this.panelLoweringTolerance.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLoweringTolerance.Location = new System.Drawing.Point(2, 90);
			this.panelLoweringTolerance.Margin = new System.Windows.Forms.Padding(0);
			this.panelLoweringTolerance.Name = "panelLoweringTolerance";
			this.panelLoweringTolerance.Size = new System.Drawing.Size(750, 57);
			this.panelLoweringTolerance.TabIndex = 8;
			this.panelLoweringTolerance.Visible = false;
			// 
			// loweringBackChangeTimeSpin
			// 
			this.loweringBackChangeTimeSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringBackChangeTimeSpin.EditValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.loweringBackChangeTimeSpin.Location = new System.Drawing.Point(671, 1);
			this.loweringBackChangeTimeSpin.Margin = new System.Windows.Forms.Padding(0);
			this.loweringBackChangeTimeSpin.Name = "loweringBackChangeTimeSpin";
			this.loweringBackChangeTimeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringBackChangeTimeSpin.Properties.Mask.EditMask = "n0";
			this.loweringBackChangeTimeSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringBackChangeTimeSpin.Properties.MaxLength = 3;
			this.loweringBackChangeTimeSpin.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.loweringBackChangeTimeSpin.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.loweringBackChangeTimeSpin.Size = new System.Drawing.Size(63, 20);
			this.loweringBackChangeTimeSpin.TabIndex = 17;
			// 
			// loweringDelayLabel
			// 
			this.loweringDelayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringDelayLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.loweringDelayLabel.Location = new System.Drawing.Point(613, 1);
			this.loweringDelayLabel.Margin = new System.Windows.Forms.Padding(9, 0, 0, 5);
			this.loweringDelayLabel.Name = "loweringDelayLabel";
			this.loweringDelayLabel.Size = new System.Drawing.Size(58, 23);
			this.loweringDelayLabel.TabIndex = 16;
			this.loweringDelayLabel.Text = "Задержка:";
			// 
			// loweringSignLookUp
			// 
			this.loweringSignLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringSignLookUp.Location = new System.Drawing.Point(130, 1);
			this.loweringSignLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringSignLookUp.Name = "loweringSignLookUp";
			this.loweringSignLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.loweringSignLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loweringSignLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.loweringSignLookUp.Properties.DisplayMember = "Key";
			this.loweringSignLookUp.Properties.NullText = "";
			this.loweringSignLookUp.Properties.ShowFooter = false;
			this.loweringSignLookUp.Properties.ShowHeader = false;
			this.loweringSignLookUp.Properties.ValueMember = "Value";
			this.loweringSignLookUp.Size = new System.Drawing.Size(292, 20);
			this.loweringSignLookUp.TabIndex = 15;
			this.loweringSignLookUp.EditValueChanged += new System.EventHandler(this.OnLoweringToleranceChanged);
			// 
			// loweringSignLabel
			// 
			this.loweringSignLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringSignLabel.Appearance.Options.UseTextOptions = true;
			this.loweringSignLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.loweringSignLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.loweringSignLabel.Enabled = false;
			this.loweringSignLabel.Location = new System.Drawing.Point(520, 1);
			this.loweringSignLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringSignLabel.Name = "loweringSignLabel";
			this.loweringSignLabel.Size = new System.Drawing.Size(84, 23);
			this.loweringSignLabel.TabIndex = 14;
			// 
			// loweringContrastCheck
			// 
			this.loweringContrastCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringContrastCheck.Location = new System.Drawing.Point(12, 25);
			this.loweringContrastCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.loweringContrastCheck.Name = "loweringContrastCheck";
			this.loweringContrastCheck.Properties.Caption = "Отклонения с учётом времени";
			this.loweringContrastCheck.Size = new System.Drawing.Size(585, 20);
			this.loweringContrastCheck.TabIndex = 13;
			// 
			// loweringAbsValueSpin
			// 
			this.loweringAbsValueSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringAbsValueSpin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.loweringAbsValueSpin.Location = new System.Drawing.Point(431, 1);
			this.loweringAbsValueSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringAbsValueSpin.Name = "loweringAbsValueSpin";
			this.loweringAbsValueSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.loweringAbsValueSpin.Properties.Mask.EditMask = "n0";
			this.loweringAbsValueSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.loweringAbsValueSpin.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.loweringAbsValueSpin.Size = new System.Drawing.Size(84, 20);
			this.loweringAbsValueSpin.TabIndex = 1;
			this.loweringAbsValueSpin.EditValueChanged += new System.EventHandler(this.OnLoweringToleranceChanged);
			// 
			// loweringComparisonLabel
			// 
			this.loweringComparisonLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.loweringComparisonLabel.Location = new System.Drawing.Point(12, 0);
			this.loweringComparisonLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringComparisonLabel.Name = "loweringComparisonLabel";
			this.loweringComparisonLabel.Size = new System.Drawing.Size(112, 23);
			this.loweringComparisonLabel.TabIndex = 0;
			this.loweringComparisonLabel.Text = "Эталон сравнения:";
			// 
			// panelLoweringType
			// 
			this.panelLoweringType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLoweringType.Controls.Add(this.minimalLoweringHintLabel);
			this.panelLoweringType.Controls.Add(this.loweringTypeLookUp);
			this.panelLoweringType.Controls.Add(this.minimalLoweringLabel);
			this.panelLoweringType.Controls.Add(this.minimalLoweringSpin);
			this.panelLoweringType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLoweringType.Location = new System.Drawing.Point(2, 23);
			this.panelLoweringType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.panelLoweringType.Name = "panelLoweringType";
			this.panelLoweringType.Size = new System.Drawing.Size(750, 67);
			this.panelLoweringType.TabIndex = 9;
			// 
			// minimalLoweringHintLabel
			// 
			this.minimalLoweringHintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.minimalLoweringHintLabel.Enabled = false;
			this.minimalLoweringHintLabel.Location = new System.Drawing.Point(222, 38);
			this.minimalLoweringHintLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
			this.minimalLoweringHintLabel.Name = "minimalLoweringHintLabel";
			this.minimalLoweringHintLabel.Size = new System.Drawing.Size(84, 23);
			this.minimalLoweringHintLabel.TabIndex = 16;
			this.minimalLoweringHintLabel.Visible = false;
			// 
			// loweringTypeLookUp
			// 
			this.loweringTypeLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.loweringTypeLookUp.Location = new System.Drawing.Point(12, 9);
			this.loweringTypeLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.loweringTypeLookUp.Name = "loweringTypeLookUp";
			this.loweringTypeLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.loweringTypeLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.loweringTypeLookUp.Properties.DisplayMember = "Key";
			this.loweringTypeLookUp.Properties.NullText = "";
			this.loweringTypeLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.loweringTypeLookUp.Properties.ShowFooter = false;
			this.loweringTypeLookUp.Properties.ShowHeader = false;
			this.loweringTypeLookUp.Properties.ValueMember = "Value";
			this.loweringTypeLookUp.Size = new System.Drawing.Size(723, 20);
			this.loweringTypeLookUp.TabIndex = 3;
			this.loweringTypeLookUp.EditValueChanged += new System.EventHandler(this.OnDetectionTypeChanged);
			// 
			// minimalLoweringLabel
			// 
			this.minimalLoweringLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.minimalLoweringLabel.Location = new System.Drawing.Point(12, 37);
			this.minimalLoweringLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.minimalLoweringLabel.Name = "minimalLoweringLabel";
			this.minimalLoweringLabel.Size = new System.Drawing.Size(112, 23);
			this.minimalLoweringLabel.TabIndex = 0;
			this.minimalLoweringLabel.Text = "Эталон сравнения:";
			this.minimalLoweringLabel.Visible = false;
			// 
			// minimalLoweringSpin
			// 
			this.minimalLoweringSpin.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.minimalLoweringSpin.Location = new System.Drawing.Point(130, 38);
			this.minimalLoweringSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.minimalLoweringSpin.Name = "minimalLoweringSpin";
			this.minimalLoweringSpin.Properties.Appearance.Options.UseTextOptions = true;
			this.minimalLoweringSpin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.minimalLoweringSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.minimalLoweringSpin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.minimalLoweringSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.minimalLoweringSpin.Size = new System.Drawing.Size(84, 20);
			this.minimalLoweringSpin.TabIndex = 1;
			this.minimalLoweringSpin.Visible = false;
			this.minimalLoweringSpin.EditValueChanged += new System.EventHandler(this.OnLoweringToleranceChanged);
			// 
			// formulaLabel
			// 
			this.formulaLabel.Location = new System.Drawing.Point(8, 12);
			this.formulaLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.formulaLabel.Name = "formulaLabel";
			this.formulaLabel.Size = new System.Drawing.Size(29, 13);
			this.formulaLabel.TabIndex = 4;
			this.formulaLabel.Text = "ls(x)";
			// 
			// operatorLabel
			// 
			this.operatorLabel.Location = new System.Drawing.Point(9, 68);
			this.operatorLabel.Name = "operatorLabel";
			this.operatorLabel.Size = new System.Drawing.Size(64, 13);
			this.operatorLabel.TabIndex = 12;
			this.operatorLabel.Text = "Оператор:";
			this.operatorLabel.Visible = false;
			// 
			// fuelUpCheck
			// 
			this.fuelUpCheck.EditValue = true;
			this.fuelUpCheck.Location = new System.Drawing.Point(188, 65);
			this.fuelUpCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.fuelUpCheck.Name = "fuelUpCheck";
			this.fuelUpCheck.Properties.Caption = "Пополнение";
			this.fuelUpCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
			this.fuelUpCheck.Properties.RadioGroupIndex = 0;
			this.fuelUpCheck.Size = new System.Drawing.Size(97, 20);
			this.fuelUpCheck.TabIndex = 10;
			this.fuelUpCheck.Visible = false;
			// 
			// consumptionCheck
			// 
			this.consumptionCheck.Location = new System.Drawing.Point(292, 65);
			this.consumptionCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.consumptionCheck.Name = "consumptionCheck";
			this.consumptionCheck.Properties.Caption = "Расходование";
			this.consumptionCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
			this.consumptionCheck.Properties.RadioGroupIndex = 0;
			this.consumptionCheck.Size = new System.Drawing.Size(126, 20);
			this.consumptionCheck.TabIndex = 11;
			this.consumptionCheck.TabStop = false;
			this.consumptionCheck.Visible = false;
			// 
			// accountingModeLabel
			// 
			this.accountingModeLabel.Location = new System.Drawing.Point(9, 68);
			this.accountingModeLabel.Name = "accountingModeLabel";
			this.accountingModeLabel.Size = new System.Drawing.Size(80, 13);
			this.accountingModeLabel.TabIndex = 10;
			this.accountingModeLabel.Text = "Режим учёта:";
			this.accountingModeLabel.Visible = false;
			// 
			// tankVolumeContainer
			// 
			this.tankVolumeContainer.Location = new System.Drawing.Point(105, 66);
			this.tankVolumeContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tankVolumeContainer.Name = "tankVolumeContainer";
			this.tankVolumeContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tankVolumeContainer.Properties.IsFloat = false;
			this.tankVolumeContainer.Properties.MaxValue = new System.Nullable<double>(9.999999E+06D);
			this.tankVolumeContainer.Properties.MinValue = new System.Nullable<double>(1D);
			this.tankVolumeContainer.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.tankVolumeContainer.Properties.ShowPopupCloseButton = false;
			this.tankVolumeContainer.Size = new System.Drawing.Size(117, 20);
			this.tankVolumeContainer.TabIndex = 13;
			this.tankVolumeContainer.Visible = false;
			// 
			// loweringGroup
			// 
			this.loweringGroup.AutoSize = true;
			this.loweringGroup.Controls.Add(this.panelLoweringLimits);
			this.loweringGroup.Controls.Add(this.panelLoweringTolerance);
			this.loweringGroup.Controls.Add(this.panelLoweringType);
			this.loweringGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.loweringGroup.Location = new System.Drawing.Point(0, 270);
			this.loweringGroup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.loweringGroup.Name = "loweringGroup";
			this.loweringGroup.Size = new System.Drawing.Size(754, 269);
			this.loweringGroup.TabIndex = 13;
			this.loweringGroup.Text = @"Коэффициенты движения";
			// 
			// raisingGroup
			// 
			this.raisingGroup.AutoSize = true;
			this.raisingGroup.Controls.Add(this.panelRaisingLimits);
			this.raisingGroup.Controls.Add(this.panelRaisingTolerance);
			this.raisingGroup.Controls.Add(this.panelRaisingType);
			this.raisingGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.raisingGroup.Location = new System.Drawing.Point(0, 0);
			this.raisingGroup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.raisingGroup.Name = "raisingGroup";
			this.raisingGroup.Size = new System.Drawing.Size(754, 270);
			this.raisingGroup.TabIndex = 12;
			this.raisingGroup.Text = @"Коэффициенты ремонтов";
			// 
			// settingsScrollable
			// 
			this.settingsScrollable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.settingsScrollable.Controls.Add(this.loweringGroup);
			this.settingsScrollable.Controls.Add(this.raisingGroup);
			this.settingsScrollable.Location = new System.Drawing.Point(4, 100);
			this.settingsScrollable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.settingsScrollable.Name = "settingsScrollable";
			this.settingsScrollable.Size = new System.Drawing.Size(754, 574);
			this.settingsScrollable.TabIndex = 14;
			this.settingsScrollable.Visible = false;
			// 
			// refuelObjectLabel
			// 
			this.refuelObjectLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.refuelObjectLabel.Location = new System.Drawing.Point(9, 92);
			this.refuelObjectLabel.Name = "refuelObjectLabel";
			this.refuelObjectLabel.Size = new System.Drawing.Size(173, 20);
			this.refuelObjectLabel.TabIndex = 12;
			this.refuelObjectLabel.Text = "Объект заправки/перелива";
			this.refuelObjectLabel.Visible = false;
			// 
			// refuelObjectLookUp
			// 
			this.refuelObjectLookUp.Location = new System.Drawing.Point(188, 92);
			this.refuelObjectLookUp.Name = "refuelObjectLookUp";
			this.refuelObjectLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.refuelObjectLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key")
			});
			this.refuelObjectLookUp.Properties.DisplayMember = "Key";
			this.refuelObjectLookUp.Properties.NullText = "";
			this.refuelObjectLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.refuelObjectLookUp.Properties.ShowFooter = false;
			this.refuelObjectLookUp.Properties.ShowHeader = false;
			this.refuelObjectLookUp.Properties.ValueMember = "Value";
			this.refuelObjectLookUp.Size = new System.Drawing.Size(230, 20);
			this.refuelObjectLookUp.TabIndex = 13;
			this.refuelObjectLookUp.Visible = false;
			// 
			// TankUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.Name = "TankUC";
			this.Size = new System.Drawing.Size(922, 695);
			this.Load += new System.EventHandler(this.ContainerEditParam_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			this.panelBaseParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingLimits)).EndInit();
			this.panelRaisingLimits.ResumeLayout(false);
			this.panelRaisingLimits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.raisingAdditionalLimitLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingAdditionalLimitCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOnParkSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOnMovingSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOffParkSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingOffMovingSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingMovingLimitTypeCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingParkLimitTypeCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingTolerance)).EndInit();
			this.panelRaisingTolerance.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.raisingBackChangeTimeSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingSignLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingContrastCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.raisingAbsValueSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRaisingType)).EndInit();
			this.panelRaisingType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.raisingTypeLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minimalRaisingSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringLimits)).EndInit();
			this.panelLoweringLimits.ResumeLayout(false);
			this.panelLoweringLimits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.loweringAdditionalLimitLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringAdditionalLimitCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOnParkSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOnMovingSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOffParkSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringOffMovingSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringMovingLimitTypeCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringParkLimitTypeCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringTolerance)).EndInit();
			this.panelLoweringTolerance.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.loweringBackChangeTimeSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringSignLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringContrastCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringAbsValueSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLoweringType)).EndInit();
			this.panelLoweringType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.loweringTypeLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minimalLoweringSpin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fuelUpCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consumptionCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tankVolumeContainer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loweringGroup)).EndInit();
			this.loweringGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.raisingGroup)).EndInit();
			this.raisingGroup.ResumeLayout(false);
			this.settingsScrollable.ResumeLayout(false);
			this.settingsScrollable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.refuelObjectLookUp.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raising tolerance row: comparison sign, absolute value, contrast flag and back-change
		/// delay.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelRaisingTolerance;
		/// <summary>
		/// Range 0–20, whole numbers; `GetSettings` converts the value to `int`.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit raisingAbsValueSpin;
		private DevExpress.XtraEditors.LabelControl raisingComparisonLabel;
		private DevExpress.XtraEditors.LabelControl minimalRaisingLabel;
		private DevExpress.XtraEditors.LookUpEdit raisingTypeLookUp;
		private DevExpress.XtraEditors.PanelControl panelRaisingLimits;
		private DevExpress.XtraEditors.PanelControl panelRaisingType;
		private DevExpress.XtraEditors.LabelControl raisingLimitHeaderLabel;
		private DevExpress.XtraEditors.LabelControl raisingOutLabel;
		private DevExpress.XtraEditors.LabelControl raisingAndLabel;
		private DevExpress.XtraEditors.LabelControl raisingOffLabel;
		private DevExpress.XtraEditors.LabelControl raisingOnLabel;
		/// <summary>
		/// On/off limit spins default to 1000 with a maximum of 9,999,999. They are enabled only
		/// while the matching combo is not on None.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit raisingOnParkSpin;
		private DevExpress.XtraEditors.SpinEdit raisingOnMovingSpin;
		private DevExpress.XtraEditors.SpinEdit raisingOffParkSpin;
		private DevExpress.XtraEditors.SpinEdit raisingOffMovingSpin;
		private DevExpress.XtraEditors.LookUpEdit raisingAdditionalLimitLookUp;
		private DevExpress.XtraEditors.CheckEdit raisingAdditionalLimitCheck;
		private DevExpress.XtraEditors.PanelControl panelLoweringLimits;
		private DevExpress.XtraEditors.LookUpEdit loweringAdditionalLimitLookUp;
		private DevExpress.XtraEditors.CheckEdit loweringAdditionalLimitCheck;
		private DevExpress.XtraEditors.SpinEdit loweringOnParkSpin;
		private DevExpress.XtraEditors.SpinEdit loweringOnMovingSpin;
		private DevExpress.XtraEditors.SpinEdit loweringOffParkSpin;
		private DevExpress.XtraEditors.SpinEdit loweringOffMovingSpin;
		private DevExpress.XtraEditors.LabelControl loweringOutLabel;
		private DevExpress.XtraEditors.LabelControl loweringAndLabel;
		private DevExpress.XtraEditors.LabelControl loweringOffLabel;
		private DevExpress.XtraEditors.LabelControl loweringOnLabel;
		private DevExpress.XtraEditors.LabelControl loweringLimitHeaderLabel;
		private DevExpress.XtraEditors.PanelControl panelLoweringTolerance;
		private DevExpress.XtraEditors.SpinEdit loweringAbsValueSpin;
		private DevExpress.XtraEditors.LabelControl loweringComparisonLabel;
		private DevExpress.XtraEditors.PanelControl panelLoweringType;
		private DevExpress.XtraEditors.LookUpEdit loweringTypeLookUp;
		private DevExpress.XtraEditors.LabelControl minimalLoweringLabel;
		/// <summary>
		/// Item layouts are described at `paramZnachList` and `paramExpAndZnachList`; text editing
		/// is disabled, so only listed entries can be chosen.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit raisingMovingLimitTypeCombo;
		private DevExpress.XtraEditors.ComboBoxEdit raisingParkLimitTypeCombo;
		private DevExpress.XtraEditors.ComboBoxEdit loweringMovingLimitTypeCombo;
		private DevExpress.XtraEditors.ComboBoxEdit loweringParkLimitTypeCombo;
		/// <summary>
		/// Default 5; `GetSettings` stores the value as `double`, unlike the integer spins.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit minimalRaisingSpin;
		private DevExpress.XtraEditors.SpinEdit minimalLoweringSpin;
		private DevExpress.XtraEditors.LabelControl formulaLabel;
		private DevExpress.XtraEditors.LabelControl operatorLabel;
		/// <summary>
		/// Paired with `fuelUpCheck` through `RadioGroupIndex` 0; `GetSettings` stores only the
		/// fuel-up state.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit consumptionCheck;
		private DevExpress.XtraEditors.CheckEdit fuelUpCheck;
		private DevExpress.XtraEditors.LabelControl accountingModeLabel;
		/// <summary>
		/// Integer volume from 1 to 9,999,999; `RestoreSettings` configures it with a default of
		/// 64.
		/// </summary>
		private ValueOrReestrPopupContainer tankVolumeContainer;
		private DevExpress.XtraEditors.CheckEdit raisingContrastCheck;
		private DevExpress.XtraEditors.CheckEdit loweringContrastCheck;
		/// <summary>
		/// Both group heights feed `GetHeight` for non-refuel parameters.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl loweringGroup;
		private DevExpress.XtraEditors.GroupControl raisingGroup;
		/// <summary>
		/// Shown only for non-refuel expressions; it holds the raising and lowering groups.
		/// </summary>
		private DevExpress.XtraEditors.XtraScrollableControl settingsScrollable;
		private DevExpress.XtraEditors.LookUpEdit raisingSignLookUp;
		private DevExpress.XtraEditors.LabelControl raisingSignLabel;
		private DevExpress.XtraEditors.LabelControl loweringSignLabel;
		private DevExpress.XtraEditors.LookUpEdit loweringSignLookUp;
		private DevExpress.XtraEditors.LabelControl minimalLoweringHintLabel;
		private DevExpress.XtraEditors.LabelControl minimalRaisingHintLabel;
		/// <summary>
		/// Delay range 10–600, default 600, limited to three typed characters.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit raisingBackChangeTimeSpin;
		private DevExpress.XtraEditors.LabelControl raisingDelayLabel;
		private DevExpress.XtraEditors.SpinEdit loweringBackChangeTimeSpin;
		private DevExpress.XtraEditors.LabelControl loweringDelayLabel;
		private DevExpress.XtraEditors.LabelControl refuelObjectLabel;
		/// <summary>
		/// Shown only for refuel parameters with the "HisoptParams" field.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit refuelObjectLookUp;
	}
}
