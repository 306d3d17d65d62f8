/*
 * A wizard page that edits engine settings. The constructor fills its lookups with the consumption
 * types and with source, tank and fuel parameter lists built from the designer's parameters.
 * GetSettings reads the controls into an EngineSettings, and RestoreSettings writes an
 * EngineSettings back into them. The chosen consumption type decides which single settings panel
 * is visible. The chosen motohours source decides whether the parks checkbox and its norm editor
 * can be used. RestoreSettings configures the five norm editors on every call, even when it is
 * given no EngineSettings.
 */
using System;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    // the designer's parameter lists (035), not the module's image helpers
    using Extenders = global::ZennoDor.Modules.DeviceDataHandler.Extenders;
	public class EnginesUC : BasicItemUC
	{
		/// <summary>
		/// Fuel consumption parameters listed in lueFuelParam. GetSettings reads the selected GUID
		/// straight from the editor and does not check it against this list.
		/// </summary>
		private readonly List<DesignerParamExpression> ParamsListFuelParams;
		/// <summary>
		/// Tank parameters listed in cbeTanks. GetSettings and RestoreSettings use this list to
		/// keep only tank GUIDs that still exist.
		/// </summary>
		private readonly List<DesignerParamExpression> ParamsListFuelTanks;
		private System.ComponentModel.IContainer components = null;
		private PanelControl panelEngine;
		private PanelControl panelTanks;
		private PanelControl panelMovingTimeNorm;
		private PanelControl panelMotohoursNorm;
		private PanelControl panelDistanceAndMotohours;
		private PanelControl panelFuelParam;
		private PanelControl panelSources;
		private LabelControl lblMotohoursDS;
		private LabelControl lblConsumptionType;
		private LookUpEdit lueMotohoursDS;
		private LookUpEdit lueConsumptionType;
		private LookUpEdit lueFuelParam;
		private LabelControl lblFuelParam;
		private CheckEdit checkconsumptiononparks;
		private LabelControl lblWinterNorm;
		private LabelControl lblSummerNorm;
		private LabelControl lblNormOfConsumption;
		private LabelControl lblMotohoursNorm;
		private LabelControl lblMovingTimeNorm;
		private LabelControl lblTanks;
		private CheckedComboBoxEdit cbeTanks;
		private LabelControl lblTanksHint;
		private CheckEdit cbSubtractDescent;
		private LookUpEdit lueRotationsDS;
		private LabelControl lblRotationsDS;
		private ValueOrReestrPopupContainer rvpDrainNormOnParks;
		private ValueOrReestrPopupContainer rvpWinterNormOfConsumption;
		private ValueOrReestrPopupContainer rvpSummerNormOfConsumption;
		private ValueOrReestrPopupContainer rvpConsumptionByMovingTimeNorm;
		private ValueOrReestrPopupContainer rvpConsumptionByMotohoursNorm;
		/// <summary>
		/// Display items for lueConsumptionType. The order in which they are added is the order of
		/// the drop-down rows.
		/// </summary>
		private readonly List<FuelConsumptionTypeItem> FuelTypeList = new List<FuelConsumptionTypeItem>();


		public EnginesUC()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent runs first, so the handlers it wires are active when EditValue is
		/// set. Setting the default type to Consumption therefore runs
		/// lueConsumptionType_EditValueChanged, which shows panelFuelParam from the start.
		/// </summary>
		public EnginesUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			InitializeComponent();

			FuelTypeList.Add(new FuelConsumptionTypeItem(FuelLabels.str_ByConsumption, FuelConsumptionType.Consumption));
			FuelTypeList.Add(new FuelConsumptionTypeItem(FuelLabels.str_ByDistanceAndMotohours, FuelConsumptionType.DistanceAndMotohours));
			FuelTypeList.Add(new FuelConsumptionTypeItem(FuelLabels.str_ByMotohours, FuelConsumptionType.Motohours));
			FuelTypeList.Add(new FuelConsumptionTypeItem(FuelLabels.str_ByMovingTime, FuelConsumptionType.MovingTime));
			FuelTypeList.Add(new FuelConsumptionTypeItem(FuelLabels.str_ByTanks, FuelConsumptionType.Tanks));
			lueConsumptionType.Properties.DataSource = FuelTypeList;
			lueConsumptionType.EditValue = FuelConsumptionType.Consumption;

			List<DesignerParam> ParamMhDsList = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetEngineMotohoursDS(ParamsList, this.baseShellProvider, this.CurrGuid);
			lueMotohoursDS.Properties.DataSource = ParamMhDsList;
			// A list shorter than 7 sets the drop-down height to its own length, so 3 sources give
			// 3 rows. With 7 or more entries the control's own row count stays.
			if (ParamMhDsList.Count < 7)
			{
				lueMotohoursDS.Properties.DropDownRows = ParamMhDsList.Count;
			}

			List<DesignerParam> ParamRotationDsList = Extenders.GetEngineRotationDS(ParamsList, this.baseShellProvider, this.CurrGuid);
			lueRotationsDS.Properties.DataSource = ParamRotationDsList;
			if (ParamRotationDsList.Count < 7)
			{
				lueRotationsDS.Properties.DropDownRows = ParamRotationDsList.Count;
			}

			ParamsListFuelTanks = DesignerParamListExtenders.GetExpressionListByType(ParamsList, ParamGroupType.FuelTanks);
			cbeTanks.Properties.DataSource = ParamsListFuelTanks;
			if (ParamsListFuelTanks.Count < 7)
			{
				// This editor gets one row more than the tank count, so 4 tanks give 5 rows.
				cbeTanks.Properties.DropDownRows = ParamsListFuelTanks.Count + 1;
			}

			ParamsListFuelParams = DesignerParamListExtenders.GetExpressionListByType(ParamsList, ParamGroupType.FuelConsumption);
			lueFuelParam.Properties.DataSource = ParamsListFuelParams;
			if (ParamsListFuelParams.Count < 7)
			{
				lueFuelParam.Properties.DropDownRows = ParamsListFuelParams.Count;
			}
		}

		/// <summary>
		/// Hides the base page's bottom and right panels, leaving only the engine panel.
		/// </summary>
		private void EnginesUC_Load(Object sender, EventArgs e)
		{
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);
		}

		/// <summary>
		/// Each lookup's EditValue is a ParamGuid. The method finds that GUID again in a freshly
		/// built source list to learn the parameter's type. A base parameter is stored by its
		/// ParamField, any other parameter by its ParamGuid, and the IsBaseParam field records
		/// which. If the GUID is no longer in the list, nothing is stored for that source.
		/// </summary>
		public override BasicSettings GetSettings()
		{
			EngineSettings engineSettings = new EngineSettings();

			var rec = lueMotohoursDS.EditValue;
			if (rec != null)
			{
				DesignerParamExpression param = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid)lueMotohoursDS.EditValue);
				if (param != null)
				{
					engineSettings.MotohoursIsBaseParam = param.paramType;
					if (param.paramType == ParamType.BaseParam)
					{
						engineSettings.MotohoursSensorBaseParam = param.ParamField;
					}
					else
					{
						engineSettings.MotohoursSensorParamGuid = param.ParamGuid;
					}
				}
			}

			if (lueRotationsDS.EditValue != null)
			{
				DesignerParamExpression param = Extenders.GetEngineRotationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid)lueRotationsDS.EditValue);
				if (param != null)
				{
					engineSettings.RotationsIsBaseParam = param.paramType;
					if (param.paramType == ParamType.BaseParam)
					{
						engineSettings.RotationsBaseParam = param.ParamField;
					}
					else
					{
						engineSettings.RotationsParamGuid = param.ParamGuid;
					}
				}
			}

			// With no type selected, the EngineSettings keeps its own default FuelConsumptionType.
			if (lueConsumptionType.EditValue != null)
			{
				engineSettings.FuelConsumptionType = (FuelConsumptionType)lueConsumptionType.EditValue;
			}
			// An empty fuel parameter selection is stored as Guid.Empty.
			engineSettings.ConsumptionParamGuid = (lueFuelParam.EditValue != null ? (Guid)lueFuelParam.EditValue : Guid.Empty);
			engineSettings.ConsumptionOnParksNormVoRP = ((ValueOrReestrParam)rvpDrainNormOnParks.EditValue);

			engineSettings.SummerNormOfConsumptionVoRP = (ValueOrReestrParam)rvpSummerNormOfConsumption.EditValue;
			engineSettings.WinterNormOfConsumptionVoRP = (ValueOrReestrParam)rvpWinterNormOfConsumption.EditValue;

			engineSettings.FuelByMovingTimeNormVoRP = ((ValueOrReestrParam)rvpConsumptionByMovingTimeNorm.EditValue);
			engineSettings.FuelByMHNormVoRP = (ValueOrReestrParam)rvpConsumptionByMotohoursNorm.EditValue;
			engineSettings.ConsumptionOnParks = checkconsumptiononparks.Checked;

			// Each checked item's Value is a tank ParamGuid. Only GUIDs still present in
			// ParamsListFuelTanks are added, in item order.
			foreach (CheckedListBoxItem chkitem in cbeTanks.Properties.Items)
			{
				if (chkitem.CheckState == CheckState.Checked)
				{
					DesignerParamExpression tankparam = ParamsListFuelTanks.FirstOrDefault(e => e.ParamGuid == (Guid)chkitem.Value);
					if (tankparam != null)
					{
						engineSettings.TanksList.Add(tankparam.ParamGuid);
					}
				}
			}

			engineSettings.SubtractFuelDownVolume = cbSubtractDescent.Checked;
			return engineSettings;

		}

		/// <summary>
		/// The norm editors are set to Double values with a default of 1 before the type check. A
		/// null or foreign settings object therefore still leaves them usable, with every other
		/// control unchanged.
		/// </summary>
		public override void RestoreSettings(BasicSettings settings)
		{
			rvpSummerNormOfConsumption.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			rvpSummerNormOfConsumption.setDefaultValue(1);
			rvpWinterNormOfConsumption.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			rvpWinterNormOfConsumption.setDefaultValue(1);
			rvpDrainNormOnParks.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			rvpDrainNormOnParks.setDefaultValue(1);
			rvpConsumptionByMotohoursNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			rvpConsumptionByMotohoursNorm.setDefaultValue(1);
			rvpConsumptionByMovingTimeNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Double, false);
			rvpConsumptionByMovingTimeNorm.setDefaultValue(1);

			EngineSettings engineSettings = settings as EngineSettings;
			if (engineSettings == null)
			{
				return;
			}
			// This picks the lookup entry the same way GetSettings stored it: by ParamField for a
			// base parameter, otherwise by ParamGuid. The lookup is then selected by ParamGuid. If
			// there is no match, the lookup keeps its current value.
			DesignerParamExpression motohoursParam = (engineSettings.MotohoursIsBaseParam == ParamType.BaseParam ? global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == engineSettings.MotohoursSensorBaseParam) : global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == engineSettings.MotohoursSensorParamGuid));
			if (motohoursParam != null)
			{
				lueMotohoursDS.EditValue = motohoursParam.ParamGuid;
			}
			DesignerParamExpression rotationsParam = (engineSettings.RotationsIsBaseParam == ParamType.BaseParam ? Extenders.GetEngineRotationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == engineSettings.RotationsBaseParam) : Extenders.GetEngineRotationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == engineSettings.RotationsParamGuid));
			if (rotationsParam != null)
			{
				lueRotationsDS.EditValue = rotationsParam.ParamGuid;
			}
			lueConsumptionType.EditValue = engineSettings.FuelConsumptionType;

			// The handler is called directly so the panels match the loaded type even when the
			// value did not change and no change event fired.
			lueConsumptionType_EditValueChanged(null, null);

			lueFuelParam.EditValue = engineSettings.ConsumptionParamGuid;

			rvpSummerNormOfConsumption.EditValue = engineSettings.SummerNormOfConsumptionVoRP;
			rvpSummerNormOfConsumption.Refresh();
			rvpWinterNormOfConsumption.EditValue = engineSettings.WinterNormOfConsumptionVoRP;
			rvpWinterNormOfConsumption.Refresh();

			checkconsumptiononparks.Checked = engineSettings.ConsumptionOnParks;

			// This runs after Checked is set so the enabled state reflects the loaded motohours
			// source, even if Checked kept its old value.
			checkconsumptiononparks_CheckedChanged(null, null);

			rvpDrainNormOnParks.EditValue = engineSettings.ConsumptionOnParksNormVoRP;
			rvpDrainNormOnParks.Refresh();

			rvpConsumptionByMotohoursNorm.EditValue = engineSettings.FuelByMHNormVoRP;
			rvpConsumptionByMotohoursNorm.Refresh();
			rvpConsumptionByMovingTimeNorm.EditValue = engineSettings.FuelByMovingTimeNormVoRP;
			rvpConsumptionByMovingTimeNorm.Refresh();

			// Builds a string in which each known tank GUID is followed by the separator. Two
			// tanks give "g1<sep>g2<sep>", and SetEditValue checks the matching items. Tanks
			// missing from the list are dropped.
			string editValue = "";
			foreach (Guid tank in engineSettings.TanksList)
			{
				DesignerParamExpression tankparam = ParamsListFuelTanks.FirstOrDefault(e => e.ParamGuid == tank);
				if (tankparam != null)
				{
					editValue = editValue + tankparam.ParamGuid + Extenders.SettingsArraySeparator;
				}
			}
			cbeTanks.SetEditValue(editValue);

			cbSubtractDescent.Checked = engineSettings.SubtractFuelDownVolume;
		}

		/// <summary>
		/// All five panels are hidden first and exactly one is shown again. A type not listed in
		/// the switch leaves all of them hidden.
		/// </summary>
		private void lueConsumptionType_EditValueChanged(Object sender, EventArgs e)
		{
			panelFuelParam.Visible = false;
			panelDistanceAndMotohours.Visible = false;
			panelMotohoursNorm.Visible = false;
			panelMovingTimeNorm.Visible = false;
			panelTanks.Visible = false;
			switch ((FuelConsumptionType)lueConsumptionType.EditValue)
			{
				case FuelConsumptionType.Consumption:
					panelFuelParam.Visible = true;
					break;
				case FuelConsumptionType.DistanceAndMotohours:
					panelDistanceAndMotohours.Visible = true;
					break;
				case FuelConsumptionType.Motohours:
					panelMotohoursNorm.Visible = true;
					break;
				case FuelConsumptionType.MovingTime:
					panelMovingTimeNorm.Visible = true;
					break;
				case FuelConsumptionType.Tanks:
					panelTanks.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Buttons[0] is the Delete button, added first in InitializeComponent, and
		/// ActionButtonIndex 1 keeps the combo button as the drop-down. Clearing the value raises
		/// EditValueChanged, which is wired to checkconsumptiononparks_CheckedChanged and disables
		/// the parks checkbox.
		/// </summary>
		private void lueMotohoursDS_ButtonClick(Object sender, ButtonPressedEventArgs e)
		{
			if (e.Button == lueMotohoursDS.Properties.Buttons[0])
			{
				lueMotohoursDS.EditValue = null;
			}
		}

		/// <summary>
		/// Shared by the checkbox's CheckedChanged event and lueMotohoursDS's EditValueChanged
		/// event. The checkbox is enabled only while a motohours source is selected and still in
		/// the source list. The norm editor is enabled only when the box is both checked and
		/// enabled. Checked itself is left unchanged when the box is disabled, so GetSettings still
		/// stores it.
		/// </summary>
		private void checkconsumptiononparks_CheckedChanged(Object sender, System.EventArgs e)
		{
			if (lueMotohoursDS.EditValue == null)
			{
				checkconsumptiononparks.Enabled = false;
			}
			else
			{
				DesignerParamExpression param = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamGuid == (Guid)lueMotohoursDS.EditValue);
				checkconsumptiononparks.Enabled = param != null;
			}
			rvpDrainNormOnParks.Enabled = checkconsumptiononparks.Checked && checkconsumptiononparks.Enabled;
		}

		private void lueRotationsDS_ButtonClick(Object sender, ButtonPressedEventArgs e)
		{
			if (e.Button == lueRotationsDS.Properties.Buttons[0])
			{
				lueRotationsDS.EditValue = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds panelSources and the four consumption panels, all docked Top inside panelEngine.
		/// Every consumption panel starts hidden, and panelLeft, panelMain and ContainerEditParam
		/// are hidden as well. Each norm editor accepts floating values from 0 to 9999999. The
		/// lookups use the same display and value members throughout. lueMotohoursDS's
		/// EditValueChanged is routed to the parks handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEngine = new DevExpress.XtraEditors.PanelControl();
			this.panelTanks = new DevExpress.XtraEditors.PanelControl();
			this.cbSubtractDescent = new DevExpress.XtraEditors.CheckEdit();
			this.lblTanksHint = new DevExpress.XtraEditors.LabelControl();
			this.lblTanks = new DevExpress.XtraEditors.LabelControl();
			this.cbeTanks = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.panelMovingTimeNorm = new DevExpress.XtraEditors.PanelControl();
			this.rvpConsumptionByMovingTimeNorm = new ValueOrReestrPopupContainer();
			this.lblMovingTimeNorm = new DevExpress.XtraEditors.LabelControl();
			this.panelMotohoursNorm = new DevExpress.XtraEditors.PanelControl();
			this.rvpConsumptionByMotohoursNorm = new ValueOrReestrPopupContainer();
			this.lblMotohoursNorm = new DevExpress.XtraEditors.LabelControl();
			this.panelDistanceAndMotohours = new DevExpress.XtraEditors.PanelControl();
			this.rvpDrainNormOnParks = new ValueOrReestrPopupContainer();
			this.rvpWinterNormOfConsumption = new ValueOrReestrPopupContainer();
			this.rvpSummerNormOfConsumption = new ValueOrReestrPopupContainer();
			this.checkconsumptiononparks = new DevExpress.XtraEditors.CheckEdit();
			this.lblWinterNorm = new DevExpress.XtraEditors.LabelControl();
			this.lblSummerNorm = new DevExpress.XtraEditors.LabelControl();
			this.lblNormOfConsumption = new DevExpress.XtraEditors.LabelControl();
			this.panelFuelParam = new DevExpress.XtraEditors.PanelControl();
			this.lueFuelParam = new DevExpress.XtraEditors.LookUpEdit();
			this.lblFuelParam = new DevExpress.XtraEditors.LabelControl();
			this.panelSources = new DevExpress.XtraEditors.PanelControl();
			this.lueRotationsDS = new DevExpress.XtraEditors.LookUpEdit();
			this.lblRotationsDS = new DevExpress.XtraEditors.LabelControl();
			this.lueConsumptionType = new DevExpress.XtraEditors.LookUpEdit();
			this.lblConsumptionType = new DevExpress.XtraEditors.LabelControl();
			this.lueMotohoursDS = new DevExpress.XtraEditors.LookUpEdit();
			this.lblMotohoursDS = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelEngine)).BeginInit();
			this.panelEngine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTanks)).BeginInit();
			this.panelTanks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSubtractDescent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeTanks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMovingTimeNorm)).BeginInit();
			this.panelMovingTimeNorm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rvpConsumptionByMovingTimeNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMotohoursNorm)).BeginInit();
			this.panelMotohoursNorm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rvpConsumptionByMotohoursNorm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDistanceAndMotohours)).BeginInit();
			this.panelDistanceAndMotohours.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rvpDrainNormOnParks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rvpWinterNormOfConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rvpSummerNormOfConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkconsumptiononparks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFuelParam)).BeginInit();
			this.panelFuelParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueFuelParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSources)).BeginInit();
			this.panelSources.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueRotationsDS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueConsumptionType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueMotohoursDS.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Size = new System.Drawing.Size(50, 438);
			this.panelLeft.Visible = false;
			// 
			// panelBaseParam
			// 
			this.panelBaseParam.Controls.Add(this.panelEngine);
			this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBaseParam.Location = new System.Drawing.Point(50, 0);
			this.panelBaseParam.Size = new System.Drawing.Size(378, 438);
			this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.panelEngine, 0);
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
			// panelEngine
			// 
			this.panelEngine.AutoSize = true;
			this.panelEngine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelEngine.Controls.Add(this.panelTanks);
			this.panelEngine.Controls.Add(this.panelMovingTimeNorm);
			this.panelEngine.Controls.Add(this.panelMotohoursNorm);
			this.panelEngine.Controls.Add(this.panelDistanceAndMotohours);
			this.panelEngine.Controls.Add(this.panelFuelParam);
			this.panelEngine.Controls.Add(this.panelSources);
			this.panelEngine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEngine.Location = new System.Drawing.Point(0, 0);
			this.panelEngine.Name = ResourceStrings.DecryptString("", 57979);
			this.panelEngine.Size = new System.Drawing.Size(378, 355);
			this.panelEngine.TabIndex = 11;
			// 
			// panelTanks
			// 
			this.panelTanks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTanks.Controls.Add(this.cbSubtractDescent);
			this.panelTanks.Controls.Add(this.lblTanksHint);
			this.panelTanks.Controls.Add(this.lblTanks);
			this.panelTanks.Controls.Add(this.cbeTanks);
			this.panelTanks.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTanks.Location = new System.Drawing.Point(0, 250);
			this.panelTanks.Name = ResourceStrings.DecryptString("", 62410);
			this.panelTanks.Size = new System.Drawing.Size(378, 105);
			this.panelTanks.TabIndex = 5;
			this.panelTanks.Visible = false;
			// 
			// cbSubtractDescent
			// 
			this.cbSubtractDescent.Location = new System.Drawing.Point(6, 48);
			this.cbSubtractDescent.Name = ResourceStrings.DecryptString("", 57641);
			this.cbSubtractDescent.Properties.Caption = ResourceStrings.DecryptString("", 59115);
			this.cbSubtractDescent.Size = new System.Drawing.Size(366, 20);
			this.cbSubtractDescent.TabIndex = 2;
			// 
			// lblTanksHint
			// 
			this.lblTanksHint.Location = new System.Drawing.Point(6, 82);
			this.lblTanksHint.Name = ResourceStrings.DecryptString("", 60912);
			this.lblTanksHint.Size = new System.Drawing.Size(255, 13);
			this.lblTanksHint.TabIndex = 3;
			this.lblTanksHint.Text = ResourceStrings.DecryptString("", 61345);
			// 
			// lblTanks
			// 
			this.lblTanks.Location = new System.Drawing.Point(6, 3);
			this.lblTanks.Name = ResourceStrings.DecryptString("", 59773);
			this.lblTanks.Size = new System.Drawing.Size(137, 13);
			this.lblTanks.TabIndex = 0;
			this.lblTanks.Text = ResourceStrings.DecryptString("", 61929);
			// 
			// cbeTanks
			// 
			this.cbeTanks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbeTanks.Location = new System.Drawing.Point(6, 22);
			this.cbeTanks.Name = ResourceStrings.DecryptString("", 63310);
			this.cbeTanks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeTanks.Properties.DisplayMember = ResourceStrings.DecryptString("", 60807);
			this.cbeTanks.Properties.ValueMember = ResourceStrings.DecryptString("", 58510);
			this.cbeTanks.Size = new System.Drawing.Size(366, 20);
			this.cbeTanks.TabIndex = 1;
			// 
			// panelMovingTimeNorm
			// 
			this.panelMovingTimeNorm.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelMovingTimeNorm.Controls.Add(this.rvpConsumptionByMovingTimeNorm);
			this.panelMovingTimeNorm.Controls.Add(this.lblMovingTimeNorm);
			this.panelMovingTimeNorm.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMovingTimeNorm.Location = new System.Drawing.Point(0, 222);
			this.panelMovingTimeNorm.Name = ResourceStrings.DecryptString("", 62683);
			this.panelMovingTimeNorm.Size = new System.Drawing.Size(378, 28);
			this.panelMovingTimeNorm.TabIndex = 4;
			this.panelMovingTimeNorm.Visible = false;
			// 
			// rvpConsumptionByMovingTimeNorm
			// 
			this.rvpConsumptionByMovingTimeNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rvpConsumptionByMovingTimeNorm.Location = new System.Drawing.Point(287, 0);
			this.rvpConsumptionByMovingTimeNorm.Name = ResourceStrings.DecryptString("", 58730);
			this.rvpConsumptionByMovingTimeNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.rvpConsumptionByMovingTimeNorm.Properties.IsFloat = true;
			this.rvpConsumptionByMovingTimeNorm.Properties.MaxValue = 9999999d;
			this.rvpConsumptionByMovingTimeNorm.Properties.MinValue = 0d;
			this.rvpConsumptionByMovingTimeNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.rvpConsumptionByMovingTimeNorm.Properties.ShowPopupCloseButton = false;
			this.rvpConsumptionByMovingTimeNorm.Size = new System.Drawing.Size(85, 20);
			this.rvpConsumptionByMovingTimeNorm.TabIndex = 1;
			// 
			// lblMovingTimeNorm
			// 
			this.lblMovingTimeNorm.Location = new System.Drawing.Point(6, 3);
			this.lblMovingTimeNorm.Name = ResourceStrings.DecryptString("", 62423);
			this.lblMovingTimeNorm.Size = new System.Drawing.Size(133, 13);
			this.lblMovingTimeNorm.TabIndex = 0;
			this.lblMovingTimeNorm.Text = ResourceStrings.DecryptString("", 61343);
			// 
			// panelMotohoursNorm
			// 
			this.panelMotohoursNorm.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelMotohoursNorm.Controls.Add(this.rvpConsumptionByMotohoursNorm);
			this.panelMotohoursNorm.Controls.Add(this.lblMotohoursNorm);
			this.panelMotohoursNorm.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMotohoursNorm.Location = new System.Drawing.Point(0, 194);
			this.panelMotohoursNorm.Name = ResourceStrings.DecryptString("", 59350);
			this.panelMotohoursNorm.Size = new System.Drawing.Size(378, 28);
			this.panelMotohoursNorm.TabIndex = 3;
			this.panelMotohoursNorm.Visible = false;
			// 
			// rvpConsumptionByMotohoursNorm
			// 
			this.rvpConsumptionByMotohoursNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rvpConsumptionByMotohoursNorm.Location = new System.Drawing.Point(287, 0);
			this.rvpConsumptionByMotohoursNorm.Name = ResourceStrings.DecryptString("", 62394);
			this.rvpConsumptionByMotohoursNorm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.rvpConsumptionByMotohoursNorm.Properties.IsFloat = true;
			this.rvpConsumptionByMotohoursNorm.Properties.MaxValue = 9999999d;
			this.rvpConsumptionByMotohoursNorm.Properties.MinValue = 0d;
			this.rvpConsumptionByMotohoursNorm.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.rvpConsumptionByMotohoursNorm.Properties.ShowPopupCloseButton = false;
			this.rvpConsumptionByMotohoursNorm.Size = new System.Drawing.Size(85, 20);
			this.rvpConsumptionByMotohoursNorm.TabIndex = 1;
			// 
			// lblMotohoursNorm
			// 
			this.lblMotohoursNorm.Location = new System.Drawing.Point(6, 3);
			this.lblMotohoursNorm.Name = ResourceStrings.DecryptString("", 62608);
			this.lblMotohoursNorm.Size = new System.Drawing.Size(133, 13);
			this.lblMotohoursNorm.TabIndex = 0;
			this.lblMotohoursNorm.Text = ResourceStrings.DecryptString("", 61343);
			// 
			// panelDistanceAndMotohours
			// 
			this.panelDistanceAndMotohours.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelDistanceAndMotohours.Controls.Add(this.rvpDrainNormOnParks);
			this.panelDistanceAndMotohours.Controls.Add(this.rvpWinterNormOfConsumption);
			this.panelDistanceAndMotohours.Controls.Add(this.rvpSummerNormOfConsumption);
			this.panelDistanceAndMotohours.Controls.Add(this.checkconsumptiononparks);
			this.panelDistanceAndMotohours.Controls.Add(this.lblWinterNorm);
			this.panelDistanceAndMotohours.Controls.Add(this.lblSummerNorm);
			this.panelDistanceAndMotohours.Controls.Add(this.lblNormOfConsumption);
			this.panelDistanceAndMotohours.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDistanceAndMotohours.Location = new System.Drawing.Point(0, 118);
			this.panelDistanceAndMotohours.Name = ResourceStrings.DecryptString("", 60725);
			this.panelDistanceAndMotohours.Size = new System.Drawing.Size(378, 76);
			this.panelDistanceAndMotohours.TabIndex = 0;
			this.panelDistanceAndMotohours.Visible = false;
			// 
			// rvpDrainNormOnParks
			// 
			this.rvpDrainNormOnParks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rvpDrainNormOnParks.Enabled = false;
			this.rvpDrainNormOnParks.Location = new System.Drawing.Point(287, 48);
			this.rvpDrainNormOnParks.Name = ResourceStrings.DecryptString("", 58941);
			this.rvpDrainNormOnParks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.rvpDrainNormOnParks.Properties.IsFloat = true;
			this.rvpDrainNormOnParks.Properties.MaxValue = 9999999d;
			this.rvpDrainNormOnParks.Properties.MinValue = 0d;
			this.rvpDrainNormOnParks.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.rvpDrainNormOnParks.Properties.ShowPopupCloseButton = false;
			this.rvpDrainNormOnParks.Size = new System.Drawing.Size(85, 20);
			this.rvpDrainNormOnParks.TabIndex = 8;
			// 
			// rvpWinterNormOfConsumption
			// 
			this.rvpWinterNormOfConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rvpWinterNormOfConsumption.Location = new System.Drawing.Point(287, 24);
			this.rvpWinterNormOfConsumption.Name = ResourceStrings.DecryptString("", 58251);
			this.rvpWinterNormOfConsumption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.rvpWinterNormOfConsumption.Properties.IsFloat = true;
			this.rvpWinterNormOfConsumption.Properties.MaxValue = 9999999d;
			this.rvpWinterNormOfConsumption.Properties.MinValue = 0d;
			this.rvpWinterNormOfConsumption.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.rvpWinterNormOfConsumption.Properties.ShowPopupCloseButton = false;
			this.rvpWinterNormOfConsumption.Size = new System.Drawing.Size(85, 20);
			this.rvpWinterNormOfConsumption.TabIndex = 7;
			// 
			// rvpSummerNormOfConsumption
			// 
			this.rvpSummerNormOfConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rvpSummerNormOfConsumption.Location = new System.Drawing.Point(287, 0);
			this.rvpSummerNormOfConsumption.Name = ResourceStrings.DecryptString("", 63034);
			this.rvpSummerNormOfConsumption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.rvpSummerNormOfConsumption.Properties.IsFloat = true;
			this.rvpSummerNormOfConsumption.Properties.MaxValue = 9999999d;
			this.rvpSummerNormOfConsumption.Properties.MinValue = 0d;
			this.rvpSummerNormOfConsumption.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
			this.rvpSummerNormOfConsumption.Properties.ShowPopupCloseButton = false;
			this.rvpSummerNormOfConsumption.Size = new System.Drawing.Size(85, 20);
			this.rvpSummerNormOfConsumption.TabIndex = 6;
			// 
			// checkconsumptiononparks
			// 
			this.checkconsumptiononparks.Enabled = false;
			this.checkconsumptiononparks.Location = new System.Drawing.Point(6, 48);
			this.checkconsumptiononparks.Name = ResourceStrings.DecryptString("", 61716);
			this.checkconsumptiononparks.Properties.Caption = ResourceStrings.DecryptString("", 58434);
			this.checkconsumptiononparks.Size = new System.Drawing.Size(275, 20);
			this.checkconsumptiononparks.TabIndex = 5;
			this.checkconsumptiononparks.CheckedChanged += new System.EventHandler(this.checkconsumptiononparks_CheckedChanged);
			// 
			// lblWinterNorm
			// 
			this.lblWinterNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblWinterNorm.Location = new System.Drawing.Point(239, 28);
			this.lblWinterNorm.Name = ResourceStrings.DecryptString("", 63371);
			this.lblWinterNorm.Size = new System.Drawing.Size(36, 13);
			this.lblWinterNorm.TabIndex = 3;
			this.lblWinterNorm.Text = ResourceStrings.DecryptString("", 60090);
			// 
			// lblSummerNorm
			// 
			this.lblSummerNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSummerNorm.Location = new System.Drawing.Point(239, 3);
			this.lblSummerNorm.Name = ResourceStrings.DecryptString("", 59586);
			this.lblSummerNorm.Size = new System.Drawing.Size(42, 13);
			this.lblSummerNorm.TabIndex = 1;
			this.lblSummerNorm.Text = ResourceStrings.DecryptString("", 57431);
			// 
			// lblNormOfConsumption
			// 
			this.lblNormOfConsumption.Location = new System.Drawing.Point(6, 3);
			this.lblNormOfConsumption.Name = ResourceStrings.DecryptString("", 57958);
			this.lblNormOfConsumption.Size = new System.Drawing.Size(170, 13);
			this.lblNormOfConsumption.TabIndex = 0;
			this.lblNormOfConsumption.Text = ResourceStrings.DecryptString("", 58350);
			// 
			// panelFuelParam
			// 
			this.panelFuelParam.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFuelParam.Controls.Add(this.lueFuelParam);
			this.panelFuelParam.Controls.Add(this.lblFuelParam);
			this.panelFuelParam.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFuelParam.Location = new System.Drawing.Point(0, 90);
			this.panelFuelParam.Name = ResourceStrings.DecryptString("", 59035);
			this.panelFuelParam.Size = new System.Drawing.Size(378, 28);
			this.panelFuelParam.TabIndex = 0;
			this.panelFuelParam.Visible = false;
			// 
			// lueFuelParam
			// 
			this.lueFuelParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueFuelParam.Location = new System.Drawing.Point(189, 0);
			this.lueFuelParam.Name = ResourceStrings.DecryptString("", 61524);
			this.lueFuelParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueFuelParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 60807), ResourceStrings.DecryptString("", 60807))});
			this.lueFuelParam.Properties.DisplayMember = ResourceStrings.DecryptString("", 60807);
			this.lueFuelParam.Properties.NullText = "";
			this.lueFuelParam.Properties.ShowFooter = false;
			this.lueFuelParam.Properties.ShowHeader = false;
			this.lueFuelParam.Properties.ValueMember = ResourceStrings.DecryptString("", 58510);
			this.lueFuelParam.Size = new System.Drawing.Size(183, 20);
			this.lueFuelParam.TabIndex = 5;
			// 
			// lblFuelParam
			// 
			this.lblFuelParam.Location = new System.Drawing.Point(6, 3);
			this.lblFuelParam.Name = ResourceStrings.DecryptString("", 63302);
			this.lblFuelParam.Size = new System.Drawing.Size(130, 13);
			this.lblFuelParam.TabIndex = 4;
			this.lblFuelParam.Text = ResourceStrings.DecryptString("", 62816);
			// 
			// panelSources
			// 
			this.panelSources.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSources.Controls.Add(this.lueRotationsDS);
			this.panelSources.Controls.Add(this.lblRotationsDS);
			this.panelSources.Controls.Add(this.lueConsumptionType);
			this.panelSources.Controls.Add(this.lblConsumptionType);
			this.panelSources.Controls.Add(this.lueMotohoursDS);
			this.panelSources.Controls.Add(this.lblMotohoursDS);
			this.panelSources.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSources.Location = new System.Drawing.Point(0, 0);
			this.panelSources.Name = ResourceStrings.DecryptString("", 60917);
			this.panelSources.Size = new System.Drawing.Size(378, 90);
			this.panelSources.TabIndex = 0;
			// 
			// lueRotationsDS
			// 
			this.lueRotationsDS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueRotationsDS.Location = new System.Drawing.Point(189, 36);
			this.lueRotationsDS.Name = ResourceStrings.DecryptString("", 60786);
			this.lueRotationsDS.Properties.ActionButtonIndex = 1;
			this.lueRotationsDS.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.lueRotationsDS.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueRotationsDS.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 60807), ResourceStrings.DecryptString("", 60807))});
			this.lueRotationsDS.Properties.DisplayMember = ResourceStrings.DecryptString("", 60807);
			this.lueRotationsDS.Properties.NullText = "";
			this.lueRotationsDS.Properties.ShowFooter = false;
			this.lueRotationsDS.Properties.ShowHeader = false;
			this.lueRotationsDS.Properties.ValueMember = ResourceStrings.DecryptString("", 58510);
			this.lueRotationsDS.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueRotationsDS_ButtonClick);
			this.lueRotationsDS.Size = new System.Drawing.Size(183, 20);
			this.lueRotationsDS.TabIndex = 3;
			// 
			// lblRotationsDS
			// 
			this.lblRotationsDS.Location = new System.Drawing.Point(6, 39);
			this.lblRotationsDS.Name = ResourceStrings.DecryptString("", 58198);
			this.lblRotationsDS.Size = new System.Drawing.Size(96, 13);
			this.lblRotationsDS.TabIndex = 2;
			this.lblRotationsDS.Text = ResourceStrings.DecryptString("", 58130);
			// 
			// lueConsumptionType
			// 
			this.lueConsumptionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueConsumptionType.Location = new System.Drawing.Point(189, 62);
			this.lueConsumptionType.Name = ResourceStrings.DecryptString("", 61346);
			this.lueConsumptionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueConsumptionType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 62809), ResourceStrings.DecryptString("", 62809))});
			this.lueConsumptionType.Properties.DisplayMember = ResourceStrings.DecryptString("", 62809);
			this.lueConsumptionType.Properties.DropDownRows = 5;
			this.lueConsumptionType.Properties.NullText = "";
			this.lueConsumptionType.Properties.ShowFooter = false;
			this.lueConsumptionType.Properties.ShowHeader = false;
			this.lueConsumptionType.Properties.ShowLines = false;
			this.lueConsumptionType.Properties.ValueMember = ResourceStrings.DecryptString("", 61964);
			this.lueConsumptionType.Size = new System.Drawing.Size(183, 20);
			this.lueConsumptionType.TabIndex = 3;
			this.lueConsumptionType.EditValueChanged += new System.EventHandler(this.lueConsumptionType_EditValueChanged);
			// 
			// lblConsumptionType
			// 
			this.lblConsumptionType.Location = new System.Drawing.Point(6, 65);
			this.lblConsumptionType.Name = ResourceStrings.DecryptString("", 62050);
			this.lblConsumptionType.Size = new System.Drawing.Size(153, 13);
			this.lblConsumptionType.TabIndex = 2;
			this.lblConsumptionType.Text = ResourceStrings.DecryptString("", 63469);
			// 
			// lueMotohoursDS
			// 
			this.lueMotohoursDS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lueMotohoursDS.Location = new System.Drawing.Point(189, 10);
			this.lueMotohoursDS.Name = ResourceStrings.DecryptString("", 61563);
			this.lueMotohoursDS.Properties.ActionButtonIndex = 1;
			this.lueMotohoursDS.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.lueMotohoursDS.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueMotohoursDS.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 60807), ResourceStrings.DecryptString("", 60807))});
			this.lueMotohoursDS.Properties.DisplayMember = ResourceStrings.DecryptString("", 60807);
			this.lueMotohoursDS.Properties.NullText = "";
			this.lueMotohoursDS.Properties.ShowFooter = false;
			this.lueMotohoursDS.Properties.ShowHeader = false;
			this.lueMotohoursDS.Properties.ValueMember = ResourceStrings.DecryptString("", 58510);
			this.lueMotohoursDS.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueMotohoursDS_ButtonClick);
			this.lueMotohoursDS.Size = new System.Drawing.Size(183, 20);
			this.lueMotohoursDS.TabIndex = 1;
			this.lueMotohoursDS.EditValueChanged += new System.EventHandler(this.checkconsumptiononparks_CheckedChanged);
			// 
			// lblMotohoursDS
			// 
			this.lblMotohoursDS.Location = new System.Drawing.Point(6, 13);
			this.lblMotohoursDS.Name = ResourceStrings.DecryptString("", 58229);
			this.lblMotohoursDS.Size = new System.Drawing.Size(104, 13);
			this.lblMotohoursDS.TabIndex = 0;
			this.lblMotohoursDS.Text = ResourceStrings.DecryptString("", 61958);
			// 
			// EnginesUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = ResourceStrings.DecryptString("", 59462);
			this.Size = new System.Drawing.Size(482, 459);
			this.Load += new System.EventHandler(this.EnginesUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			this.panelBaseParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelEngine)).EndInit();
			this.panelEngine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelTanks)).EndInit();
			this.panelTanks.ResumeLayout(false);
			this.panelTanks.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbSubtractDescent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeTanks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMovingTimeNorm)).EndInit();
			this.panelMovingTimeNorm.ResumeLayout(false);
			this.panelMovingTimeNorm.PerformLayout();
			this.rvpConsumptionByMovingTimeNorm.Properties.EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMotohoursNorm)).EndInit();
			this.panelMotohoursNorm.ResumeLayout(false);
			this.panelMotohoursNorm.PerformLayout();
			this.rvpConsumptionByMotohoursNorm.Properties.EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDistanceAndMotohours)).EndInit();
			this.panelDistanceAndMotohours.ResumeLayout(false);
			this.panelDistanceAndMotohours.PerformLayout();
			this.rvpDrainNormOnParks.Properties.EndInit();
			this.rvpWinterNormOfConsumption.Properties.EndInit();
			this.rvpSummerNormOfConsumption.Properties.EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkconsumptiononparks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFuelParam)).EndInit();
			this.panelFuelParam.ResumeLayout(false);
			this.panelFuelParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueFuelParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSources)).EndInit();
			this.panelSources.ResumeLayout(false);
			this.panelSources.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueRotationsDS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueConsumptionType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueMotohoursDS.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
