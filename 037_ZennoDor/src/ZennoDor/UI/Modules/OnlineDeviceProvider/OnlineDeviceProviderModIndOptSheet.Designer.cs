using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using GarraTix;
    using GarraTix.UI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class OnlineDeviceProviderModIndOptSheet : ModuleControl
    {
        internal IZennoDor shell = null;

        private List<HostSetting> Host = null;

        private IContainer components = new Container();

        private LabelControl lblSAVED_REQ_CHK = null;

        private CheckEdit edSAVED_REQ_CHK = null;

        private LookUpEdit edRequestPeriod = null;

        private LabelControl lblReqTimeInd = null;

        private LabelControl lblMaxReqTimePrcnt = null;

        private SpinEdit edMaxReqTimePrcnt = null;

        private GroupControl gcOnline2500R = null;

        private GridControl gcHost = null;

        private GridView gvHost = null;

        private BindingSource bsHost = null;

        public GridColumn gcSAVED_HOST = null;

        public GridColumn gcSAVED_LOGIN = null;

        public GridColumn gcSAVED_PASS = null;

        private RepositoryItemButtonEdit repositoryItemButtonEdit1 = null;

        public SimpleButton btnSAVED_CLEAR_ALL = null;

        private SpinEdit edSAVED_PORT = null;

        private SpinEdit edINTERNET_TIMEOUT = null;

        private SpinEdit edINTERNET_DOWNLOADBUFFER = null;

        private LabelControl lblInternetDownloadBuffer = null;

        private SpinEdit edDEVICE_CONNECT_TIMEOUT = null;

        private LabelControl lblDEVICE_CONNECT_TIMEOUT = null;

        [Translatable]
        public LookUpEditItem[] requestPeriodComboBoxItems = new LookUpEditItem[]
                                                                 {
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[0],
                                                                         ResourceStrings.Decrypt("", 62786)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[1],
                                                                         ResourceStrings.Decrypt("", 61346)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[2],
                                                                         ResourceStrings.Decrypt("", 61051)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[3],
                                                                         ResourceStrings.Decrypt("", 63548)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[4],
                                                                         ResourceStrings.Decrypt("", 60622)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[5],
                                                                         ResourceStrings.Decrypt("", 58973)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[6],
                                                                         ResourceStrings.Decrypt("", 59769)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[7],
                                                                         ResourceStrings.Decrypt("", 60435)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[8],
                                                                         ResourceStrings.Decrypt("", 62091)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[9],
                                                                         ResourceStrings.Decrypt("", 62936)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[10],
                                                                         ResourceStrings.Decrypt("", 62928)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[11],
                                                                         ResourceStrings.Decrypt("", 58429)),
                                                                     new LookUpEditItem(
                                                                         OnlineDeviceProvider.RequestPeriods[12],
                                                                         ResourceStrings.Decrypt("", 58593))
                                                                 };

        public OnlineDeviceProviderModIndOptSheet()
        {
            InitializeComponent();
        }

        private void OnlineDeviceProfilerOptSheet_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            this.edRequestPeriod.Properties.DataSource = requestPeriodComboBoxItems;

            this.edRequestPeriod.Properties.DropDownRows = requestPeriodComboBoxItems.Length;

            var sets = this.shell.GetMySettings(SettingsType.InitialConfigurationOnly, ElementType.Module);

            var setWalk =
                (sets != null && sets.Length >= 1) ? sets[0] as ModIndViewSettings : null;
            if (setWalk != null)
            {
                this.bsHost.DataSource = this.Host = setWalk.Saved.Select(
                    kvp => new HostSetting
                               {
                                   Host = kvp.Key,
                                   Login = kvp.Value.User,
                                   Password = kvp.Value.Pass
                               }).ToList();
            }
        }

        private void edSAVED_REQ_CHK_CheckedChanged(object sender, EventArgs e)
        {
            this.edINTERNET_TIMEOUT.Enabled = this.edSAVED_REQ_CHK.Checked;
        }

        private void SaveOptions()
        {
            var sets = this.shell.GetMySettings(SettingsType.InitialConfigurationOnly, ElementType.Module);
            var setWalk =
                (sets != null && sets.Length >= 1) ? sets[0] as ModIndViewSettings : null;
            if (setWalk != null)
            {
                setWalk.Saved = new
                    SortedDictionary<string, ModIndSettingUserPass>(this.Host.ToDictionary(v => v.Host, v => new ModIndSettingUserPass
                                                                                                            {
                                                                                                                Pass = v.Password,
                                                                                                                SavedPass = true,
                                                                                                                User = v.Login
                                                                                                            }));
            }
        }

        private void gvHost_RowUpdated(object sender, RowObjectEventArgs e)
        {
            this.SaveOptions();
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var row = this.gvHost.GetFocusedRow() as HostSetting;
            if (row == null)
            {
                return;
            }

            this.Host.Remove(row);

            this.bsHost.DataSource = null;
            this.bsHost.DataSource = this.Host;
            this.SaveOptions();
        }

        private void btnSAVED_CLEAR_ALL_Click(object sender, EventArgs e)
        {
            this.bsHost.DataSource = null;
            this.bsHost.DataSource = this.Host = new List<HostSetting>();
            this.SaveOptions();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.edSAVED_PORT = new SpinEdit();
            this.lblInternetDownloadBuffer = new LabelControl();
            this.lblReqTimeInd = new LabelControl();
            this.edSAVED_REQ_CHK = new CheckEdit();
            this.edRequestPeriod = new LookUpEdit();
            this.lblSAVED_REQ_CHK = new LabelControl();
            this.gcOnline2500R = new GroupControl();
            this.edMaxReqTimePrcnt = new SpinEdit();
            this.lblMaxReqTimePrcnt = new LabelControl();
            this.edDEVICE_CONNECT_TIMEOUT = new SpinEdit();
            this.lblDEVICE_CONNECT_TIMEOUT = new LabelControl();
            this.edINTERNET_TIMEOUT = new SpinEdit();
            this.edINTERNET_DOWNLOADBUFFER = new SpinEdit();
            this.gcHost = new GridControl();
            this.bsHost = new BindingSource(components);
            this.gvHost = new GridView();
            this.gcSAVED_HOST = new GridColumn();
            this.gcSAVED_LOGIN = new GridColumn();
            this.gcSAVED_PASS = new GridColumn();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.btnSAVED_CLEAR_ALL = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSAVED_PORT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSAVED_REQ_CHK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRequestPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOnline2500R)).BeginInit();
            this.gcOnline2500R.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edMaxReqTimePrcnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDEVICE_CONNECT_TIMEOUT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edINTERNET_TIMEOUT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edINTERNET_DOWNLOADBUFFER.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // edSAVED_PORT
            // 
            this.edSAVED_PORT.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edSAVED_PORT.DataBindings.Add(new Binding("EditValue", this.bs, "INTERNET_PORT", true));
            this.edSAVED_PORT.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
            this.edSAVED_PORT.Location = new System.Drawing.Point(224, 97);
            this.edSAVED_PORT.Margin = new Padding(0);
            this.edSAVED_PORT.Name = "edSAVED_PORT";
            this.edSAVED_PORT.Properties.Mask.EditMask = ResourceStrings.Decrypt("", 59702);
            this.edSAVED_PORT.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edSAVED_PORT.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.edSAVED_PORT.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edSAVED_PORT.Size = new System.Drawing.Size(46, 20);
            this.edSAVED_PORT.TabIndex = 4;
            // 
            // lblInternetDownloadBuffer
            // 
            this.lblInternetDownloadBuffer.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left
                                                                   | AnchorStyles.Right);
            this.lblInternetDownloadBuffer.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblInternetDownloadBuffer.Location = new System.Drawing.Point(6, 97);
            this.lblInternetDownloadBuffer.Margin = new Padding(0);
            this.lblInternetDownloadBuffer.Name = "lblInternetDownloadBuffer";
            this.lblInternetDownloadBuffer.Size = new System.Drawing.Size(215, 20);
            this.lblInternetDownloadBuffer.TabIndex = 7;
            this.lblInternetDownloadBuffer.Text = "Internet download buffer, KB:";
            // 
            // lblReqTimeInd
            // 
            this.lblReqTimeInd.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblReqTimeInd.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblReqTimeInd.Location = new System.Drawing.Point(6, 73);
            this.lblReqTimeInd.Margin = new Padding(0);
            this.lblReqTimeInd.Name = "lblReqTimeInd";
            this.lblReqTimeInd.Size = new System.Drawing.Size(215, 20);
            this.lblReqTimeInd.TabIndex = 5;
            this.lblReqTimeInd.Text = "Request time for indication:";
            // 
            // edSAVED_REQ_CHK
            // 
            this.edSAVED_REQ_CHK.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.edSAVED_REQ_CHK.DataBindings.Add(new Binding("EditValue", this.bs, "ENABLED8702LISTENER", true));
            this.edSAVED_REQ_CHK.Location = new System.Drawing.Point(4, 49);
            this.edSAVED_REQ_CHK.Margin = new Padding(0);
            this.edSAVED_REQ_CHK.Name = "edSAVED_REQ_CHK";
            this.edSAVED_REQ_CHK.Properties.Caption = "Internet listener";
            this.edSAVED_REQ_CHK.Size = new System.Drawing.Size(218, 20);
            this.edSAVED_REQ_CHK.TabIndex = 1;
            this.edSAVED_REQ_CHK.CheckedChanged += new EventHandler(this.edSAVED_REQ_CHK_CheckedChanged);
            // 
            // edRequestPeriod
            // 
            this.edRequestPeriod.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edRequestPeriod.DataBindings.Add(new Binding("EditValue", this.bs, "REQUEST_PERIOD", true));
            this.edRequestPeriod.Location = new System.Drawing.Point(159, 25);
            this.edRequestPeriod.Margin = new Padding(0);
            this.edRequestPeriod.Name = "edRequestPeriod";
            this.edRequestPeriod.Properties.Buttons.AddRange(
                new[] { new EditorButton(ButtonPredefines.Combo) });
            this.edRequestPeriod.Properties.Columns.AddRange(
                new[] { new LookUpColumnInfo("Label", ResourceStrings.Decrypt("", 63032)), });
            this.edRequestPeriod.Properties.DisplayMember = "Label";
            this.edRequestPeriod.Properties.NullText = string.Empty;
            this.edRequestPeriod.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.edRequestPeriod.Properties.ShowFooter = false;
            this.edRequestPeriod.Properties.ShowHeader = false;
            this.edRequestPeriod.Properties.ValueMember = "Value";
            this.edRequestPeriod.Size = new System.Drawing.Size(111, 20);
            this.edRequestPeriod.TabIndex = 0;
            // 
            // lblSAVED_REQ_CHK
            // 
            this.lblSAVED_REQ_CHK.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblSAVED_REQ_CHK.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblSAVED_REQ_CHK.Location = new System.Drawing.Point(6, 25);
            this.lblSAVED_REQ_CHK.Margin = new Padding(0);
            this.lblSAVED_REQ_CHK.Name = "lblSAVED_REQ_CHK";
            this.lblSAVED_REQ_CHK.Size = new System.Drawing.Size(153, 20);
            this.lblSAVED_REQ_CHK.TabIndex = 1;
            this.lblSAVED_REQ_CHK.Text = "Request time:";
            // 
            // gcOnline2500R
            // 
            this.gcOnline2500R.Controls.Add(this.edMaxReqTimePrcnt);
            this.gcOnline2500R.Controls.Add(this.lblMaxReqTimePrcnt);
            this.gcOnline2500R.Controls.Add(this.edDEVICE_CONNECT_TIMEOUT);
            this.gcOnline2500R.Controls.Add(this.lblDEVICE_CONNECT_TIMEOUT);
            this.gcOnline2500R.Controls.Add(this.edINTERNET_TIMEOUT);
            this.gcOnline2500R.Controls.Add(this.edINTERNET_DOWNLOADBUFFER);
            this.gcOnline2500R.Controls.Add(this.edSAVED_PORT);
            this.gcOnline2500R.Controls.Add(this.lblSAVED_REQ_CHK);
            this.gcOnline2500R.Controls.Add(this.lblInternetDownloadBuffer);
            this.gcOnline2500R.Controls.Add(this.edRequestPeriod);
            this.gcOnline2500R.Controls.Add(this.edSAVED_REQ_CHK);
            this.gcOnline2500R.Controls.Add(this.lblReqTimeInd);
            this.gcOnline2500R.Location = new System.Drawing.Point(2, 2);
            this.gcOnline2500R.Name = "groupControl1";
            this.gcOnline2500R.Size = new System.Drawing.Size(275, 171);
            this.gcOnline2500R.TabIndex = 0;
            this.gcOnline2500R.Text = "Online2500R";
            // 
            // edMaxReqTimePrcnt
            // 
            this.edMaxReqTimePrcnt.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edMaxReqTimePrcnt.DataBindings.Add(new Binding("EditValue", this.bs, "MAXIMUMHISTOGRAMPERCENT", true));
            this.edMaxReqTimePrcnt.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.edMaxReqTimePrcnt.Location = new System.Drawing.Point(224, 145);
            this.edMaxReqTimePrcnt.Name = "edMAXREQTIMEPRCNT";
            this.edMaxReqTimePrcnt.Properties.IsFloatValue = false;
            this.edMaxReqTimePrcnt.Properties.Mask.EditMask = "N00";
            this.edMaxReqTimePrcnt.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.edMaxReqTimePrcnt.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.edMaxReqTimePrcnt.Size = new System.Drawing.Size(46, 20);
            this.edMaxReqTimePrcnt.TabIndex = 10;
            // 
            // lblMaxReqTimePrcnt
            // 
            this.lblMaxReqTimePrcnt.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblMaxReqTimePrcnt.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblMaxReqTimePrcnt.Location = new System.Drawing.Point(6, 145);
            this.lblMaxReqTimePrcnt.Margin = new Padding(0);
            this.lblMaxReqTimePrcnt.Name = "lblMaxReqTimePrcnt";
            this.lblMaxReqTimePrcnt.Size = new System.Drawing.Size(215, 20);
            this.lblMaxReqTimePrcnt.TabIndex = 11;
            this.lblMaxReqTimePrcnt.Text = "Max request time %:";
            // 
            // edDEVICE_CONNECT_TIMEOUT
            // 
            this.edDEVICE_CONNECT_TIMEOUT.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edDEVICE_CONNECT_TIMEOUT.DataBindings.Add(new Binding("EditValue", this.bs, "DEVICE_CONNECT_TIMEOUT", true));
            this.edDEVICE_CONNECT_TIMEOUT.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edDEVICE_CONNECT_TIMEOUT.Location = new System.Drawing.Point(224, 121);
            this.edDEVICE_CONNECT_TIMEOUT.Name = "edDEVICE_CONNECT_TIMEOUT";
            this.edDEVICE_CONNECT_TIMEOUT.Properties.IsFloatValue = false;
            this.edDEVICE_CONNECT_TIMEOUT.Properties.Mask.EditMask = "N00";
            this.edDEVICE_CONNECT_TIMEOUT.Properties.MaxValue = new decimal(new int[] { 16, 0, 0, 0 });
            this.edDEVICE_CONNECT_TIMEOUT.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edDEVICE_CONNECT_TIMEOUT.Size = new System.Drawing.Size(46, 20);
            this.edDEVICE_CONNECT_TIMEOUT.TabIndex = 8;
            // 
            // lblDEVICE_CONNECT_TIMEOUT
            // 
            this.lblDEVICE_CONNECT_TIMEOUT.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left
                                                                   | AnchorStyles.Right);
            this.lblDEVICE_CONNECT_TIMEOUT.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblDEVICE_CONNECT_TIMEOUT.Location = new System.Drawing.Point(6, 121);
            this.lblDEVICE_CONNECT_TIMEOUT.Margin = new Padding(0);
            this.lblDEVICE_CONNECT_TIMEOUT.Name = "lblDEVICE_CONNECT_TIMEOUT";
            this.lblDEVICE_CONNECT_TIMEOUT.Size = new System.Drawing.Size(215, 20);
            this.lblDEVICE_CONNECT_TIMEOUT.TabIndex = 9;
            this.lblDEVICE_CONNECT_TIMEOUT.Text = "Allowed interval for request, sec:";
            // 
            // edINTERNET_TIMEOUT
            // 
            this.edINTERNET_TIMEOUT.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edINTERNET_TIMEOUT.DataBindings.Add(new Binding("EditValue", this.bs, "DEVICE_PORT_RETRANSMIT", true));
            this.edINTERNET_TIMEOUT.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edINTERNET_TIMEOUT.Location = new System.Drawing.Point(224, 49);
            this.edINTERNET_TIMEOUT.Name = "edINTERNET_TIMEOUT";
            this.edINTERNET_TIMEOUT.Properties.IsFloatValue = false;
            this.edINTERNET_TIMEOUT.Properties.Mask.EditMask = "N00";
            this.edINTERNET_TIMEOUT.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.edINTERNET_TIMEOUT.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edINTERNET_TIMEOUT.Size = new System.Drawing.Size(46, 20);
            this.edINTERNET_TIMEOUT.TabIndex = 2;
            // 
            // edINTERNET_DOWNLOADBUFFER
            // 
            this.edINTERNET_DOWNLOADBUFFER.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.edINTERNET_DOWNLOADBUFFER.DataBindings.Add(new Binding("EditValue", this.bs, "INTERNET_DOWNLOADBUFFER", true));
            this.edINTERNET_DOWNLOADBUFFER.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edINTERNET_DOWNLOADBUFFER.Location = new System.Drawing.Point(224, 73);
            this.edINTERNET_DOWNLOADBUFFER.Name = "edINTERNET_DOWNLOADBUFFER";
            this.edINTERNET_DOWNLOADBUFFER.Properties.IsFloatValue = false;
            this.edINTERNET_DOWNLOADBUFFER.Properties.Mask.EditMask = "N00";
            this.edINTERNET_DOWNLOADBUFFER.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.edINTERNET_DOWNLOADBUFFER.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.edINTERNET_DOWNLOADBUFFER.Size = new System.Drawing.Size(46, 20);
            this.edINTERNET_DOWNLOADBUFFER.TabIndex = 3;
            // 
            // gcHost
            // 
            this.gcHost.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.gcHost.DataSource = this.bsHost;
            this.gcHost.Location = new System.Drawing.Point(280, 2);
            this.gcHost.MainView = this.gvHost;
            this.gcHost.Name = "gcHost";
            this.gcHost.RepositoryItems.AddRange(
                new RepositoryItem[] { this.repositoryItemButtonEdit1 });
            this.gcHost.Size = new System.Drawing.Size(355, 424);
            this.gcHost.TabIndex = 1;
            this.gcHost.ViewCollection.AddRange(new BaseView[] { this.gvHost });
            // 
            // gvHost
            // 
            this.gvHost.Columns.AddRange(
                new[] { this.gcSAVED_HOST, this.gcSAVED_LOGIN, this.gcSAVED_PASS });
            this.gvHost.GridControl = this.gcHost;
            this.gvHost.Name = "gvHost";
            this.gvHost.OptionsView.ShowDetailButtons = false;
            this.gvHost.OptionsView.ShowGroupPanel = false;
            this.gvHost.OptionsView.ShowIndicator = false;
            this.gvHost.OptionsView.ShowViewCaption = true;
            this.gvHost.ViewCaption = "Saved hosts:";
            this.gvHost.RowUpdated += new RowObjectEventHandler(this.gvHost_RowUpdated);
            // 
            // gcSAVED_HOST
            // 
            this.gcSAVED_HOST.Caption = "Host";
            this.gcSAVED_HOST.FieldName = "Host";
            this.gcSAVED_HOST.Name = "gcSAVED_HOST";
            this.gcSAVED_HOST.OptionsColumn.AllowEdit = false;
            this.gcSAVED_HOST.OptionsColumn.AllowFocus = false;
            this.gcSAVED_HOST.OptionsColumn.ReadOnly = true;
            this.gcSAVED_HOST.Visible = true;
            this.gcSAVED_HOST.VisibleIndex = 0;
            // 
            // gcSAVED_LOGIN
            // 
            this.gcSAVED_LOGIN.Caption = "Login";
            this.gcSAVED_LOGIN.FieldName = "Login";
            this.gcSAVED_LOGIN.Name = "gcSAVED_LOGIN";
            this.gcSAVED_LOGIN.Visible = true;
            this.gcSAVED_LOGIN.VisibleIndex = 1;
            // 
            // gcSAVED_PASS
            // 
            this.gcSAVED_PASS.Caption = "Password";
            this.gcSAVED_PASS.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gcSAVED_PASS.FieldName = "Password";
            this.gcSAVED_PASS.Name = "gcSAVED_PASS";
            this.gcSAVED_PASS.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.gcSAVED_PASS.Visible = true;
            this.gcSAVED_PASS.VisibleIndex = 2;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(
                new[] { new EditorButton(ButtonPredefines.Delete) });
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.PasswordChar = '*';
            this.repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // btnSAVED_CLEAR_ALL
            // 
            this.btnSAVED_CLEAR_ALL.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.btnSAVED_CLEAR_ALL.Location = new System.Drawing.Point(536, 4);
            this.btnSAVED_CLEAR_ALL.Name = "btnSAVED_CLEAR_ALL";
            this.btnSAVED_CLEAR_ALL.Size = new System.Drawing.Size(97, 20);
            this.btnSAVED_CLEAR_ALL.TabIndex = 2;
            this.btnSAVED_CLEAR_ALL.Text = "Clear all";
            this.btnSAVED_CLEAR_ALL.Click += new EventHandler(this.btnSAVED_CLEAR_ALL_Click);
            // 
            // OnlineDeviceProviderModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSAVED_CLEAR_ALL);
            this.Controls.Add(this.gcHost);
            this.Controls.Add(this.gcOnline2500R);
            this.Name = "OnlineDeviceProfilerOptSheet";
            this.Size = new System.Drawing.Size(638, 429);
            this.Text = "autoGRAPH ES (2500R)";
            this.Load += new EventHandler(this.OnlineDeviceProfilerOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSAVED_PORT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSAVED_REQ_CHK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRequestPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOnline2500R)).EndInit();
            this.gcOnline2500R.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edMaxReqTimePrcnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDEVICE_CONNECT_TIMEOUT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edINTERNET_TIMEOUT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edINTERNET_DOWNLOADBUFFER.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
