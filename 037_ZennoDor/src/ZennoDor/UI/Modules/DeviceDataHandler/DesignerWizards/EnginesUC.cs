/*
 * A settings page of the device-data designer wizard for engine and fuel options. The constructor
 * fills the lookups from the designer parameter list. RestoreSettings pushes an EngineSettings
 * object into the controls, and GetSettings reads the controls back into a new one. Both resolve
 * the motohours and rotation selections by querying the same Extenders data sources again and
 * matching on ParamGuid. The fuel consumption type decides which one of five option panels is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	/// <summary>
	/// Extends BasicItemUC, which supplies baseShellProvider, CurrGuid, DesignerParams and
	/// CurrentParam, and the base panels that the Load handler hides.
	/// </summary>
	public class EnginesUC : BasicItemUC
	{
		/// <summary>
		/// Holds the Volume-group expressions offered in cklbTanks. GetSettings and RestoreSettings
		/// only accept tank GUIDs found in this list.
		/// </summary>
		private readonly List<DesignerParamExpression> availableMotohoursSensors;
		/// <summary>
		/// Holds the TankSensor-group expressions bound to luFuelConsumptionSensor.
		/// </summary>
		private readonly List<DesignerParamExpression> availableLevelSensors;

		/// <summary>
		/// The five consumption-type items bound to lueFuelConsumptionType. Their enum values are
		/// the lookup's values.
		/// </summary>
		private readonly List<FuelConsumptionTypeItem> fuelConsumptionSourceItemList = new List<FuelConsumptionTypeItem>();

		/// <summary>
		/// Конструктор для дизайнера
		/// </summary>
		public EnginesUC()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runtime constructor. The base constructor runs first, so CurrentParam and
		/// baseShellProvider are already set when the data sources are queried.
		/// </summary>
		public EnginesUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			InitializeComponent();

			var vozmojniepar = Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrentParam);
			lueMotohHours.Properties.DataSource = vozmojniepar;

			// Shrinks the dropdown to fit short lists: 3 sources give 3 rows. Lists of 7 or more
			// keep the control's own row count.
			if (vozmojniepar.Count < 7)
			{
				lueMotohHours.Properties.DropDownRows = vozmojniepar.Count;
			}

			fuelConsumptionSourceItemList.Add(new FuelConsumptionTypeItem(UiStrings.str_ByConsumption, FuelConsumptionType.ByConsumption));
			fuelConsumptionSourceItemList.Add(new FuelConsumptionTypeItem(UiStrings.str_ByDistanceAndMotohours, FuelConsumptionType.ByDistanceAndMotohours));
			fuelConsumptionSourceItemList.Add(new FuelConsumptionTypeItem(UiStrings.str_ByMotohours, FuelConsumptionType.ByMotohours));
			fuelConsumptionSourceItemList.Add(new FuelConsumptionTypeItem(UiStrings.str_ByMovingTime, FuelConsumptionType.ByMovingTime));
			fuelConsumptionSourceItemList.Add(new FuelConsumptionTypeItem(UiStrings.str_ByTanks, FuelConsumptionType.ByTanks));
			lueFuelConsumptionType.Properties.DataSource = fuelConsumptionSourceItemList;
			// Starts with ByConsumption selected, so a fresh page has a valid type before any
			// settings are restored.
			lueFuelConsumptionType.EditValue = FuelConsumptionType.ByConsumption;

			var possibleLevelSensors = Extenders.GetEngineRotationDS(ParamsList, baseShellProvider, CurrentParam);
			lueBarometer.Properties.DataSource = possibleLevelSensors;

			if (possibleLevelSensors.Count < 7)
			{
				lueBarometer.Properties.DropDownRows = possibleLevelSensors.Count;
			}

			availableMotohoursSensors = ParamsList.GetExpressionListByType(ParamGroupType.Volume);

			// Unlike the other lookups, the tank list gets one extra row: 4 volume parameters give
			// 5 rows.
			if (availableMotohoursSensors.Count < 7)
				cklbTanks.Properties.DropDownRows = availableMotohoursSensors.Count + 1;

			cklbTanks.Properties.DataSource = availableMotohoursSensors;

			availableLevelSensors = ParamsList.GetExpressionListByType(ParamGroupType.TankSensor);

			luFuelConsumptionSensor.Properties.DataSource = availableLevelSensors;

			if (availableLevelSensors.Count < 7)
			{
				luFuelConsumptionSensor.Properties.DropDownRows = availableLevelSensors.Count;
			}
		}

		#region Base Methods
		/// <summary>
		/// Builds a new EngineSettings from the current control state. Empty lookups leave the
		/// matching fields at the EngineSettings defaults, and an empty fuel sensor gives
		/// Guid.Empty.
		/// </summary>
		public override BasicSettings GetSettings()
		{
			EngineSettings settings = new EngineSettings();
			if (lueMotohHours.EditValue != null)
			{
				// The lookup only stores the Guid, so the full expression is found again in the
				// data source. A parameter that comes from a sensor is saved by ParamField; any
				// other kind is saved by ParamGuid.
				var motohoursBaseParam = Extenders.GetEngineMotohoursDS(DesignerParams, baseShellProvider, CurrentParam)
					.OfType<DesignerParamExpression>()
					.FirstOrDefault(x => x.ParamGuid == (Guid)lueMotohHours.EditValue);
				if (motohoursBaseParam != null)
				{
					settings.MotohoursIsBaseParam = motohoursBaseParam.paramType;
					if (motohoursBaseParam.paramType == ParamType.IsParamFromSensor)
					{
						settings.MotohoursSensorBaseParam = motohoursBaseParam.ParamField;
					}
					else
					{
						settings.MotohoursSensorParamGuid = motohoursBaseParam.ParamGuid;
					}
				}
			}

			// Same resolution as for motohours, this time against the rotation data source bound
			// to lueBarometer.
			if (lueBarometer.EditValue != null)
			{
				var rotationsBaseParam = Extenders.GetEngineRotationDS(DesignerParams, baseShellProvider, CurrentParam)
						.OfType<DesignerParamExpression>()
						.FirstOrDefault(x => x.ParamGuid == (Guid)lueBarometer.EditValue);
				if (rotationsBaseParam != null)
				{
					settings.RotationsIsBaseParam = rotationsBaseParam.paramType;
					if (rotationsBaseParam.paramType == ParamType.IsParamFromSensor)
					{
						settings.RotationsBaseParam = rotationsBaseParam.ParamField;
					}
					else
					{
						settings.RotationsParamGuid = rotationsBaseParam.ParamGuid;
					}
				}
			}

			//Добавляем выбранные датчики
			if (lueFuelConsumptionType.EditValue != null)
				settings.FuelConsumptionType = (FuelConsumptionType)lueFuelConsumptionType.EditValue;

			settings.ConsumptionParamGuid = luFuelConsumptionSensor.EditValue != null ?
				(Guid)luFuelConsumptionSensor.EditValue : Guid.Empty;

			// The five norm editors are copied whether or not their panel is visible, so values
			// for other consumption types are kept too.
			settings.ConsumptionOnParksNormVoRP = (ValueOrReestrParam)vorpWiringNormDensity.EditValue;

			settings.WinterNormOfConsumptionVoRP = (ValueOrReestrParam)vorpWinterNorm.EditValue;

			settings.FuelByMovingTimeNormVoRP = (ValueOrReestrParam)vorpFuelByMovingTimeNorm.EditValue;

			settings.FuelByMHNormVoRP = (ValueOrReestrParam)vorpFuelByMotohoursNorm.EditValue;

			settings.SummerNormOfConsumptionVoRP = (ValueOrReestrParam)vorpSummerNorm.EditValue;

			settings.ConsumptionOnParks = ceWiringPart.Checked;

			// Only checked items are saved. A checked GUID that is not in
			// availableMotohoursSensors is dropped.
			foreach (CheckedListBoxItem item in cklbTanks.Properties.Items)
			{
				if (item.CheckState != CheckState.Checked) continue;
				DesignerParamExpression exp = availableMotohoursSensors.FirstOrDefault(x => x.ParamGuid == (Guid)item.Value);
				if (exp == null) continue;
				settings.TanksList.Add(exp.ParamGuid);
			}
			settings.SubtractFuelDownVolume = ceEduceFuelConsumption.Checked;

			return settings;
		}

		/// <summary>
		/// Выставляет установки контрола, которые соответствуют переданному ему объекту.
		/// </summary>
		/// <param name="settings">Объект, содержаций информацию о параметрах отображения.</param>
		public override void RestoreSettings(BasicSettings settings)
		{
			// All five norm editors are set up and defaulted to 1 before the type check. A
			// settings object that is not EngineSettings therefore still leaves them usable.
			vorpWiringNormDensity.setAGParams(baseShellProvider, CurrGuid, PropType.Volume, false);
			vorpWiringNormDensity.setDefaultValue(1);

			vorpWinterNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Volume, false);
			vorpWinterNorm.setDefaultValue(1);

			vorpSummerNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Volume, false);
			vorpSummerNorm.setDefaultValue(1);

			vorpFuelByMotohoursNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Volume, false);
			vorpFuelByMotohoursNorm.setDefaultValue(1);

			vorpFuelByMovingTimeNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Volume, false);
			vorpFuelByMovingTimeNorm.setDefaultValue(1);

			EngineSettings setts = settings as EngineSettings;
			if (setts == null) return;

			// Mirrors GetSettings. The saved ParamType decides whether the match is on ParamField
			// or on ParamGuid. If nothing matches, the lookup keeps its current value.
			var engineBaseParam = setts.MotohoursIsBaseParam == ParamType.IsParamFromSensor ?
				Extenders.GetEngineMotohoursDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamField == (setts as EngineSettings).MotohoursSensorBaseParam)
				: Extenders.GetEngineMotohoursDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamGuid == (setts as EngineSettings).MotohoursSensorParamGuid);

			if (engineBaseParam != null)
				lueMotohHours.EditValue = engineBaseParam.ParamGuid;

			var rotationBaseParam = setts.RotationsIsBaseParam == ParamType.IsParamFromSensor ?
				Extenders.GetEngineRotationDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamField == (setts as EngineSettings).RotationsBaseParam)
					: Extenders.GetEngineRotationDS(DesignerParams, baseShellProvider, CurrentParam).OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamGuid == (setts as EngineSettings).RotationsParamGuid);

			if (rotationBaseParam != null)
				lueBarometer.EditValue = rotationBaseParam.ParamGuid;

			lueFuelConsumptionType.EditValue = setts.FuelConsumptionType;
			// Called directly because setting EditValue to the value it already has, such as the
			// ByConsumption default, raises no change event. Without it the panels could stay out
			// of step.
			lueFuelConsumptionType_ValueChange(null, null);

			luFuelConsumptionSensor.EditValue = (setts as EngineSettings).ConsumptionParamGuid;

			vorpWiringNormDensity.EditValue = (setts as EngineSettings).ConsumptionOnParksNormVoRP;
			vorpWiringNormDensity.Refresh();

			vorpWinterNorm.EditValue = (setts as EngineSettings).WinterNormOfConsumptionVoRP;
			vorpWinterNorm.Refresh();

			vorpFuelByMovingTimeNorm.EditValue = (setts as EngineSettings).FuelByMovingTimeNormVoRP;
			vorpFuelByMovingTimeNorm.Refresh();

			vorpFuelByMotohoursNorm.EditValue = (setts as EngineSettings).FuelByMHNormVoRP;
			vorpFuelByMotohoursNorm.Refresh();

			vorpSummerNorm.EditValue = (setts as EngineSettings).SummerNormOfConsumptionVoRP;
			vorpSummerNorm.Refresh();

			ceWiringPart.Checked = (setts as EngineSettings).ConsumptionOnParks;
			// Run after ceWiringPart is restored, so its Enabled state and vorpWiringNormDensity
			// match the restored motohours selection.
			luParam_EditValueChanged(null, null);

			// Builds a "guid; guid; " string of the saved tanks that are still available. For
			// example, two tanks give "g1; g2; ", which is passed to cklbTanks as its edit value.
			string checkedFuelTanks = "";
			foreach (Guid guid in (setts as EngineSettings).TanksList)
			{
				DesignerParamExpression exp = availableMotohoursSensors.FirstOrDefault(x => x.ParamGuid == guid);
				if (exp == null) continue;
				checkedFuelTanks += exp.ParamGuid.ToString() + "; ";
			}
			cklbTanks.SetEditValue(checkedFuelTanks);

			ceEduceFuelConsumption.Checked = (setts as EngineSettings).SubtractFuelDownVolume;
		}
		#endregion

		#region Event Methods
		/// <summary>
		/// Only this page's panels are used, so the base class's bottom and right panels are
		/// hidden.
		/// </summary>
		private void EnginesUC_Load(object sender, EventArgs e)
		{
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);
		}

		/// <summary>
		/// Hides all five option panels and then shows the single one that belongs to the selected
		/// type. The panels dock to the top, so the hidden ones take no space.
		/// </summary>
		private void lueFuelConsumptionType_ValueChange(object sender, EventArgs e)
		{
			panFuelTanks.Visible = false;
			panConsumptionOnUnittime.Visible = false;
			panFuelByMotohours.Visible = false;
			panSummerNormByUnittime.Visible = false;
			panWinterNormByMileage.Visible = false;
			FuelConsumptionType type = (FuelConsumptionType)lueFuelConsumptionType.EditValue;
			switch (type)
			{
				case FuelConsumptionType.ByConsumption:
					{
						panWinterNormByMileage.Visible = true;
						break;
					}
				case FuelConsumptionType.ByDistanceAndMotohours:
					{
						panSummerNormByUnittime.Visible = true;
						break;
					}
				case FuelConsumptionType.ByMotohours:
					{
						panFuelByMotohours.Visible = true;
						break;
					}
				case FuelConsumptionType.ByMovingTime:
					{
						panConsumptionOnUnittime.Visible = true;
						break;
					}
				case FuelConsumptionType.ByTanks:
					{
						panFuelTanks.Visible = true;
						break;
					}
			}
		}

		/// <summary>
		/// Buttons[0] is the Delete button added in InitializeComponent. Clearing the value raises
		/// EditValueChanged, which disables ceWiringPart.
		/// </summary>
		private void lueMotohHours_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button == lueMotohHours.Properties.Buttons[0])
			{
				lueMotohHours.EditValue = null;
			}
		}

		/// <summary>
		/// Wired to both lueMotohHours.EditValueChanged and ceWiringPart.CheckedChanged.
		/// ceWiringPart is enabled only when the selected motohours Guid resolves in the data
		/// source.
		/// </summary>
		private void luParam_EditValueChanged(object sender, EventArgs e)
		{
			object editValue = lueMotohHours.EditValue;
			if (editValue == null)
			{
				ceWiringPart.Enabled = false;
			}
			else
			{
				DesignerParamExpression engBaseParamExp = Extenders.GetEngineMotohoursDS(DesignerParams, baseShellProvider, CurrentParam)
					.OfType<DesignerParamExpression>()
						.FirstOrDefault(x => x.ParamGuid == (Guid)editValue);
				ceWiringPart.Enabled = engBaseParamExp != null;
			}

			// The norm editor can be edited only while its checkbox is both checked and enabled.
			vorpWiringNormDensity.Enabled = ceWiringPart.Checked && ceWiringPart.Enabled;
		}

		/// <summary>
		/// Clears lueBarometer when its Delete button, index 0, is pressed. ActionButtonIndex 1
		/// leaves the combo button to open the dropdown.
		/// </summary>
		private void luHours_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button == lueBarometer.Properties.Buttons[0])
			{
				lueBarometer.EditValue = null;
			}
		}
		#endregion

		/// <summary>
		/// Disposes the designer component container and then lets the base class release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The five option panels start hidden and are stacked under
		/// panMainParams. ceWiringPart and vorpWiringNormDensity start disabled until
		/// luParam_EditValueChanged runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.panEngine = new DevExpress.XtraEditors.PanelControl();
			this.panFuelTanks = new DevExpress.XtraEditors.PanelControl();
			this.ceEduceFuelConsumption = new DevExpress.XtraEditors.CheckEdit();
			this.lblTanksHint = new DevExpress.XtraEditors.LabelControl();
			this.lblTanks = new DevExpress.XtraEditors.LabelControl();
			this.cklbTanks = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.panConsumptionOnUnittime = new DevExpress.XtraEditors.PanelControl();
			this.vorpFuelByMovingTimeNorm = new ValueOrReestrPopupContainer();
			this.lblFuelByMovingTimeNorm = new DevExpress.XtraEditors.LabelControl();
			this.panFuelByMotohours = new DevExpress.XtraEditors.PanelControl();
			this.vorpFuelByMotohoursNorm = new ValueOrReestrPopupContainer();
			this.lblFuelByMotohoursNorm = new DevExpress.XtraEditors.LabelControl();
			this.panSummerNormByUnittime = new DevExpress.XtraEditors.PanelControl();
			this.vorpWiringNormDensity = new ValueOrReestrPopupContainer();
			this.vorpWinterNorm = new ValueOrReestrPopupContainer();
			this.vorpSummerNorm = new ValueOrReestrPopupContainer();
			this.ceWiringPart = new DevExpress.XtraEditors.CheckEdit();
			this.lblWinter = new DevExpress.XtraEditors.LabelControl();
			this.lblSummer = new DevExpress.XtraEditors.LabelControl();
			this.lblNormByMileage = new DevExpress.XtraEditors.LabelControl();
			this.panWinterNormByMileage = new DevExpress.XtraEditors.PanelControl();
			this.luFuelConsumptionSensor = new DevExpress.XtraEditors.LookUpEdit();
			this.lblFuelConsumptionSensor = new DevExpress.XtraEditors.LabelControl();
			this.panMainParams = new DevExpress.XtraEditors.PanelControl();
			this.lueBarometer = new DevExpress.XtraEditors.LookUpEdit();
			this.lblRotations = new DevExpress.XtraEditors.LabelControl();
			this.lueFuelConsumptionType = new DevExpress.XtraEditors.LookUpEdit();
			this.lblFuelConsumptionType = new DevExpress.XtraEditors.LabelControl();
			this.lueMotohHours = new DevExpress.XtraEditors.LookUpEdit();
			this.lblMotohours = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panEngine)).BeginInit();
			this.panEngine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panFuelTanks)).BeginInit();
			this.panFuelTanks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceEduceFuelConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cklbTanks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panConsumptionOnUnittime)).BeginInit();
			this.panConsumptionOnUnittime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpFuelByMovingTimeNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panFuelByMotohours)).BeginInit();
			this.panFuelByMotohours.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpFuelByMotohoursNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panSummerNormByUnittime)).BeginInit();
			this.panSummerNormByUnittime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpWiringNormDensity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vorpWinterNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vorpSummerNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceWiringPart.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panWinterNormByMileage)).BeginInit();
			this.panWinterNormByMileage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.luFuelConsumptionSensor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panMainParams)).BeginInit();
			this.panMainParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueBarometer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueFuelConsumptionType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueMotohHours.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Size = new System.Drawing.Size(50, 438);
			this.panelLeft.Visible = false;
			// 
			// panelBaseParam
			// 
			this.panelBaseParam.Controls.Add(this.panEngine);
			this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBaseParam.Location = new System.Drawing.Point(50, 0);
			this.panelBaseParam.Size = new System.Drawing.Size(378, 438);
			this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.panEngine, 0);
			// 
			// panelMain
			// 
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMain.Location = new System.Drawing.Point(428, 0);
			this.panelMain.Size = new System.Drawing.Size(0, 438);
			this.panelMain.Visible = false;
			// 
			// ContainerEditParam
			// 
			this.ContainerEditParam.Size = new System.Drawing.Size(0, 20);
			this.ContainerEditParam.Visible = false;
			// 
			// panEngine
			// 
			this.panEngine.AutoSize = true;
			this.panEngine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panEngine.Controls.Add(this.panFuelTanks);
			this.panEngine.Controls.Add(this.panConsumptionOnUnittime);
			this.panEngine.Controls.Add(this.panFuelByMotohours);
			this.panEngine.Controls.Add(this.panSummerNormByUnittime);
			this.panEngine.Controls.Add(this.panWinterNormByMileage);
			this.panEngine.Controls.Add(this.panMainParams);
			this.panEngine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panEngine.Location = new System.Drawing.Point(0, 0);
			this.panEngine.Name = ResourceStrings.Decrypt("", 57502);
			this.panEngine.Size = new System.Drawing.Size(378, 355);
			this.panEngine.TabIndex = 11;
			// 
			// panFuelTanks
			// 
			this.panFuelTanks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panFuelTanks.Controls.Add(this.ceEduceFuelConsumption);
			this.panFuelTanks.Controls.Add(this.lblTanksHint);
			this.panFuelTanks.Controls.Add(this.lblTanks);
			this.panFuelTanks.Controls.Add(this.cklbTanks);
			this.panFuelTanks.Dock = System.Windows.Forms.DockStyle.Top;
			this.panFuelTanks.Location = new System.Drawing.Point(0, 250);
			this.panFuelTanks.Name = ResourceStrings.Decrypt("", 61268);
			this.panFuelTanks.Size = new System.Drawing.Size(378, 105);
			this.panFuelTanks.TabIndex = 5;
			this.panFuelTanks.Visible = false;
			// 
			// ceEduceFuelConsumption
			// 
			this.ceEduceFuelConsumption.Location = new System.Drawing.Point(6, 48);
			this.ceEduceFuelConsumption.Name = ResourceStrings.Decrypt("", 59305);
			this.ceEduceFuelConsumption.Properties.Caption = ResourceStrings.Decrypt("", 61076);
			this.ceEduceFuelConsumption.Size = new System.Drawing.Size(366, 20);
			this.ceEduceFuelConsumption.TabIndex = 2;
			// 
			// lblTanksHint
			// 
			this.lblTanksHint.Location = new System.Drawing.Point(6, 82);
			this.lblTanksHint.Name = ResourceStrings.Decrypt("", 63194);
			this.lblTanksHint.Size = new System.Drawing.Size(255, 13);
			this.lblTanksHint.TabIndex = 3;
			this.lblTanksHint.Text = ResourceStrings.Decrypt("", 58833);
			// 
			// lblTanks
			// 
			this.lblTanks.Location = new System.Drawing.Point(6, 3);
			this.lblTanks.Name = ResourceStrings.Decrypt("", 61080);
			this.lblTanks.Size = new System.Drawing.Size(137, 13);
			this.lblTanks.TabIndex = 0;
			this.lblTanks.Text = ResourceStrings.Decrypt("", 60242);
			// 
			// cklbTanks
			// 
			this.cklbTanks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cklbTanks.Location = new System.Drawing.Point(6, 22);
			this.cklbTanks.Name = ResourceStrings.Decrypt("", 62523);
			this.cklbTanks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cklbTanks.Properties.DisplayMember = ResourceStrings.Decrypt("", 62959);
			this.cklbTanks.Properties.ValueMember = ResourceStrings.Decrypt("", 61771);
			this.cklbTanks.Size = new System.Drawing.Size(366, 20);
			this.cklbTanks.TabIndex = 1;
			// 
			// panConsumptionOnUnittime
			// 
			this.panConsumptionOnUnittime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panConsumptionOnUnittime.Controls.Add(this.vorpFuelByMovingTimeNorm);
			this.panConsumptionOnUnittime.Controls.Add(this.lblFuelByMovingTimeNorm);
			this.panConsumptionOnUnittime.Dock = System.Windows.Forms.DockStyle.Top;
			this.panConsumptionOnUnittime.Location = new System.Drawing.Point(0, 222);
			this.panConsumptionOnUnittime.Name = ResourceStrings.Decrypt("", 61174);
			this.panConsumptionOnUnittime.Size = new System.Drawing.Size(378, 28);
			this.panConsumptionOnUnittime.TabIndex = 4;
			this.panConsumptionOnUnittime.Visible = false;
			// 
			// vorpFuelByMovingTimeNorm
			// 
			this.vorpFuelByMovingTimeNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vorpFuelByMovingTimeNorm.Location = new System.Drawing.Point(287, 0);
			this.vorpFuelByMovingTimeNorm.Name = ResourceStrings.Decrypt("", 58330);
			this.vorpFuelByMovingTimeNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vorpFuelByMovingTimeNorm.Properties.IsFloat = true;
			this.vorpFuelByMovingTimeNorm.Properties.MaxValue = 9999999D;
			this.vorpFuelByMovingTimeNorm.Properties.MinValue = 0D;
			this.vorpFuelByMovingTimeNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.vorpFuelByMovingTimeNorm.Properties.ShowPopupCloseButton = false;
			this.vorpFuelByMovingTimeNorm.Size = new System.Drawing.Size(85, 20);
			this.vorpFuelByMovingTimeNorm.TabIndex = 1;
			// 
			// lblFuelByMovingTimeNorm
			// 
			this.lblFuelByMovingTimeNorm.Location = new System.Drawing.Point(6, 3);
			this.lblFuelByMovingTimeNorm.Name = ResourceStrings.Decrypt("", 57650);
			this.lblFuelByMovingTimeNorm.Size = new System.Drawing.Size(133, 13);
			this.lblFuelByMovingTimeNorm.TabIndex = 0;
			this.lblFuelByMovingTimeNorm.Text = ResourceStrings.Decrypt("", 59688);
			// 
			// panFuelByMotohours
			// 
			this.panFuelByMotohours.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panFuelByMotohours.Controls.Add(this.vorpFuelByMotohoursNorm);
			this.panFuelByMotohours.Controls.Add(this.lblFuelByMotohoursNorm);
			this.panFuelByMotohours.Dock = System.Windows.Forms.DockStyle.Top;
			this.panFuelByMotohours.Location = new System.Drawing.Point(0, 194);
			this.panFuelByMotohours.Name = ResourceStrings.Decrypt("", 63721);
			this.panFuelByMotohours.Size = new System.Drawing.Size(378, 28);
			this.panFuelByMotohours.TabIndex = 3;
			this.panFuelByMotohours.Visible = false;
			// 
			// vorpFuelByMotohoursNorm
			// 
			this.vorpFuelByMotohoursNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vorpFuelByMotohoursNorm.Location = new System.Drawing.Point(287, 0);
			this.vorpFuelByMotohoursNorm.Name = ResourceStrings.Decrypt("", 61578);
			this.vorpFuelByMotohoursNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vorpFuelByMotohoursNorm.Properties.IsFloat = true;
			this.vorpFuelByMotohoursNorm.Properties.MaxValue = 9999999D;
			this.vorpFuelByMotohoursNorm.Properties.MinValue = 0D;
			this.vorpFuelByMotohoursNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.vorpFuelByMotohoursNorm.Properties.ShowPopupCloseButton = false;
			this.vorpFuelByMotohoursNorm.Size = new System.Drawing.Size(85, 20);
			this.vorpFuelByMotohoursNorm.TabIndex = 1;
			// 
			// lblFuelByMotohoursNorm
			// 
			this.lblFuelByMotohoursNorm.Location = new System.Drawing.Point(6, 3);
			this.lblFuelByMotohoursNorm.Name = ResourceStrings.Decrypt("", 61497);
			this.lblFuelByMotohoursNorm.Size = new System.Drawing.Size(133, 13);
			this.lblFuelByMotohoursNorm.TabIndex = 0;
			this.lblFuelByMotohoursNorm.Text = ResourceStrings.Decrypt("", 59688);
			// 
			// panSummerNormByUnittime
			// 
			this.panSummerNormByUnittime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panSummerNormByUnittime.Controls.Add(this.vorpWiringNormDensity);
			this.panSummerNormByUnittime.Controls.Add(this.vorpWinterNorm);
			this.panSummerNormByUnittime.Controls.Add(this.vorpSummerNorm);
			this.panSummerNormByUnittime.Controls.Add(this.ceWiringPart);
			this.panSummerNormByUnittime.Controls.Add(this.lblWinter);
			this.panSummerNormByUnittime.Controls.Add(this.lblSummer);
			this.panSummerNormByUnittime.Controls.Add(this.lblNormByMileage);
			this.panSummerNormByUnittime.Dock = System.Windows.Forms.DockStyle.Top;
			this.panSummerNormByUnittime.Location = new System.Drawing.Point(0, 118);
			this.panSummerNormByUnittime.Name = ResourceStrings.Decrypt("", 60495);
			this.panSummerNormByUnittime.Size = new System.Drawing.Size(378, 76);
			this.panSummerNormByUnittime.TabIndex = 0;
			this.panSummerNormByUnittime.Visible = false;
			// 
			// vorpWiringNormDensity
			// 
			this.vorpWiringNormDensity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vorpWiringNormDensity.Enabled = false;
			this.vorpWiringNormDensity.Location = new System.Drawing.Point(287, 48);
			this.vorpWiringNormDensity.Name = ResourceStrings.Decrypt("", 63450);
			this.vorpWiringNormDensity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vorpWiringNormDensity.Properties.IsFloat = true;
			this.vorpWiringNormDensity.Properties.MaxValue = 9999999D;
			this.vorpWiringNormDensity.Properties.MinValue = 0D;
			this.vorpWiringNormDensity.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.vorpWiringNormDensity.Properties.ShowPopupCloseButton = false;
			this.vorpWiringNormDensity.Size = new System.Drawing.Size(85, 20);
			this.vorpWiringNormDensity.TabIndex = 8;
			// 
			// vorpWinterNorm
			// 
			this.vorpWinterNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vorpWinterNorm.Location = new System.Drawing.Point(287, 24);
			this.vorpWinterNorm.Name = ResourceStrings.Decrypt("", 60632);
			this.vorpWinterNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vorpWinterNorm.Properties.IsFloat = true;
			this.vorpWinterNorm.Properties.MaxValue = 9999999D;
			this.vorpWinterNorm.Properties.MinValue = 0D;
			this.vorpWinterNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.vorpWinterNorm.Properties.ShowPopupCloseButton = false;
			this.vorpWinterNorm.Size = new System.Drawing.Size(85, 20);
			this.vorpWinterNorm.TabIndex = 7;
			// 
			// vorpSummerNorm
			// 
			this.vorpSummerNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vorpSummerNorm.Location = new System.Drawing.Point(287, 0);
			this.vorpSummerNorm.Name = ResourceStrings.Decrypt("", 59449);
			this.vorpSummerNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vorpSummerNorm.Properties.IsFloat = true;
			this.vorpSummerNorm.Properties.MaxValue = 9999999D;
			this.vorpSummerNorm.Properties.MinValue = 0D;
			this.vorpSummerNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.vorpSummerNorm.Properties.ShowPopupCloseButton = false;
			this.vorpSummerNorm.Size = new System.Drawing.Size(85, 20);
			this.vorpSummerNorm.TabIndex = 6;
			// 
			// ceWiringPart
			// 
			this.ceWiringPart.Enabled = false;
			this.ceWiringPart.Location = new System.Drawing.Point(6, 48);
			this.ceWiringPart.Name = ResourceStrings.Decrypt("", 62346);
			this.ceWiringPart.Properties.Caption = ResourceStrings.Decrypt("", 58880);
			this.ceWiringPart.Size = new System.Drawing.Size(275, 20);
			this.ceWiringPart.TabIndex = 5;
			this.ceWiringPart.CheckedChanged += new System.EventHandler(this.luParam_EditValueChanged);
			// 
			// lblWinter
			// 
			this.lblWinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblWinter.Location = new System.Drawing.Point(239, 28);
			this.lblWinter.Name = ResourceStrings.Decrypt("", 60099);
			this.lblWinter.Size = new System.Drawing.Size(36, 13);
			this.lblWinter.TabIndex = 3;
			this.lblWinter.Text = ResourceStrings.Decrypt("", 61815);
			// 
			// lblSummer
			// 
			this.lblSummer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSummer.Location = new System.Drawing.Point(239, 3);
			this.lblSummer.Name = ResourceStrings.Decrypt("", 62419);
			this.lblSummer.Size = new System.Drawing.Size(42, 13);
			this.lblSummer.TabIndex = 1;
			this.lblSummer.Text = ResourceStrings.Decrypt("", 61557);
			// 
			// lblNormByMileage
			// 
			this.lblNormByMileage.Location = new System.Drawing.Point(6, 3);
			this.lblNormByMileage.Name = ResourceStrings.Decrypt("", 59581);
			this.lblNormByMileage.Size = new System.Drawing.Size(170, 13);
			this.lblNormByMileage.TabIndex = 0;
			this.lblNormByMileage.Text = ResourceStrings.Decrypt("", 58813);
			// 
			// panWinterNormByMileage
			// 
			this.panWinterNormByMileage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panWinterNormByMileage.Controls.Add(this.luFuelConsumptionSensor);
			this.panWinterNormByMileage.Controls.Add(this.lblFuelConsumptionSensor);
			this.panWinterNormByMileage.Dock = System.Windows.Forms.DockStyle.Top;
			this.panWinterNormByMileage.Location = new System.Drawing.Point(0, 90);
			this.panWinterNormByMileage.Name = ResourceStrings.Decrypt("", 59022);
			this.panWinterNormByMileage.Size = new System.Drawing.Size(378, 28);
			this.panWinterNormByMileage.TabIndex = 0;
			this.panWinterNormByMileage.Visible = false;
			// 
			// luFuelConsumptionSensor
			// 
			this.luFuelConsumptionSensor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.luFuelConsumptionSensor.Location = new System.Drawing.Point(189, 0);
			this.luFuelConsumptionSensor.Name = ResourceStrings.Decrypt("", 59972);
			this.luFuelConsumptionSensor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.luFuelConsumptionSensor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 62959), ResourceStrings.Decrypt("", 62959))});
			this.luFuelConsumptionSensor.Properties.DisplayMember = ResourceStrings.Decrypt("", 62959);
			this.luFuelConsumptionSensor.Properties.NullText = "";
			this.luFuelConsumptionSensor.Properties.ShowFooter = false;
			this.luFuelConsumptionSensor.Properties.ShowHeader = false;
			this.luFuelConsumptionSensor.Properties.ValueMember = ResourceStrings.Decrypt("", 61771);
			this.luFuelConsumptionSensor.Size = new System.Drawing.Size(183, 20);
			this.luFuelConsumptionSensor.TabIndex = 5;
			// 
			// lblFuelConsumptionSensor
			// 
			this.lblFuelConsumptionSensor.Location = new System.Drawing.Point(6, 3);
			this.lblFuelConsumptionSensor.Name = ResourceStrings.Decrypt("", 58864);
			this.lblFuelConsumptionSensor.Size = new System.Drawing.Size(130, 13);
			this.lblFuelConsumptionSensor.TabIndex = 4;
			this.lblFuelConsumptionSensor.Text = ResourceStrings.Decrypt("", 63667);
			// 
			// panMainParams
			// 
			this.panMainParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panMainParams.Controls.Add(this.lueBarometer);
			this.panMainParams.Controls.Add(this.lblRotations);
			this.panMainParams.Controls.Add(this.lueFuelConsumptionType);
			this.panMainParams.Controls.Add(this.lblFuelConsumptionType);
			this.panMainParams.Controls.Add(this.lueMotohHours);
			this.panMainParams.Controls.Add(this.lblMotohours);
			this.panMainParams.Dock = System.Windows.Forms.DockStyle.Top;
			this.panMainParams.Location = new System.Drawing.Point(0, 0);
			this.panMainParams.Name = ResourceStrings.Decrypt("", 62872);
			this.panMainParams.Size = new System.Drawing.Size(378, 90);
			this.panMainParams.TabIndex = 0;
			// 
			// lueBarometer
			// 
			this.lueBarometer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueBarometer.Location = new System.Drawing.Point(189, 36);
			this.lueBarometer.Name = ResourceStrings.Decrypt("", 59040);
			this.lueBarometer.Properties.ActionButtonIndex = 1;
			this.lueBarometer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.lueBarometer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueBarometer.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 62959), ResourceStrings.Decrypt("", 62959))});
			this.lueBarometer.Properties.DisplayMember = ResourceStrings.Decrypt("", 62959);
			this.lueBarometer.Properties.NullText = "";
			this.lueBarometer.Properties.ShowFooter = false;
			this.lueBarometer.Properties.ShowHeader = false;
			this.lueBarometer.Properties.ValueMember = ResourceStrings.Decrypt("", 61771);
			this.lueBarometer.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.luHours_ButtonClick);
			this.lueBarometer.Size = new System.Drawing.Size(183, 20);
			this.lueBarometer.TabIndex = 3;
			// 
			// lblRotations
			// 
			this.lblRotations.Location = new System.Drawing.Point(6, 39);
			this.lblRotations.Name = ResourceStrings.Decrypt("", 57483);
			this.lblRotations.Size = new System.Drawing.Size(96, 13);
			this.lblRotations.TabIndex = 2;
			this.lblRotations.Text = ResourceStrings.Decrypt("", 58460);
			// 
			// lueFuelConsumptionType
			// 
			this.lueFuelConsumptionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueFuelConsumptionType.Location = new System.Drawing.Point(189, 62);
			this.lueFuelConsumptionType.Name = ResourceStrings.Decrypt("", 57676);
			this.lueFuelConsumptionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueFuelConsumptionType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 60945), ResourceStrings.Decrypt("", 60945))});
			this.lueFuelConsumptionType.Properties.DisplayMember = ResourceStrings.Decrypt("", 60945);
			this.lueFuelConsumptionType.Properties.DropDownRows = 5;
			this.lueFuelConsumptionType.Properties.NullText = "";
			this.lueFuelConsumptionType.Properties.ShowFooter = false;
			this.lueFuelConsumptionType.Properties.ShowHeader = false;
			this.lueFuelConsumptionType.Properties.ShowLines = false;
			this.lueFuelConsumptionType.Properties.ValueMember = ResourceStrings.Decrypt("", 59583);
			this.lueFuelConsumptionType.Size = new System.Drawing.Size(183, 20);
			this.lueFuelConsumptionType.TabIndex = 3;
			this.lueFuelConsumptionType.EditValueChanged += new System.EventHandler(this.lueFuelConsumptionType_ValueChange);
			// 
			// lblFuelConsumptionType
			// 
			this.lblFuelConsumptionType.Location = new System.Drawing.Point(6, 65);
			this.lblFuelConsumptionType.Name = ResourceStrings.Decrypt("", 57781);
			this.lblFuelConsumptionType.Size = new System.Drawing.Size(153, 13);
			this.lblFuelConsumptionType.TabIndex = 2;
			this.lblFuelConsumptionType.Text = ResourceStrings.Decrypt("", 57442);
			// 
			// lueMotohHours
			// 
			this.lueMotohHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueMotohHours.Location = new System.Drawing.Point(189, 10);
			this.lueMotohHours.Name = ResourceStrings.Decrypt("", 58671);
			this.lueMotohHours.Properties.ActionButtonIndex = 1;
			this.lueMotohHours.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.lueMotohHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueMotohHours.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 62959), ResourceStrings.Decrypt("", 62959))});
			this.lueMotohHours.Properties.DisplayMember = ResourceStrings.Decrypt("", 62959);
			this.lueMotohHours.Properties.NullText = "";
			this.lueMotohHours.Properties.ShowFooter = false;
			this.lueMotohHours.Properties.ShowHeader = false;
			this.lueMotohHours.Properties.ValueMember = ResourceStrings.Decrypt("", 61771);
			this.lueMotohHours.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueMotohHours_ButtonClick);
			this.lueMotohHours.Size = new System.Drawing.Size(183, 20);
			this.lueMotohHours.TabIndex = 1;
			this.lueMotohHours.EditValueChanged += new System.EventHandler(this.luParam_EditValueChanged);
			// 
			// lblMotohours
			// 
			this.lblMotohours.Location = new System.Drawing.Point(6, 13);
			this.lblMotohours.Name = ResourceStrings.Decrypt("", 63009);
			this.lblMotohours.Size = new System.Drawing.Size(104, 13);
			this.lblMotohours.TabIndex = 0;
			this.lblMotohours.Text = ResourceStrings.Decrypt("", 58666);
			// 
			// EnginesUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = ResourceStrings.Decrypt("", 63013);
			this.Size = new System.Drawing.Size(482, 459);
			this.Load += new System.EventHandler(this.EnginesUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			this.panelBaseParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panEngine)).EndInit();
			this.panEngine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panFuelTanks)).EndInit();
			this.panFuelTanks.ResumeLayout(false);
			this.panFuelTanks.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceEduceFuelConsumption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cklbTanks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panConsumptionOnUnittime)).EndInit();
			this.panConsumptionOnUnittime.ResumeLayout(false);
			this.panConsumptionOnUnittime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpFuelByMovingTimeNorm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panFuelByMotohours)).EndInit();
			this.panFuelByMotohours.ResumeLayout(false);
			this.panFuelByMotohours.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpFuelByMotohoursNorm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panSummerNormByUnittime)).EndInit();
			this.panSummerNormByUnittime.ResumeLayout(false);
			this.panSummerNormByUnittime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vorpWiringNormDensity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vorpWinterNorm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vorpSummerNorm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceWiringPart.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panWinterNormByMileage)).EndInit();
			this.panWinterNormByMileage.ResumeLayout(false);
			this.panWinterNormByMileage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.luFuelConsumptionSensor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panMainParams)).EndInit();
			this.panMainParams.ResumeLayout(false);
			this.panMainParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueBarometer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueFuelConsumptionType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueMotohHours.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Container for designer-created components, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panEngine;
		private DevExpress.XtraEditors.PanelControl panFuelTanks;
		private DevExpress.XtraEditors.PanelControl panConsumptionOnUnittime;
		private DevExpress.XtraEditors.PanelControl panFuelByMotohours;
		private DevExpress.XtraEditors.PanelControl panSummerNormByUnittime;
		private DevExpress.XtraEditors.PanelControl panWinterNormByMileage;
		private DevExpress.XtraEditors.PanelControl panMainParams;
		private DevExpress.XtraEditors.LabelControl lblMotohours;
		private DevExpress.XtraEditors.LabelControl lblFuelConsumptionType;
		private DevExpress.XtraEditors.LookUpEdit lueMotohHours;
		private DevExpress.XtraEditors.LookUpEdit lueFuelConsumptionType;
		private DevExpress.XtraEditors.LookUpEdit luFuelConsumptionSensor;
		private DevExpress.XtraEditors.LabelControl lblFuelConsumptionSensor;
		private DevExpress.XtraEditors.CheckEdit ceWiringPart;
		private DevExpress.XtraEditors.LabelControl lblWinter;
		private DevExpress.XtraEditors.LabelControl lblSummer;
		private DevExpress.XtraEditors.LabelControl lblNormByMileage;
		private DevExpress.XtraEditors.LabelControl lblFuelByMotohoursNorm;
		private DevExpress.XtraEditors.LabelControl lblFuelByMovingTimeNorm;
		private DevExpress.XtraEditors.LabelControl lblTanks;
		private DevExpress.XtraEditors.CheckedComboBoxEdit cklbTanks;
		private DevExpress.XtraEditors.LabelControl lblTanksHint;
		private DevExpress.XtraEditors.CheckEdit ceEduceFuelConsumption;
		private DevExpress.XtraEditors.LookUpEdit lueBarometer;
		private DevExpress.XtraEditors.LabelControl lblRotations;
		private ValueOrReestrPopupContainer vorpWiringNormDensity;
		private ValueOrReestrPopupContainer vorpWinterNorm;
		private ValueOrReestrPopupContainer vorpSummerNorm;
		private ValueOrReestrPopupContainer vorpFuelByMovingTimeNorm;
		private ValueOrReestrPopupContainer vorpFuelByMotohoursNorm;
	}
}
