/*
 * A DevExpress login control that turns the address, username, password and Windows-authentication
 * inputs into a data loader and authorizes it on a background task. Results go out through the
 * AuthenticationStarted, Authenticated and Error paths, and the raising methods shown here marshal
 * to the UI thread first. Recent connections are read from RecentConnections.xml and fill the
 * address list. The address and username TextChanged handlers, wired in the designer, cascade: a
 * new address refills the login list, and a new login reloads the stored password. A successful
 * login is archived only when saving the password or Windows authentication is checked. With
 * CanDisconnect set, success swaps the Connect button for Disconnect and locks the inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;

namespace ZennoDor.UI.Controls
{
    public partial class AuthControl : UserControl, DevExpress.Utils.Controls.IXtraResizableControl
    {
        /// <summary>
        /// Used for every connection by GetNetServeraddress, since the address text is passed whole
        /// and no port is parsed from it; stored recent entries record Port as 0.
        /// </summary>
        public const int DefaultPort = 2231;

        /// <summary>
        /// Joined with EmptyHostMask into the alternation that becomes the username edit mask in
        /// the dependency-taking constructor.
        /// </summary>
        private static readonly string EmptyServerMask = "[^\\.]+(.[^\\.]+)*";
        private static readonly string EmptyHostMask = "";
        /// <summary>
        /// Address edit mask: any run of non-whitespace characters, including none, so spaces are
        /// rejected with a beep while emptiness is left to the Validating handler.
        /// </summary>
        private static readonly string AddressMask = "[^\\s]*";

        private readonly IDataLoaderCreator loaderCreator;
        /// <summary>
        /// Assigned by LoadFrom on every load and then reused by SaveDataBasesData and
        /// cheSavePass_CheckedChanged, so it stays null until LoadFrom has run.
        /// </summary>
        private RecentStorage recentStorage;

        [Translatable]
        public string str_PlaceholderServerAddress = "Server name or address";
        [Translatable]
        public string str_PlaceholderLogin = "Username";
        [Translatable]
        public string str_PlaceholderPassword = "Password";
        [Translatable]
        public string str_CantBeEmpty = "Required field";
        [Translatable]
        public string str_AuthError = "Wrong username or password";
        [Translatable]
        public string str_NoConnect = "Couldn't connect to the server, possibly a firewall or proxy server issue";

        #region IXtraResizableControl Members

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;

                // layoutControl1 is null until InitializeComponent has run, so an earlier
                // assignment only updates the base font.
                if (null == layoutControl1)
                    return;

                layoutControl1.Appearance.Control.Font = base.Font;
                // Raises Changed so a hosting DevExpress layout can query MinSize and MaxSize
                // again after the font change.
                OnChanged();
            }
        }

        #endregion

        public event EventHandler AuthenticationStarted;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<AuthenticatedEventArgs> Authenticated;

        public event EventHandler Disconnected;

        /// <summary>
        /// In-memory copy of the stored recent connections; ArchieveCurrentConnectionSettings keeps
        /// it newest-first by inserting at index 0 after dropping any entry with the same host and
        /// login.
        /// </summary>
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();

        /// <summary>
        ///     Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка "Запоминать пароль" не
        ///     установлена.
        /// </summary>
        [DefaultValue(true)]
        [Description("Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка \"Запоминать пароль\" не установлена.")]
        public bool ClearPasswordAfterAuth
        {
            get { return clearPasswordAfterAuth; }
            set { clearPasswordAfterAuth = value; }
        }

        /// <summary>
        /// Read only in OnAuthenticated's finally block.
        /// </summary>
        bool clearPasswordAfterAuth = true;

        /// <summary>
        ///     Указывает, что контрол предназначен для постоянного показа на форме и предоставляет функцию "отключение"
        /// </summary>
        [DefaultValue(false)]
        [Description("Указывает, что контрол предназначен для постоянного показа на форме и предоставляет функцию \"отключение\"")]
        public bool CanDisconnect
        {
            get { return canDisconnect; }
            set { canDisconnect = value; }
        }

        /// <summary>
        /// Checked only on the successful authorization path, where it decides whether
        /// UpdateVisibleControls(true) swaps the buttons.
        /// </summary>
        bool canDisconnect = false;


        /// <summary>
        /// Constructor
        /// </summary>
        public AuthControl()
        {
            InitializeComponent();

            // Resolves the loader factory from the global container's current scope; this
            // constructor attaches no validation, text-change handlers or masks.
            if (!DesignMode)
                loaderCreator = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataLoaderCreator>();
        }

        public AuthControl( IDataLoaderCreator dataLoaderCreator )
        {
            InitializeComponent();

            if( null == dataLoaderCreator )
                throw new ArgumentNullException( "dataLoaderCreator" );

            loaderCreator = dataLoaderCreator;

            // Unlike the parameterless constructor, this one wires empty-field validation,
            // revalidation on every text change, and the address and username masks.
            cbeAddress.Validating += BaseEdit_IsEmpty_Validating;
            chtEditUser.Validating += BaseEdit_IsEmpty_Validating;
            chtEditPass.Validating += BaseEdit_IsEmpty_Validating;

            cbeAddress.TextChanged += OnTextChanged;
            chtEditUser.TextChanged += OnTextChanged;
            chtEditPass.TextChanged += OnTextChanged;

            cbeAddress.Properties.Mask.BeepOnError = true;
            cbeAddress.Properties.Mask.EditMask = AddressMask;
            cbeAddress.Properties.Mask.MaskType = MaskType.RegEx;
            chtEditUser.Properties.Mask.EditMask = $@"({EmptyServerMask})|({EmptyHostMask})";
        }

        public RecentConnectionInfo GetConnectionInfo()
        {
            // Snapshot of the current inputs with a UTC timestamp; the password is kept only when
            // saving the password is checked, so it is null otherwise.
            RecentConnectionInfo val = new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = cbeAddress.Text,
                Login = chtEditUser.Text,
                Password = chtEditPass.Text,
                WinAuth = chtWinAuth.Checked,
                Port = 0
            };
            if (!cheSavePass.Checked)
                val.Password = null;
            return val;
        }

        private void FillLastConnections()
        {
            // Both the list and the address items are cleared first, so repeated calls do not
            // accumulate duplicates.
            recentConnections.Clear();
            cbeAddress.Properties.Items.Clear();
            recentConnections.AddRange(LoadFrom());
            // Hosts are deduplicated in stored order, so a host with several logins appears once,
            // at the position of its first entry.
            object[] items = (from item in recentConnections.Select(item => item.Host).Distinct()
                              select item).Cast<object>().ToArray();
            if (items.Any())
            {
                cbeAddress.Properties.Items.AddRange(items);
                // Selecting the first host changes the address text, and the address TextChanged
                // handler then refills the login list and password for it.
                cbeAddress.SelectedIndex = 0;
            }
        }

        private void UpdateVisibleControls(bool agIsOnline)
        {
            void action()
            {
                UpdateVisibleControls(agIsOnline);
            }

            // Called from the background authorization task, so it re-enters itself on the UI
            // thread through Invoke.
            if (InvokeRequired)
                Invoke(new Action(action));
            else
            {
                try
                {
                    // BeginUpdate and EndUpdate batch the visibility changes into one relayout,
                    // and the finally block always ends the update.
                    layoutControl1.BeginUpdate();

                    layoutControlItem9.Visibility = agIsOnline ? LayoutVisibility.Never : LayoutVisibility.Always;
                    simpleButtonConnect.Enabled = !agIsOnline;
                    layoutControlItem10.Visibility = agIsOnline ? LayoutVisibility.Always : LayoutVisibility.Never;
                    buttonDisconnect.Enabled = agIsOnline;
                    // While online, the address and login group and the checkbox group are
                    // disabled; disabled editors are skipped by BaseEdit_IsEmpty_Validating.
                    layoutAddress.Enabled = !agIsOnline;
                    layoutControlGroup7.Enabled = !agIsOnline;
                }
                finally
                {
                    layoutControl1.EndUpdate();
                }
            }
        }

        private void buttonDisconnectClick(object sender, EventArgs e)
        {
            OnDisconnected();

            // Raises Disconnected before restoring the offline layout; no loader is closed here.
            UpdateVisibleControls(false);
        }

        private void buttonConnectClick(object sender, EventArgs e)
        {
            Connect();
        }

        private void Connect()
        {
            IDataLoader dataLoader = null;

            // Runs on a thread-pool task and blocks there on Authorization; the helpers it calls
            // marshal their control updates to the UI thread.
            void Authorize()
            {
                try
                {
                    DisableAllControls();

                    ServerErrorCode code = dataLoader.Authorization();
                    if (code == ServerErrorCode.Ok)
                    {
                        ArchieveCurrentConnectionSettings();

                        if (CanDisconnect)
                            UpdateVisibleControls(true);

                        OnAuthenticated(dataLoader);
                        // The finally block still runs after this return, so EnableAllControls
                        // re-enables the outer layout, while UpdateVisibleControls may have left
                        // the inner groups disabled.
                        return;
                    }

                    // Error codes without a translated string are reported by their enum name.
                    string message = code.ToString();
                    if (code == ServerErrorCode.AuthenticationFailed)
                        message = str_AuthError;
                    if (code == ServerErrorCode.NoConnection)
                        message = str_NoConnect;

                    OnError(message);
                }
                catch (Exception ex)
                {
                    OnError(ex.Message);
                }
                finally
                {
                    EnableAllControls();
                }
            }

            OnAuthenticationStarted();

            try
            {
                // The address and credentials are read here on the UI thread before the task
                // starts, so later edits do not affect this attempt.
                NetServerAddress netServerAddress = GetNetServeraddress();
                IUserCredentials userCredentials = GetUserCredentials();
                IServer server = new ServerV5()
                {
                    Address = netServerAddress
                };
                dataLoader = loaderCreator.Create(server, userCredentials, 30000, -1);
                // The loader must implement Socks.IProxyable; otherwise the cast throws, and the
                // catch below reports the exception message through OnError without starting the
                // task.
                new ShellProvider().ProxyProvider.AttachProxyTo((Socks.IProxyable)dataLoader, ProxyTarget.Gate);
                System.Threading.Tasks.Task.Factory.StartNew( Authorize );
            }
            catch (Exception ex)
            {
                OnError(ex.Message);
            }
        }

        private IUserCredentials GetUserCredentials()
        {
            // Passes the username and password text even when Windows authentication is checked.
            return UserCredentialsCreator.CreateUserCredentials(chtWinAuth.Checked, chtEditUser.Text, chtEditPass.Text, false);
        }

        private NetServerAddress GetNetServeraddress()
        {
            return new NetServerAddress(cbeAddress.Text, DefaultPort);
        }

        private void DisableAllControls()
        {
            void act()
            {
                DisableAllControls();
            }

            if (InvokeRequired)
                Invoke( new Action( act ) );
            else
                layoutControl1.Enabled = false;
        }

        void EnableAllControls()
        {
            void act()
            {
                EnableAllControls();
            }

            if (InvokeRequired)
                Invoke(new Action(act));
            else
                layoutControl1.Enabled = true;
        }

        protected void UpdateConnectEnabled()
        {
            // Called on every text or data change, so the Connect button always reflects the last
            // full validation.
            simpleButtonConnect.Enabled = CheckValid();
        }

        protected virtual bool CheckValid()
        {
            // Old error icons are cleared first; ValidateChildren then raises Validating on each
            // child, where empty editors set fresh errors and cancel, which makes it return false.
            this.cdwError.ClearErrors();

            bool valid = this.ValidateChildren();

            return valid;
        }

        void OnTextChanged( object sender, EventArgs e )
        {
            UpdateConnectEnabled();
        }

        void OnDataChanged( object sender, EventArgs e )
        {
            // SetDataLevelSelectorIndexByLevel runs before revalidation.
            SetDataLevelSelectorIndexByLevel();
            UpdateConnectEnabled();
        }

        protected void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            BaseEdit ctrl = sender as BaseEdit;

            if (ctrl == null)
                return;

            // Disabled editors always pass, so inputs locked while online cannot block validation.
            if (!ctrl.Enabled)
                return;

            // EditValue is cast to string; null and "" both count as empty and mark the editor
            // with a critical error.
            if (String.IsNullOrEmpty((string)ctrl.EditValue))
            {
                cdwError.SetError(ctrl, str_CantBeEmpty, ErrorType.Critical);
                e.Cancel = true;
            }
        }

        private void controls_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                // Suppressing the key keeps Enter from reaching the editor; connecting still
                // requires the Connect button to be enabled, that is, the last validation passed.
                e.SuppressKeyPress = true;
                if (simpleButtonConnect.Enabled)
                {
                    this.Connect();
                }
            }
        }

        IEnumerable<RecentConnectionInfo> LoadFrom()
        {
            // Reloads the file on every call and replaces recentStorage, then returns the entries
            // under this control's collection name.
            recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "RecentConnections.xml");

            return recentStorage.GetValues(GetRecentCollectionName());
        }

        private void ArchieveCurrentConnectionSettings()
        {
            // Nothing is remembered unless saving the password or Windows authentication is
            // checked.
            if (!cheSavePass.Checked && !chtWinAuth.Checked)
                return;

            string tmpNet = cbeAddress.Text;
            string tmpLogin = chtEditUser.Text;

            // A host and login pair identifies an entry. For example, logging in again as u1 on
            // host a moves that entry to the front instead of adding a second one.
            var exists = recentConnections.FirstOrDefault(item => item.Host == tmpNet && item.Login == tmpLogin);

            if (exists != null)
                recentConnections.Remove(exists);

            RecentConnectionInfo currentInfo = CreateRecentConnectionInfo();

            recentConnections.Insert( 0, currentInfo );
            // Persists a fresh info built from the current inputs, not the instance just inserted
            // into the list.
            SaveDataBasesData();
            SaveSelectChangeData(tmpLogin);
        }

        private void SaveSelectChangeData(string tmpLogin)
        {
            void act()
            {
                SaveSelectChangeData(tmpLogin);
            }

            if (InvokeRequired)
            {
                // Reached from the background task, so the login list is changed on the UI thread
                // and the method returns after the marshalled call.
                Invoke(new Action(act));
                return;
            }

            if (String.IsNullOrWhiteSpace(tmpLogin))
                return;

            // Blank logins are skipped and existing ones are not added twice.
            if (!chtEditUser.Properties.Items.Contains(tmpLogin))
                chtEditUser.Properties.Items.Add(tmpLogin);
        }

        private void SaveDataBasesData()
        {
            RecentStorageExtenders.SetValues(recentStorage, GetRecentCollectionName(), CreateRecentConnectionInfo(), true);
        }

        protected virtual string GetRecentCollectionName()
        {
            // Uses the AuthControl type itself, so a subclass shares this collection unless it
            // overrides the method.
            return typeof(AuthControl).FullName;
        }

        private RecentConnectionInfo CreateRecentConnectionInfo()
        {
            return new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = cbeAddress.Text,
                Login = chtEditUser.Text,
                Password = cheSavePass.Checked ? chtEditPass.Text : null,
                Port = 0
            };
        }

        private void cheSavePass_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking acts: the entry matching the current host, login and a null password
            // is removed from storage and from the list, and the current login is removed from the
            // dropdown.
            if (!cheSavePass.Checked)
            {
                var recInfo = CreateRecentConnectionInfo();
                RecentStorageExtenders.RemoveValues(recentStorage, GetType().FullName, recInfo, true);
                recentConnections.Remove(recInfo);
                chtEditUser.Properties.Items.Remove(chtEditUser.Text);
            }
        }

        /// <summary>
        /// Wired in the designer to the address TextChanged event, so it runs whenever the address
        /// changes.
        /// </summary>
        private void chtWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (chtWinAuth.Checked)
            {
                // Clearing the username raises its TextChanged, which clears the password and
                // looks up a stored one for an empty login.
                chtEditUser.Text = String.Empty;
            }

            moveOldWindowsConnection(cbeAddress.Text);
        }

        /// <summary>
        /// Wired in the designer to the username TextChanged event: each login change clears the
        /// password and then looks up the stored one for the current host and login.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, EventArgs e)
        {
            chtEditPass.Text = String.Empty;
            LoadPassword(chtEditUser.Text);
        }

        private void moveOldWindowsConnection( string host )
        {
            // With no recent connections the inputs are left untouched.
            if (!recentConnections.Any())
                return;

            var recordInfos = recentConnections.Where(it => it.Host == host).ToArray();

            if (recordInfos.Any())
            {
                // Empty logins are dropped. For example, with entries (a,u1), (a,"") and (b,u2),
                // the address a yields the dropdown [u1], and the address c falls through to clear
                // the username, password and dropdown.
                object[] logins = recordInfos.Select(it => it.Login).Where(it => !String.IsNullOrEmpty(it)).Cast<object>().ToArray();

                chtEditUser.Properties.Items.Clear();
                chtEditUser.Properties.Items.AddRange(logins);
                chtEditUser.SelectedIndex = 0;
                LoadPassword(chtEditUser.Text);
                return;
            }

            chtEditUser.Text = null;
            chtEditPass.Text = null;
            chtEditUser.Properties.Items.Clear();
            chtEditUser.SelectedIndex = -1;
        }
        private void LoadPassword( string login )
        {
            // With no recent connections the password and the save-password box are left as they
            // are.
            if (!recentConnections.Any())
                return;

            string host = cbeAddress.Text;
            var itemCtrl = recentConnections.FirstOrDefault(item => item.Host == host && item.Login == login);

            if( null == itemCtrl )
            {
                chtEditPass.Text = String.Empty;
                // Unchecking here raises cheSavePass_CheckedChanged when the box was checked,
                // which removes the current host and login from storage and from the dropdown.
                cheSavePass.Checked = false;
                return;
            }

            chtEditPass.Text = itemCtrl.Password;
            // A matched entry with a null or empty password leaves saving the password unchecked.
            cheSavePass.Checked = !String.IsNullOrEmpty( itemCtrl.Password );
        }
        protected virtual void OnAuthenticationStarted()
        {
            void action()
            {
                OnAuthenticationStarted();
            }

            // Connect calls this on the UI thread, so the marshalling branch only matters for
            // other callers.
            if (this.InvokeRequired)
                this.Invoke(new Action(action));
            else
                AuthenticationStarted?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnAuthenticated(IDataLoader dataLoader)
        {
            void act()
            {
                OnAuthenticated(dataLoader);
            }

            // Invoke blocks the authorization task until the subscribers have finished on the UI
            // thread.
            if (this.InvokeRequired)
                this.Invoke(new Action(act));
            else
            {
                try
                {
                    EventHandler<AuthenticatedEventArgs> handler = Authenticated;
                    if (handler == null)
                        return;

                    handler(this, new AuthenticatedEventArgs(dataLoader));
                }
                finally
                {
                    // Runs even when nobody is subscribed, because the early return sits inside
                    // the try.
                    if (this.ClearPasswordAfterAuth && !cheSavePass.Checked)
                        chtEditPass.Text = String.Empty;
                }
            }
        }

        protected virtual void OnDisconnected()
        {
            // Raised directly without marshalling; its only caller shown is the Disconnect click
            // on the UI thread.
            EventHandler handler = Disconnected;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties
        /// <summary>
        /// With MaxSize and IsCaptionVisible, this lets a DevExpress layout size the control from
        /// the inner layout root's limits.
        /// </summary>
        public System.Drawing.Size MinSize
        {
            get { return layoutControl1.Root.MinSize; }
        }

        public System.Drawing.Size MaxSize
        {
            get { return layoutControl1.Root.MaxSize; }
        }

        public bool IsCaptionVisible
        {
            get { return false; }
        }
        #endregion

        #region Events
        public event System.EventHandler Changed;
        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
        #endregion
    }
}
