/*
 * Shows a modal dialog for editing proxy and credential settings. Load reads the stored
 * NetworkSetting and NetworkLoginPasswordCredential from GlobalSettings, keeps them as snapshots
 * and fills the editors. Three radio-style check edits pick the proxy mode, and the CheckedChanged
 * handlers enable or disable the dependent editors. On OK the editors are read back into new
 * objects, and each is compared with its snapshot. Only a changed object is serialized, encoded
 * and saved: the setting to the per-system file, the credential to the per-user file. A log entry
 * and a change event follow when either was saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

using GarraTix;

using ZennoDor.Classes;

namespace ZennoDor
{
    public class NetworkSettings : XtraForm
    {
        /// <summary>
        /// Snapshot loaded in NetworkSettings_Load; OkButton_Click compares the edited setting
        /// against it with Equals to decide whether to save.
        /// </summary>
        private NetworkSetting networkSetting;
        /// <summary>
        /// Credential snapshot from load time; compared the same way and saved to the per-user file
        /// only when it differs.
        /// </summary>
        private NetworkLoginPasswordCredential networkCredential;
        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private SimpleButton okButton;
        private SimpleButton closeButton;
        private CheckedListBoxControl proxyTargetList;
        private LookUpEdit proxyVersionEdit;
        private TextEdit passwordEdit;
        private CheckEdit proxyCheck;
        private CheckEdit proxyForceCheck;
        private TextEdit userNameEdit;
        private SpinEdit portEdit;
        private TextEdit addressEdit;
        private LayoutControlGroup connectionGroup;
        private LayoutControlItem proxyForceItem;
        private LayoutControlItem proxyItem;
        private LayoutControlItem addressItem;
        private LayoutControlItem portItem;
        private LayoutControlItem userNameItem;
        private LayoutControlItem proxyVersionItem;
        private LayoutControlItem passwordItem;
        private LayoutControlItem proxyTargetListItem;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private CheckEdit noProxyCheck;
        private LayoutControlItem noProxyItem;
        private CheckEdit networkCredentialCheck;
        private LayoutControlItem networkCredentialItem;
        /// <summary>
        /// Bound as the drop-down source for the protocol editor in Load, which also sizes the list
        /// to show every entry without scrolling.
        /// </summary>
        [Translatable] public LookUpEditItem[] proxyVersionComboBoxItems = { new LookUpEditItem(ProxyVersion.Direct, "ФAXo.Zm$"), new LookUpEditItem(ProxyVersion.System, "ЧBvn.xQ^"), new LookUpEditItem(ProxyVersion.Custom, "мC{{.4Ti") };
        /// <summary>
        /// Load rebuilds the target checklist from this array, so its order is the row order and a
        /// new entry here becomes a new checkable row.
        /// </summary>
        [Translatable] public LookUpEditItem[] proxyTargetItems = { new LookUpEditItem(ProxyTarget.RussianPost, "цD`b.8Ps"), new LookUpEditItem(ProxyTarget.BarcodeLookup, "RAddress.Ru"), new LookUpEditItem(ProxyTarget.Rpo, "ЭRpo.NCS"), new LookUpEditItem(ProxyTarget.OtrsRussianPost, "OTRS.RussianPost.Ru"), new LookUpEditItem(ProxyTarget.UpdateServer, "щUpdate server"), new LookUpEditItem(ProxyTarget.AutoGRAPHWebService, "ZAutoGRAPH Web Service") };

        public NetworkSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only for the proxyCheck radio, so selecting proxyForceCheck leaves the address,
        /// port, protocol and target editors disabled even though it saves UsingProxy as true.
        /// </summary>
        private Boolean IsProxyEnabled
        {
            get
            {
                return proxyCheck.Checked;
            }
        }

        /// <summary>
        /// With no row selected (EditValue null or unmatched) this falls back to Custom, which
        /// keeps the credential checkbox eligible for enabling.
        /// </summary>
        private ProxyVersion SelectedProxyVersion
        {
            get
            {
                var result = proxyVersionEdit.GetSelectedDataRow();
                return result != null ? (ProxyVersion)((LookUpEditItem)result).Value : ProxyVersion.Custom;
            }
        }

        private void NetworkSettings_Load(Object sender, System.EventArgs e)
        {
            // Skips the GlobalSettings reads when the form is hosted by the designer.
            if (this.DesignMode) return;

            networkSetting = GlobalSettings.GetNetworkSetting();

            proxyVersionEdit.Properties.DataSource = proxyVersionComboBoxItems;
            proxyVersionEdit.Properties.DropDownRows = proxyVersionComboBoxItems.Length;

            // Maps the two stored flags onto one radio: UsingProxy with UsingProxyForce gives
            // proxyForceCheck, UsingProxy alone gives proxyCheck, neither gives noProxyCheck. The
            // shared RadioGroupIndex unchecks the others, and the resulting CheckedChanged events
            // set the editor states.
            if (networkSetting.UsingProxy)
            {
                if (networkSetting.UsingProxyForce)
                {
                    proxyForceCheck.Checked = true;
                }
                else
                {
                    proxyCheck.Checked = true;
                }
            }
            else
            {
                noProxyCheck.Checked = true;
            }
            addressEdit.Text = networkSetting.ConnectionProxyAddress;
            portEdit.Value = networkSetting.ConnectionProxyPort;
            proxyVersionEdit.EditValue = networkSetting.ConnectionProxyVersion;
            // Discards the items added in InitializeComponent so the list matches
            // proxyTargetItems.
            proxyTargetList.Items.Clear();
            foreach (var i in proxyTargetItems)
            {
                // A row starts checked when its flag bit is set in the stored target; for example,
                // a stored RussianPost | Rpo checks just those two rows.
                proxyTargetList.Items.Add(i.Value, i.Label, networkSetting.ConnectionProxyTarget.HasFlag((ProxyTarget)i.Value) ? CheckState.Checked : CheckState.Unchecked, true);
            }

            networkCredential = GlobalSettings.GetNetworkCredential();

            networkCredentialCheck.Checked = networkCredential.NetworkCredential;
            userNameEdit.Text = networkCredential.UserName;
            passwordEdit.Text = networkCredential.Password;
        }

        private void ProxyCheck_CheckedChanged(Object sender, System.EventArgs e)
        {
            // Wired to all three radios, so it runs for the radio being unchecked as well as the
            // one being checked; IsProxyEnabled always reads proxyCheck's current state.
            proxyVersionEdit.Enabled = addressEdit.Enabled = portEdit.Enabled = proxyTargetList.Enabled = IsProxyEnabled;
            
            // Runs before the credential fields are computed because it may clear
            // networkCredentialCheck, and the next line must see that cleared value.
            UpdateNetworkCredentialState();

            var enable_custom_credential = IsProxyEnabled && !networkCredentialCheck.Checked;
            passwordEdit.Enabled = userNameEdit.Enabled = enable_custom_credential;

            // Moves focus to the address only when proxyCheck has just enabled it.
            if (addressEdit.Enabled)
            {
                addressEdit.Focus();
            }
        }

        private void ProxyVersionEdit_EditValueChanged(Object sender, System.EventArgs e)
        {
            UpdateNetworkCredentialState();
        }

        /// <summary>
        /// User name and password are editable only in proxyCheck mode and only while this box is
        /// unchecked.
        /// </summary>
        private void NetworkCredentialCheck_CheckedChanged(Object sender, System.EventArgs e)
        {
            var enable_custom_credential = IsProxyEnabled && !networkCredentialCheck.Checked;
            passwordEdit.Enabled = userNameEdit.Enabled = enable_custom_credential;
        }

        private void NetworkSettings_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (proxyCheck.Checked)
                {
                    // Validation runs only when the configured-proxy radio is selected; the other
                    // two modes close without checking address, port or protocol. Cancelling here
                    // keeps the dialog open after OK; OkButton_Click runs the same check first
                    // and skips saving, because Click fires before FormClosing.
                    if (validationProvider.Validate() == false)
                    {
                        e.Cancel = true;

                        addressEdit.Focus();
                    }
                }
            }
        }

        private void OkButton_Click(Object sender, System.EventArgs e)
        {
            if (proxyCheck.Checked && validationProvider.Validate() == false)
            {
                return;
            }
            // Every field is taken from the editors whatever the mode, so an address typed earlier
            // persists while no-proxy is selected. The target starts at ProxyTarget.None and ORs
            // in each checked row: checking RussianPost and UpdateServer gives RussianPost |
            // UpdateServer, and checking none gives None.
            var setting = new NetworkSetting
            {
                ConnectionProxyAddress = addressEdit.Text,
                ConnectionProxyPort = (Int32)portEdit.Value,
                ConnectionProxyVersion = SelectedProxyVersion,
                ConnectionProxyTarget = proxyTargetList.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Aggregate(ProxyTarget.None, (target, item) => target | (ProxyTarget)item.Value),
                UsingProxyForce = proxyForceCheck.Checked,
                UsingProxy = !noProxyCheck.Checked,
            };

            var credential = new NetworkLoginPasswordCredential
            {
                NetworkCredential = networkCredentialCheck.Checked,
                UserName = userNameEdit.Text,
                Password = passwordEdit.Text,
            };

            // Tracks whether either object was saved so the log entry and event are produced once,
            // even when both changed.
            var dirty = false;

            if (setting.Equals(networkSetting) == false)
            {
                using (var fs = new System.IO.MemoryStream())
                {
                    GlobalSettings.serializerXmlSettings.Value.Serialize(setting, fs);
                    SettingsStorage.Save(SettingsStorage.Encode(fs.ToArray()), GlobalSettings.settingsFilePerSystem, null, true);
                }
                dirty = true;
            }
            if (credential.Equals(networkCredential) == false)
            {
                using (var fs = new System.IO.MemoryStream())
                {
                    GlobalSettings.serializerXmlSettings.Value.Serialize(credential, fs);
                    SettingsStorage.Save(SettingsStorage.Encode(fs.ToArray()), GlobalSettings.settingsFilePerUser, null, true);
                }
                dirty = true;
            }
            if (dirty)
            {
                // The log line carries the setting's text and the user name; the password is not
                // included.
                GlobalSettings.Log("Network settings has been changed: " + setting + ". Credentials: " + credential.UserName, null, null);

                AGItemIdentifier.Raise(AGEventIdentifier.NetworkSettingsChanged, setting, ModuleCommonDataRuntime.ProgramSettings);
            }
        }

        /// <summary>
        /// The credential box is enabled only in proxyCheck mode with protocol Custom. Any other
        /// protocol also forces it unchecked, which raises NetworkCredentialCheck_CheckedChanged
        /// and re-enables user name and password when the proxy is enabled.
        /// </summary>
        void UpdateNetworkCredentialState()
        {
            networkCredentialCheck.Enabled = IsProxyEnabled && SelectedProxyVersion == ProxyVersion.Custom;
            if (SelectedProxyVersion != ProxyVersion.Custom) networkCredentialCheck.Checked = false;
        }

        /// <summary>
        /// components owns validationProvider, so disposing it releases the provider along with the
        /// form.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and attaches three validation rules: protocol must differ from the
        /// rule's comparison value, port must be greater than 0, and address must not be blank.
        /// Port 0 therefore fails and 8080 passes. With manual ValidationMode the rules run only
        /// through the explicit Validate calls. okButton's DialogResult of OK closes the form after
        /// its Click handler, which is why FormClosing repeats the check.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule proxyVersionRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule portRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule addressRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            networkCredentialCheck = new DevExpress.XtraEditors.CheckEdit();
            noProxyCheck = new DevExpress.XtraEditors.CheckEdit();
            proxyTargetList = new DevExpress.XtraEditors.CheckedListBoxControl();
            proxyVersionEdit = new DevExpress.XtraEditors.LookUpEdit();
            passwordEdit = new DevExpress.XtraEditors.TextEdit();
            proxyCheck = new DevExpress.XtraEditors.CheckEdit();
            proxyForceCheck = new DevExpress.XtraEditors.CheckEdit();
            userNameEdit = new DevExpress.XtraEditors.TextEdit();
            portEdit = new DevExpress.XtraEditors.SpinEdit();
            addressEdit = new DevExpress.XtraEditors.TextEdit();
            rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            connectionGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            proxyForceItem = new DevExpress.XtraLayout.LayoutControlItem();
            proxyItem = new DevExpress.XtraLayout.LayoutControlItem();
            addressItem = new DevExpress.XtraLayout.LayoutControlItem();
            portItem = new DevExpress.XtraLayout.LayoutControlItem();
            userNameItem = new DevExpress.XtraLayout.LayoutControlItem();
            passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
            proxyTargetListItem = new DevExpress.XtraLayout.LayoutControlItem();
            noProxyItem = new DevExpress.XtraLayout.LayoutControlItem();
            networkCredentialItem = new DevExpress.XtraLayout.LayoutControlItem();
            proxyVersionItem = new DevExpress.XtraLayout.LayoutControlItem();
            okButton = new DevExpress.XtraEditors.SimpleButton();
            closeButton = new DevExpress.XtraEditors.SimpleButton();
            validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(networkCredentialCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(noProxyCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyTargetList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyVersionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(passwordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyForceCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(userNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(portEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(addressEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(connectionGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyForceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(addressItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(portItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(userNameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(passwordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyTargetListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(noProxyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(networkCredentialItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(proxyVersionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            layoutControl.Controls.Add(networkCredentialCheck);
            layoutControl.Controls.Add(noProxyCheck);
            layoutControl.Controls.Add(proxyTargetList);
            layoutControl.Controls.Add(proxyVersionEdit);
            layoutControl.Controls.Add(passwordEdit);
            layoutControl.Controls.Add(proxyCheck);
            layoutControl.Controls.Add(proxyForceCheck);
            layoutControl.Controls.Add(userNameEdit);
            layoutControl.Controls.Add(portEdit);
            layoutControl.Controls.Add(addressEdit);
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "cuso3";
            layoutControl.Root = rootGroup;
            layoutControl.Size = new System.Drawing.Size(483, 317);
            layoutControl.TabIndex = 0;
            // 
            // networkCredentialCheck
            // 
            networkCredentialCheck.Location = new System.Drawing.Point(15, 150);
            networkCredentialCheck.Name = "vny";
            networkCredentialCheck.Properties.Caption = "Использовать WPAD для данного соединения (Windows 7/Server 2008 и выше)";
            networkCredentialCheck.Size = new System.Drawing.Size(453, 19);
            networkCredentialCheck.StyleController = layoutControl;
            networkCredentialCheck.TabIndex = 6;
            networkCredentialCheck.CheckedChanged += new System.EventHandler(NetworkCredentialCheck_CheckedChanged);
            // 
            // noProxyCheck
            // 
            noProxyCheck.Location = new System.Drawing.Point(15, 33);
            noProxyCheck.Name = "vnw";
            noProxyCheck.Properties.Caption = "Не использовать прокси-сервер для данного соединения";
            noProxyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            noProxyCheck.Properties.RadioGroupIndex = 1;
            noProxyCheck.Size = new System.Drawing.Size(453, 19);
            noProxyCheck.StyleController = layoutControl;
            noProxyCheck.TabIndex = 0;
            noProxyCheck.TabStop = false;
            noProxyCheck.CheckedChanged += new System.EventHandler(ProxyCheck_CheckedChanged);
            // 
            // proxyTargetList
            // 
            proxyTargetList.Cursor = System.Windows.Forms.Cursors.Default;
            proxyTargetList.Enabled = false;
            proxyTargetList.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(1, "Почта России"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(2, "AutoGRAPH Web Service"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(4, "RAddress.Ru")});
            proxyTargetList.Location = new System.Drawing.Point(15, 215);
            proxyTargetList.Name = "vne";
            proxyTargetList.Size = new System.Drawing.Size(453, 87);
            proxyTargetList.StyleController = layoutControl;
            proxyTargetList.TabIndex = 9;
            // 
            // proxyVersionEdit
            // 
            proxyVersionEdit.Enabled = false;
            proxyVersionEdit.Location = new System.Drawing.Point(43, 126);
            proxyVersionEdit.Name = "vnf";
            proxyVersionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            proxyVersionEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Протокол соединения")});
            proxyVersionEdit.Properties.DisplayMember = "Value";
            proxyVersionEdit.Properties.ShowFooter = false;
            proxyVersionEdit.Properties.ShowHeader = false;
            proxyVersionEdit.Properties.ShowLines = false;
            proxyVersionEdit.Properties.NullText = "Не указанo";
            proxyVersionEdit.Size = new System.Drawing.Size(425, 20);
            proxyVersionEdit.StyleController = layoutControl;
            proxyVersionEdit.TabIndex = 5;
            proxyVersionRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotEquals;
            proxyVersionRule.ErrorText = "Необходимо указать значение";
            validationProvider.SetValidationRule(proxyVersionEdit, proxyVersionRule);
            proxyVersionEdit.EditValueChanged += new System.EventHandler(ProxyVersionEdit_EditValueChanged);
            // 
            // passwordEdit
            // 
            passwordEdit.Enabled = false;
            passwordEdit.Location = new System.Drawing.Point(316, 173);
            passwordEdit.Name = "vng";
            passwordEdit.Properties.PasswordChar = '*';
            passwordEdit.Size = new System.Drawing.Size(152, 20);
            passwordEdit.StyleController = layoutControl;
            passwordEdit.TabIndex = 8;
            // 
            // proxyCheck
            // 
            proxyCheck.Location = new System.Drawing.Point(15, 79);
            proxyCheck.Name = "vnh";
            proxyCheck.Properties.Caption = "Использовать стандартные настройки прокси-сервера";
            proxyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            proxyCheck.Properties.RadioGroupIndex = 1;
            proxyCheck.Size = new System.Drawing.Size(453, 19);
            proxyCheck.StyleController = layoutControl;
            proxyCheck.TabIndex = 2;
            proxyCheck.TabStop = false;
            proxyCheck.CheckedChanged += new System.EventHandler(ProxyCheck_CheckedChanged);
            // 
            // proxyForceCheck
            // 
            proxyForceCheck.EditValue = true;
            proxyForceCheck.Location = new System.Drawing.Point(15, 56);
            proxyForceCheck.Name = "vni";
            proxyForceCheck.Properties.Caption = "Использовать прокси-сервер только для доступа к внутренним ресурсам";
            proxyForceCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            proxyForceCheck.Properties.RadioGroupIndex = 1;
            proxyForceCheck.Size = new System.Drawing.Size(453, 19);
            proxyForceCheck.StyleController = layoutControl;
            proxyForceCheck.TabIndex = 1;
            proxyForceCheck.CheckedChanged += new System.EventHandler(ProxyCheck_CheckedChanged);
            // 
            // userNameEdit
            // 
            userNameEdit.Enabled = false;
            userNameEdit.Location = new System.Drawing.Point(43, 173);
            userNameEdit.Name = "vnj";
            userNameEdit.Size = new System.Drawing.Size(208, 20);
            userNameEdit.StyleController = layoutControl;
            userNameEdit.TabIndex = 7;
            // 
            // portEdit
            // 
            portEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            portEdit.Enabled = false;
            portEdit.Location = new System.Drawing.Point(385, 102);
            portEdit.Name = "vnk";
            portEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            portEdit.Properties.IsFloatValue = false;
            portEdit.Properties.Mask.EditMask = "N00";
            portEdit.Size = new System.Drawing.Size(83, 20);
            portEdit.StyleController = layoutControl;
            portEdit.TabIndex = 4;
            portRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Greater;
            portRule.ErrorText = "Необходимо указать значение";
            portRule.Value1 = 0;
            validationProvider.SetValidationRule(portEdit, portRule);
            // 
            // addressEdit
            // 
            addressEdit.Enabled = false;
            addressEdit.Location = new System.Drawing.Point(43, 102);
            addressEdit.Name = "vnl";
            addressEdit.Size = new System.Drawing.Size(303, 20);
            addressEdit.StyleController = layoutControl;
            addressEdit.TabIndex = 3;
            addressRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            addressRule.ErrorText = "Необходимо указать значение";
            validationProvider.SetValidationRule(addressEdit, addressRule);
            // 
            // rootGroup
            // 
            rootGroup.CustomizationFormText = "-";
            rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            connectionGroup});
            rootGroup.Name = "Root";
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            rootGroup.Size = new System.Drawing.Size(483, 317);
            rootGroup.TextVisible = false;
            // 
            // connectionGroup
            // 
            connectionGroup.CustomizationFormText = "Параметры интернет-соединения";
            connectionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            proxyForceItem,
            proxyItem,
            addressItem,
            portItem,
            userNameItem,
            passwordItem,
            proxyTargetListItem,
            noProxyItem,
            networkCredentialItem,
            proxyVersionItem});
            connectionGroup.Location = new System.Drawing.Point(0, 0);
            connectionGroup.Name = "vnm";
            connectionGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            connectionGroup.Size = new System.Drawing.Size(471, 305);
            connectionGroup.Text = "Параметры интернет-соединения";
            // 
            // proxyForceItem
            // 
            proxyForceItem.Control = proxyForceCheck;
            proxyForceItem.CustomizationFormText = "Use proxy-server only to access internal resources";
            proxyForceItem.Location = new System.Drawing.Point(0, 23);
            proxyForceItem.Name = "vnn";
            proxyForceItem.Size = new System.Drawing.Size(457, 23);
            proxyForceItem.TextSize = new System.Drawing.Size(0, 0);
            proxyForceItem.TextVisible = false;
            // 
            // proxyItem
            // 
            proxyItem.Control = proxyCheck;
            proxyItem.CustomizationFormText = "Use system settings of proxy-server";
            proxyItem.Location = new System.Drawing.Point(0, 46);
            proxyItem.Name = "vno";
            proxyItem.Size = new System.Drawing.Size(457, 23);
            proxyItem.TextSize = new System.Drawing.Size(0, 0);
            proxyItem.TextVisible = false;
            // 
            // addressItem
            // 
            addressItem.Control = addressEdit;
            addressItem.CustomizationFormText = "Address";
            addressItem.Location = new System.Drawing.Point(0, 69);
            addressItem.Name = "vnp";
            addressItem.Size = new System.Drawing.Size(335, 24);
            addressItem.Text = "Address";
            addressItem.TextSize = new System.Drawing.Size(25, 13);
            // 
            // portItem
            // 
            portItem.Control = portEdit;
            portItem.CustomizationFormText = "Port";
            portItem.Location = new System.Drawing.Point(335, 69);
            portItem.MaxSize = new System.Drawing.Size(122, 0);
            portItem.MinSize = new System.Drawing.Size(122, 24);
            portItem.Name = "vnq";
            portItem.Size = new System.Drawing.Size(122, 24);
            portItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            portItem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            portItem.Text = "Port";
            portItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            portItem.TextSize = new System.Drawing.Size(20, 13);
            portItem.TextToControlDistance = 5;
            // 
            // userNameItem
            // 
            userNameItem.Control = userNameEdit;
            userNameItem.CustomizationFormText = "Имя пользователя";
            userNameItem.Location = new System.Drawing.Point(0, 140);
            userNameItem.Name = "vnr";
            userNameItem.Size = new System.Drawing.Size(240, 24);
            userNameItem.Text = "Имя";
            userNameItem.TextSize = new System.Drawing.Size(25, 13);
            // 
            // passwordItem
            // 
            passwordItem.Control = passwordEdit;
            passwordItem.CustomizationFormText = "Пароль";
            passwordItem.Location = new System.Drawing.Point(240, 140);
            passwordItem.Name = "vns";
            passwordItem.Size = new System.Drawing.Size(217, 24);
            passwordItem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            passwordItem.Text = "Пароль";
            passwordItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            passwordItem.TextSize = new System.Drawing.Size(46, 13);
            passwordItem.TextToControlDistance = 5;
            // 
            // proxyTargetListItem
            // 
            proxyTargetListItem.Control = proxyTargetList;
            proxyTargetListItem.CustomizationFormText = "Целевые точки назначения подключения";
            proxyTargetListItem.Location = new System.Drawing.Point(0, 164);
            proxyTargetListItem.Name = "vnt";
            proxyTargetListItem.Size = new System.Drawing.Size(457, 109);
            proxyTargetListItem.Text = "Целевые точки назначения";
            proxyTargetListItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            proxyTargetListItem.TextLocation = DevExpress.Utils.Locations.Top;
            proxyTargetListItem.TextSize = new System.Drawing.Size(70, 13);
            proxyTargetListItem.TextToControlDistance = 5;
            // 
            // noProxyItem
            // 
            noProxyItem.Control = noProxyCheck;
            noProxyItem.CustomizationFormText = "Do not use proxy-server for this connect";
            noProxyItem.Location = new System.Drawing.Point(0, 0);
            noProxyItem.Name = "vnx";
            noProxyItem.Size = new System.Drawing.Size(457, 23);
            noProxyItem.TextSize = new System.Drawing.Size(0, 0);
            noProxyItem.TextVisible = false;
            // 
            // networkCredentialItem
            // 
            networkCredentialItem.Control = networkCredentialCheck;
            networkCredentialItem.Location = new System.Drawing.Point(0, 117);
            networkCredentialItem.Name = "vnz";
            networkCredentialItem.Size = new System.Drawing.Size(457, 23);
            networkCredentialItem.TextSize = new System.Drawing.Size(0, 0);
            networkCredentialItem.TextVisible = false;
            // 
            // proxyVersionItem
            // 
            proxyVersionItem.Control = proxyVersionEdit;
            proxyVersionItem.CustomizationFormText = "Целевая IP:";
            proxyVersionItem.Location = new System.Drawing.Point(0, 93);
            proxyVersionItem.Name = "vnu";
            proxyVersionItem.Size = new System.Drawing.Size(457, 24);
            proxyVersionItem.Text = "Протокол";
            proxyVersionItem.TextSize = new System.Drawing.Size(25, 13);
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(317, 319);
            okButton.Name = "vol";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 100;
            okButton.Text = "OK";
            okButton.Click += new System.EventHandler(OkButton_Click);
            // 
            // closeButton
            // 
            closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            closeButton.Location = new System.Drawing.Point(401, 319);
            closeButton.Name = "vom";
            closeButton.Size = new System.Drawing.Size(75, 23);
            closeButton.TabIndex = 101;
            closeButton.Text = "Закрыть";
            // 
            // validationProvider
            // 
            validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // NetworkSettings
            // 
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = closeButton;
            this.ClientSize = new System.Drawing.Size(484, 351);
            this.Controls.Add(closeButton);
            this.Controls.Add(okButton);
            this.Controls.Add(layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 390);
            this.Name = "rjotIiu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры подключения";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(NetworkSettings_FormClosing);
            this.Load += new System.EventHandler(NetworkSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(networkCredentialCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(noProxyCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyTargetList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyVersionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(passwordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyForceCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(userNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(portEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(addressEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(connectionGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyForceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(addressItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(portItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(userNameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(passwordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyTargetListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(noProxyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(networkCredentialItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(proxyVersionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(validationProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
