/*
 * Shows a small dialog that collects a host, port, login and password and uploads the current
 * scheme with them. On load it fills the host and login drop-downs from recent connections kept in
 * an XML file, and shows the scheme's caption, modification time and the total size of its scheme
 * files. Picking a host refills the logins, and picking a login fills the port and password. The
 * upload button builds a SchemaUploadOperation from the editors and starts it, then saves the
 * connection as recent and closes the form. Closing the form cancels any token source an upload
 * created.
 */
namespace ZennoDor.UI.SyncServer
{
    using GarraTix;
    using ZennoDor.Classes;
    using ZennoDor.UI.Extenders;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Форма для загрузки схемы и настроек на сервер
    /// </summary>
    public class UploadSchemaToWebForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by LoadRecentConnections during Load and written back by SaveRecent, so SaveRecent
        /// depends on Load having run first.
        /// </summary>
        private RecentStorage recentStorage;
        /// <summary>
        /// Filled once on Load. Both selection handlers filter this list by host and login, and
        /// return early when it is empty.
        /// </summary>
        private readonly List<RecentConnectionInfo> RecentConnections = new List<RecentConnectionInfo>();

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private MRUEdit mruHost;
        private SpinEdit spinPort;
        private MRUEdit mruLogin;
        private TextEdit textBoxPassword;
        private LayoutControlItem layoutItemHost;
        private LayoutControlItem layoutItemPort;
        private LayoutControlItem layoutItemLogin;
        private LayoutControlItem layoutItemPassword;
        private LabelControl labelControlInfo;
        private SimpleButton buttonView;
        private SimpleButton buttonClose;
        private LayoutControlItem layoutItemInfo;
        private LayoutControlItem layoutItemView;
        private LayoutControlItem layoutItemClose;
        private EmptySpaceItem emptySpaceItem;

        [Translatable]
        public string StrInvalidResponse = "Invalid response";

        [Translatable]
        public string StrResponseError = "Response error";

        [Translatable]
        public string StrCancel = "Cancel";

        [Translatable]
        public string StrOk = "Ok";

        [Translatable]
        public string StrUploading = "Uploading";

        [Translatable]
        public string StrImporting = "Importing";

        [Translatable]
        public string StrUploadingProgress = "Uploading {0}...";

        [Translatable]
        public string StrUploadingCompleted = "Uploading completed";

        [Translatable]
        public string StrUploadingInfo = "Uploaded {0} of {1} ({2} {3})";

        [Translatable]
        public string StrKB = "kB";

        /// <summary>
        /// Reset when an upload starts and set by the Close button if it is not already set.
        /// </summary>
        private readonly System.Threading.ManualResetEvent closeManualResetEvent = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Byte count summed over the existing scheme files. It is zero when none of them exist.
        /// </summary>
        private long totalSize;
        private CancellationTokenSource cancellationTokenSource;

        public UploadSchemaToWebForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skipped in the designer. The first host is selected before the Shown handler runs, so
        /// its focus choice sees the login and password already filled in.
        /// </summary>
        private void Uploadschema_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            RecentConnections.AddRange(LoadRecentConnections());
            // Distinct is needed because one host can be stored several times with different
            // logins.
            mruHost.Properties.Items.AddRange(RecentConnections.Select(r => r.Host).Distinct().Cast<object>().ToArray());

            if (mruHost.Properties.Items.Count > 0) {
                mruHost.SelectedIndex = 0;
                // Called directly so the login list, port and password are filled from the first
                // host right away.
                mruHost_SelectedIndexChanged(mruHost, EventArgs.Empty);
            }

            var currentName = AppBootstrap.AppSettings.CurrentScheme.Caption;
            var currentModified = AppBootstrap.AppSettings.CurrentScheme.Modified;
            // For example, two files of 3072 and 2048 bytes give 5120, which the label shows as
            // 5.0 kB.
            totalSize = EnumerateSchemes()
                .Select(n => new FileInfo(n).Length).ToArray()
                .Sum();
            labelControlInfo.Text = $"{currentName}\n{currentModified:g}\n{totalSize / 1024d:N1} {StrKB}\n";
        }

        /// <summary>
        /// Entries are read under this form's full type name, so other forms can share the same XML
        /// file without their entries mixing.
        /// </summary>
        IEnumerable<RecentConnectionInfo> LoadRecentConnections()
        {
            recentStorage = ZennoDor.UI.Extenders.RecentStorageExtenders.Load(GlobalSettings.userDataFolder + @"\UserData\RecentConnections.xml");
            return recentStorage.GetValues(GetType().FullName);
        }
        /// <summary>
        /// Yields, in a fixed order, only the scheme files that exist. The File.Exists checks run
        /// lazily, each time the sequence is enumerated.
        /// </summary>
        static IEnumerable<string> EnumerateSchemes()
        {
            var scheme = AppBootstrap.AppSettings.CurrentScheme;
            if (File.Exists(scheme.OldSchemeFileName))
                yield return scheme.OldSchemeFileName;
            if (File.Exists(scheme.OldSecurityFileName))
                yield return scheme.OldSecurityFileName;
            if (File.Exists(scheme.OldDevicesFileName))
                yield return scheme.OldDevicesFileName;
            if (File.Exists(scheme.OldGeoFencesFileName))
                yield return scheme.OldGeoFencesFileName;
            if (File.Exists(scheme.OldDriversFileName))
                yield return scheme.OldDriversFileName;
            if (File.Exists(scheme.OldImplementsFileName))
                yield return scheme.OldImplementsFileName;
            if (File.Exists(scheme.OldTasksFileName))
                yield return scheme.OldTasksFileName;
            if (File.Exists(scheme.OldDesktopFileName))
                yield return scheme.OldDesktopFileName;
        }

        /// <summary>
        /// Both buttons are disabled first so the upload cannot be started twice or the form closed
        /// while the operation is being set up.
        /// </summary>
        private void ButtonView_Click(object sender, EventArgs e)
        {
            closeManualResetEvent.Reset();

            buttonClose.Enabled = buttonView.Enabled = false;
            Thread.Sleep(0);

            var dataLoader = new SchemaUploadOperation(mruHost.Text, (int)spinPort.Value, mruLogin.Text, textBoxPassword.Text)
            {
                RequestUrl = StrResponseError,
                RequestMethod = StrCancel,
                SchemeFileName = StrOk,
                PopupTitle = StrUploadingCompleted,
                SuccessMessageFormat = StrUploadingInfo,
                ContentType = StrUploading,
                SchemaName = StrUploadingProgress,
                ErrorMessagePrefix = StrInvalidResponse,

                SchemaVersion = ZennoDor.Classes.GlobalSettings.CommonFields.str_KBSec,
                ResponseText = ZennoDor.Classes.GlobalSettings.CommonFields.str_Remaining,
                ProgressMessage = StrImporting,
            };

            cancellationTokenSource = new CancellationTokenSource();
            // Only exceptions thrown while starting the operation reach this catch. The recent
            // connection is saved and the form closed either way.
            try {
                dataLoader.ExecuteAsync(null, null, default(CancellationToken));
            }
            catch (Exception exception) {
                XtraMessageBox.Show(exception.Message);
            }

            SaveRecent();

            Close();
        }

        /// <summary>
        /// Stores the host, port and login with a UTC timestamp under this form's type name, marked
        /// as a web connection.
        /// </summary>
        void SaveRecent()
        {
            recentStorage.SetValues(GetType().FullName,
                new RecentConnectionInfo
                {
                    Created = DateTime.UtcNow,
                    Host = mruHost.Text,
                    IsWeb = true,
                    Login = mruLogin.Text,
                    Port = (int)spinPort.Value
                }, true);
        }

        /// <summary>
        /// WaitOne(0) tests the event without blocking, so the event is set only if it is still
        /// unset, and the form closes in both cases.
        /// </summary>
        private void ButtonCloseClick(object sender, EventArgs e)
        {
            var s = closeManualResetEvent.WaitOne(0);

            if (s is false)
                closeManualResetEvent.Set();
            Close();
        }

        /// <summary>
        /// If recent connections exist for the selected host, the logins are refilled and the first
        /// one is selected, which chains into the login handler. Otherwise the login and password
        /// are cleared.
        /// </summary>
        private void mruHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!RecentConnections.Any())
                return;

            var edit = (MRUEdit)sender;

            var connections = RecentConnections.Where(c => c.Host == edit.SelectedItem as string).ToArray();
            if (connections.Any()) {
                mruLogin.Properties.Items.Clear();
                mruLogin.Properties.Items.AddRange(connections.Select(c => c.Login).Cast<object>().ToArray());
                mruLogin.SelectedIndex = 0;
                mruLogin_SelectedIndexChanged(mruLogin, EventArgs.Empty);
            } else {
                mruLogin.Text = null;
                textBoxPassword.Text = null;
                mruLogin.Properties.Items.Clear();
                mruLogin.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Matches on both host and login. For example, with host "a" saved only with login "x",
        /// choosing "y" finds nothing and resets the port to 80 with an empty password.
        /// </summary>
        private void mruLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!RecentConnections.Any())
                return;

            var edit = (MRUEdit)sender;
            var connection = RecentConnections.FirstOrDefault(c => c.Host == mruHost.SelectedItem as string && c.Login == edit.SelectedItem as string);
            if (connection is null) {
                spinPort.Value = 80;
                textBoxPassword.Text = string.Empty;
            } else {
                spinPort.Value = connection.Port;
                textBoxPassword.Text = connection.Password;
            }
        }

        /// <summary>
        /// Cancels adding a host that already appears in the recent connections, so the drop-down
        /// never lists it twice.
        /// </summary>
        private void mruHost_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
        {
            if (RecentConnections.Any(r => r.Host == e.Item as string))
                e.Cancel = true;
        }


        /// <summary>
        /// Focus goes to the first empty field, login before password. When both are filled it goes
        /// to the upload button.
        /// </summary>
        private void UploadSchemaToWebForm_Shown(object sender, EventArgs e)
        {
            layoutControl.Select();
            if (String.IsNullOrEmpty( mruLogin.Text))
            {
                mruLogin.Focus();
                return;
            }
            (string.IsNullOrEmpty(textBoxPassword.Text) ? (Control)textBoxPassword : buttonView).Focus();
        }

        private void UploadSchemaToWebForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null check covers closing before any upload has created a token source.
            cancellationTokenSource?.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The port editor accepts whole numbers from 1 to 65000 and starts at 80. AcceptButton and
        /// CancelButton bind Enter to upload and Escape to close, and every event handler in this
        /// form is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.buttonView = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.mruHost = new DevExpress.XtraEditors.MRUEdit();
            this.spinPort = new DevExpress.XtraEditors.SpinEdit();
            this.mruLogin = new DevExpress.XtraEditors.MRUEdit();
            this.textBoxPassword = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemView = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemInfo = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.AutoScroll = false;
            this.layoutControl.AutoSize = true;
            this.layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControl.Controls.Add(this.labelControlInfo);
            this.layoutControl.Controls.Add(this.buttonView);
            this.layoutControl.Controls.Add(this.buttonClose);
            this.layoutControl.Controls.Add(this.mruHost);
            this.layoutControl.Controls.Add(this.spinPort);
            this.layoutControl.Controls.Add(this.mruLogin);
            this.layoutControl.Controls.Add(this.textBoxPassword);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(281, 139);
            this.layoutControl.TabIndex = 0;
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlInfo.Location = new System.Drawing.Point(2, 2);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(277, 13);
            this.labelControlInfo.StyleController = this.layoutControl;
            this.labelControlInfo.TabIndex = 48;
            this.labelControlInfo.Text = "Info";
            // 
            // buttonView
            // 
            this.buttonView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonView.Location = new System.Drawing.Point(118, 115);
            this.buttonView.Name = "buttonView";
            this.buttonView.Size = new System.Drawing.Size(79, 22);
            this.buttonView.StyleController = this.layoutControl;
            this.buttonView.TabIndex = 46;
            this.buttonView.Text = "Upload";
            this.buttonView.Click += new System.EventHandler(this.ButtonView_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(201, 115);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(78, 22);
            this.buttonClose.StyleController = this.layoutControl;
            this.buttonClose.TabIndex = 47;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.ButtonCloseClick);
            // 
            // mruHost
            // 
            this.mruHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mruHost.EditValue = "";
            this.mruHost.Location = new System.Drawing.Point(79, 19);
            this.mruHost.Name = "mruHost";
            this.mruHost.Properties.AllowRemoveMRUItems = false;
            this.mruHost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruHost.Properties.ValidateOnEnterKey = false;
            this.mruHost.Size = new System.Drawing.Size(200, 20);
            this.mruHost.StyleController = this.layoutControl;
            this.mruHost.TabIndex = 0;
            this.mruHost.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.mruHost_AddingMRUItem);
            this.mruHost.SelectedIndexChanged += new System.EventHandler(this.mruHost_SelectedIndexChanged);
            // 
            // spinPort
            // 
            this.spinPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinPort.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.spinPort.Location = new System.Drawing.Point(201, 43);
            this.spinPort.MaximumSize = new System.Drawing.Size(78, 0);
            this.spinPort.Name = "spinPort";
            this.spinPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinPort.Properties.IsFloatValue = false;
            this.spinPort.Properties.Mask.EditMask = "d";
            this.spinPort.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.spinPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPort.Size = new System.Drawing.Size(78, 20);
            this.spinPort.StyleController = this.layoutControl;
            this.spinPort.TabIndex = 1;
            // 
            // mruLogin
            // 
            this.mruLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mruLogin.EditValue = "";
            this.mruLogin.Location = new System.Drawing.Point(79, 67);
            this.mruLogin.Name = "mruLogin";
            this.mruLogin.Properties.AllowRemoveMRUItems = false;
            this.mruLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruLogin.Properties.ValidateOnEnterKey = false;
            this.mruLogin.Size = new System.Drawing.Size(200, 20);
            this.mruLogin.StyleController = this.layoutControl;
            this.mruLogin.TabIndex = 2;
            this.mruLogin.SelectedIndexChanged += new System.EventHandler(this.mruLogin_SelectedIndexChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.EditValue = "";
            this.textBoxPassword.Location = new System.Drawing.Point(79, 91);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Properties.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxPassword.StyleController = this.layoutControl;
            this.textBoxPassword.TabIndex = 3;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemHost,
            this.layoutItemLogin,
            this.layoutItemPassword,
            this.layoutItemView,
            this.layoutItemClose,
            this.layoutItemPort,
            this.emptySpaceItem,
            this.layoutItemInfo});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(281, 139);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemHost
            // 
            this.layoutItemHost.Control = this.mruHost;
            this.layoutItemHost.CustomizationFormText = "Host";
            this.layoutItemHost.Location = new System.Drawing.Point(0, 17);
            this.layoutItemHost.Name = "layoutItemHost";
            this.layoutItemHost.Size = new System.Drawing.Size(281, 24);
            this.layoutItemHost.Text = "Host";
            this.layoutItemHost.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutItemLogin
            // 
            this.layoutItemLogin.Control = this.mruLogin;
            this.layoutItemLogin.CustomizationFormText = "Login";
            this.layoutItemLogin.Location = new System.Drawing.Point(0, 65);
            this.layoutItemLogin.Name = "layoutItemLogin";
            this.layoutItemLogin.Size = new System.Drawing.Size(281, 24);
            this.layoutItemLogin.Text = "Login";
            this.layoutItemLogin.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutItemPassword
            // 
            this.layoutItemPassword.Control = this.textBoxPassword;
            this.layoutItemPassword.CustomizationFormText = "layoutItemPassword";
            this.layoutItemPassword.Location = new System.Drawing.Point(0, 89);
            this.layoutItemPassword.Name = "layoutItemPassword";
            this.layoutItemPassword.Size = new System.Drawing.Size(281, 24);
            this.layoutItemPassword.Text = "Password";
            this.layoutItemPassword.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutItemView
            // 
            this.layoutItemView.Control = this.buttonView;
            this.layoutItemView.Location = new System.Drawing.Point(116, 113);
            this.layoutItemView.Name = "layoutItemView";
            this.layoutItemView.Size = new System.Drawing.Size(83, 26);
            this.layoutItemView.Text = "layoutItemView";
            this.layoutItemView.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemView.TextVisible = false;
            // 
            // layoutItemClose
            // 
            this.layoutItemClose.Control = this.buttonClose;
            this.layoutItemClose.Location = new System.Drawing.Point(199, 113);
            this.layoutItemClose.Name = "layoutItemClose";
            this.layoutItemClose.Size = new System.Drawing.Size(82, 26);
            this.layoutItemClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemClose.TextVisible = false;
            // 
            // layoutItemPort
            // 
            this.layoutItemPort.Control = this.spinPort;
            this.layoutItemPort.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.layoutItemPort.CustomizationFormText = "Port";
            this.layoutItemPort.FillControlToClientArea = false;
            this.layoutItemPort.Location = new System.Drawing.Point(0, 41);
            this.layoutItemPort.Name = "layoutItemPort";
            this.layoutItemPort.Size = new System.Drawing.Size(281, 24);
            this.layoutItemPort.Text = "Port";
            this.layoutItemPort.TextSize = new System.Drawing.Size(65, 13);
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 113);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(116, 26);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemInfo
            // 
            this.layoutItemInfo.Control = this.labelControlInfo;
            this.layoutItemInfo.Location = new System.Drawing.Point(0, 0);
            this.layoutItemInfo.Name = "layoutItemInfo";
            this.layoutItemInfo.Size = new System.Drawing.Size(281, 17);
            this.layoutItemInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemInfo.TextVisible = false;
            // 
            // UploadSchemaToWebForm
            // 
            this.AcceptButton = this.buttonView;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(281, 139);
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadSchemaToWebForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload scheme";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadSchemaToWebForm_FormClosing);
            this.Load += new System.EventHandler(this.Uploadschema_Load);
            this.Shown += new System.EventHandler(this.UploadSchemaToWebForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
