#region Using

using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using System;
using System.Linq;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
public class DrivingQualityUC : BasicUC
{ 
	private readonly DeviceDataHandlerSynchronizer synchronizer;
	private readonly System.Collections.Generic.List<DeviceParameterItem> numericParameters;
	private readonly System.Collections.Generic.List<DeviceParameterItem> booleanParameters;
	internal int lastTabIndex;

	private static System.Collections.Generic.HashSet<string> excludedParameterNames = new System.Collections.Generic.HashSet<string>(new string[]
	{
		ResourceStrings.DecryptString("", 58681),
		ResourceStrings.DecryptString("", 62125),
		ResourceStrings.DecryptString("", 61634),
		ResourceStrings.DecryptString("", 58936),
		ResourceStrings.DecryptString("", 63015),
		ResourceStrings.DecryptString("", 59795),
		ResourceStrings.DecryptString("", 62253),
		ResourceStrings.DecryptString("", 60938),
		ResourceStrings.DecryptString("", 59815)
	});

	[GarraTix.Translatable] public string str_SpeedCaption = "Speed";
	[GarraTix.Translatable] public string str_SpeedMin = "From";
	[GarraTix.Translatable] public string str_SpeedMax = "To";
	[GarraTix.Translatable] public string str_AccelerationCaption = "Acceleration";
	[GarraTix.Translatable] public string str_DecelerationCaption = "Deceleration";
	[GarraTix.Translatable] public string str_LateralCaption = "Lateral";
	[GarraTix.Translatable] public string str_VerticalCaption = "Vertical";
	[GarraTix.Translatable] public string str_AccelerationMin = "From";
	[GarraTix.Translatable] public string str_AccelerationMax = "To";
	[GarraTix.Translatable] public string str_From = "From";
	[GarraTix.Translatable] public string str_To = "To";
	
	#region Constructors

	public DrivingQualityUC()
	{
        this.InitializeComponent();
    }

	public DrivingQualityUC(GarraTix.UI.IZennoDor _baseShellProvider,
							Guid _CurrGuid,
							System.Collections.Generic.List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> ParamsList,
							ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression _currParam,
							DeviceDataHandlerSynchronizer _synchronizer,
							int _lastTabIndexOfDQ):
	base(_baseShellProvider,
		 _CurrGuid,
		 ParamsList, _currParam)
	{
		//++ Translateble
		str_SpeedCaption = ResourceStrings.DecryptString("", 60313);
		str_SpeedMin = ResourceStrings.DecryptString("", 60767);
		str_SpeedMax = ResourceStrings.DecryptString("", 62704);
		str_AccelerationCaption = ResourceStrings.DecryptString("", 60284);
		str_DecelerationCaption = ResourceStrings.DecryptString("", 62368);
		str_LateralCaption = ResourceStrings.DecryptString("", 59227);
		str_VerticalCaption = ResourceStrings.DecryptString("", 58384);
		str_AccelerationMin = ResourceStrings.DecryptString("", 62737);
		str_AccelerationMax = ResourceStrings.DecryptString("", 57828);
		str_From = ResourceStrings.DecryptString("", 61965);
		str_To = ResourceStrings.DecryptString("", 57519);
		//-- Translateble
		
		this.InitializeComponent();
		this.synchronizer = _synchronizer;
		if (this.synchronizer!=null)
        {
			var groups = this.synchronizer.grpsAndPrms.Where(x => !(x is ZennoDor.Modules.DeviceDataHandler.DeviceParameter)).ToList();
			this.numericParameters = this.synchronizer.grpsAndPrms.OfType<ZennoDor.Modules.DeviceDataHandler.DeviceParameter>().
											Where(x=> IsNumericParameter(x)).Select(x=> new DeviceParameterItem(groups.FirstOrDefault(g=>g.name == x.groupName), x.caption, x.name, x._unit)).ToList();

			le_speedParameter.Properties.DisplayMember = "Name";
			le_speedParameter.Properties.ValueMember = "Name";
			le_speedParameter.Properties.DataSource = this.numericParameters;     
			if (this.numericParameters.Count > 0) le_speedParameter.EditValue = this.numericParameters[0].Name;

			this.booleanParameters = this.synchronizer.grpsAndPrms.OfType<ZennoDor.Modules.DeviceDataHandler.DeviceParameter>().
											Where(x=> IsBooleanParameter(x)).Select(x => new DeviceParameterItem(groups.FirstOrDefault(g => g.name == x.groupName), x.caption, x.name, x._unit)).ToList();

			le_boolParameter.Properties.DisplayMember = "Name";
			le_boolParameter.Properties.ValueMember = "Name";
			le_boolParameter.Properties.DataSource = this.booleanParameters;
			if (this.booleanParameters.Count > 0) le_boolParameter.EditValue = this.booleanParameters[0].Name;
        }

		this.lastTabIndex = _lastTabIndexOfDQ;
    }

	#endregion
	#region Parameter filters

	private static bool IsNumericParameter(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
	{
		if (parameter.returnType != GarraTix.ReturnType.Double) return false;
		if (parameter.list != GarraTix.DevPrmsType.Calculated && parameter.list != GarraTix.DevPrmsType.Device) return false;
		if (parameter.name.StartsWith(ResourceStrings.DecryptString("", 63493))) return false;
		return !excludedParameterNames.Contains(parameter.name);
	}

	private static bool IsBooleanParameter(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
	{
		if (parameter.returnType != GarraTix.ReturnType.Boolean) return false;
		if (parameter.list != GarraTix.DevPrmsType.Calculated && parameter.list != GarraTix.DevPrmsType.Device) return false;
		if (parameter.name.StartsWith(ResourceStrings.DecryptString("", 60935))) return false;
		return !excludedParameterNames.Contains(parameter.name);
	}

	#endregion
	#region Interface	

		private void DrivingQualityUC_Load(object sender, EventArgs e)
		{
			this.SetBottomPanelVisibility(false);
			this.SetRightPanelVisibility(false);
			this.drivingQualityNumericUC_speed.HideSpeedFilterPanel();
			this.xtraTabControl.SelectedTabPageIndex = this.lastTabIndex;
		}
		
		public override ZennoDor.Modules.DeviceDataHandler.BasicSettings GetSettings()
		{
			ZennoDor.Modules.DeviceDataHandler.DrivingQualitySettings currSettings = new ZennoDor.Modules.DeviceDataHandler.DrivingQualitySettings();

			currSettings.GoodPointsLimit = (int)se_good_points.Value;
			currSettings.VerticalDrivingQualitySettings = drivingQualityNumericUC_vertical.GetSettings();
			currSettings.NormalPointsLimit = (int)se_normal_points.Value;
			currSettings.BadPointsLimit = (int)se_bad_points.Value;
			currSettings.AccelerationDrivingQualitySettings = drivingQualityNumericUC_cceleration.GetSettings();
			currSettings.AveragingByTime = ch_averagingByTime.Checked;
			currSettings.SpeedControlEnabled = ch_speedControl.Checked;
			currSettings.AveragingInHours = (int)se_hours.Value;
			currSettings.DecelerationDrivingQualitySettings = drivingQualityNumericUC_deceleration.GetSettings();
			currSettings.LateralDrivingQualitySettings = drivingQualityNumericUC_lateral.GetSettings();
			currSettings.SpeedDrivingQualitySettings = drivingQualityNumericUC_speed.GetSettings();
			var numericSettingsDict = new System.Collections.Generic.Dictionary<string, ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings>();
			foreach(var numericUC in this.panelControl_numerics.Controls.OfType<DrivingQualityNumericUC>())
            {
				if (!numericSettingsDict.ContainsKey((string)numericUC.Tag)) numericSettingsDict.Add((string)numericUC.Tag, numericUC.GetSettings());
			}
			currSettings.NumericParametersSettings = numericSettingsDict;			
			currSettings.DrivingQualityEnabled = ch_drivingQualityEnabled.Checked;
			currSettings.AveragingInKM = (int)se_kilometers.Value;
			currSettings.IdealPointsLimit = (int)se_ideal_points.Value;
			currSettings.AggressiveDrivingControlEnabled = ch_aggresiveDrivingControlEnabled.Checked;
			
			var booleanSettingsDict = new System.Collections.Generic.Dictionary<string, ZennoDor.Modules.DeviceDataHandler.DrivingQualityBooleanSettings>();
			foreach (var boolUC in this.panelControl_booleanParameters.Controls.OfType<DrivingQualityBooleanUC>())
			{
				if (!booleanSettingsDict.ContainsKey((string)boolUC.Tag)) booleanSettingsDict.Add((string)boolUC.Tag, boolUC.GetSettings());
			}
			currSettings.BooleanParametersSettings = booleanSettingsDict;
            return currSettings;
		}	
					
		public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
		{			
			this.baseShellProvider.TranslateForm(this.drivingQualityNumericUC_speed);
			this.baseShellProvider.TranslateForm(this.drivingQualityNumericUC_vertical);
			this.baseShellProvider.TranslateForm(this.drivingQualityNumericUC_deceleration);
			this.baseShellProvider.TranslateForm(this.drivingQualityNumericUC_cceleration);
			this.baseShellProvider.TranslateForm(this.drivingQualityNumericUC_lateral);
			var currSettings = settings as ZennoDor.Modules.DeviceDataHandler.DrivingQualitySettings;
			if (currSettings == null)
            {
				var sets = new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings();
				sets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(null, 0, 1));
				sets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(0,20,1));
				sets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(20, 40, 2));
				sets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(40, 60, 3));
				sets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(60, null, 4));
				sets.PeriodOfTime = 60;
				drivingQualityNumericUC_speed.SetSettings(sets);

				var accelerationSets = new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings();
				accelerationSets.PeriodOfTime = 1;
				accelerationSets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(0, null, 1));
				accelerationSets.MinSpeedLimit = 0;
				drivingQualityNumericUC_cceleration.SetSettings(accelerationSets);
                
				var vertSets = new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings();
				vertSets.PeriodOfTime = 1;
				vertSets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(0, null, 1));
                vertSets.MinSpeedLimit = 10;
				drivingQualityNumericUC_vertical.SetSettings(vertSets);

				var decSets = new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings();
				decSets.PeriodOfTime = 1;
				decSets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(0, null, 1));
				decSets.MinSpeedLimit = 0;
				drivingQualityNumericUC_deceleration.SetSettings(decSets);

				var lateralSets = new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings();
				lateralSets.PeriodOfTime = 1;
				lateralSets.ViolationLimits.Add(new ZennoDor.Modules.DeviceDataHandler.ViolationLimit(0, null, 1));
				lateralSets.MinSpeedLimit = 10;
				drivingQualityNumericUC_lateral.SetSettings(lateralSets);
				return;
			}

			ch_drivingQualityEnabled.Checked = currSettings.DrivingQualityEnabled;
			ch_drivingQualityEnabled_CheckedChanged(ch_drivingQualityEnabled, System.EventArgs.Empty);
			ch_averagingByTime.Checked = currSettings.AveragingByTime;
			ch_averagingByKM.Checked = !currSettings.AveragingByTime;
			ch_averagingByKM_CheckedChanged(null, System.EventArgs.Empty);
			se_hours.EditValue = currSettings.AveragingInHours;
			se_kilometers.EditValue = currSettings.AveragingInKM;
			se_ideal_points.EditValue = currSettings.IdealPointsLimit;
			se_good_points.EditValue = currSettings.GoodPointsLimit;
			se_normal_points.EditValue = currSettings.NormalPointsLimit;
			se_bad_points.EditValue = currSettings.BadPointsLimit;
			ch_speedControl.Checked = currSettings.SpeedControlEnabled;
			ch_speedControl_CheckedChanged(ch_speedControl, System.EventArgs.Empty);
			drivingQualityNumericUC_speed.SetSettings(currSettings.SpeedDrivingQualitySettings);
			ch_aggresiveDrivingControlEnabled.Checked = currSettings.AggressiveDrivingControlEnabled;
			ch_aggresiveDrivingControlEnabled_CheckedChanged(ch_aggresiveDrivingControlEnabled, System.EventArgs.Empty);
			drivingQualityNumericUC_cceleration.SetSettings(currSettings.AccelerationDrivingQualitySettings);
			drivingQualityNumericUC_deceleration.SetSettings(currSettings.DecelerationDrivingQualitySettings);
			drivingQualityNumericUC_lateral.SetSettings(currSettings.LateralDrivingQualitySettings);
			drivingQualityNumericUC_vertical.SetSettings(currSettings.VerticalDrivingQualitySettings);

			if (this.numericParameters != null)
            {
				foreach (System.Collections.Generic.KeyValuePair<string, ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings> currSettingsPair in currSettings.NumericParametersSettings)
				{
					var currParameterItem = this.numericParameters.FirstOrDefault(x => x.Name == currSettingsPair.Key);
					if (currParameterItem == null) continue;
	
						this.AddNumericUC(currParameterItem, currSettingsPair.Value, false);
				}
			}
			if (this.booleanParameters != null)
			{
			foreach (System.Collections.Generic.KeyValuePair<string, ZennoDor.Modules.DeviceDataHandler.DrivingQualityBooleanSettings> currSettingsPair in currSettings.BooleanParametersSettings)
			{
				var currParameterItem = this.booleanParameters.FirstOrDefault(x => x.Name == currSettingsPair.Key);
				if (currParameterItem == null) continue;

					this.AddBooleanUC(currParameterItem, currSettingsPair.Value, false);
            }
			}
            
			
			this.SetCaptions();
		}

		private void SetCaptions()
        {
			drivingQualityNumericUC_speed.SetCaptionAndStrings(str_SpeedCaption, str_SpeedMin, str_SpeedMax);
			drivingQualityNumericUC_vertical.SetCaptionAndStrings(str_VerticalCaption, str_AccelerationMin, str_AccelerationMax);
			drivingQualityNumericUC_deceleration.SetCaptionAndStrings(str_DecelerationCaption, str_AccelerationMin, str_AccelerationMax);
			drivingQualityNumericUC_lateral.SetCaptionAndStrings(str_LateralCaption, str_AccelerationMin, str_AccelerationMax);
			drivingQualityNumericUC_cceleration.SetCaptionAndStrings(str_AccelerationCaption, str_AccelerationMin, str_AccelerationMax);
        }

		private void ch_speedControl_CheckedChanged(object sender, EventArgs e)
		{
			drivingQualityNumericUC_speed.Enabled = ch_speedControl.Checked;
		}

		private void ch_aggresiveDrivingControlEnabled_CheckedChanged(object sender, EventArgs e)
		{
			scrollableControl_accelerations.Enabled = ch_aggresiveDrivingControlEnabled.Checked;
		}

		private void ch_drivingQualityEnabled_CheckedChanged(object sender, EventArgs e)
		{	

			this.groupControl_MainSettings.Enabled = tabPage_speedControl.PageEnabled = tabPage_advanced.PageEnabled = tabPage_speedParameters.PageEnabled = tabPage_limitLevel.PageEnabled = ch_drivingQualityEnabled.Checked;			
			this.SetCaptions();
		}

		private void ch_averagingByKM_CheckedChanged(object sender, EventArgs e)
		{
			se_hours.Enabled = ch_averagingByTime.Checked;
			se_kilometers.Enabled = ch_averagingByKM.Checked;
		}

		private void de_speed_parameters_ItemClick(object sender, EventArgs e)
		{
			if (le_speedParameter.GetSelectedDataRow() is DeviceParameterItem)
				this.AddNumericUC((DeviceParameterItem)le_speedParameter.GetSelectedDataRow(), new ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings(), true);
		}

		private void AddNumericUC(DeviceParameterItem _currParameter, ZennoDor.Modules.DeviceDataHandler.DrivingQualityNumericSettings settings, bool _focusNumeric)
		{
			this.SuspendLayout();
				DrivingQualityNumericUC newNumericUC = new DrivingQualityNumericUC();
			baseShellProvider.TranslateForm(newNumericUC);
			newNumericUC.SetSettings(settings);
			newNumericUC.SetCaptionAndStrings("  " + _currParameter.Description, 
												str_From + (string.IsNullOrEmpty(_currParameter.Unit) ? "" : " " + _currParameter.Unit), 
												str_To + (string.IsNullOrEmpty(_currParameter.Unit) ? "" : " " + _currParameter.Unit));
			newNumericUC.Width = this.panelControl_numerics.Width - 15;
			newNumericUC.Dock = System.Windows.Forms.DockStyle.Top;
				this.panelControl_numerics.Controls.Add(newNumericUC);

				DevExpress.XtraEditors.SimpleButton deleteButton = new DevExpress.XtraEditors.SimpleButton() { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };				
				deleteButton.Tag = newNumericUC.Tag = _currParameter.Name;
			deleteButton.Click += new EventHandler(deleteButtonNumeric_Click);
				newNumericUC.Controls.Add(deleteButton);
			deleteButton.BringToFront();

			if (_focusNumeric)
				newNumericUC.BringToFront();
			newNumericUC.Focus();

			this.panelControl_numerics.ScrollControlIntoView(newNumericUC);
			
			this.ResumeLayout();
			de_speed_parameters_ItemPress(null, null);
		}
		private void deleteButtonNumeric_Click(object sender, EventArgs e)
		{
			foreach (System.Windows.Forms.Control currPanel in panelControl_numerics.Controls)
			{
				if ((sender as DevExpress.XtraEditors.SimpleButton).Tag != currPanel.Tag) continue;
				panelControl_numerics.Controls.Remove(currPanel);
				de_speed_parameters_ItemPress(null, null);
				return;
			}
		}

		private void de_speed_parameters_ItemPress(object sender, EventArgs e)
		{

			bool allParamsInUse = false;
			if (le_speedParameter.EditValue is string)
			foreach (System.Windows.Forms.Control currPanel in panelControl_numerics.Controls)
			{
				if ((string)le_speedParameter.EditValue != (string)currPanel.Tag) continue;
				allParamsInUse = true; break;				
			}
			this.simpleButton_addNumericUC.Enabled = !allParamsInUse;
		}

		private void le_boolParameter_ItemClick(object sender, EventArgs e)
		{
			if (le_boolParameter.GetSelectedDataRow() is DeviceParameterItem)
				this.AddBooleanUC((DeviceParameterItem)le_boolParameter.GetSelectedDataRow(), new ZennoDor.Modules.DeviceDataHandler.DrivingQualityBooleanSettings(), true);
		}

		private void AddBooleanUC(DeviceParameterItem _currParameter, ZennoDor.Modules.DeviceDataHandler.DrivingQualityBooleanSettings settings, bool _focusNumeric)
		{
			this.SuspendLayout();
				DrivingQualityBooleanUC newNumericUC = new DrivingQualityBooleanUC();
				this.baseShellProvider.TranslateForm(newNumericUC);
				newNumericUC.SetSettings(settings);
				newNumericUC.SetCaption("  " + _currParameter.Description);
				newNumericUC.Width = this.panelControl_booleanParameters.Width - 15;
				newNumericUC.Dock = System.Windows.Forms.DockStyle.Top;
				this.panelControl_booleanParameters.Controls.Add(newNumericUC);

				DevExpress.XtraEditors.SimpleButton deleteButton = new DevExpress.XtraEditors.SimpleButton() { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };
				deleteButton.Tag = newNumericUC.Tag = _currParameter.Name;
			deleteButton.Click += new EventHandler(deleteButNumeric_Click);
				newNumericUC.Controls.Add(deleteButton);
			deleteButton.BringToFront();

			if (_focusNumeric)
				newNumericUC.BringToFront();
			newNumericUC.Focus();

			this.panelControl_booleanParameters.ScrollControlIntoView(newNumericUC);

			this.ResumeLayout();
			le_boolParameter_ItemPress(null, null);
		}
		private void deleteButNumeric_Click(object sender, EventArgs e)
		{
			foreach (System.Windows.Forms.Control currPanel in panelControl_booleanParameters.Controls)
			{
				if ((sender as DevExpress.XtraEditors.SimpleButton).Tag != currPanel.Tag) continue;
				panelControl_booleanParameters.Controls.Remove(currPanel);
				le_boolParameter_ItemPress(null, null);
				return;
			}
		}

		private void le_boolParameter_ItemPress(object sender, EventArgs e)
		{
			bool allParamsInUse = false;
			if (le_boolParameter.EditValue is string)
				foreach (System.Windows.Forms.Control currPanel in panelControl_booleanParameters.Controls)
				{
					if ((string)le_boolParameter.EditValue != (string)currPanel.Tag) continue;
					allParamsInUse = true; break;
				}
			this.simpleButton_addBooleanUC.Enabled = !allParamsInUse;
		}

		private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			this.lastTabIndex = this.xtraTabControl.SelectedTabPageIndex;
		}

		#endregion
		#region Dispose
		/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
			protected override void Dispose (bool disposing)
			{
				if ( disposing && (components != null) )
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

		#endregion

	#region Designer generated code

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraTab.XtraTabControl xtraTabControl;
	private DevExpress.XtraTab.XtraTabPage tabPage_speedControl;
	private DevExpress.XtraTab.XtraTabPage tabPage_advanced;
	private DevExpress.XtraTab.XtraTabPage tabPage_speedParameters;
	private DevExpress.XtraEditors.PanelControl panelControl_parameters;
	private DevExpress.XtraEditors.CheckEdit ch_speedControl;
	private DrivingQualityNumericUC drivingQualityNumericUC_speed;
	private DevExpress.XtraEditors.PanelControl panelControl_accParams;
	private DevExpress.XtraEditors.CheckEdit ch_aggresiveDrivingControlEnabled;
	private DevExpress.XtraEditors.XtraScrollableControl scrollableControl_accelerations;
	private DrivingQualityNumericUC drivingQualityNumericUC_cceleration;
	private DrivingQualityNumericUC drivingQualityNumericUC_lateral;
	private DrivingQualityNumericUC drivingQualityNumericUC_deceleration;
	private DevExpress.XtraTab.XtraTabPage tabPage_TotalSettings;
	private DevExpress.XtraEditors.PanelControl panelControl_totalSettings;
	private DevExpress.XtraEditors.CheckEdit ch_drivingQualityEnabled;
	private DrivingQualityNumericUC drivingQualityNumericUC_vertical;
	private DevExpress.XtraEditors.GroupControl groupControl_MainSettings;
	private DevExpress.XtraEditors.LabelControl labelControl2;
	private DevExpress.XtraEditors.LabelControl labelControl3;
	private DevExpress.XtraEditors.LabelControl labelControl6;
	private DevExpress.XtraEditors.LabelControl labelControl4;
	private DevExpress.XtraEditors.LabelControl labelControl5;
	private DevExpress.XtraEditors.PanelControl panelControl3;
	private DevExpress.XtraEditors.SpinEdit se_ideal_points;
	private DevExpress.XtraEditors.LabelControl labelControl7;
	private DevExpress.XtraEditors.LabelControl labelControl8;
	private DevExpress.XtraEditors.SpinEdit se_kilometers;
	private DevExpress.XtraEditors.SpinEdit se_hours;
	private DevExpress.XtraEditors.CheckEdit ch_averagingByKM;
	private DevExpress.XtraEditors.CheckEdit ch_averagingByTime;
	private DevExpress.XtraEditors.LabelControl labelControl1;
	private DevExpress.XtraEditors.LabelControl labelControl_veryBadSign;
	private DevExpress.XtraEditors.LabelControl labelControl_badSign;
	private DevExpress.XtraEditors.LabelControl labelControl_normalSign;
	private DevExpress.XtraEditors.LabelControl labelControl_goodSign;
	private DevExpress.XtraEditors.LabelControl labelControl_idealSign;
	private DevExpress.XtraEditors.SpinEdit se_bad_points;
	private DevExpress.XtraEditors.SpinEdit se_normal_points;
	private DevExpress.XtraEditors.SpinEdit se_good_points;
	private DevExpress.XtraEditors.PanelControl panelControl_speedParameters;
	private DevExpress.XtraEditors.PanelControl panelControl_speedParParameters;
	private DevExpress.XtraEditors.LookUpEdit le_speedParameter;
	private DevExpress.XtraEditors.SimpleButton simpleButton_addNumericUC;
	private DevExpress.XtraEditors.XtraScrollableControl panelControl_numerics;
	private DevExpress.XtraTab.XtraTabPage tabPage_limitLevel;
	private DevExpress.XtraEditors.PanelControl panelControl_otherParameters;
	private DevExpress.XtraEditors.XtraScrollableControl panelControl_booleanParameters;
	private DevExpress.XtraEditors.PanelControl panelControl_numerictsHeader;
	private DevExpress.XtraEditors.LookUpEdit le_boolParameter;
	private DevExpress.XtraEditors.SimpleButton simpleButton_addBooleanUC;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent ()
	{
        this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
        this.tabPage_TotalSettings = new DevExpress.XtraTab.XtraTabPage();
        this.panelControl_totalSettings = new DevExpress.XtraEditors.PanelControl();
        this.groupControl_MainSettings = new DevExpress.XtraEditors.GroupControl();
        this.se_bad_points = new DevExpress.XtraEditors.SpinEdit();
        this.se_normal_points = new DevExpress.XtraEditors.SpinEdit();
        this.se_good_points = new DevExpress.XtraEditors.SpinEdit();
        this.labelControl_veryBadSign = new DevExpress.XtraEditors.LabelControl();
        this.labelControl_badSign = new DevExpress.XtraEditors.LabelControl();
        this.labelControl_normalSign = new DevExpress.XtraEditors.LabelControl();
        this.labelControl_goodSign = new DevExpress.XtraEditors.LabelControl();
        this.labelControl_idealSign = new DevExpress.XtraEditors.LabelControl();
        this.se_kilometers = new DevExpress.XtraEditors.SpinEdit();
        this.se_hours = new DevExpress.XtraEditors.SpinEdit();
        this.ch_averagingByKM = new DevExpress.XtraEditors.CheckEdit();
        this.ch_averagingByTime = new DevExpress.XtraEditors.CheckEdit();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
        this.se_ideal_points = new DevExpress.XtraEditors.SpinEdit();
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
        this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
        this.ch_drivingQualityEnabled = new DevExpress.XtraEditors.CheckEdit();
        this.tabPage_speedControl = new DevExpress.XtraTab.XtraTabPage();
        this.drivingQualityNumericUC_speed = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DrivingQualityNumericUC();
        this.panelControl_parameters = new DevExpress.XtraEditors.PanelControl();
        this.ch_speedControl = new DevExpress.XtraEditors.CheckEdit();
        this.tabPage_advanced = new DevExpress.XtraTab.XtraTabPage();
        this.scrollableControl_accelerations = new DevExpress.XtraEditors.XtraScrollableControl();
        this.drivingQualityNumericUC_vertical = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DrivingQualityNumericUC();
        this.drivingQualityNumericUC_lateral = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DrivingQualityNumericUC();
        this.drivingQualityNumericUC_deceleration = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DrivingQualityNumericUC();
        this.drivingQualityNumericUC_cceleration = new ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DrivingQualityNumericUC();
        this.panelControl_accParams = new DevExpress.XtraEditors.PanelControl();
        this.ch_aggresiveDrivingControlEnabled = new DevExpress.XtraEditors.CheckEdit();
        this.tabPage_speedParameters = new DevExpress.XtraTab.XtraTabPage();
        this.panelControl_speedParameters = new DevExpress.XtraEditors.PanelControl();
        this.panelControl_numerics = new DevExpress.XtraEditors.XtraScrollableControl();
        this.panelControl_speedParParameters = new DevExpress.XtraEditors.PanelControl();
        this.le_speedParameter = new DevExpress.XtraEditors.LookUpEdit();
        this.simpleButton_addNumericUC = new DevExpress.XtraEditors.SimpleButton();
        this.tabPage_limitLevel = new DevExpress.XtraTab.XtraTabPage();
        this.panelControl_otherParameters = new DevExpress.XtraEditors.PanelControl();
        this.panelControl_booleanParameters = new DevExpress.XtraEditors.XtraScrollableControl();
        this.panelControl_numerictsHeader = new DevExpress.XtraEditors.PanelControl();
        this.le_boolParameter = new DevExpress.XtraEditors.LookUpEdit();
        this.simpleButton_addBooleanUC = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
        this.xtraTabControl.SuspendLayout();
        this.tabPage_TotalSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_totalSettings)).BeginInit();
        this.panelControl_totalSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.groupControl_MainSettings)).BeginInit();
        this.groupControl_MainSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.se_bad_points.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_normal_points.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_good_points.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_kilometers.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_hours.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ch_averagingByKM.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ch_averagingByTime.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_ideal_points.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
        this.panelControl3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ch_drivingQualityEnabled.Properties)).BeginInit();
        this.tabPage_speedControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_parameters)).BeginInit();
        this.panelControl_parameters.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ch_speedControl.Properties)).BeginInit();
        this.tabPage_advanced.SuspendLayout();
        this.scrollableControl_accelerations.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_accParams)).BeginInit();
        this.panelControl_accParams.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ch_aggresiveDrivingControlEnabled.Properties)).BeginInit();
        this.tabPage_speedParameters.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_speedParameters)).BeginInit();
        this.panelControl_speedParameters.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_speedParParameters)).BeginInit();
        this.panelControl_speedParParameters.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.le_speedParameter.Properties)).BeginInit();
        this.tabPage_limitLevel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_otherParameters)).BeginInit();
        this.panelControl_otherParameters.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_numerictsHeader)).BeginInit();
        this.panelControl_numerictsHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.le_boolParameter.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // xtraTabControl
        // 
        this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
        this.xtraTabControl.Name = "xtraTabControl";
        this.xtraTabControl.SelectedTabPage = this.tabPage_TotalSettings;
        this.xtraTabControl.Size = new System.Drawing.Size(539, 399);
        this.xtraTabControl.TabIndex = 0;
        this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.tabPage_TotalSettings,
        this.tabPage_speedControl,
        this.tabPage_advanced,
        this.tabPage_speedParameters,
        this.tabPage_limitLevel});
        this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
        // 
        // tabPage_TotalSettings
        // 
        this.tabPage_TotalSettings.Controls.Add(this.panelControl_totalSettings);
        this.tabPage_TotalSettings.Name = "tabPage_TotalSettings";
        this.tabPage_TotalSettings.Size = new System.Drawing.Size(537, 374);
        this.tabPage_TotalSettings.Text = "Common settings";
        // 
        // panelControl_totalSettings
        // 
        this.panelControl_totalSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_totalSettings.Controls.Add(this.groupControl_MainSettings);
        this.panelControl_totalSettings.Controls.Add(this.panelControl3);
        this.panelControl_totalSettings.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelControl_totalSettings.Location = new System.Drawing.Point(0, 0);
        this.panelControl_totalSettings.Name = "panelControl_totalSettings";
        this.panelControl_totalSettings.Size = new System.Drawing.Size(537, 374);
        this.panelControl_totalSettings.TabIndex = 0;
        // 
        // groupControl_MainSettings
        // 
        this.groupControl_MainSettings.Controls.Add(this.se_bad_points);
        this.groupControl_MainSettings.Controls.Add(this.se_normal_points);
        this.groupControl_MainSettings.Controls.Add(this.se_good_points);
        this.groupControl_MainSettings.Controls.Add(this.labelControl_veryBadSign);
        this.groupControl_MainSettings.Controls.Add(this.labelControl_badSign);
        this.groupControl_MainSettings.Controls.Add(this.labelControl_normalSign);
        this.groupControl_MainSettings.Controls.Add(this.labelControl_goodSign);
        this.groupControl_MainSettings.Controls.Add(this.labelControl_idealSign);
        this.groupControl_MainSettings.Controls.Add(this.se_kilometers);
        this.groupControl_MainSettings.Controls.Add(this.se_hours);
        this.groupControl_MainSettings.Controls.Add(this.ch_averagingByKM);
        this.groupControl_MainSettings.Controls.Add(this.ch_averagingByTime);
        this.groupControl_MainSettings.Controls.Add(this.labelControl1);
        this.groupControl_MainSettings.Controls.Add(this.labelControl7);
        this.groupControl_MainSettings.Controls.Add(this.labelControl8);
        this.groupControl_MainSettings.Controls.Add(this.se_ideal_points);
        this.groupControl_MainSettings.Controls.Add(this.labelControl2);
        this.groupControl_MainSettings.Controls.Add(this.labelControl3);
        this.groupControl_MainSettings.Controls.Add(this.labelControl6);
        this.groupControl_MainSettings.Controls.Add(this.labelControl4);
        this.groupControl_MainSettings.Controls.Add(this.labelControl5);
        this.groupControl_MainSettings.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupControl_MainSettings.Enabled = false;
        this.groupControl_MainSettings.Location = new System.Drawing.Point(0, 28);
        this.groupControl_MainSettings.Name = "groupControl_MainSettings";
        this.groupControl_MainSettings.Size = new System.Drawing.Size(537, 346);
        this.groupControl_MainSettings.TabIndex = 6;
        this.groupControl_MainSettings.Text = "Marking settings";
        // 
        // se_bad_points
        // 
        this.se_bad_points.EditValue = new decimal(new int[] {
        4,
        0,
        0,
        0});
        this.se_bad_points.Location = new System.Drawing.Point(152, 204);
        this.se_bad_points.Name = "se_bad_points";
        this.se_bad_points.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_bad_points.Properties.IsFloatValue = false;
        this.se_bad_points.Properties.Mask.EditMask = "N00";
        this.se_bad_points.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_bad_points.Properties.MaxLength = 7;
        this.se_bad_points.Properties.MaxValue = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
        this.se_bad_points.Size = new System.Drawing.Size(101, 20);
        this.se_bad_points.TabIndex = 18;
        // 
        // se_normal_points
        // 
        this.se_normal_points.EditValue = new decimal(new int[] {
        3,
        0,
        0,
        0});
        this.se_normal_points.Location = new System.Drawing.Point(152, 177);
        this.se_normal_points.Name = "se_normal_points";
        this.se_normal_points.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_normal_points.Properties.IsFloatValue = false;
        this.se_normal_points.Properties.Mask.EditMask = "N00";
        this.se_normal_points.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_normal_points.Properties.MaxLength = 7;
        this.se_normal_points.Properties.MaxValue = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
        this.se_normal_points.Size = new System.Drawing.Size(101, 20);
        this.se_normal_points.TabIndex = 15;
        // 
        // se_good_points
        // 
        this.se_good_points.EditValue = new decimal(new int[] {
        2,
        0,
        0,
        0});
        this.se_good_points.Location = new System.Drawing.Point(152, 150);
        this.se_good_points.Name = "se_good_points";
        this.se_good_points.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_good_points.Properties.IsFloatValue = false;
        this.se_good_points.Properties.Mask.EditMask = "N00";
        this.se_good_points.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_good_points.Properties.MaxLength = 7;
        this.se_good_points.Properties.MaxValue = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
        this.se_good_points.Size = new System.Drawing.Size(101, 20);
        this.se_good_points.TabIndex = 12;
        // 
        // labelControl_veryBadSign
        // 
        this.labelControl_veryBadSign.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 57650), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl_veryBadSign.Appearance.Options.UseFont = true;
        this.labelControl_veryBadSign.Location = new System.Drawing.Point(137, 232);
        this.labelControl_veryBadSign.Name = "labelControl_veryBadSign";
        this.labelControl_veryBadSign.Size = new System.Drawing.Size(11, 18);
        this.labelControl_veryBadSign.TabIndex = 20;
        this.labelControl_veryBadSign.Text = ResourceStrings.DecryptString("", 60931);
        // 
        // labelControl_badSign
        // 
        this.labelControl_badSign.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 57650), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl_badSign.Appearance.Options.UseFont = true;
        this.labelControl_badSign.Location = new System.Drawing.Point(137, 205);
        this.labelControl_badSign.Name = "labelControl_badSign";
        this.labelControl_badSign.Size = new System.Drawing.Size(11, 18);
        this.labelControl_badSign.TabIndex = 17;
        this.labelControl_badSign.Text = ResourceStrings.DecryptString("", 61480);
        // 
        // labelControl_normalSign
        // 
        this.labelControl_normalSign.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 57650), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl_normalSign.Appearance.Options.UseFont = true;
        this.labelControl_normalSign.Location = new System.Drawing.Point(137, 177);
        this.labelControl_normalSign.Name = "labelControl_normalSign";
        this.labelControl_normalSign.Size = new System.Drawing.Size(11, 18);
        this.labelControl_normalSign.TabIndex = 14;
        this.labelControl_normalSign.Text = ResourceStrings.DecryptString("", 61480);
        // 
        // labelControl_goodSign
        // 
        this.labelControl_goodSign.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 57650), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl_goodSign.Appearance.Options.UseFont = true;
        this.labelControl_goodSign.Location = new System.Drawing.Point(136, 151);
        this.labelControl_goodSign.Name = "labelControl_goodSign";
        this.labelControl_goodSign.Size = new System.Drawing.Size(11, 18);
        this.labelControl_goodSign.TabIndex = 11;
        this.labelControl_goodSign.Text = ResourceStrings.DecryptString("", 61480);
        // 
        // labelControl_idealSign
        // 
        this.labelControl_idealSign.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 57650), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl_idealSign.Appearance.Options.UseFont = true;
        this.labelControl_idealSign.Location = new System.Drawing.Point(136, 123);
        this.labelControl_idealSign.Name = "labelControl_idealSign";
        this.labelControl_idealSign.Size = new System.Drawing.Size(11, 18);
        this.labelControl_idealSign.TabIndex = 8;
        this.labelControl_idealSign.Text = ResourceStrings.DecryptString("", 61480);
        // 
        // se_kilometers
        // 
        this.se_kilometers.EditValue = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.se_kilometers.Enabled = false;
        this.se_kilometers.Location = new System.Drawing.Point(152, 68);
        this.se_kilometers.Name = "se_kilometers";
        this.se_kilometers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_kilometers.Properties.IsFloatValue = false;
        this.se_kilometers.Properties.Mask.EditMask = "N00";
        this.se_kilometers.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_kilometers.Properties.MaxLength = 7;
        this.se_kilometers.Size = new System.Drawing.Size(101, 20);
        this.se_kilometers.TabIndex = 4;
        // 
        // se_hours
        // 
        this.se_hours.EditValue = new decimal(new int[] {
        24,
        0,
        0,
        0});
        this.se_hours.Location = new System.Drawing.Point(152, 42);
        this.se_hours.Name = "se_hours";
        this.se_hours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_hours.Properties.IsFloatValue = false;
        this.se_hours.Properties.Mask.EditMask = "N00";
        this.se_hours.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_hours.Properties.MaxLength = 7;
        this.se_hours.Properties.MaxValue = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
        this.se_hours.Properties.MinValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.se_hours.Size = new System.Drawing.Size(101, 20);
        this.se_hours.TabIndex = 2;
        // 
        // ch_averagingByKM
        // 
        this.ch_averagingByKM.Location = new System.Drawing.Point(16, 67);
        this.ch_averagingByKM.Name = "ch_averagingByKM";
        this.ch_averagingByKM.Properties.Caption = "Accountable by kilometers";
        this.ch_averagingByKM.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.ch_averagingByKM.Properties.RadioGroupIndex = 0;
        this.ch_averagingByKM.Size = new System.Drawing.Size(116, 20);
        this.ch_averagingByKM.TabIndex = 3;
        this.ch_averagingByKM.TabStop = false;
        this.ch_averagingByKM.CheckedChanged += new System.EventHandler(this.ch_averagingByKM_CheckedChanged);
        //
        // ch_averagingByTime
        // 
        this.ch_averagingByTime.EditValue = true;
        this.ch_averagingByTime.Location = new System.Drawing.Point(16, 42);
        this.ch_averagingByTime.Name = "ch_averagingByTime";
        this.ch_averagingByTime.Properties.Caption = "Accounting by time";
        this.ch_averagingByTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.ch_averagingByTime.Properties.RadioGroupIndex = 0;
        this.ch_averagingByTime.Size = new System.Drawing.Size(116, 20);
        this.ch_averagingByTime.TabIndex = 1;
        this.ch_averagingByTime.CheckedChanged += new System.EventHandler(this.ch_averagingByKM_CheckedChanged);
        //
        // labelControl1
        // 
        this.labelControl1.Location = new System.Drawing.Point(16, 23);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new System.Drawing.Size(53, 13);
        this.labelControl1.TabIndex = 0;
        this.labelControl1.Text = "Averaging";
        // 
        // labelControl7
        // 
        this.labelControl7.Location = new System.Drawing.Point(127, 100);
        this.labelControl7.Name = "labelControl7";
        this.labelControl7.Size = new System.Drawing.Size(148, 13);
        this.labelControl7.TabIndex = 6;
        this.labelControl7.Text = ResourceStrings.DecryptString("", 61421);
        // 
        // labelControl8
        // 
        this.labelControl8.Location = new System.Drawing.Point(16, 100);
        this.labelControl8.Name = "labelControl8";
        this.labelControl8.Size = new System.Drawing.Size(65, 13);
        this.labelControl8.TabIndex = 5;
        this.labelControl8.Text = ResourceStrings.DecryptString("", 60237);
        // 
        // se_ideal_points
        // 
        this.se_ideal_points.EditValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.se_ideal_points.Location = new System.Drawing.Point(152, 123);
        this.se_ideal_points.Name = "se_ideal_points";
        this.se_ideal_points.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.se_ideal_points.Properties.IsFloatValue = false;
        this.se_ideal_points.Properties.Mask.EditMask = "N00";
        this.se_ideal_points.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.se_ideal_points.Properties.MaxLength = 7;
        this.se_ideal_points.Properties.MaxValue = new decimal(new int[] {
        9999999,
        0,
        0,
        0});
        this.se_ideal_points.Size = new System.Drawing.Size(101, 20);
        this.se_ideal_points.TabIndex = 9;
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
        this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
        this.labelControl2.Appearance.Options.UseBackColor = true;
        this.labelControl2.Appearance.Options.UseForeColor = true;
        this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.labelControl2.Location = new System.Drawing.Point(25, 122);
        this.labelControl2.Name = "labelControl2";
        this.labelControl2.Padding = new System.Windows.Forms.Padding(3);
        this.labelControl2.Size = new System.Drawing.Size(85, 21);
        this.labelControl2.TabIndex = 7;
        this.labelControl2.Text = "Ideal mark";
        // 
        // labelControl3
        // 
        this.labelControl3.Appearance.BackColor = System.Drawing.Color.Red;
        this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
        this.labelControl3.Appearance.Options.UseBackColor = true;
        this.labelControl3.Appearance.Options.UseForeColor = true;
        this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.labelControl3.Location = new System.Drawing.Point(25, 230);
        this.labelControl3.Name = "labelControl3";
        this.labelControl3.Padding = new System.Windows.Forms.Padding(3);
        this.labelControl3.Size = new System.Drawing.Size(85, 21);
        this.labelControl3.TabIndex = 19;
        this.labelControl3.Text = "Very bad mark";
        // 
        // labelControl6
        // 
        this.labelControl6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Black;
        this.labelControl6.Appearance.Options.UseBackColor = true;
        this.labelControl6.Appearance.Options.UseForeColor = true;
        this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.labelControl6.Location = new System.Drawing.Point(25, 149);
        this.labelControl6.Name = "labelControl6";
        this.labelControl6.Padding = new System.Windows.Forms.Padding(3);
        this.labelControl6.Size = new System.Drawing.Size(85, 21);
        this.labelControl6.TabIndex = 10;
        this.labelControl6.Text = "Good mark";
        // 
        // labelControl4
        // 
        this.labelControl4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
        this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
        this.labelControl4.Appearance.Options.UseBackColor = true;
        this.labelControl4.Appearance.Options.UseForeColor = true;
        this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.labelControl4.Location = new System.Drawing.Point(25, 203);
        this.labelControl4.Name = "labelControl4";
        this.labelControl4.Padding = new System.Windows.Forms.Padding(3);
        this.labelControl4.Size = new System.Drawing.Size(85, 21);
        this.labelControl4.TabIndex = 16;
        this.labelControl4.Text = "Bad mark";
        // 
        // labelControl5
        // 
        this.labelControl5.Appearance.BackColor = System.Drawing.Color.Yellow;
        this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Black;
        this.labelControl5.Appearance.Options.UseBackColor = true;
        this.labelControl5.Appearance.Options.UseForeColor = true;
        this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.labelControl5.Location = new System.Drawing.Point(25, 176);
        this.labelControl5.Name = "labelControl5";
        this.labelControl5.Padding = new System.Windows.Forms.Padding(3);
        this.labelControl5.Size = new System.Drawing.Size(85, 21);
        this.labelControl5.TabIndex = 13;
        this.labelControl5.Text = "Normal mark";
        // 
        // panelControl3
        // 
        this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl3.Controls.Add(this.ch_drivingQualityEnabled);
        this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl3.Location = new System.Drawing.Point(0, 0);
        this.panelControl3.Name = "panelControl3";
        this.panelControl3.Size = new System.Drawing.Size(537, 28);
        this.panelControl3.TabIndex = 7;
        // 
        // ch_drivingQualityEnabled
        // 
        this.ch_drivingQualityEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.ch_drivingQualityEnabled.Location = new System.Drawing.Point(5, 5);
        this.ch_drivingQualityEnabled.Name = "ch_drivingQualityEnabled";
        this.ch_drivingQualityEnabled.Properties.Caption = "Driving quality processing enabled";
        this.ch_drivingQualityEnabled.Size = new System.Drawing.Size(529, 20);
        this.ch_drivingQualityEnabled.TabIndex = 0;
        this.ch_drivingQualityEnabled.CheckedChanged += new System.EventHandler(this.ch_drivingQualityEnabled_CheckedChanged);
        // 
        // tabPage_speedControl
        // 
        this.tabPage_speedControl.Controls.Add(this.drivingQualityNumericUC_speed);
        this.tabPage_speedControl.Controls.Add(this.panelControl_parameters);
        this.tabPage_speedControl.Name = "tabPage_speedControl";
        this.tabPage_speedControl.PageEnabled = false;
        this.tabPage_speedControl.Size = new System.Drawing.Size(537, 374);
        this.tabPage_speedControl.Text = "Speed parameter";
        // 
        // drivingQualityNumericUC_speed
        // 
        this.drivingQualityNumericUC_speed.Dock = System.Windows.Forms.DockStyle.Fill;
        this.drivingQualityNumericUC_speed.Enabled = false;
        this.drivingQualityNumericUC_speed.Location = new System.Drawing.Point(0, 28);
        this.drivingQualityNumericUC_speed.Name = "drivingQualityNumericUC_speed";
        this.drivingQualityNumericUC_speed.Size = new System.Drawing.Size(537, 346);
        this.drivingQualityNumericUC_speed.TabIndex = 3;
        // 
        // panelControl_parameters
        // 
        this.panelControl_parameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_parameters.Controls.Add(this.ch_speedControl);
        this.panelControl_parameters.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl_parameters.Location = new System.Drawing.Point(0, 0);
        this.panelControl_parameters.Name = "panelControl_parameters";
        this.panelControl_parameters.Size = new System.Drawing.Size(537, 28);
        this.panelControl_parameters.TabIndex = 2;
        // 
        // ch_speedControl
        // 
        this.ch_speedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.ch_speedControl.Location = new System.Drawing.Point(5, 5);
        this.ch_speedControl.Name = "ch_speedControl";
        this.ch_speedControl.Properties.Caption = "Speed parameters control enabled";
        this.ch_speedControl.Size = new System.Drawing.Size(531, 20);
        this.ch_speedControl.TabIndex = 1;
        this.ch_speedControl.CheckedChanged += new System.EventHandler(this.ch_speedControl_CheckedChanged);
        // 
        // tabPage_advanced
        // 
        this.tabPage_advanced.Controls.Add(this.scrollableControl_accelerations);
        this.tabPage_advanced.Controls.Add(this.panelControl_accParams);
        this.tabPage_advanced.Name = "tabPage_advanced";
        this.tabPage_advanced.PageEnabled = false;
        this.tabPage_advanced.Size = new System.Drawing.Size(537, 374);
        this.tabPage_advanced.Text = "Acceleration settings";
        // 
        // scrollableControl_accelerations
        // 
        this.scrollableControl_accelerations.Controls.Add(this.drivingQualityNumericUC_vertical);
        this.scrollableControl_accelerations.Controls.Add(this.drivingQualityNumericUC_lateral);
        this.scrollableControl_accelerations.Controls.Add(this.drivingQualityNumericUC_deceleration);
        this.scrollableControl_accelerations.Controls.Add(this.drivingQualityNumericUC_cceleration);
        this.scrollableControl_accelerations.Dock = System.Windows.Forms.DockStyle.Fill;
        this.scrollableControl_accelerations.Enabled = false;
        this.scrollableControl_accelerations.Location = new System.Drawing.Point(0, 28);
        this.scrollableControl_accelerations.Name = "scrollableControl_accelerations";
        this.scrollableControl_accelerations.Size = new System.Drawing.Size(537, 346);
        this.scrollableControl_accelerations.TabIndex = 0;
        // 
        // drivingQualityNumericUC_vertical
        // 
        this.drivingQualityNumericUC_vertical.Dock = System.Windows.Forms.DockStyle.Top;
        this.drivingQualityNumericUC_vertical.Location = new System.Drawing.Point(0, 570);
        this.drivingQualityNumericUC_vertical.Name = "drivingQualityNumericUC_vertical";
        this.drivingQualityNumericUC_vertical.Size = new System.Drawing.Size(520, 190);
        this.drivingQualityNumericUC_vertical.TabIndex = 3;
        // 
        // drivingQualityNumericUC_lateral
        // 
        this.drivingQualityNumericUC_lateral.Dock = System.Windows.Forms.DockStyle.Top;
        this.drivingQualityNumericUC_lateral.Location = new System.Drawing.Point(0, 380);
        this.drivingQualityNumericUC_lateral.Name = "drivingQualityNumericUC_lateral";
        this.drivingQualityNumericUC_lateral.Size = new System.Drawing.Size(520, 190);
        this.drivingQualityNumericUC_lateral.TabIndex = 2;
        // 
        // drivingQualityNumericUC_deceleration
        // 
        this.drivingQualityNumericUC_deceleration.Dock = System.Windows.Forms.DockStyle.Top;
        this.drivingQualityNumericUC_deceleration.Location = new System.Drawing.Point(0, 190);
        this.drivingQualityNumericUC_deceleration.Name = "drivingQualityNumericUC_deceleration";
        this.drivingQualityNumericUC_deceleration.Size = new System.Drawing.Size(520, 190);
        this.drivingQualityNumericUC_deceleration.TabIndex = 1;
        // 
        // drivingQualityNumericUC_cceleration
        // 
        this.drivingQualityNumericUC_cceleration.Dock = System.Windows.Forms.DockStyle.Top;
        this.drivingQualityNumericUC_cceleration.Location = new System.Drawing.Point(0, 0);
        this.drivingQualityNumericUC_cceleration.Name = "drivingQualityNumericUC_cceleration";
        this.drivingQualityNumericUC_cceleration.Size = new System.Drawing.Size(520, 190);
        this.drivingQualityNumericUC_cceleration.TabIndex = 0;
        // 
        // panelControl_accParams
        // 
        this.panelControl_accParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_accParams.Controls.Add(this.ch_aggresiveDrivingControlEnabled);
        this.panelControl_accParams.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl_accParams.Location = new System.Drawing.Point(0, 0);
        this.panelControl_accParams.Name = "panelControl_accParams";
        this.panelControl_accParams.Size = new System.Drawing.Size(537, 28);
        this.panelControl_accParams.TabIndex = 3;
        // 
        // ch_aggresiveDrivingControlEnabled
        // 
        this.ch_aggresiveDrivingControlEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.ch_aggresiveDrivingControlEnabled.Location = new System.Drawing.Point(5, 5);
        this.ch_aggresiveDrivingControlEnabled.Name = "ch_aggresiveDrivingControlEnabled";
        this.ch_aggresiveDrivingControlEnabled.Properties.Caption = "Aggressive driving control enabled";
        this.ch_aggresiveDrivingControlEnabled.Size = new System.Drawing.Size(533, 20);
        this.ch_aggresiveDrivingControlEnabled.TabIndex = 1;
        this.ch_aggresiveDrivingControlEnabled.CheckedChanged += new System.EventHandler(this.ch_aggresiveDrivingControlEnabled_CheckedChanged);
        // 
        // tabPage_speedParameters
        // 
        this.tabPage_speedParameters.Controls.Add(this.panelControl_speedParameters);
        this.tabPage_speedParameters.Name = "tabPage_speedParameters";
        this.tabPage_speedParameters.PageEnabled = false;
        this.tabPage_speedParameters.Size = new System.Drawing.Size(537, 374);
        this.tabPage_speedParameters.Text = ResourceStrings.DecryptString("", 60626);
        // 
        // panelControl_speedParameters
        // 
        this.panelControl_speedParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_speedParameters.Controls.Add(this.panelControl_numerics);
        this.panelControl_speedParameters.Controls.Add(this.panelControl_speedParParameters);
        this.panelControl_speedParameters.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelControl_speedParameters.Location = new System.Drawing.Point(0, 0);
        this.panelControl_speedParameters.Name = "panelControl_speedParameters";
        this.panelControl_speedParameters.Size = new System.Drawing.Size(537, 374);
        this.panelControl_speedParameters.TabIndex = 0;
        // 
        // panelControl_numerics
        // 
        this.panelControl_numerics.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelControl_numerics.Location = new System.Drawing.Point(0, 33);
        this.panelControl_numerics.Name = "panelControl_numerics";
        this.panelControl_numerics.Size = new System.Drawing.Size(537, 341);
        this.panelControl_numerics.TabIndex = 12;
        // 
        // panelControl_speedParParameters
        // 
        this.panelControl_speedParParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_speedParParameters.Controls.Add(this.le_speedParameter);
        this.panelControl_speedParParameters.Controls.Add(this.simpleButton_addNumericUC);
        this.panelControl_speedParParameters.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl_speedParParameters.Location = new System.Drawing.Point(0, 0);
        this.panelControl_speedParParameters.Name = "panelControl_speedParParameters";
        this.panelControl_speedParParameters.Size = new System.Drawing.Size(537, 33);
        this.panelControl_speedParParameters.TabIndex = 11;
        // 
        // le_speedParameter
        // 
        this.le_speedParameter.Location = new System.Drawing.Point(15, 7);
        this.le_speedParameter.Name = "le_speedParameter";
        this.le_speedParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.le_speedParameter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
        this.le_speedParameter.Properties.ShowHeader = false;
        this.le_speedParameter.Properties.ShowLines = false;
        this.le_speedParameter.Size = new System.Drawing.Size(296, 20);
        this.le_speedParameter.TabIndex = 9;
        this.le_speedParameter.EditValueChanged += new System.EventHandler(this.de_speed_parameters_ItemPress);
        // 
        // simpleButton_addNumericUC
        // 
        this.simpleButton_addNumericUC.Location = new System.Drawing.Point(317, 7);
        this.simpleButton_addNumericUC.Name = "simpleButton_addNumericUC";
        this.simpleButton_addNumericUC.Size = new System.Drawing.Size(110, 20);
        this.simpleButton_addNumericUC.TabIndex = 10;
        this.simpleButton_addNumericUC.Text = "Add";
        this.simpleButton_addNumericUC.Click += new System.EventHandler(this.de_speed_parameters_ItemClick);
        // 
        // tabPage_limitLevel
        // 
        this.tabPage_limitLevel.Controls.Add(this.panelControl_otherParameters);
        this.tabPage_limitLevel.Name = "tabPage_limitLevel";
        this.tabPage_limitLevel.PageEnabled = false;
        this.tabPage_limitLevel.Size = new System.Drawing.Size(537, 374);
        this.tabPage_limitLevel.Text = "Other parameters";
        // 
        // panelControl_otherParameters
        // 
        this.panelControl_otherParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_otherParameters.Controls.Add(this.panelControl_booleanParameters);
        this.panelControl_otherParameters.Controls.Add(this.panelControl_numerictsHeader);
        this.panelControl_otherParameters.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelControl_otherParameters.Location = new System.Drawing.Point(0, 0);
        this.panelControl_otherParameters.Name = "panelControl_otherParameters";
        this.panelControl_otherParameters.Size = new System.Drawing.Size(537, 374);
        this.panelControl_otherParameters.TabIndex = 1;
        // 
        // panelControl_booleanParameters
        // 
        this.panelControl_booleanParameters.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelControl_booleanParameters.Location = new System.Drawing.Point(0, 33);
        this.panelControl_booleanParameters.Name = "panelControl_booleanParameters";
        this.panelControl_booleanParameters.Size = new System.Drawing.Size(537, 341);
        this.panelControl_booleanParameters.TabIndex = 12;
        // 
        // panelControl_numerictsHeader
        // 
        this.panelControl_numerictsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl_numerictsHeader.Controls.Add(this.le_boolParameter);
        this.panelControl_numerictsHeader.Controls.Add(this.simpleButton_addBooleanUC);
        this.panelControl_numerictsHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl_numerictsHeader.Location = new System.Drawing.Point(0, 0);
        this.panelControl_numerictsHeader.Name = "panelControl_numerictsHeader";
        this.panelControl_numerictsHeader.Size = new System.Drawing.Size(537, 33);
        this.panelControl_numerictsHeader.TabIndex = 11;
        // 
        // le_boolParameter
        // 
        this.le_boolParameter.Location = new System.Drawing.Point(15, 7);
        this.le_boolParameter.Name = "le_boolParameter";
        this.le_boolParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.le_boolParameter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
        this.le_boolParameter.Properties.ShowHeader = false;
        this.le_boolParameter.Properties.ShowLines = false;
        this.le_boolParameter.Size = new System.Drawing.Size(296, 20);
        this.le_boolParameter.TabIndex = 9;
        this.le_boolParameter.EditValueChanged += new System.EventHandler(this.le_boolParameter_ItemPress);
        // 
        // simpleButton_addBooleanUC
        // 
        this.simpleButton_addBooleanUC.Location = new System.Drawing.Point(317, 7);
        this.simpleButton_addBooleanUC.Name = "simpleButton_addBooleanUC";
        this.simpleButton_addBooleanUC.Size = new System.Drawing.Size(110, 20);
        this.simpleButton_addBooleanUC.TabIndex = 10;
        this.simpleButton_addBooleanUC.Text = "Add";
        this.simpleButton_addBooleanUC.Click += new System.EventHandler(this.le_boolParameter_ItemClick);
        // 
        // DrivingQualityUC
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.xtraTabControl);
        this.Name = "DrivingQualityUC";
        this.Size = new System.Drawing.Size(593, 420);
        this.Load += new System.EventHandler(this.DrivingQualityUC_Load);
        this.Controls.SetChildIndex(this.xtraTabControl, 0);
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
        this.xtraTabControl.ResumeLayout(false);
        this.tabPage_TotalSettings.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_totalSettings)).EndInit();
        this.panelControl_totalSettings.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.groupControl_MainSettings)).EndInit();
        this.groupControl_MainSettings.ResumeLayout(false);
        this.groupControl_MainSettings.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.se_bad_points.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_normal_points.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_good_points.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_kilometers.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_hours.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ch_averagingByKM.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ch_averagingByTime.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.se_ideal_points.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
        this.panelControl3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ch_drivingQualityEnabled.Properties)).EndInit();
        this.tabPage_speedControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_parameters)).EndInit();
        this.panelControl_parameters.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ch_speedControl.Properties)).EndInit();
        this.tabPage_advanced.ResumeLayout(false);
        this.scrollableControl_accelerations.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_accParams)).EndInit();
        this.panelControl_accParams.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ch_aggresiveDrivingControlEnabled.Properties)).EndInit();
        this.tabPage_speedParameters.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_speedParameters)).EndInit();
        this.panelControl_speedParameters.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_speedParParameters)).EndInit();
        this.panelControl_speedParParameters.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.le_speedParameter.Properties)).EndInit();
        this.tabPage_limitLevel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_otherParameters)).EndInit();
        this.panelControl_otherParameters.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl_numerictsHeader)).EndInit();
        this.panelControl_numerictsHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.le_boolParameter.Properties)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}
}
