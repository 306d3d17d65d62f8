/*
 * Runs a modal dialog that adds or edits one server entry: a name, a protocol, an active flag, and
 * either an address with a port or a directory. ShowServerEditor opens the dialog through
 * ShowWindow and checks each confirmed entry with servers.CompareServers. While that check reports
 * a conflict, it reopens the dialog, filled with the last entry and showing the conflict flags,
 * until the entry passes or the user cancels. On confirm, GetServer turns the control values into
 * a server object of the class that matches the chosen protocol. The protocol lookup shows or
 * hides the connection fields. Conflict messages appear through the error provider and through the
 * borderless txtDirectory row, which hides itself whenever its text is blank.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RennoNo.Module.Settings;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Structure.Version5;
using IZennoDor = GarraTix.UI.IZennoDor;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using Padding = System.Windows.Forms.Padding;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupServerForm : SetupFormBase
    {
        #region Inner fields

        /// <summary>
        /// Result built by GetServer when the user confirms. It stays null until then, and
        /// ShowWindow reads it only after the dialog returns OK.
        /// </summary>
        private ServerProtocol.Structure.Server innerServer;

        #endregion

        #region Inherited

        /// <summary>
        /// Wrapper over innerServer, so the click handler and ShowWindow share one stored result.
        /// </summary>
        private ServerProtocol.Structure.Server Server
        {
            get => innerServer;
            set => innerServer = value;
        }

        #endregion

        #region Initializations

        /// <summary>
        /// ShowWindow uses this constructor, so the accept button starts as the Add variant.
        /// </summary>
        public SetupServerForm() : this(AddButtonType.Add)
        {
        }

        #endregion

        [Translatable] public string str_Browse = ResourceStrings.GetString(41408);
        [Translatable] public string str_ServerNameAlreadyExists = ResourceStrings.GetString(41439);
        [Translatable] public string str_ServerAddressAlreadyExists = ResourceStrings.GetString(41398);
        [Translatable] public string str_ServerDirectoryAlreadyExists = ResourceStrings.GetString(41062);
        /// <summary>
        /// Pairs each ServerType value with its display text. Array order is the dropdown order,
        /// and LoadServerTypeItems sizes the dropdown to the array length, so all four entries show
        /// without scrolling.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] str_ServerTypeItems =
        {
            new LookUpEditItem(ServerType.Udp2, ResourceStrings.GetString(41003)),
            new LookUpEditItem(ServerType.Tcp4, ResourceStrings.GetString(41013)),
            new LookUpEditItem(ServerType.Tcp3, ResourceStrings.GetString(40965)),
            new LookUpEditItem(ServerType.IntegratedWindows, ResourceStrings.GetString(40980)),
        };

        #region Additions

        /// <summary>
        /// The event hookups must follow InitializeComponent, because the controls do not exist
        /// before it runs. The name, directory and address editors share the generic change and
        /// empty-value validation handlers from the base form.
        /// </summary>
        public SetupServerForm(AddButtonType addButtonType) : base(addButtonType)
        {
            InitializeComponent();

            txtServerName.EditValueChanged += BaseEdit_TextChanged;
            txtServerName.Validating += BaseEdit_IsEmpty_Validating;
            btnOpenDirectoryChoose.EditValueChanged += BaseEdit_TextChanged;
            btnOpenDirectoryChoose.Validating += BaseEdit_IsEmpty_Validating;
            txtIpAddress.EditValueChanged += BaseEdit_TextChanged;
            txtIpAddress.Validating += BaseEdit_IsEmpty_Validating;
            txtIpAddress.KeyDown += TextEdit_DisableMask_KeyDown;

            // Items must be bound before LoadDefault selects Tcp4. CmbServerType_EditValueChanged
            // is attached in InitializeComponent, so selecting the protocol here also sets the
            // initial visibility of the directory and address rows.
            LoadServerTypeItems();
            LoadDefault();

            // Matching the parent colour makes the read-only txtDirectory look like a label. It is
            // blank at start so that no error row is shown before LoadErrors writes one.
            txtDirectory.BackColor = txtDirectory.Parent.BackColor;
            txtDirectory.Text = string.Empty;

            {
                // The tooltip of the browse button is str_Browse alone when no shortcut is set.
                // Otherwise the shortcut, F4 as configured in InitializeComponent, is added in
                // parentheses.
                EditorButton editorButton = btnOpenDirectoryChoose.Properties.Buttons[0];
                if (editorButton.Shortcut == KeyShortcut.Empty) editorButton.ToolTip = str_Browse;
                else editorButton.ToolTip = str_Browse + " (" + editorButton.Shortcut + ")";
            }
        }

        /// <summary>
        /// The display and value columns used here are named in InitializeComponent as
        /// LookUpEditItem.Display and LookUpEditItem.Value.
        /// </summary>
        void LoadServerTypeItems() 
        {
            luProtocol.Properties.DataSource = str_ServerTypeItems;
            luProtocol.Properties.DropDownRows = str_ServerTypeItems.Length;
        }

        /// <summary>
        /// Port 2230 lies inside the 1 to 65535 range that the spin editor accepts.
        /// </summary>
        void LoadDefault()
        {
            luProtocol.EditValue = ServerType.Tcp4;
            txtIpPort.EditValue = 2230;
        }

        #endregion

        #region Statics

        /// <summary>
        /// Show add/edit server window
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="servers"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        internal static ServerProtocol.Structure.Server ShowServerEditor(IZennoDor shellProvider, ServerList servers, IServer server = null)
        {
            // Example: for an add, server is null, so the first pass shows defaults. If
            // CompareServers returns a name conflict, the loop reopens the dialog with the entered
            // values and that flag. A later pass with no conflict returns the entry. Cancel at any
            // pass returns null.
            var error = ReplacingItemError.None;

            ServerProtocol.Structure.Server newServer = null;
            do
            {
                // After the first pass, the user's last entry is reloaded instead of the original,
                // so corrections are not lost. The original server still goes to CompareServers.
                newServer = ShowWindow(shellProvider, newServer ?? server, error);
                if (newServer == null) return null;
                error = servers.CompareServers(server, newServer);
            }
            while (error != ReplacingItemError.None);
            return newServer;
        }

        /// <summary>
        /// Show add/edit server window
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="server"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        static ServerProtocol.Structure.Server ShowWindow(IZennoDor shellProvider, IServer server = null, ReplacingItemError error = ReplacingItemError.None)
        {
            // Error is stored here and consumed once in SetupServerForm_Load, so the conflict
            // marks appear when the dialog opens.
            var dialog = new SetupServerForm
            {
                ShellProvider = shellProvider,
                Error = error,
            };
            shellProvider.TranslateForm(dialog);
            // The form is translated before the server's values are loaded. With no server, the
            // defaults from LoadDefault remain.
            if (server != null) dialog.LoadServer(server);
            return (dialog.ShowDialog() == DialogResult.OK) ? dialog.Server : null;
        }

        #endregion

        /// <summary>
        /// Get server item
        /// </summary>
        /// <returns></returns>
        private ServerProtocol.Structure.Server GetServer()
        {
            // Returns null when the form is invalid. IntegratedWindows builds a ServerSmb whose
            // SmbServerAddress holds the directory path. Tcp3, Tcp4 and Udp2 build ServerV3,
            // ServerV4 and ServerV5 on an address and port.
            if (!IsValid()) return null;
            ServerProtocol.Structure.Server newServer = null;
            {
                var serverType = (ServerType)luProtocol.EditValue;

                IServerAddress serverAddress;

                if (serverType == ServerType.IntegratedWindows)
                {
                    serverAddress = new SmbServerAddress
                    {
                        Path = (string)btnOpenDirectoryChoose.EditValue,
                    };
                    newServer = new ServerSmb();
                }
                else
                {
                    // The spin editor is set to integer values from 1 to 65535, so the cast of its
                    // decimal Value keeps the port exact.
                    serverAddress = new NetServerAddress(txtIpAddress.EditValue.ToString(), (int)txtIpPort.Value);
                    switch (serverType)
                    {
                        case ServerType.Tcp3:
                            newServer = new ServerV3();
                            break;
                        case ServerType.Tcp4:
                            newServer = new ServerV4();
                            break;
                        case ServerType.Udp2:
                            newServer = new ServerV5();
                            break;
                        default:
                            // IntegratedWindows is handled in the branch above, so only a
                            // ServerType with no class mapping reaches this throw.
                            throw new ArgumentOutOfRangeException();
                    }
                    newServer.Address = serverAddress;
                }
                newServer.Name = txtServerName.EditValue.ToString();
                newServer.IsActive = cbActive.Checked;
                // Assigned after the if/else so both the directory and the network branches end
                // with their address on the server.
                newServer.Address = serverAddress;
            }
            return newServer;
        }

        /// <summary>
        /// Error is a flag set, so a name conflict and an address or directory conflict can be
        /// shown together. For the second case, the message depends on which connection row is
        /// visible. Writing it into txtDirectory also makes that row visible through
        /// BaseEdit_IsEmpty_TextChanged.
        /// </summary>
        protected override void LoadErrors(ReplacingItemError error)
        {
            if (error == ReplacingItemError.None) return;

            if (error.HasFlag(ReplacingItemError.NameAlreadyExists)) 
                DxErrorProvider.SetError(txtServerName, str_ServerNameAlreadyExists, ErrorType.Critical);

            if (error.HasFlag(ReplacingItemError.Alternative))
            {
                string alternative = (lciDirectory.Visible == false)
                    ? str_ServerAddressAlreadyExists
                    : str_ServerDirectoryAlreadyExists;
                txtDirectory.Text = alternative;
                DxErrorProvider.SetError(txtDirectory, alternative, ErrorType.Critical);
            }
        }

        /// <summary>
        /// Blanking txtDirectory hides its row again through the empty-text handler, and the
        /// provider then drops every error mark.
        /// </summary>
        protected override void ClearManualErrors()
        {
            txtDirectory.Text = String.Empty;
            DxErrorProvider.ClearErrors();
        }

        protected override void UpdateButtonsAvailable()
        {
            // The accept button stays disabled until the whole form is valid.
            btnAddApply.Enabled = IsValid();
        }

        protected override void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            // The window size is kept in the shared settings between openings of the dialog.
            Size = setupWindowsSettings.ServerSettingsWindowSize;
        }

        protected override void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            setupWindowsSettings.ServerSettingsWindowSize = Size;
        }

        #region Evens

        /// <summary>
        /// Init buttons texts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetupServerForm_Load(object sender, System.EventArgs e)
        {
            // The button state is set first, then pending conflicts are shown. Error is reset so
            // they are shown only once per opening. AddButtonType.Add keeps the designer caption.
            UpdateButtonsAvailable();
            LoadErrors(Error);
            Error = ReplacingItemError.None;
            var addButtonType = AddButtonType;

            // Add/edit button settings
            switch (addButtonType)
            {
                case AddButtonType.Apply:
                    btnAddApply.Text = str_Apply;
                    break;
                case AddButtonType.Ok:
                    btnAddApply.Text = str_Ok;
                    break;
            }
        }

        /// <summary>
        /// Add button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetupServerForm_Click(object sender, EventArgs e)
        {
            // Validity is checked again in case the accept key fires while the button state is
            // stale. Setting DialogResult to OK is what makes ShowWindow return Server.
            if (!IsValid()) return;
            Server = GetServer();
            // dialog result
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Hide layout item of an empty control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseEdit_IsEmpty_TextChanged(object sender, EventArgs e)
        {
            // Senders that are not controls, or that have no layout item, are ignored.
            // Whitespace-only text counts as empty and hides the row.
            if (!(sender is Control editor)) return;
            var item = lcDataLayout.GetItemByControl(editor);
            if (item == null) return;
            item.Visibility = (string.IsNullOrWhiteSpace(editor.Text))
                ? LayoutVisibility.Never
                : LayoutVisibility.Always;
        }

        /// <summary>
        /// Protocol change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbServerType_EditValueChanged(object sender, EventArgs e)
        {
            // Disabling the fields that do not apply matters as well as hiding them, because
            // SetupServerForm_Validating checks only enabled editors. ValidateChildren then
            // re-runs validation for the newly active fields.
            bool isIntegratedWindows = (ServerType)luProtocol.EditValue == ServerType.IntegratedWindows;

            #region Definitions

            LayoutVisibility isVisible(bool visible)
            {
                return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
            }

            #endregion

            // change visibility of controls and disabled txtIp, txtPort for IntegratedWindows server
            {
                // Layout is suspended while several rows change visibility, so the form rearranges
                // once.
                SuspendLayout();

                // directory
                lciDirectory.Visibility = isVisible(isIntegratedWindows);
                btnOpenDirectoryChoose.Enabled = isIntegratedWindows;

                // content layout
                lciIp.Visibility = isVisible(!isIntegratedWindows);
                lciPort.Visibility = isVisible(!isIntegratedWindows);

                // ip address
                txtIpAddress.Enabled = !isIntegratedWindows;
                 
                // port
                txtIpPort.Enabled = !isIntegratedWindows;

                ResumeLayout();
                ValidateChildren();
            }
        }

        /// <summary>
        /// Open FolderBrowserDialog to choose the sever directory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenDirectoryChoose_Clicked(object sender, ButtonPressedEventArgs e)
        {
            // Show directory choose Dialog
            var dialog = new FolderBrowserDialog();
            {
                // 1) Set Start directory
                string directoryPath = default, directoryText = (btnOpenDirectoryChoose.EditValue) as string; 
                // Environment variables such as %TEMP% are expanded. The dialog starts there only
                // if the expanded path names an existing directory.
                if (directoryText != null) directoryPath = Environment.ExpandEnvironmentVariables(directoryText);
               
                if (!string.IsNullOrWhiteSpace(directoryPath))
                   if (System.IO.Directory.Exists(directoryPath))
                        dialog.SelectedPath = directoryPath;
            }

            // 2) Open FolderBrowserDialog dialog
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // A cancelled dialog leaves the value unchanged. The new path raises EditValueChanged,
            // which runs BaseEdit_TextChanged.
            btnOpenDirectoryChoose.EditValue = dialog.SelectedPath;       // assign new value
        }

        /// <summary>
        /// Only enabled editors are validated, and the address check runs first. After its failure
        /// the directory check is skipped.
        /// </summary>
        private void SetupServerForm_Validating(object sender, CancelEventArgs e)
        {
            if (txtIpAddress.Enabled && !txtIpAddress.DoValidate())
            {
                e.Cancel = true;
                return;
            }

            if (btnOpenDirectoryChoose.Enabled && !btnOpenDirectoryChoose.DoValidate())
                e.Cancel = true;
        }
        #endregion

        #region Components

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LookUpEdit luProtocol;
        private TextEdit txtServerName;
        private DevExpress.XtraLayout.LayoutControl lcDataLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lciLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem lciName;
        private DevExpress.XtraLayout.LayoutControlItem lciProtocol;
        private SimpleButton btnAddCancel;
        private SimpleButton btnAddApply;
        private ButtonEdit btnOpenDirectoryChoose;
        private SpinEdit txtIpPort;
        private TextEdit txtIpAddress;
        private ButtonEdit txtDirectory;
        private CheckEdit cbActive;
        private DevExpress.XtraLayout.LayoutControlGroup lciConnection;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciErrorText;
        private DevExpress.XtraLayout.LayoutControlItem lciIp;
        private DevExpress.XtraLayout.LayoutControlItem lciPort;
        private DevExpress.XtraLayout.LayoutControlItem lciDirectory;
        private DevExpress.XtraLayout.LayoutControlItem lciActive;
        private DevExpress.XtraLayout.LayoutControlItem lciAdd;
        private DevExpress.XtraLayout.LayoutControlItem lciCancel;
        private DevExpress.XtraLayout.EmptySpaceItem layoutControlEmptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem lciEmptySpace;

        /// <summary>
        /// Components are disposed only on explicit disposal, not from finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors and the layout tree, wrapped in BeginInit and EndInit pairs so
        /// properties apply together. The port spinner allows integers from 1 to 65535. The address
        /// editor uses a regular-expression mask and buffers value changes by 400 ms. The browse
        /// button is opened with F4. Cancel returns DialogResult.Cancel. Focus may leave a control
        /// even when its validation fails.
        /// </summary>
        private void InitializeComponent()
        {
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            txtServerName = new TextEdit();
            lcDataLayout = new DevExpress.XtraLayout.LayoutControl();
            cbActive = new CheckEdit();
            btnAddCancel = new SimpleButton();
            btnAddApply = new SimpleButton();
            btnOpenDirectoryChoose = new ButtonEdit();
            txtIpPort = new SpinEdit();
            luProtocol = new LookUpEdit();
            txtIpAddress = new TextEdit();
            txtDirectory = new ButtonEdit();
            lciLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            lciName = new DevExpress.XtraLayout.LayoutControlItem();
            lciConnection = new DevExpress.XtraLayout.LayoutControlGroup();
            lciErrorText = new DevExpress.XtraLayout.LayoutControlItem();
            lciIp = new DevExpress.XtraLayout.LayoutControlItem();
            lciPort = new DevExpress.XtraLayout.LayoutControlItem();
            lciDirectory = new DevExpress.XtraLayout.LayoutControlItem();
            lciProtocol = new DevExpress.XtraLayout.LayoutControlItem();
            lciActive = new DevExpress.XtraLayout.LayoutControlItem();
            lciAdd = new DevExpress.XtraLayout.LayoutControlItem();
            lciCancel = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlEmptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            lciEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)DxErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtServerName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcDataLayout).BeginInit();
            lcDataLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbActive.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnOpenDirectoryChoose.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIpPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)luProtocol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIpAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDirectory.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciLayoutGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciConnection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciErrorText).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciIp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciDirectory).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciProtocol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciActive).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciAdd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlEmptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciEmptySpace).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // txtServerName
            // 
            txtServerName.EditValue = "";
            DxErrorProvider.SetIconAlignment(txtServerName, ErrorIconAlignment.MiddleRight);
            txtServerName.Location = new System.Drawing.Point(46, 3);
            txtServerName.Name = "txtName";
            txtServerName.Size = new System.Drawing.Size(196, 20);
            txtServerName.StyleController = lcDataLayout;
            txtServerName.TabIndex = 0;
            // 
            // lcDataLayout
            // 
            lcDataLayout.AllowCustomization = false;
            lcDataLayout.Controls.Add(cbActive);
            lcDataLayout.Controls.Add(btnAddCancel);
            lcDataLayout.Controls.Add(btnAddApply);
            lcDataLayout.Controls.Add(btnOpenDirectoryChoose);
            lcDataLayout.Controls.Add(txtServerName);
            lcDataLayout.Controls.Add(txtIpPort);
            lcDataLayout.Controls.Add(luProtocol);
            lcDataLayout.Controls.Add(txtIpAddress);
            lcDataLayout.Controls.Add(txtDirectory);
            lcDataLayout.Dock = DockStyle.Fill;
            lcDataLayout.Location = new System.Drawing.Point(5, 5);
            lcDataLayout.Name = "lcDataLayout";
            lcDataLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-668, 133, 463, 434);
            lcDataLayout.Root = lciLayoutGroup;
            lcDataLayout.Size = new System.Drawing.Size(262, 189);
            lcDataLayout.TabIndex = 0;
            // 
            // cbActive
            // 
            cbActive.EditValue = true;
            cbActive.Location = new System.Drawing.Point(3, 154);
            cbActive.Name = "cbActive";
            cbActive.Properties.Caption = "Active";
            cbActive.Size = new System.Drawing.Size(239, 20);
            cbActive.StyleController = lcDataLayout;
            cbActive.TabIndex = 10;
            // 
            // btnAddCancel
            // 
            btnAddCancel.AutoWidthInLayoutControl = true;
            btnAddCancel.DialogResult = DialogResult.Cancel;
            btnAddCancel.Location = new System.Drawing.Point(189, 179);
            btnAddCancel.Name = "btnAddCancel";
            btnAddCancel.Padding = new Padding(7, 0, 7, 0);
            btnAddCancel.Size = new System.Drawing.Size(53, 22);
            btnAddCancel.StyleController = lcDataLayout;
            btnAddCancel.TabIndex = 101;
            btnAddCancel.Text = "Cancel";
            // 
            // btnAddApply
            // 
            btnAddApply.AutoWidthInLayoutControl = true;
            btnAddApply.Location = new System.Drawing.Point(145, 179);
            btnAddApply.Name = "btnAddApply";
            btnAddApply.Padding = new Padding(7, 0, 7, 0);
            btnAddApply.Size = new System.Drawing.Size(40, 22);
            btnAddApply.StyleController = lcDataLayout;
            btnAddApply.TabIndex = 100;
            btnAddApply.Text = "Add";
            btnAddApply.Click += SetupServerForm_Click;
            // 
            // btnOpenDirectoryChoose
            // 
            btnOpenDirectoryChoose.Location = new System.Drawing.Point(62, 124);
            btnOpenDirectoryChoose.Name = "btnOpenDirectoryChoose";
            btnOpenDirectoryChoose.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.F4), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default) });
            btnOpenDirectoryChoose.Size = new System.Drawing.Size(174, 20);
            btnOpenDirectoryChoose.StyleController = lcDataLayout;
            btnOpenDirectoryChoose.TabIndex = 5;
            btnOpenDirectoryChoose.ButtonClick += btnOpenDirectoryChoose_Clicked;
            // 
            // txtIpPort
            // 
            txtIpPort.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
            txtIpPort.Location = new System.Drawing.Point(176, 100);
            txtIpPort.MaximumSize = new System.Drawing.Size(60, 0);
            txtIpPort.MinimumSize = new System.Drawing.Size(60, 0);
            txtIpPort.Name = "txtIpPort";
            txtIpPort.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            txtIpPort.Properties.IsFloatValue = false;
            txtIpPort.Properties.Mask.EditMask = ResourceStrings.GetString(41556);
            txtIpPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtIpPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            txtIpPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            txtIpPort.Size = new System.Drawing.Size(60, 20);
            txtIpPort.StyleController = lcDataLayout;
            txtIpPort.TabIndex = 4;
            // 
            // luProtocol
            // 
            luProtocol.Location = new System.Drawing.Point(46, 27);
            luProtocol.Name = "luProtocol";
            luProtocol.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            luProtocol.Properties.Columns.AddRange(new[] { new LookUpColumnInfo(nameof(LookUpEditItem.Display), ResourceStrings.GetString(41159)) });
            luProtocol.Properties.DisplayMember = nameof(LookUpEditItem.Display);
            luProtocol.Properties.ShowFooter = false;
            luProtocol.Properties.ShowHeader = false;
            luProtocol.Properties.ShowLines = false;
            luProtocol.Properties.ValueMember = nameof(LookUpEditItem.Value);
            luProtocol.Size = new System.Drawing.Size(196, 20);
            luProtocol.StyleController = lcDataLayout;
            luProtocol.TabIndex = 1;
            luProtocol.EditValueChanged += CmbServerType_EditValueChanged;
            // 
            // txtIpAddress
            // 
            txtIpAddress.Location = new System.Drawing.Point(51, 100);
            txtIpAddress.Name = "txtIpAddress";
            txtIpAddress.Properties.Appearance.Options.UseTextOptions = true;
            txtIpAddress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtIpAddress.Properties.EditValueChangedDelay = 400;
            txtIpAddress.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            txtIpAddress.Properties.Mask.BeepOnError = true;
            txtIpAddress.Properties.Mask.EditMask = ResourceStrings.GetString(41720);
            txtIpAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtIpAddress.Size = new System.Drawing.Size(92, 20);
            txtIpAddress.StyleController = lcDataLayout;
            txtIpAddress.TabIndex = 3;
            // 
            // txtDirectory
            // 
            txtDirectory.Location = new System.Drawing.Point(9, 78);
            txtDirectory.Name = "txtDirectory";
            txtDirectory.Properties.AllowFocused = false;
            txtDirectory.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            txtDirectory.Properties.Appearance.Options.UseBackColor = true;
            txtDirectory.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            txtDirectory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            txtDirectory.Size = new System.Drawing.Size(227, 18);
            txtDirectory.StyleController = lcDataLayout;
            txtDirectory.TabIndex = 2;
            txtDirectory.TabStop = false;
            txtDirectory.TextChanged += BaseEdit_IsEmpty_TextChanged;
            // 
            // lciLayoutGroup
            // 
            lciLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lciName, lciConnection, lciProtocol, lciActive, lciAdd, lciCancel, layoutControlEmptySpaceItem3, lciEmptySpace });
            lciLayoutGroup.Name = "lciLayoutGroup";
            lciLayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            lciLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lciLayoutGroup.Size = new System.Drawing.Size(245, 204);
            lciLayoutGroup.Text = ResourceStrings.GetString(41159);
            lciLayoutGroup.TextVisible = false;
            // 
            // lciName
            // 
            lciName.Control = txtServerName;
            lciName.Location = new System.Drawing.Point(0, 0);
            lciName.Name = "lciName";
            lciName.Size = new System.Drawing.Size(243, 24);
            lciName.Text = ResourceStrings.GetString(41811);
            lciName.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lciConnection
            // 
            lciConnection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lciErrorText, lciIp, lciPort, lciDirectory });
            lciConnection.Location = new System.Drawing.Point(0, 48);
            lciConnection.Name = "lcIpConnection";
            lciConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            lciConnection.Size = new System.Drawing.Size(243, 103);
            lciConnection.Text = ResourceStrings.GetString(41778);
            // 
            // lciErrorText
            // 
            lciErrorText.Control = txtDirectory;
            lciErrorText.Location = new System.Drawing.Point(0, 0);
            lciErrorText.Name = ResourceStrings.GetString(41738);
            lciErrorText.Size = new System.Drawing.Size(231, 22);
            lciErrorText.Text = ResourceStrings.GetString(41159);
            lciErrorText.TextSize = new System.Drawing.Size(0, 0);
            lciErrorText.TextVisible = false;
            // 
            // lciIp
            // 
            lciIp.Control = txtIpAddress;
            lciIp.Location = new System.Drawing.Point(0, 22);
            lciIp.Name = ResourceStrings.GetString(41970);
            lciIp.Size = new System.Drawing.Size(138, 24);
            lciIp.Text = ResourceStrings.GetString(41946);
            lciIp.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lciIp.TextSize = new System.Drawing.Size(37, 13);
            lciIp.TextToControlDistance = 5;
            // 
            // lciPort
            // 
            lciPort.Control = txtIpPort;
            lciPort.Location = new System.Drawing.Point(138, 22);
            lciPort.Name = ResourceStrings.GetString(41635);
            lciPort.Size = new System.Drawing.Size(93, 24);
            lciPort.Text = ResourceStrings.GetString(41652);
            lciPort.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lciPort.TextSize = new System.Drawing.Size(24, 13);
            lciPort.TextToControlDistance = 5;
            // 
            // lciDirectory
            // 
            lciDirectory.Control = btnOpenDirectoryChoose;
            lciDirectory.Location = new System.Drawing.Point(0, 46);
            lciDirectory.Name = ResourceStrings.GetString(41614);
            lciDirectory.Size = new System.Drawing.Size(231, 24);
            lciDirectory.Text = ResourceStrings.GetString(41623);
            lciDirectory.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lciDirectory.TextSize = new System.Drawing.Size(48, 13);
            lciDirectory.TextToControlDistance = 5;
            // 
            // lciProtocol
            // 
            lciProtocol.Control = luProtocol;
            lciProtocol.Location = new System.Drawing.Point(0, 24);
            lciProtocol.Name = "lciProtocol";
            lciProtocol.Size = new System.Drawing.Size(243, 24);
            lciProtocol.Text = ResourceStrings.GetString(41497);
            lciProtocol.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lciActive
            // 
            lciActive.Control = cbActive;
            lciActive.Location = new System.Drawing.Point(0, 151);
            lciActive.Name = "lciActive";
            lciActive.Size = new System.Drawing.Size(243, 24);
            lciActive.Text = ResourceStrings.GetString(41159);
            lciActive.TextSize = new System.Drawing.Size(0, 0);
            lciActive.TextVisible = false;
            // 
            // lciAdd
            // 
            lciAdd.Control = btnAddApply;
            lciAdd.Location = new System.Drawing.Point(142, 176);
            lciAdd.Name = "lciAdd";
            lciAdd.Size = new System.Drawing.Size(44, 26);
            lciAdd.Text = ResourceStrings.GetString(41159);
            lciAdd.TextSize = new System.Drawing.Size(0, 0);
            lciAdd.TextVisible = false;
            // 
            // lciCancel
            // 
            lciCancel.Control = btnAddCancel;
            lciCancel.Location = new System.Drawing.Point(186, 176);
            lciCancel.Name = "lciCancel";
            lciCancel.Size = new System.Drawing.Size(57, 26);
            lciCancel.Text = ResourceStrings.GetString(41159);
            lciCancel.TextSize = new System.Drawing.Size(0, 0);
            lciCancel.TextVisible = false;
            // 
            // layoutControlEmptySpaceItem3
            // 
            layoutControlEmptySpaceItem3.AllowHotTrack = false;
            layoutControlEmptySpaceItem3.Location = new System.Drawing.Point(0, 176);
            layoutControlEmptySpaceItem3.MinSize = new System.Drawing.Size(1, 1);
            layoutControlEmptySpaceItem3.Name = "layoutControlEmptySpaceItem3";
            layoutControlEmptySpaceItem3.Size = new System.Drawing.Size(142, 26);
            layoutControlEmptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlEmptySpaceItem3.Text = ResourceStrings.GetString(41159);
            layoutControlEmptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciEmptySpace
            // 
            lciEmptySpace.AllowHotTrack = false;
            lciEmptySpace.Location = new System.Drawing.Point(0, 175);
            lciEmptySpace.MinSize = new System.Drawing.Size(1, 1);
            lciEmptySpace.Name = "lciEmptySpace";
            lciEmptySpace.Size = new System.Drawing.Size(243, 1);
            lciEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciEmptySpace.Text = ResourceStrings.GetString(41159);
            lciEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = txtDirectory;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = ResourceStrings.GetString(41738);
            layoutControlItem1.Size = new System.Drawing.Size(335, 22);
            layoutControlItem1.Text = ResourceStrings.GetString(41159);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // SetupServerForm
            // 
            AcceptButton = btnAddApply;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            CancelButton = btnAddCancel;
            ClientSize = new System.Drawing.Size(272, 199);
            Controls.Add(lcDataLayout);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(274, 231);
            Name = "SetupServerForm";
            Padding = new Padding(5);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.GetString(41759);
            Load += SetupServerForm_Load;
            ((System.ComponentModel.ISupportInitialize)DxErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtServerName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcDataLayout).EndInit();
            lcDataLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cbActive.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnOpenDirectoryChoose.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIpPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)luProtocol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIpAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDirectory.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciLayoutGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciName).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciConnection).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciErrorText).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciIp).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciDirectory).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciProtocol).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciActive).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciAdd).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlEmptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciEmptySpace).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
