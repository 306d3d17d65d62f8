using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class DrivingQualityUC : BasicUC
    {
        private readonly DeviceDataHandlerSynchronizer synchronizer;
        private readonly List<DeviceParameterItem> depNestedPrms;
        private readonly List<DeviceParameterItem> nonNestedPrms;
        internal int lastTabIndexOfDQ;

        #region Construct.
        [TranslatableAttribute] public string str_SpeedCaption = "Speed";
        [TranslatableAttribute] public string str_SpeedMin = "Min: 0";
        [TranslatableAttribute] public string str_SpeedMax = "Max: 50";

        [TranslatableAttribute] public string str_AccelerationCaption = "Acceleration";

        [TranslatableAttribute] public string str_DecelerationCaption = "Deceleration";
        [TranslatableAttribute] public string str_LateralCaption = "Lateral";
        [TranslatableAttribute] public string str_VerticalCaption = "Vertical";
        [TranslatableAttribute] public string str_AccelerationMin = "Min:";
        [TranslatableAttribute] public string str_AccelerationMax = "Max:";

        [TranslatableAttribute] public string str_From = "Min:";
        [TranslatableAttribute] public string str_To = "Max:";

        public DrivingQualityUC() { InitializeComponent(); }
        public DrivingQualityUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer, int _lastTabIndexOfDQ)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            synchronizer = _synchronizer;
            if (synchronizer != null)
            {
                var nestedGroups = synchronizer.grpsAndPrms.Where(x => !(x is DeviceParameter)).ToList();
                depNestedPrms = synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(a => a.ReturnType == GarraTix.ReturnType.INTORBOOL
                        && (a.ParamsType == DevPrmsType.DEVICE_CHANNEL || a.ParamsType == DevPrmsType.SUBSTRACT_RATE)
                        && !a.TitleForGraph.Contains("Driver")).Select(a => new DeviceParameterItem(a, nestedGroups)).ToList();
                lueGroupsNested.Properties.DisplayMember = "Caption"; lueGroupsNested.Properties.ValueMember = "Name";
                lueGroupsNested.Properties.DataSource = depNestedPrms; if (depNestedPrms.Count > 0) { lueGroupsNested.EditValue = depNestedPrms[0].Name; }
                nonNestedPrms = synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(a => a.ReturnType == GarraTix.ReturnType.BOOL
                        && (a.ParamsType == DevPrmsType.DEVICE_CHANNEL || a.ParamsType == DevPrmsType.SUBSTRACT_RATE)
                        && !a.TitleForGraph.Contains("Driver")).Select(a => new DeviceParameterItem(a, nestedGroups)).ToList();
                lueGroupsNonNested.Properties.DisplayMember = "Caption"; lueGroupsNonNested.Properties.ValueMember = "Name";
                lueGroupsNonNested.Properties.DataSource = nonNestedPrms; if (nonNestedPrms.Count > 0) { lueGroupsNonNested.EditValue = nonNestedPrms[0].Name; }
            }
            lastTabIndexOfDQ = _lastTabIndexOfDQ;
        }
        void OnDesignerParamChanged_UC(object sender, EventArgs e)
        {
            ShowChart = false;
            ShowPreview = false;
            ParamValuesGroupsUC_speed.DrawChartUpdatePanel();
            XtraTabControl_Main.SelectedTabPageIndex = lastTabIndexOfDQ;
        }
        public override BasicSettings GetSettings()
        {
            DrivingQualitySettings front = new DrivingQualitySettings();
            front.EvaluateProcessingDQProperties = cheb_EvaluateProcessing.Checked;
            front.NormByTime = cheb_NormByTime.Checked;
            front.NormTime = Convert.ToInt32(spe_NormTime.EditValue);
            front.NormDistance = Convert.ToInt32(spe_NormDistance.EditValue);
            front.Threshold1 = Convert.ToInt32(spe_Threshold1.EditValue);
            front.Threshold2 = Convert.ToInt32(spe_Threshold2.EditValue);
            front.Threshold3 = Convert.ToInt32(spe_Threshold3.EditValue);
            front.Threshold4 = Convert.ToInt32(spe_Threshold4.EditValue);
            front.SpeedEnabled = cheb_Speed.Checked;
            front.Speed = ParamValuesGroupsUC_speed.GetSettings();
            front.OverloadsEnabled = cheb_Overloads.Checked;
            front.Acceleration = ParamValuesGroupsUC_acceleration.GetSettings();
            front.Deceleration = ParamValuesGroupsUC_deceleration.GetSettings();
            front.Lateral = ParamValuesGroupsUC_lateral.GetSettings();
            front.Vertical = ParamValuesGroupsUC_vertical.GetSettings();
            Dictionary<string, DrivingQualityNumericSettings> nestedPrms = new Dictionary<string, DrivingQualityNumericSettings>();
            foreach (DrivingQualityNumericUC uc in XtraScrollableControl_Nested.Controls.OfType<DrivingQualityNumericUC>())
            {
                if (!nestedPrms.ContainsKey((string)uc.Tag))
                    nestedPrms.Add((string)uc.Tag, uc.GetSettings());
            }
            front.dicNestedPrms = nestedPrms;
            Dictionary<string, DrivingQualityBooleanSettings> boolPrms = new Dictionary<string, DrivingQualityBooleanSettings>();
            foreach (DrivingQualityBooleanUC uc in XtraScrollableControl_NonNested.Controls.OfType<DrivingQualityBooleanUC>())
            {
                if (!boolPrms.ContainsKey((string)uc.Tag))
                    boolPrms.Add((string)uc.Tag, uc.GetSettings());
            }
            front.diBoolPrms = boolPrms;
            return front;
        }
        #endregion

        #region Interface.
        public override void RestoreSettings(BasicSettings settings)
        {
            var controlSpeed = baseShellProvider.GiveMeSWCForThisUC(ParamValuesGroupsUC_speed);
            var controlAcceleration = baseShellProvider.GiveMeSWCForThisUC(ParamValuesGroupsUC_acceleration);
            var controlDeceleration = baseShellProvider.GiveMeSWCForThisUC(ParamValuesGroupsUC_deceleration);
            var controlLateral = baseShellProvider.GiveMeSWCForThisUC(ParamValuesGroupsUC_lateral);
            var controlVertical = baseShellProvider.GiveMeSWCForThisUC(ParamValuesGroupsUC_vertical);
            DrivingQualitySettings front = settings as DrivingQualitySettings;
            if (front == null)
            {
                DrivingQualityNumericSettings speedSettings = new DrivingQualityNumericSettings();
                speedSettings.Count = 60;
                speedSettings.BandsList.Add(Banding.CreateBanding(null, 0, 1));
                speedSettings.BandsList.Add(Banding.CreateBanding(0, 20, 1));
                speedSettings.BandsList.Add(Banding.CreateBanding(20, 40, 2));
                speedSettings.BandsList.Add(Banding.CreateBanding(40, 60, 3));
                speedSettings.BandsList.Add(Banding.CreateBanding(60, null, 4));
                ParamValuesGroupsUC_speed.Init(speedSettings);
                //
                DrivingQualityNumericSettings accelerationSettings = new DrivingQualityNumericSettings();
                accelerationSettings.Count = 1;
                accelerationSettings.BandsList.Add(Banding.CreateBanding(0, null, 1));
                accelerationSettings.BandingExceeded = 0;
                ParamValuesGroupsUC_acceleration.Init(accelerationSettings);
                //
                DrivingQualityNumericSettings decelerationSettings = new DrivingQualityNumericSettings();
                decelerationSettings.Count = 1;
                decelerationSettings.BandsList.Add(Banding.CreateBanding(0, null, 1));
                decelerationSettings.BandingExceeded = 0;
                ParamValuesGroupsUC_deceleration.Init(decelerationSettings);
                //
                DrivingQualityNumericSettings lateralSettings = new DrivingQualityNumericSettings();
                lateralSettings.Count = 1;
                lateralSettings.BandsList.Add(Banding.CreateBanding(0, null, 1));
                lateralSettings.BandingExceeded = 10;
                ParamValuesGroupsUC_lateral.Init(lateralSettings);
                //
                DrivingQualityNumericSettings verticalSettings = new DrivingQualityNumericSettings();
                verticalSettings.Count = 1;
                verticalSettings.BandsList.Add(Banding.CreateBanding(0, null, 1));
                verticalSettings.BandingExceeded = 10;
                ParamValuesGroupsUC_vertical.Init(verticalSettings);
                return;
            }
            cheb_EvaluateProcessing.Checked = front.EvaluateProcessingDQProperties;
            cheb_EvaluateProcessingChanged(cheb_EvaluateProcessing, EventArgs.Empty);
            cheb_NormByTime.Checked = front.NormByTime;
            cheb_NormByDistance.Checked = !front.NormByTime;
            cheb_NormTypeChanged(null, EventArgs.Empty);
            spe_NormTime.EditValue = front.NormTime;
            spe_NormDistance.EditValue = front.NormDistance;
            spe_Threshold1.EditValue = front.Threshold1;
            spe_Threshold2.EditValue = front.Threshold2;
            spe_Threshold3.EditValue = front.Threshold3;
            spe_Threshold4.EditValue = front.Threshold4;
            cheb_Speed.Checked = front.SpeedEnabled;
            cheb_SpeedChanged(cheb_Speed, EventArgs.Empty);
            ParamValuesGroupsUC_speed.Init(front.Speed);
            cheb_Overloads.Checked = front.OverloadsEnabled;
            cheb_OverloadsChanged(cheb_Overloads, EventArgs.Empty);
            ParamValuesGroupsUC_acceleration.Init(front.Acceleration);
            ParamValuesGroupsUC_deceleration.Init(front.Deceleration);
            ParamValuesGroupsUC_lateral.Init(front.Lateral);
            ParamValuesGroupsUC_vertical.Init(front.Vertical);
            if (depNestedPrms != null)
            {
                foreach (var item in front.dicNestedPrms)
                {
                    string key = item.Key; DeviceParameterItem pair = depNestedPrms.FirstOrDefault(a => a.Name == key);
                    if (pair != null) { PictsBuild(pair, item.Value, false); }
                }
            }
            if (nonNestedPrms != null)
            {
                foreach (var item in front.diBoolPrms)
                {
                    string key = item.Key; DeviceParameterItem pair = nonNestedPrms.FirstOrDefault(a => a.Name == key);
                    if (pair != null) { PictsBuild(pair, item.Value, false); }
                }
            }
            RestoreSettingsBody();
        }
        private void RestoreSettingsBody()
        {
            ParamValuesGroupsUC_speed.SetCaptions(str_SpeedCaption, str_SpeedMin, str_SpeedMax);
            ParamValuesGroupsUC_acceleration.SetCaptions(str_AccelerationCaption, str_AccelerationMin, str_AccelerationMax);
            ParamValuesGroupsUC_deceleration.SetCaptions(str_DecelerationCaption, str_AccelerationMin, str_AccelerationMax);
            ParamValuesGroupsUC_lateral.SetCaptions(str_LateralCaption, str_AccelerationMin, str_AccelerationMax);
            ParamValuesGroupsUC_vertical.SetCaptions(str_VerticalCaption, str_AccelerationMin, str_AccelerationMax);
        }
        #endregion

        void cheb_SpeedChanged(object sender, EventArgs e) { ParamValuesGroupsUC_speed.Enabled = cheb_Speed.Checked; }
        void cheb_OverloadsChanged(object sender, EventArgs e) { XtraScrollableControl_Overloads.Enabled = cheb_Overloads.Checked; }
        void cheb_EvaluateProcessingChanged(object sender, EventArgs e)
        {
            bool visible = cheb_EvaluateProcessing.Checked;
            tpBoolParams.PageVisible = visible;
            tpNestedParams.PageVisible = visible;
            tpOverloads.PageVisible = visible;
            tpSpeed.PageVisible = visible;
            grpEvaluation.Enabled = visible;
            RestoreSettingsBody();
        }
        void cheb_NormTypeChanged(object sender, EventArgs e)
        {
            spe_NormTime.Enabled = cheb_NormByTime.Checked;
            spe_NormDistance.Enabled = cheb_NormByDistance.Checked;
        }
        private void btn_PictAdd_Nested_Click(object arg_sender, EventArgs e)
        {
            if (lueGroupsNested.GetSelectedDataRow() is DeviceParameterItem)
                PictsBuild((DeviceParameterItem)lueGroupsNested.GetSelectedDataRow(), new DrivingQualityNumericSettings(), true);
        }

        private void PictsBuild(DeviceParameterItem depi, DrivingQualityNumericSettings settings, bool isRuntime)
        {
            this.SuspendLayout();
            var uc = new DrivingQualityNumericUC();

            baseShellProvider.GiveMeSWCForThisUC(uc);
            uc.Init(settings);
            string unit = !String.IsNullOrWhiteSpace(depi.UnitStr) ? " " + depi.UnitStr : "";
            uc.SetCaptions(" " + depi.PrmName, str_From + unit, str_To + (String.IsNullOrWhiteSpace(depi.UnitStr) ? "" : " " + depi.UnitStr));
            uc.Width = XtraScrollableControl_Nested.Width - 15; uc.Dock = DockStyle.Top;
            XtraScrollableControl_Nested.Controls.Add(uc);
            SimpleButton btnDelPrm = new SimpleButton(); btnDelPrm.Left = 0; btnDelPrm.Top = 0; btnDelPrm.Text = ">";
            btnDelPrm.Width = 18; btnDelPrm.Height = 20;
            var prmName = depi.Name;
            uc.Tag = prmName; btnDelPrm.Tag = prmName;
            btnDelPrm.Click += btn_PictDel_Nested_Click;
            uc.Controls.Add(btnDelPrm);
            btnDelPrm.BringToFront();
            if (isRuntime) { uc.BringToFront(); }
            uc.Focus();
            XtraScrollableControl_Nested.ScrollControlIntoView(uc);
            this.ResumeLayout();
            lueGroupsNested_EditValueChanged(null, null);
        }
        private void btn_PictDel_Nested_Click(object sender, EventArgs e)
        {
            foreach (Control control in XtraScrollableControl_Nested.Controls)
            {
                if ((sender as SimpleButton).Tag == control.Tag)
                {
                    XtraScrollableControl_Nested.Controls.Remove(control);
                    lueGroupsNested_EditValueChanged(null, null);
                    return;
                }
            }
        }
        private void lueGroupsNested_EditValueChanged(object sender, EventArgs e)
        {
            bool exists = false;
            if (lueGroupsNested.EditValue is string)
            {
                foreach (Control control in XtraScrollableControl_Nested.Controls)
                {
                    if (string.Equals((string)lueGroupsNested.EditValue, (string)control.Tag))
                        exists = true;
                }
            }
            btn_PictAdd_Nested.Enabled = !exists;
        }

        void btn_PictAdd_NonNested_Click(object sender, EventArgs e)
        {
            if (lueGroupsNonNested.GetSelectedDataRow() is DeviceParameterItem)
                PictsBuild((DeviceParameterItem)lueGroupsNonNested.GetSelectedDataRow(), new DrivingQualityBooleanSettings(), true);
        }

        private void PictsBuild(DeviceParameterItem depi, DrivingQualityBooleanSettings settings, bool isRuntime)
        {
            this.SuspendLayout();
            var uc = new DrivingQualityBooleanUC();
            baseShellProvider.GiveMeSWCForThisUC(uc);
            uc.Init(settings);
            uc.Title = " " + depi.PrmName;
            uc.Width = XtraScrollableControl_NonNested.Width - 15; uc.Dock = DockStyle.Top;
            XtraScrollableControl_NonNested.Controls.Add(uc);
            SimpleButton btnDelPrm = new SimpleButton(); btnDelPrm.Left = 0; btnDelPrm.Top = 0; btnDelPrm.Text = ">";
            btnDelPrm.Width = 18; btnDelPrm.Height = 20;
            uc.Tag = depi.Name; btnDelPrm.Tag = uc.Tag;
            btnDelPrm.Click += btn_PictDel_NonNested_Click;
            uc.Controls.Add(btnDelPrm);
            btnDelPrm.BringToFront();
            if (isRuntime) { uc.BringToFront(); }
            uc.Focus();
            XtraScrollableControl_NonNested.ScrollControlIntoView(uc);
            this.ResumeLayout();
            lueGroupsNonNested_EditValueChanged(null, null);
        }
        void btn_PictDel_NonNested_Click(object sender, EventArgs e)
        {
            foreach (Control control in XtraScrollableControl_NonNested.Controls)
            {
                if ((sender as SimpleButton).Tag == control.Tag)
                {
                    XtraScrollableControl_NonNested.Controls.Remove(control);
                    lueGroupsNonNested_EditValueChanged(null, null);
                    return;
                }
            }
        }
        private void lueGroupsNonNested_EditValueChanged(object sender, EventArgs e)
        {
            bool exists = false;
            if (lueGroupsNonNested.EditValue is string)
            {
                foreach (Control control in XtraScrollableControl_NonNested.Controls)
                {
                    if (string.Equals((string)lueGroupsNonNested.EditValue, (string)control.Tag))
                        exists = true;
                }
            }
            btn_PictAdd_NonNested.Enabled = !exists;
        }
        private void XtraTabControl_Main_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            lastTabIndexOfDQ = XtraTabControl_Main.SelectedTabPageIndex;
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.XtraTabControl_Main = new XtraTabControl();
            this.tpHead = new XtraTabPage();
            this.pnlHead = new PanelControl();
            this.grpEvaluation = new GroupControl();
            this.spe_Threshold4 = new SpinEdit();
            this.spe_Threshold3 = new SpinEdit();
            this.spe_Threshold2 = new SpinEdit();
            this.lbl_Sign5 = new LabelControl();
            this.lbl_Sign4 = new LabelControl();
            this.lbl_Sign3 = new LabelControl();
            this.lbl_Sign2 = new LabelControl();
            this.lbl_Sign1 = new LabelControl();
            this.spe_NormDistance = new SpinEdit();
            this.spe_NormTime = new SpinEdit();
            this.cheb_NormByDistance = new CheckEdit();
            this.cheb_NormByTime = new CheckEdit();
            this.lbl_NormHeader = new LabelControl();
            this.lbl_CountHeader = new LabelControl();
            this.lbl_RatingHeader = new LabelControl();
            this.spe_Threshold1 = new SpinEdit();
            this.lbl_Rating1 = new LabelControl();
            this.lbl_Rating5 = new LabelControl();
            this.lbl_Rating2 = new LabelControl();
            this.lbl_Rating4 = new LabelControl();
            this.lbl_Rating3 = new LabelControl();
            this.pnlEvaluateProcessing = new PanelControl();
            this.cheb_EvaluateProcessing = new CheckEdit();
            this.tpSpeed = new XtraTabPage();
            this.ParamValuesGroupsUC_speed = new DrivingQualityNumericUC();
            this.pnlSpeed = new PanelControl();
            this.cheb_Speed = new CheckEdit();
            this.tpOverloads = new XtraTabPage();
            this.XtraScrollableControl_Overloads = new XtraScrollableControl();
            this.ParamValuesGroupsUC_vertical = new DrivingQualityNumericUC();
            this.ParamValuesGroupsUC_lateral = new DrivingQualityNumericUC();
            this.ParamValuesGroupsUC_deceleration = new DrivingQualityNumericUC();
            this.ParamValuesGroupsUC_acceleration = new DrivingQualityNumericUC();
            this.pnlOverloads = new PanelControl();
            this.cheb_Overloads = new CheckEdit();
            this.tpNestedParams = new XtraTabPage();
            this.pnlNested = new PanelControl();
            this.XtraScrollableControl_Nested = new XtraScrollableControl();
            this.pnlNestedTop = new PanelControl();
            this.lueGroupsNested = new LookUpEdit();
            this.btn_PictAdd_Nested = new SimpleButton();
            this.tpBoolParams = new XtraTabPage();
            this.pnlNonNested = new PanelControl();
            this.XtraScrollableControl_NonNested = new XtraScrollableControl();
            this.pnlNonNestedTop = new PanelControl();
            this.lueGroupsNonNested = new LookUpEdit();
            this.btn_PictAdd_NonNested = new SimpleButton();
            ((ISupportInitialize)(this.XtraTabControl_Main)).BeginInit();
            this.XtraTabControl_Main.SuspendLayout();
            this.tpHead.SuspendLayout();
            ((ISupportInitialize)(this.pnlHead)).BeginInit();
            this.pnlHead.SuspendLayout();
            ((ISupportInitialize)(this.grpEvaluation)).BeginInit();
            this.grpEvaluation.SuspendLayout();
            ((ISupportInitialize)(this.spe_Threshold4.Properties)).BeginInit();
            ((ISupportInitialize)(this.spe_Threshold3.Properties)).BeginInit();
            ((ISupportInitialize)(this.spe_Threshold2.Properties)).BeginInit();
            ((ISupportInitialize)(this.spe_NormDistance.Properties)).BeginInit();
            ((ISupportInitialize)(this.spe_NormTime.Properties)).BeginInit();
            ((ISupportInitialize)(this.cheb_NormByDistance.Properties)).BeginInit();
            ((ISupportInitialize)(this.cheb_NormByTime.Properties)).BeginInit();
            ((ISupportInitialize)(this.spe_Threshold1.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlEvaluateProcessing)).BeginInit();
            this.pnlEvaluateProcessing.SuspendLayout();
            ((ISupportInitialize)(this.cheb_EvaluateProcessing.Properties)).BeginInit();
            this.tpSpeed.SuspendLayout();
            ((ISupportInitialize)(this.pnlSpeed)).BeginInit();
            this.pnlSpeed.SuspendLayout();
            ((ISupportInitialize)(this.cheb_Speed.Properties)).BeginInit();
            this.tpOverloads.SuspendLayout();
            this.XtraScrollableControl_Overloads.SuspendLayout();
            ((ISupportInitialize)(this.pnlOverloads)).BeginInit();
            this.pnlOverloads.SuspendLayout();
            ((ISupportInitialize)(this.cheb_Overloads.Properties)).BeginInit();
            this.tpNestedParams.SuspendLayout();
            ((ISupportInitialize)(this.pnlNested)).BeginInit();
            this.pnlNested.SuspendLayout();
            ((ISupportInitialize)(this.pnlNestedTop)).BeginInit();
            this.pnlNestedTop.SuspendLayout();
            ((ISupportInitialize)(this.lueGroupsNested.Properties)).BeginInit();
            this.tpBoolParams.SuspendLayout();
            ((ISupportInitialize)(this.pnlNonNested)).BeginInit();
            this.pnlNonNested.SuspendLayout();
            ((ISupportInitialize)(this.pnlNonNestedTop)).BeginInit();
            this.pnlNonNestedTop.SuspendLayout();
            ((ISupportInitialize)(this.lueGroupsNonNested.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // XtraTabControl_Main
            // 
            this.XtraTabControl_Main.Dock = DockStyle.Fill;
            this.XtraTabControl_Main.Location = new Point(0, 0);
            this.XtraTabControl_Main.Name = "XtraTabControl_Main";
            this.XtraTabControl_Main.SelectedTabPage = this.tpHead;
            this.XtraTabControl_Main.Size = new Size(539, 399);
            this.XtraTabControl_Main.TabIndex = 0;
            this.XtraTabControl_Main.TabPages.AddRange(new XtraTabPage[] {
            this.tpHead,
            this.tpSpeed,
            this.tpOverloads,
            this.tpNestedParams,
            this.tpBoolParams});
            this.XtraTabControl_Main.SelectedPageChanged += new TabPageChangedEventHandler(this.XtraTabControl_Main_SelectedPageChanged);
            // 
            // tpHead
            // 
            this.tpHead.Controls.Add(this.pnlHead);
            this.tpHead.Name = "tpHead";
            this.tpHead.Size = new Size(533, 371);
            this.tpHead.Text = "Evaluation";
            // 
            // pnlHead
            // 
            this.pnlHead.BorderStyle = BorderStyles.NoBorder;
            this.pnlHead.Controls.Add(this.grpEvaluation);
            this.pnlHead.Controls.Add(this.pnlEvaluateProcessing);
            this.pnlHead.Dock = DockStyle.Fill;
            this.pnlHead.Location = new Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new Size(533, 371);
            this.pnlHead.TabIndex = 0;
            // 
            // grpEvaluation
            // 
            this.grpEvaluation.Controls.Add(this.spe_Threshold4);
            this.grpEvaluation.Controls.Add(this.spe_Threshold3);
            this.grpEvaluation.Controls.Add(this.spe_Threshold2);
            this.grpEvaluation.Controls.Add(this.lbl_Sign5);
            this.grpEvaluation.Controls.Add(this.lbl_Sign4);
            this.grpEvaluation.Controls.Add(this.lbl_Sign3);
            this.grpEvaluation.Controls.Add(this.lbl_Sign2);
            this.grpEvaluation.Controls.Add(this.lbl_Sign1);
            this.grpEvaluation.Controls.Add(this.spe_NormDistance);
            this.grpEvaluation.Controls.Add(this.spe_NormTime);
            this.grpEvaluation.Controls.Add(this.cheb_NormByDistance);
            this.grpEvaluation.Controls.Add(this.cheb_NormByTime);
            this.grpEvaluation.Controls.Add(this.lbl_NormHeader);
            this.grpEvaluation.Controls.Add(this.lbl_CountHeader);
            this.grpEvaluation.Controls.Add(this.lbl_RatingHeader);
            this.grpEvaluation.Controls.Add(this.spe_Threshold1);
            this.grpEvaluation.Controls.Add(this.lbl_Rating1);
            this.grpEvaluation.Controls.Add(this.lbl_Rating5);
            this.grpEvaluation.Controls.Add(this.lbl_Rating2);
            this.grpEvaluation.Controls.Add(this.lbl_Rating4);
            this.grpEvaluation.Controls.Add(this.lbl_Rating3);
            this.grpEvaluation.Dock = DockStyle.Top;
            this.grpEvaluation.Enabled = false;
            this.grpEvaluation.Location = new Point(0, 28);
            this.grpEvaluation.Name = "grpEvaluation";
            this.grpEvaluation.Size = new Size(533, 263);
            this.grpEvaluation.TabIndex = 6;
            this.grpEvaluation.Text = "Rating";
            // 
            // spe_Threshold4
            // 
            this.spe_Threshold4.EditValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spe_Threshold4.Location = new Point(152, 204);
            this.spe_Threshold4.Name = "spe_Threshold4";
            this.spe_Threshold4.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_Threshold4.Properties.IsFloatValue = false;
            this.spe_Threshold4.Properties.Mask.EditMask = "N00";
            this.spe_Threshold4.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_Threshold4.Properties.MaxLength = 7;
            this.spe_Threshold4.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spe_Threshold4.Size = new Size(101, 20);
            this.spe_Threshold4.TabIndex = 18;
            // 
            // spe_Threshold3
            // 
            this.spe_Threshold3.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            this.spe_Threshold3.Location = new Point(152, 177);
            this.spe_Threshold3.Name = "spe_Threshold3";
            this.spe_Threshold3.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_Threshold3.Properties.IsFloatValue = false;
            this.spe_Threshold3.Properties.Mask.EditMask = "N00";
            this.spe_Threshold3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_Threshold3.Properties.MaxLength = 7;
            this.spe_Threshold3.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spe_Threshold3.Size = new Size(101, 20);
            this.spe_Threshold3.TabIndex = 15;
            // 
            // spe_Threshold2
            // 
            this.spe_Threshold2.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.spe_Threshold2.Location = new Point(152, 150);
            this.spe_Threshold2.Name = "spe_Threshold2";
            this.spe_Threshold2.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_Threshold2.Properties.IsFloatValue = false;
            this.spe_Threshold2.Properties.Mask.EditMask = "N00";
            this.spe_Threshold2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_Threshold2.Properties.MaxLength = 7;
            this.spe_Threshold2.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spe_Threshold2.Size = new Size(101, 20);
            this.spe_Threshold2.TabIndex = 12;
            // 
            // lbl_Sign5
            // 
            this.lbl_Sign5.Appearance.Font = new Font("Tahoma", 11F);
            this.lbl_Sign5.Location = new Point(137, 232);
            this.lbl_Sign5.Name = "lbl_Sign5";
            this.lbl_Sign5.Size = new Size(11, 18);
            this.lbl_Sign5.TabIndex = 20;
            this.lbl_Sign5.Text = ">";
            // 
            // lbl_Sign4
            // 
            this.lbl_Sign4.Appearance.Font = new Font("Tahoma", 11F);
            this.lbl_Sign4.Location = new Point(137, 205);
            this.lbl_Sign4.Name = "lbl_Sign4";
            this.lbl_Sign4.Size = new Size(11, 18);
            this.lbl_Sign4.TabIndex = 17;
            this.lbl_Sign4.Text = "≤";
            // 
            // lbl_Sign3
            // 
            this.lbl_Sign3.Appearance.Font = new Font("Tahoma", 11F);
            this.lbl_Sign3.Location = new Point(137, 177);
            this.lbl_Sign3.Name = "lbl_Sign3";
            this.lbl_Sign3.Size = new Size(11, 18);
            this.lbl_Sign3.TabIndex = 14;
            this.lbl_Sign3.Text = "≤";
            // 
            // lbl_Sign2
            // 
            this.lbl_Sign2.Appearance.Font = new Font("Tahoma", 11F);
            this.lbl_Sign2.Location = new Point(136, 151);
            this.lbl_Sign2.Name = "lbl_Sign2";
            this.lbl_Sign2.Size = new Size(11, 18);
            this.lbl_Sign2.TabIndex = 11;
            this.lbl_Sign2.Text = "≤";
            // 
            // lbl_Sign1
            // 
            this.lbl_Sign1.Appearance.Font = new Font("Tahoma", 11F);
            this.lbl_Sign1.Location = new Point(136, 123);
            this.lbl_Sign1.Name = "lbl_Sign1";
            this.lbl_Sign1.Size = new Size(11, 18);
            this.lbl_Sign1.TabIndex = 8;
            this.lbl_Sign1.Text = "≤";
            // 
            // spe_NormDistance
            // 
            this.spe_NormDistance.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spe_NormDistance.Enabled = false;
            this.spe_NormDistance.Location = new Point(152, 68);
            this.spe_NormDistance.Name = "spe_NormDistance";
            this.spe_NormDistance.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_NormDistance.Properties.IsFloatValue = false;
            this.spe_NormDistance.Properties.Mask.EditMask = "N00";
            this.spe_NormDistance.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_NormDistance.Properties.MaxLength = 7;
            this.spe_NormDistance.Size = new Size(101, 20);
            this.spe_NormDistance.TabIndex = 4;
            // 
            // spe_NormTime
            // 
            this.spe_NormTime.EditValue = new decimal(new int[] { 24, 0, 0, 0 });
            this.spe_NormTime.Location = new Point(152, 42);
            this.spe_NormTime.Name = "spe_NormTime";
            this.spe_NormTime.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_NormTime.Properties.IsFloatValue = false;
            this.spe_NormTime.Properties.Mask.EditMask = "N00";
            this.spe_NormTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_NormTime.Properties.MaxLength = 7;
            this.spe_NormTime.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spe_NormTime.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spe_NormTime.Size = new Size(101, 20);
            this.spe_NormTime.TabIndex = 2;
            // 
            // cheb_NormByDistance
            // 
            this.cheb_NormByDistance.Location = new Point(16, 67);
            this.cheb_NormByDistance.Name = "cheb_NormByDistance";
            this.cheb_NormByDistance.Properties.Caption = "Per, km";
            this.cheb_NormByDistance.Properties.CheckStyle = CheckStyles.Radio;
            this.cheb_NormByDistance.Properties.RadioGroupIndex = 0;
            this.cheb_NormByDistance.Size = new Size(116, 19);
            this.cheb_NormByDistance.TabIndex = 3;
            this.cheb_NormByDistance.TabStop = false;
            this.cheb_NormByDistance.CheckedChanged += new EventHandler(this.cheb_NormTypeChanged);
            // 
            // cheb_NormByTime
            // 
            this.cheb_NormByTime.EditValue = true;
            this.cheb_NormByTime.Location = new Point(16, 42);
            this.cheb_NormByTime.Name = "cheb_NormByTime";
            this.cheb_NormByTime.Properties.Caption = "Per, h";
            this.cheb_NormByTime.Properties.CheckStyle = CheckStyles.Radio;
            this.cheb_NormByTime.Properties.RadioGroupIndex = 0;
            this.cheb_NormByTime.Size = new Size(116, 19);
            this.cheb_NormByTime.TabIndex = 1;
            this.cheb_NormByTime.CheckedChanged += new EventHandler(this.cheb_NormTypeChanged);
            // 
            // lbl_NormHeader
            // 
            this.lbl_NormHeader.Location = new Point(16, 23);
            this.lbl_NormHeader.Name = "lbl_NormHeader";
            this.lbl_NormHeader.Size = new Size(53, 13);
            this.lbl_NormHeader.TabIndex = 0;
            this.lbl_NormHeader.Text = "Norm:";
            // 
            // lbl_CountHeader
            // 
            this.lbl_CountHeader.Location = new Point(127, 100);
            this.lbl_CountHeader.Name = "lbl_CountHeader";
            this.lbl_CountHeader.Size = new Size(148, 13);
            this.lbl_CountHeader.TabIndex = 6;
            this.lbl_CountHeader.Text = "Violations per norm";
            // 
            // lbl_RatingHeader
            // 
            this.lbl_RatingHeader.Location = new Point(16, 100);
            this.lbl_RatingHeader.Name = "lbl_RatingHeader";
            this.lbl_RatingHeader.Size = new Size(65, 13);
            this.lbl_RatingHeader.TabIndex = 5;
            this.lbl_RatingHeader.Text = "Rating";
            // 
            // spe_Threshold1
            // 
            this.spe_Threshold1.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spe_Threshold1.Location = new Point(152, 123);
            this.spe_Threshold1.Name = "spe_Threshold1";
            this.spe_Threshold1.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spe_Threshold1.Properties.IsFloatValue = false;
            this.spe_Threshold1.Properties.Mask.EditMask = "N00";
            this.spe_Threshold1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_Threshold1.Properties.MaxLength = 7;
            this.spe_Threshold1.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spe_Threshold1.Size = new Size(101, 20);
            this.spe_Threshold1.TabIndex = 9;
            // 
            // lbl_Rating1
            // 
            this.lbl_Rating1.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.lbl_Rating1.Appearance.ForeColor = Color.Black;
            this.lbl_Rating1.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Rating1.BorderStyle = BorderStyles.Simple;
            this.lbl_Rating1.Location = new Point(25, 122);
            this.lbl_Rating1.Name = "lbl_Rating1";
            this.lbl_Rating1.Padding = new Padding(3);
            this.lbl_Rating1.Size = new Size(85, 21);
            this.lbl_Rating1.TabIndex = 7;
            this.lbl_Rating1.Text = "Excellent";
            // 
            // lbl_Rating5
            // 
            this.lbl_Rating5.Appearance.BackColor = Color.Red;
            this.lbl_Rating5.Appearance.ForeColor = Color.Black;
            this.lbl_Rating5.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Rating5.BorderStyle = BorderStyles.Simple;
            this.lbl_Rating5.Location = new Point(25, 230);
            this.lbl_Rating5.Name = "lbl_Rating5";
            this.lbl_Rating5.Padding = new Padding(3);
            this.lbl_Rating5.Size = new Size(85, 21);
            this.lbl_Rating5.TabIndex = 19;
            this.lbl_Rating5.Text = "Bad";
            // 
            // lbl_Rating2
            // 
            this.lbl_Rating2.Appearance.BackColor = Color.FromArgb(128, 255, 128);
            this.lbl_Rating2.Appearance.ForeColor = Color.Black;
            this.lbl_Rating2.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Rating2.BorderStyle = BorderStyles.Simple;
            this.lbl_Rating2.Location = new Point(25, 149);
            this.lbl_Rating2.Name = "lbl_Rating2";
            this.lbl_Rating2.Padding = new Padding(3);
            this.lbl_Rating2.Size = new Size(85, 21);
            this.lbl_Rating2.TabIndex = 10;
            this.lbl_Rating2.Text = "Good";
            // 
            // lbl_Rating4
            // 
            this.lbl_Rating4.Appearance.BackColor = Color.FromArgb(255, 128, 0);
            this.lbl_Rating4.Appearance.ForeColor = Color.Black;
            this.lbl_Rating4.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Rating4.BorderStyle = BorderStyles.Simple;
            this.lbl_Rating4.Location = new Point(25, 203);
            this.lbl_Rating4.Name = "lbl_Rating4";
            this.lbl_Rating4.Padding = new Padding(3);
            this.lbl_Rating4.Size = new Size(85, 21);
            this.lbl_Rating4.TabIndex = 16;
            this.lbl_Rating4.Text = "Poor";
            // 
            // lbl_Rating3
            // 
            this.lbl_Rating3.Appearance.BackColor = Color.Yellow;
            this.lbl_Rating3.Appearance.ForeColor = Color.Black;
            this.lbl_Rating3.AutoSizeMode = LabelAutoSizeMode.None;
            this.lbl_Rating3.BorderStyle = BorderStyles.Simple;
            this.lbl_Rating3.Location = new Point(25, 176);
            this.lbl_Rating3.Name = "lbl_Rating3";
            this.lbl_Rating3.Padding = new Padding(3);
            this.lbl_Rating3.Size = new Size(85, 21);
            this.lbl_Rating3.TabIndex = 13;
            this.lbl_Rating3.Text = "Satisfactory";
            // 
            // pnlEvaluateProcessing
            // 
            this.pnlEvaluateProcessing.BorderStyle = BorderStyles.NoBorder;
            this.pnlEvaluateProcessing.Controls.Add(this.cheb_EvaluateProcessing);
            this.pnlEvaluateProcessing.Dock = DockStyle.Top;
            this.pnlEvaluateProcessing.Location = new Point(0, 0);
            this.pnlEvaluateProcessing.Name = "pnlEvaluateProcessing";
            this.pnlEvaluateProcessing.Size = new Size(533, 28);
            this.pnlEvaluateProcessing.TabIndex = 7;
            // 
            // cheb_EvaluateProcessing
            // 
            this.cheb_EvaluateProcessing.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cheb_EvaluateProcessing.Location = new Point(5, 5);
            this.cheb_EvaluateProcessing.Name = "cheb_EvaluateProcessing";
            this.cheb_EvaluateProcessing.Properties.Caption = "Evaluate driving quality";
            this.cheb_EvaluateProcessing.Size = new Size(525, 19);
            this.cheb_EvaluateProcessing.TabIndex = 0;
            this.cheb_EvaluateProcessing.CheckedChanged += new EventHandler(this.cheb_EvaluateProcessingChanged);
            // 
            // tpSpeed
            // 
            this.tpSpeed.Controls.Add(this.ParamValuesGroupsUC_speed);
            this.tpSpeed.Controls.Add(this.pnlSpeed);
            this.tpSpeed.Name = "tpSpeed";
            this.tpSpeed.PageVisible = false;
            this.tpSpeed.Size = new Size(533, 371);
            this.tpSpeed.Text = "Speed";
            // 
            // ParamValuesGroupsUC_speed
            // 
            this.ParamValuesGroupsUC_speed.Dock = DockStyle.Top;
            this.ParamValuesGroupsUC_speed.Enabled = false;
            this.ParamValuesGroupsUC_speed.Location = new Point(0, 28);
            this.ParamValuesGroupsUC_speed.Name = "ParamValuesGroupsUC_speed";
            this.ParamValuesGroupsUC_speed.Size = new Size(533, 236);
            this.ParamValuesGroupsUC_speed.TabIndex = 3;
            // 
            // pnlSpeed
            // 
            this.pnlSpeed.BorderStyle = BorderStyles.NoBorder;
            this.pnlSpeed.Controls.Add(this.cheb_Speed);
            this.pnlSpeed.Dock = DockStyle.Top;
            this.pnlSpeed.Location = new Point(0, 0);
            this.pnlSpeed.Name = "pnlSpeed";
            this.pnlSpeed.Size = new Size(533, 28);
            this.pnlSpeed.TabIndex = 2;
            // 
            // cheb_Speed
            // 
            this.cheb_Speed.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cheb_Speed.Location = new Point(5, 5);
            this.cheb_Speed.Name = "cheb_Speed";
            this.cheb_Speed.Properties.Caption = "Evaluate speed";
            this.cheb_Speed.Size = new Size(527, 19);
            this.cheb_Speed.TabIndex = 1;
            this.cheb_Speed.CheckedChanged += new EventHandler(this.cheb_SpeedChanged);
            // 
            // tpOverloads
            // 
            this.tpOverloads.Controls.Add(this.XtraScrollableControl_Overloads);
            this.tpOverloads.Controls.Add(this.pnlOverloads);
            this.tpOverloads.Name = "tpOverloads";
            this.tpOverloads.PageVisible = false;
            this.tpOverloads.Size = new Size(533, 371);
            this.tpOverloads.Text = "Overloads";
            // 
            // XtraScrollableControl_Overloads
            // 
            this.XtraScrollableControl_Overloads.Controls.Add(this.ParamValuesGroupsUC_vertical);
            this.XtraScrollableControl_Overloads.Controls.Add(this.ParamValuesGroupsUC_lateral);
            this.XtraScrollableControl_Overloads.Controls.Add(this.ParamValuesGroupsUC_deceleration);
            this.XtraScrollableControl_Overloads.Controls.Add(this.ParamValuesGroupsUC_acceleration);
            this.XtraScrollableControl_Overloads.Dock = DockStyle.Fill;
            this.XtraScrollableControl_Overloads.Enabled = false;
            this.XtraScrollableControl_Overloads.Location = new Point(0, 28);
            this.XtraScrollableControl_Overloads.Name = "XtraScrollableControl_Overloads";
            this.XtraScrollableControl_Overloads.Size = new Size(533, 343);
            this.XtraScrollableControl_Overloads.TabIndex = 0;
            // 
            // ParamValuesGroupsUC_vertical
            // 
            this.ParamValuesGroupsUC_vertical.Dock = DockStyle.Top;
            this.ParamValuesGroupsUC_vertical.Location = new Point(0, 570);
            this.ParamValuesGroupsUC_vertical.Name = "ParamValuesGroupsUC_vertical";
            this.ParamValuesGroupsUC_vertical.Size = new Size(533, 190);
            this.ParamValuesGroupsUC_vertical.TabIndex = 3;
            // 
            // ParamValuesGroupsUC_lateral
            // 
            this.ParamValuesGroupsUC_lateral.Dock = DockStyle.Top;
            this.ParamValuesGroupsUC_lateral.Location = new Point(0, 380);
            this.ParamValuesGroupsUC_lateral.Name = "ParamValuesGroupsUC_lateral";
            this.ParamValuesGroupsUC_lateral.Size = new Size(533, 190);
            this.ParamValuesGroupsUC_lateral.TabIndex = 2;
            // 
            // ParamValuesGroupsUC_deceleration
            // 
            this.ParamValuesGroupsUC_deceleration.Dock = DockStyle.Top;
            this.ParamValuesGroupsUC_deceleration.Location = new Point(0, 190);
            this.ParamValuesGroupsUC_deceleration.Name = "ParamValuesGroupsUC_deceleration";
            this.ParamValuesGroupsUC_deceleration.Size = new Size(533, 190);
            this.ParamValuesGroupsUC_deceleration.TabIndex = 1;
            // 
            // ParamValuesGroupsUC_acceleration
            // 
            this.ParamValuesGroupsUC_acceleration.Dock = DockStyle.Top;
            this.ParamValuesGroupsUC_acceleration.Location = new Point(0, 0);
            this.ParamValuesGroupsUC_acceleration.Name = "ParamValuesGroupsUC_acceleration";
            this.ParamValuesGroupsUC_acceleration.Size = new Size(533, 190);
            this.ParamValuesGroupsUC_acceleration.TabIndex = 0;
            // 
            // pnlOverloads
            // 
            this.pnlOverloads.BorderStyle = BorderStyles.NoBorder;
            this.pnlOverloads.Controls.Add(this.cheb_Overloads);
            this.pnlOverloads.Dock = DockStyle.Top;
            this.pnlOverloads.Location = new Point(0, 0);
            this.pnlOverloads.Name = "pnlOverloads";
            this.pnlOverloads.Size = new Size(533, 28);
            this.pnlOverloads.TabIndex = 3;
            // 
            // cheb_Overloads
            // 
            this.cheb_Overloads.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cheb_Overloads.Location = new Point(5, 5);
            this.cheb_Overloads.Name = "cheb_Overloads";
            this.cheb_Overloads.Properties.Caption = "Evaluate overloads";
            this.cheb_Overloads.Size = new Size(529, 19);
            this.cheb_Overloads.TabIndex = 1;
            this.cheb_Overloads.CheckedChanged += new EventHandler(this.cheb_OverloadsChanged);
            // 
            // tpNestedParams
            // 
            this.tpNestedParams.Controls.Add(this.pnlNested);
            this.tpNestedParams.Name = "tpNestedParams";
            this.tpNestedParams.PageVisible = false;
            this.tpNestedParams.Size = new Size(533, 371);
            this.tpNestedParams.Text = "Parameters";
            // 
            // pnlNested
            // 
            this.pnlNested.BorderStyle = BorderStyles.NoBorder;
            this.pnlNested.Controls.Add(this.XtraScrollableControl_Nested);
            this.pnlNested.Controls.Add(this.pnlNestedTop);
            this.pnlNested.Dock = DockStyle.Fill;
            this.pnlNested.Location = new Point(0, 0);
            this.pnlNested.Name = "pnlNested";
            this.pnlNested.Size = new Size(533, 371);
            this.pnlNested.TabIndex = 0;
            // 
            // XtraScrollableControl_Nested
            // 
            this.XtraScrollableControl_Nested.Dock = DockStyle.Fill;
            this.XtraScrollableControl_Nested.Location = new Point(0, 33);
            this.XtraScrollableControl_Nested.Name = "XtraScrollableControl_Nested";
            this.XtraScrollableControl_Nested.Size = new Size(533, 338);
            this.XtraScrollableControl_Nested.TabIndex = 12;
            // 
            // pnlNestedTop
            // 
            this.pnlNestedTop.BorderStyle = BorderStyles.NoBorder;
            this.pnlNestedTop.Controls.Add(this.lueGroupsNested);
            this.pnlNestedTop.Controls.Add(this.btn_PictAdd_Nested);
            this.pnlNestedTop.Dock = DockStyle.Top;
            this.pnlNestedTop.Location = new Point(0, 0);
            this.pnlNestedTop.Name = "pnlNestedTop";
            this.pnlNestedTop.Size = new Size(533, 33);
            this.pnlNestedTop.TabIndex = 11;
            // 
            // lueGroupsNested
            // 
            this.lueGroupsNested.Location = new Point(15, 7);
            this.lueGroupsNested.Name = "lueGroupsNested";
            this.lueGroupsNested.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lueGroupsNested.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Caption", "", 20, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.False)});
            this.lueGroupsNested.Properties.ShowFooter = false;
            this.lueGroupsNested.Properties.ShowHeader = false;
            this.lueGroupsNested.Size = new Size(296, 20);
            this.lueGroupsNested.TabIndex = 9;
            this.lueGroupsNested.EditValueChanged += new EventHandler(this.lueGroupsNested_EditValueChanged);
            // 
            // btn_PictAdd_Nested
            // 
            this.btn_PictAdd_Nested.Location = new Point(317, 7);
            this.btn_PictAdd_Nested.Name = "btn_PictAdd_Nested";
            this.btn_PictAdd_Nested.Size = new Size(110, 20);
            this.btn_PictAdd_Nested.TabIndex = 10;
            this.btn_PictAdd_Nested.Text = "Add";
            this.btn_PictAdd_Nested.Click += new EventHandler(this.btn_PictAdd_Nested_Click);
            // 
            // tpBoolParams
            // 
            this.tpBoolParams.Controls.Add(this.pnlNonNested);
            this.tpBoolParams.Name = "tpBoolParams";
            this.tpBoolParams.PageVisible = false;
            this.tpBoolParams.Size = new Size(533, 371);
            this.tpBoolParams.Text = "Events";
            // 
            // pnlNonNested
            // 
            this.pnlNonNested.BorderStyle = BorderStyles.NoBorder;
            this.pnlNonNested.Controls.Add(this.XtraScrollableControl_NonNested);
            this.pnlNonNested.Controls.Add(this.pnlNonNestedTop);
            this.pnlNonNested.Dock = DockStyle.Fill;
            this.pnlNonNested.Location = new Point(0, 0);
            this.pnlNonNested.Name = "pnlNonNested";
            this.pnlNonNested.Size = new Size(533, 371);
            this.pnlNonNested.TabIndex = 1;
            // 
            // XtraScrollableControl_NonNested
            // 
            this.XtraScrollableControl_NonNested.Dock = DockStyle.Fill;
            this.XtraScrollableControl_NonNested.Location = new Point(0, 33);
            this.XtraScrollableControl_NonNested.Name = "XtraScrollableControl_NonNested";
            this.XtraScrollableControl_NonNested.Size = new Size(533, 338);
            this.XtraScrollableControl_NonNested.TabIndex = 12;
            // 
            // pnlNonNestedTop
            // 
            this.pnlNonNestedTop.BorderStyle = BorderStyles.NoBorder;
            this.pnlNonNestedTop.Controls.Add(this.lueGroupsNonNested);
            this.pnlNonNestedTop.Controls.Add(this.btn_PictAdd_NonNested);
            this.pnlNonNestedTop.Dock = DockStyle.Top;
            this.pnlNonNestedTop.Location = new Point(0, 0);
            this.pnlNonNestedTop.Name = "pnlNonNestedTop";
            this.pnlNonNestedTop.Size = new Size(533, 33);
            this.pnlNonNestedTop.TabIndex = 11;
            // 
            // lueGroupsNonNested
            // 
            this.lueGroupsNonNested.Location = new Point(15, 7);
            this.lueGroupsNonNested.Name = "lueGroupsNonNested";
            this.lueGroupsNonNested.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lueGroupsNonNested.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Caption", "", 20, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.False)});
            this.lueGroupsNonNested.Properties.ShowFooter = false;
            this.lueGroupsNonNested.Properties.ShowHeader = false;
            this.lueGroupsNonNested.Size = new Size(296, 20);
            this.lueGroupsNonNested.TabIndex = 9;
            this.lueGroupsNonNested.EditValueChanged += new EventHandler(this.lueGroupsNonNested_EditValueChanged);
            // 
            // btn_PictAdd_NonNested
            // 
            this.btn_PictAdd_NonNested.Location = new Point(317, 7);
            this.btn_PictAdd_NonNested.Name = "btn_PictAdd_NonNested";
            this.btn_PictAdd_NonNested.Size = new Size(110, 20);
            this.btn_PictAdd_NonNested.TabIndex = 10;
            this.btn_PictAdd_NonNested.Text = "Add";
            this.btn_PictAdd_NonNested.Click += new EventHandler(this.btn_PictAdd_NonNested_Click);
            // 
            // DrivingQualityUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.XtraTabControl_Main);
            this.Name = "DrivingQualityUC";
            this.Size = new Size(593, 420);
            this.Load += new EventHandler(this.OnDesignerParamChanged_UC);
            this.Controls.SetChildIndex(this.XtraTabControl_Main, 0);
            ((ISupportInitialize)(this.XtraTabControl_Main)).EndInit();
            this.XtraTabControl_Main.ResumeLayout(false);
            this.tpHead.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlHead)).EndInit();
            this.pnlHead.ResumeLayout(false);
            ((ISupportInitialize)(this.grpEvaluation)).EndInit();
            this.grpEvaluation.ResumeLayout(false);
            this.grpEvaluation.PerformLayout();
            ((ISupportInitialize)(this.spe_Threshold4.Properties)).EndInit();
            ((ISupportInitialize)(this.spe_Threshold3.Properties)).EndInit();
            ((ISupportInitialize)(this.spe_Threshold2.Properties)).EndInit();
            ((ISupportInitialize)(this.spe_NormDistance.Properties)).EndInit();
            ((ISupportInitialize)(this.spe_NormTime.Properties)).EndInit();
            ((ISupportInitialize)(this.cheb_NormByDistance.Properties)).EndInit();
            ((ISupportInitialize)(this.cheb_NormByTime.Properties)).EndInit();
            ((ISupportInitialize)(this.spe_Threshold1.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlEvaluateProcessing)).EndInit();
            this.pnlEvaluateProcessing.ResumeLayout(false);
            ((ISupportInitialize)(this.cheb_EvaluateProcessing.Properties)).EndInit();
            this.tpSpeed.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlSpeed)).EndInit();
            this.pnlSpeed.ResumeLayout(false);
            ((ISupportInitialize)(this.cheb_Speed.Properties)).EndInit();
            this.tpOverloads.ResumeLayout(false);
            this.XtraScrollableControl_Overloads.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlOverloads)).EndInit();
            this.pnlOverloads.ResumeLayout(false);
            ((ISupportInitialize)(this.cheb_Overloads.Properties)).EndInit();
            this.tpNestedParams.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlNested)).EndInit();
            this.pnlNested.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlNestedTop)).EndInit();
            this.pnlNestedTop.ResumeLayout(false);
            ((ISupportInitialize)(this.lueGroupsNested.Properties)).EndInit();
            this.tpBoolParams.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlNonNested)).EndInit();
            this.pnlNonNested.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlNonNestedTop)).EndInit();
            this.pnlNonNestedTop.ResumeLayout(false);
            ((ISupportInitialize)(this.lueGroupsNonNested.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private XtraTabControl XtraTabControl_Main;
        private XtraTabPage tpSpeed;
        private XtraTabPage tpOverloads;
        private XtraTabPage tpNestedParams;
        private PanelControl pnlSpeed;
        private CheckEdit cheb_Speed;
        private DrivingQualityNumericUC ParamValuesGroupsUC_speed;
        private PanelControl pnlOverloads;
        private CheckEdit cheb_Overloads;
        private XtraScrollableControl XtraScrollableControl_Overloads;
        private DrivingQualityNumericUC ParamValuesGroupsUC_acceleration;
        private DrivingQualityNumericUC ParamValuesGroupsUC_lateral;
        private DrivingQualityNumericUC ParamValuesGroupsUC_deceleration;
        private XtraTabPage tpHead;
        private PanelControl pnlHead;
        private CheckEdit cheb_EvaluateProcessing;
        private DrivingQualityNumericUC ParamValuesGroupsUC_vertical;
        private GroupControl grpEvaluation;
        private LabelControl lbl_Rating1;
        private LabelControl lbl_Rating5;
        private LabelControl lbl_Rating2;
        private LabelControl lbl_Rating4;
        private LabelControl lbl_Rating3;
        private PanelControl pnlEvaluateProcessing;
        private SpinEdit spe_Threshold1;
        private LabelControl lbl_CountHeader;
        private LabelControl lbl_RatingHeader;
        private SpinEdit spe_NormDistance;
        private SpinEdit spe_NormTime;
        private CheckEdit cheb_NormByDistance;
        private CheckEdit cheb_NormByTime;
        private LabelControl lbl_NormHeader;
        private LabelControl lbl_Sign5;
        private LabelControl lbl_Sign4;
        private LabelControl lbl_Sign3;
        private LabelControl lbl_Sign2;
        private LabelControl lbl_Sign1;
        private SpinEdit spe_Threshold4;
        private SpinEdit spe_Threshold3;
        private SpinEdit spe_Threshold2;
        private PanelControl pnlNested;
        private PanelControl pnlNestedTop;
        private LookUpEdit lueGroupsNested;
        private SimpleButton btn_PictAdd_Nested;
        private XtraScrollableControl XtraScrollableControl_Nested;
        private XtraTabPage tpBoolParams;
        private PanelControl pnlNonNested;
        private XtraScrollableControl XtraScrollableControl_NonNested;
        private PanelControl pnlNonNestedTop;
        private LookUpEdit lueGroupsNonNested;
        private SimpleButton btn_PictAdd_NonNested;
    }
}
