/*
 * Shows a modal dialog where the user picks a server and enters credentials, either Windows
 * authentication or a name with a password, and can check them against the server before
 * accepting. Static entry points build the form, fill the server list through InitForMeasure and
 * preload old values. After an OK result they read UserCredentials or User. Choosing a server
 * enables the credential group, sets AllowWinAuth from the server's supported types and loads its
 * saved basic-auth names into the username list. Each edit reruns UpdateButtonsAvailable, which
 * enables OK and Check only while IsValid holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using RennoNo.Module.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraWaitForm;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;

namespace RennoNo.Module.Form
{
    public partial class SetupUserForm : SetupFormBase
    {
        /// <summary>
        /// Reset by checkAuth_Click before each credential check starts, and set by
        /// buttonEdit_Error_Click, which the progress panel's Click is wired to.
        /// </summary>
        private readonly ManualResetEventSlim _childAvaliable = new ManualResetEventSlim();
        /// <summary>
        /// Holds the latest check task chain; checkAuth_Click ignores clicks until this chain has
        /// RanToCompletion.
        /// </summary>
        private Task myTask;
        /// <summary>
        /// When true at Load, the dialog opens already showing str_InvalidCredentials as a critical
        /// error.
        /// </summary>
        private bool authError;
        private bool allowWinAuth;
        private Control parentControl;

        private IContainer components;
        private TextEdit textEditPassword;
        private SimpleButton buttonOk;
        private SimpleButton buttonCancel;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup_Root;
        private LayoutControlItem layoutControlItem_Ok;
        private LayoutControlItem layoutControlItem_Cancel;
        private CheckEdit checkEdit_StrongProtectionEnabled;
        private CheckEdit checkEdit_Active;
        private LayoutControlItem layoutControlItem_Active;
        private SimpleButton simpleButton_Check;
        private LayoutControlItem layoutControlItem_Check;
        private CheckEdit checkEdit_WinAuth;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private ButtonEdit buttonEdit_Error;
        private LayoutControlGroup layoutControlGroup_User;
        private LayoutControlItem layoutControlItem_WinAuth;
        private LayoutControlItem layoutControlItem_Username;
        private LayoutControlItem layoutControlItem_errorControl;
        private LayoutControlItem layoutControlItem_Password;
        private LayoutControlItem layoutControlItem_StrongProtection;
        private LayoutControlGroup layoutControlGroup_Main;
        private ProgressPanel progressPanel_Checking;
        private LayoutControlItem layoutControlItem_checkingCredentials;
        private LookUpEdit lookUpServer;
        private LayoutControlItem lookUpServerName;
        private ComboBoxEdit comboBoxEdit_Username;

        /// <summary>
        /// str_UserAlreadyExists and str_InvalidCredentials feed SetManualError, while
        /// str_SelectServer and str_CheckingCredentials become the server lookup's null text and
        /// the progress caption during Load.
        /// </summary>
        [Translatable] public string str_UserAlreadyExists = "User with identical credentials already exists.";
        [Translatable] public string str_InvalidConnection = "Invalid server connection configuration.";
        [Translatable] public string str_InvalidCredentials = "Invalid user credentials.";
        [Translatable] public string str_CorrectCredentials = "Credentials are correct!";
        [Translatable] public string str_CheckingCredentials = "Checking credentials...";
        [Translatable] public string str_SelectServer = "Select server";


        /// <summary>
        /// The default form captions its main button as an add action.
        /// </summary>
        public SetupUserForm()
            : this(AddButtonType.Add)
        {
        }

        public SetupUserForm(AddButtonType addButtonType)
            : base(addButtonType)
        {
            // These hook-ups make both edits re-evaluate OK and Check availability on change and
            // reject empty input on validation; the error row takes its parent's colour and starts
            // with empty text.
            InitializeComponent();
            textEditPassword.EditValueChanged += BaseEdit_TextChanged;
            textEditPassword.Validating += BaseEdit_IsEmpty_Validating;
            comboBoxEdit_Username.EditValueChanged += BaseEdit_TextChanged;
            comboBoxEdit_Username.Validating += BaseEdit_IsEmpty_Validating;
            comboBoxEdit_Username.KeyDown += TextEdit_DisableMask_KeyDown;
            buttonEdit_Error.BackColor = buttonEdit_Error.Parent.BackColor;
            buttonEdit_Error.Text = string.Empty;
            textEditPassword.KeyDown += textEdit1_KeyDown;
        }

        /// <summary>
        /// Null whenever IsValid fails, for example when no server is chosen.
        /// </summary>
        public IUserCredentials UserCredentials
        {
            get { return GetUserCredentials(); }
        }

        public User User
        {
            get
            {
                var userCredentials = GetUserCredentials();
                // Wraps the credentials with the Active checkbox state; an invalid input passes
                // through as null.
                return userCredentials == null ? null : new User { UserCredentials = userCredentials, IsActive = checkEdit_Active.Checked };
            }
        }

        public bool AllowWinAuth
        {
            get { return allowWinAuth; }
            // With WinAuth allowed, the username mask becomes "([^\\]*\.*)|.*", otherwise ".*";
            // disallowing it also unticks and disables the WinAuth box, which re-enables the
            // basic-auth fields through checkBoxWinAuth_CheckedChanged if the box was ticked.
            set
            {
                allowWinAuth = value;
                comboBoxEdit_Username.Properties.Mask.EditMask = allowWinAuth
                    ? string.Format(@"({0}\{1})|{1}", @"[^\\]*", @".*")
                    : ".*";
                checkEdit_WinAuth.Enabled = allowWinAuth;
                if (!allowWinAuth)
                    checkEdit_WinAuth.Checked = false;
            }
        }

        protected Control ParentControl
        {
            get { return parentControl; }
            set { parentControl = value; }
        }

        /// <summary>
        /// Reads the lookup's value member, which is the IServerWithUsers passed to InitForMeasure;
        /// null while nothing is selected.
        /// </summary>
        private IServerWithUsers selectedServer
        {
            get { return (IServerWithUsers) lookUpServer.EditValue; }
        }

        private List<IUser> avaliableUsers
        {
            // Keeps only users whose credentials are BasicUserCredentials; gives an empty list
            // when no server is selected or the server is not a ServerWithUsers.
            get { return (selectedServer as ServerWithUsers)?.Users.Where(x => x.UserCredentials is BasicUserCredentials).OfType<IUser>().ToList() ?? new List<IUser>(); }
        }


        #region Public static methods

        /// <summary>
        /// Lets the user pick one of several servers, with the Active row hidden. Returns null on
        /// cancel; otherwise returns the chosen server, cast back to ServerWithUsers, paired with
        /// the entered credentials.
        /// </summary>
        public static Tuple<ServerWithUsers, IUserCredentials> EditUserCredentials(IZennoDor shellProvider, List<ServerWithUsers> servers)
        {
            var setupUserForm = new SetupUserForm(AddButtonType.Ok)
            {
                ShellProvider = shellProvider,
                authError = false,
            };
            setupUserForm.InitForMeasure(servers);
            shellProvider.TranslateForm(setupUserForm);
            setupUserForm.layoutControlItem_Active.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            if (shellProvider.ShowDialog(setupUserForm) != DialogResult.OK)
                return null;
            return new Tuple<ServerWithUsers, IUserCredentials>((ServerWithUsers) setupUserForm.selectedServer, setupUserForm.UserCredentials);
        }

        /// <summary>
        /// Edits credentials for one server. With a single item, Load auto-selects and locks that
        /// server. The old credentials are then preloaded, and WinAuth is offered only when the
        /// server supports it.
        /// </summary>
        public static IUserCredentials EditUserCredentials(
            IZennoDor shellProvider,
            ServerWithUsers server,
            IUserCredentials oldUserCredentials,
            bool authError)
        {
            var setupUserForm = new SetupUserForm(AddButtonType.Ok)
            {
                ShellProvider = shellProvider,
                authError = authError
            };
            setupUserForm.InitForMeasure(new List<ServerWithUsers> {server});
            shellProvider.TranslateForm(setupUserForm);
            setupUserForm.InitUserCredentialsDialog(oldUserCredentials);
            setupUserForm.AllowWinAuth = server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth);
            setupUserForm.layoutControlItem_Active.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            if (shellProvider.ShowDialog(setupUserForm) != DialogResult.OK)
                return null;
            return setupUserForm.UserCredentials;
        }

        /// <summary>
        /// Reopens the dialog until server.CanReplace(oldUser, user) reports no conflict. Each
        /// retry is prefilled with the user just entered and shows the returned error, and
        /// authError applies to the first pass only. Returns null as soon as any dialog is
        /// cancelled.
        /// </summary>
        public static User CreateCorrectUser(IZennoDor shellProvider, IServerWithUsers server, IUser oldUser = null, bool authError = false,
            Control parent = null)
        {
            var error = ReplacingItemError.None;
            User user = null;

            do
            {
                user = CreateUser(shellProvider, server, user ?? oldUser, authError, error, true, true, parent);
                authError = false;
                if (user == null)
                    return null;
                // The check always compares against the original oldUser, not the previous
                // attempt.
                error = server.CanReplace(oldUser, user);
            } while (error != ReplacingItemError.None);
            return user;
        }

        // ReSharper disable once TooManyArguments
        private static User CreateUser(IZennoDor shellProvider, IServerWithUsers server, IUser user = null, bool authError = false,
            ReplacingItemError error = ReplacingItemError.None, bool isPasswordEnabled = true, bool isActiveEnabled = true,
            Control parent = null)
        {
            // Builds one user dialog with the username drop-down turned off and the server row
            // hidden. Error is stored for LoadErrors to show during Load, and isPasswordEnabled
            // decides whether the username edit is read-only.
            var user_CreateUserform = new SetupUserForm { ShellProvider = shellProvider, authError = authError, Error = error };
            user_CreateUserform.InitUserCredentialsDialog();
            // Load auto-selects this single server, which also refills the username items and sets
            // WinAuth availability.
            user_CreateUserform.InitForMeasure(new List<IServerWithUsers> {server});
            shellProvider.TranslateForm(user_CreateUserform);
            // An existing user switches the button caption to Apply and preloads that user's
            // fields.
            if (user != null)
                user_CreateUserform.InitUserDialog(user);
            user_CreateUserform.comboBoxEdit_Username.ReadOnly = !isPasswordEnabled;
            user_CreateUserform.checkEdit_Active.ReadOnly = !isActiveEnabled;
            user_CreateUserform.AllowWinAuth = server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth);
            user_CreateUserform.lookUpServerName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            if (parent != null)
                user_CreateUserform.ParentControl = parent;
            // Uses the form's own ShowDialog, unlike the other entry points, which go through
            // shellProvider.ShowDialog.
            if (user_CreateUserform.ShowDialog() != DialogResult.OK)
                return null;
            return user_CreateUserform.User;
        }

        #endregion

        #region Init dialog methods

        /// <summary>
        /// Hides and disables the username combo's drop-down button and turns off AutoComplete, so
        /// comboBoxEdit_Username_TextChanged no longer copies a saved password.
        /// </summary>
        private void InitUserCredentialsDialog()
        {
            comboBoxEdit_Username.Properties.Buttons[0].Visible = false;
            comboBoxEdit_Username.Properties.Buttons[0].Enabled = false;
            comboBoxEdit_Username.Properties.AutoComplete = false;
        }

        private void InitForMeasure(IEnumerable<IServerWithUsers> servers)
        {
            // Items sort by display name, and DropDownRows equals the item count so the whole list
            // fits in the popup; with exactly one item, Load selects it automatically.
            var lookUpEditItems = servers.Select(x => new LookUpEditItem(x, x.Name)).OrderBy(x => x.Display).ToList();
            lookUpServer.Properties.DataSource = lookUpEditItems;
            lookUpServer.Properties.DropDownRows = lookUpEditItems.Count;
        }

        private void InitUserDialog(IUser user)
        {
            // Apply makes Load caption the OK button with str_Apply.
            AddButtonType = AddButtonType.Apply;
            var userCredentials = user.UserCredentials;
            InitUserCredentialsDialog(userCredentials);
            checkEdit_Active.Checked = user.IsActive;
        }

        private void InitUserCredentialsDialog(IUserCredentials userCredentials)
        {
            // Windows credentials only tick the WinAuth box. Basic credentials fill the name and
            // password, and any non-null SavedPassword, even an empty one, ticks strong
            // protection. Other credential types leave the form unchanged.
            if (userCredentials is WinAuthCurrentUserCredentials)
            {
                checkEdit_WinAuth.Checked = true;
            }
            else if (userCredentials is BasicUserCredentials)
            {
                var basicUserCredentials = (BasicUserCredentials) userCredentials;
                textEditPassword.Text = basicUserCredentials.SavedPassword;
                checkEdit_StrongProtectionEnabled.Checked = basicUserCredentials.SavedPassword != null;
                comboBoxEdit_Username.Text = userCredentials.GetUsernameText();
            }
        }

        #endregion

        /// <summary>
        /// Builds credentials via UserCredentialsBase.CreateUserCredentials from the WinAuth flag,
        /// both text fields and the strong-protection flag; returns null when IsValid fails.
        /// </summary>
        private IUserCredentials GetUserCredentials()
        {
            if (!IsValid())
                return null;
            return UserCredentialsBase.CreateUserCredentials(checkEdit_WinAuth.Checked, comboBoxEdit_Username.Text,
                textEditPassword.Text, checkEdit_StrongProtectionEnabled.Checked);
        }

        protected override bool IsValid()
        {
            // The user group stays disabled until a server is selected, so input is rejected here
            // before base validation runs.
            if (!layoutControlGroup_User.Enabled)
                return false;
            return base.IsValid();
        }

        #region Errors handling

        protected override void LoadErrors(ReplacingItemError error)
        {
            // Only the UserAlreadyExists flag produces a message; other flags are ignored here.
            if (error == ReplacingItemError.None)
                return;
            if (error.HasFlag(ReplacingItemError.UserAlreadyExists))
                SetManualError(str_UserAlreadyExists, ErrorType.Critical);
        }

        protected override void ClearManualErrors()
        {
            // Emptying the text lets checkIsEmpty hide the error row.
            buttonEdit_Error.Text = string.Empty;
            DxErrorProvider.ClearErrors();
        }

        #endregion

        protected override void UpdateButtonsAvailable()
        {
            // Check and OK share one condition.
            simpleButton_Check.Enabled = buttonOk.Enabled = IsValid();
        }

        protected override void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            Size = setupWindowsSettings.UserSettingsWindowSize;
        }

        protected override void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
            setupWindowsSettings.UserSettingsWindowSize = Size;
        }


        private void checkChildAvaliable()
        {
            // Signals _childAvaliable, which checkAuth_Click resets before each check.
            _childAvaliable.Set();
        }

        private void SetManualError(string error, ErrorType errorType)
        {
            // This may run off the UI thread, so it marshals there first. Whitespace-only text is
            // written to the row but sets no provider icon.
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    buttonEdit_Error.Text = error;
                    if (!string.IsNullOrWhiteSpace(error))
                        DxErrorProvider.SetError(buttonEdit_Error, error, errorType);
                }));
                return;
            }
            buttonEdit_Error.Text = error;
            if (!string.IsNullOrWhiteSpace(error))
                DxErrorProvider.SetError(buttonEdit_Error, error, errorType);
        }

        private void ShowCheckingProgress()
        {
            // Swaps the whole main group for the progress row while a check runs;
            // HideCheckingProgress reverses the swap. Both re-invoke themselves on the UI thread
            // when needed.
            if (InvokeRequired)
            {
                Invoke(new Action(ShowCheckingProgress));
                return;
            }

            layoutControlGroup_Main.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlItem_checkingCredentials.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        private void HideCheckingProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(HideCheckingProgress));
                return;
            }

            layoutControlGroup_Main.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            layoutControlItem_checkingCredentials.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        #region UI event handlers

        private void setupUserForm_Load(object sender, EventArgs eventArgs)
        {
            // Applied here because Load runs at show time, after the static entry points have
            // called TranslateForm.
            lookUpServer.Properties.NullText = str_SelectServer;
            progressPanel_Checking.Caption = str_CheckingCredentials;


            var lookUpEditItems = lookUpServer.Properties.DataSource as List<LookUpEditItem>;
            // With exactly one server, it is selected and locked. The row's visibility is saved
            // and restored, so a caller that hid the row keeps it hidden. Setting ItemIndex raises
            // EditValueChanged, which enables the user group and loads the names.
            if (lookUpEditItems?.Count == 1)
            {
                var lastVisibility = lookUpServerName.Visibility;
                lookUpServerName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                lookUpServer.ItemIndex = 0;
                lookUpServer.Properties.Buttons[0].Visible = false;
                lookUpServer.Enabled = false;
                lookUpServerName.Visibility = lastVisibility;
            }
            else
            {
                // With several servers, the user fields stay disabled until one is picked.
                layoutControlGroup_User.Enabled = selectedServer != null;
            }
            UpdateButtonsAvailable();
            // The stored error is shown once and then cleared, so it does not return on a later
            // Load.
            LoadErrors(Error);
            if (authError)
                SetManualError(str_InvalidCredentials, ErrorType.Critical);
            Error = ReplacingItemError.None;

            // Centres the form over the parent. Example: a 600x400 parent and a 309x269 form give
            // (300-154, 200-134) = (146, 66) in parent coordinates, which PointToScreen then
            // converts.
            if (ParentControl != null)
                Location = ParentControl.PointToScreen(new System.Drawing.Point(ParentControl.Size.Width / 2 - Size.Width / 2,
                                                                            ParentControl.Size.Height / 2 - Size.Height / 2));

            // Add keeps the designer caption.
            switch (AddButtonType)
            {
                case AddButtonType.Apply:
                    buttonOk.Text = str_Apply;
                    break;
                case AddButtonType.Ok:
                    buttonOk.Text = str_Ok;
                    break;
            }
        }

        private void setupUserForm_Shown(object sender, EventArgs eventArgs)
        {
            // Focus goes to WinAuth if it is ticked, to the username if it is blank or a password
            // is already present, and otherwise to the empty password.
            if (checkEdit_WinAuth.Checked)
            {
                checkEdit_WinAuth.Focus();
                return;
            }
            var userName = (string) comboBoxEdit_Username.EditValue;
            var password = (string) textEditPassword.EditValue;
            if (string.IsNullOrWhiteSpace(userName) || !string.IsNullOrEmpty(password))
            {
                comboBoxEdit_Username.Focus();
                return;
            }
            textEditPassword.Focus();
        }

        private void lookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every server change, including Load's automatic selection; the name list is
            // rebuilt in sorted order from the basic-auth users.
            layoutControlGroup_User.Enabled = selectedServer != null;
            AllowWinAuth = selectedServer?.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth) ?? false;
            var users = avaliableUsers.Select(x => x.UserCredentials.GetUsernameText()).OrderBy(x => x).ToArray();
            comboBoxEdit_Username.Properties.Items.Clear();
            comboBoxEdit_Username.Properties.Items.AddRange(users);
        }

        private void checkIsEmpty(object sender, EventArgs e)
        {
            // Hides the layout row of a control whose text is blank or whitespace and shows it
            // otherwise; senders without a layout item are ignored.
            var control = sender as Control;
            if (control == null)
                return;
            var layoutControlItem = layoutControl1.GetItemByControl(control);
            if (layoutControlItem == null)
                return;
            layoutControlItem.Visibility = string.IsNullOrWhiteSpace(control.Text)
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }


        private void comboBoxEdit_Username_TextChanged(object sender, EventArgs e)
        {
            // While AutoComplete is on, picking a listed name copies that user's saved password
            // and ticks strong protection when the password is non-empty.
            if (comboBoxEdit_Username.Properties.AutoComplete)
            {
                if (comboBoxEdit_Username.Properties.Items.Contains(comboBoxEdit_Username.EditValue))
                {
                    var basicUserCredentials = avaliableUsers.FirstOrDefault(user => user.UserCredentials.GetUsernameText().Equals(comboBoxEdit_Username.EditValue))?.UserCredentials as BasicUserCredentials;
                    if (basicUserCredentials != null)
                    {
                        textEditPassword.EditValue = basicUserCredentials.SavedPassword;
                        checkEdit_StrongProtectionEnabled.Checked = !string.IsNullOrEmpty(basicUserCredentials.SavedPassword);
                    }
                }
            }
            UpdateButtonsAvailable();
        }

        private void BaseEdit_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        private void checkBoxWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Windows auth disables the name, password and strong-protection fields, and the
            // validating handler then skips them.
            var isBasicAuth = !checkEdit_WinAuth.Checked;
            comboBoxEdit_Username.Enabled = isBasicAuth;
            textEditPassword.Enabled = isBasicAuth;
            checkEdit_StrongProtectionEnabled.Enabled = isBasicAuth;
            UpdateButtonsAvailable();
        }

        private void buttonEdit_Error_Click(object sender, EventArgs e)
        {
            checkChildAvaliable();
        }

        private void checkAuth_Click(object sender, EventArgs e)
        {
            // Any task state other than RanToCompletion makes the click do nothing.
            if (myTask != null)
            {
                if (myTask.Status != TaskStatus.RanToCompletion)
                    return;
            }

            // Null means invalid input, so no progress is shown and no check starts.
            var userCredentials = GetUserCredentials();
            if (userCredentials == null)
                return;

            ShowCheckingProgress();

            // The loader gets a user-targeted proxy client, the entered credentials and an empty
            // set of device password providers.
            var client = selectedServer.CreateDataLoader(ShellProvider.ProxyProvider.CreateProxyClient(ProxyTarget.User),
                userCredentials, new IDevicePasswordProvider[0]);

            _childAvaliable.Reset();
            // VerifyCredentials runs on a pool thread, and CheckIfConnectionSucceeded runs as its
            // continuation with the same client, whatever the outcome of the first step.
            myTask = Task.Factory.StartNew(() => VerifyCredentials(client))
                .ContinueWith(t => CheckIfConnectionSucceeded(client));
        }

        private void setupUserForm_OkButton(object sender, EventArgs e)
        {
            // Closes with DialogResult.OK only when IsValid holds; callers then read
            // UserCredentials or User.
            if (!IsValid())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void setupUserForm_ValidatingCoontrol(object sender, CancelEventArgs e)
        {
            // Windows auth skips field validation. Otherwise the username must validate first, the
            // password is validated only if it does, and any failure cancels the focus change.
            if (checkEdit_WinAuth.Checked || (comboBoxEdit_Username.DoValidate() && textEditPassword.DoValidate()))
                return;
            e.Cancel = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a server row, then a User group holding the error row, name, password and two
        /// checkboxes, then the Active box and the Check, OK and Cancel buttons; the progress row
        /// sits below and starts hidden. The name and password edits buffer EditValueChanged by 400
        /// ms.
        /// </summary>
        private void InitializeComponent()
        {
            textEditPassword = new TextEdit();
            layoutControl1 = new LayoutControl();
            lookUpServer = new LookUpEdit();
            progressPanel_Checking = new ProgressPanel();
            buttonEdit_Error = new ButtonEdit();
            simpleButton_Check = new SimpleButton();
            checkEdit_Active = new CheckEdit();
            buttonOk = new SimpleButton();
            checkEdit_StrongProtectionEnabled = new CheckEdit();
            buttonCancel = new SimpleButton();
            checkEdit_WinAuth = new CheckEdit();
            comboBoxEdit_Username = new ComboBoxEdit();
            layoutControlGroup_Root = new LayoutControlGroup();
            layoutControlGroup_Main = new LayoutControlGroup();
            layoutControlItem_Cancel = new LayoutControlItem();
            layoutControlGroup_User = new LayoutControlGroup();
            layoutControlItem_WinAuth = new LayoutControlItem();
            layoutControlItem_Username = new LayoutControlItem();
            layoutControlItem_errorControl = new LayoutControlItem();
            layoutControlItem_Password = new LayoutControlItem();
            layoutControlItem_StrongProtection = new LayoutControlItem();
            layoutControlItem_Active = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            layoutControlItem_Check = new LayoutControlItem();
            layoutControlItem_Ok = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            lookUpServerName = new LayoutControlItem();
            layoutControlItem_checkingCredentials = new LayoutControlItem();
            ((ISupportInitialize) DxErrorProvider).BeginInit();
            ((ISupportInitialize) textEditPassword.Properties).BeginInit();
            ((ISupportInitialize) layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize) lookUpServer.Properties).BeginInit();
            ((ISupportInitialize) buttonEdit_Error.Properties).BeginInit();
            ((ISupportInitialize) checkEdit_Active.Properties).BeginInit();
            ((ISupportInitialize) checkEdit_StrongProtectionEnabled.Properties).BeginInit();
            ((ISupportInitialize) checkEdit_WinAuth.Properties).BeginInit();
            ((ISupportInitialize) comboBoxEdit_Username.Properties).BeginInit();
            ((ISupportInitialize) layoutControlGroup_Root).BeginInit();
            ((ISupportInitialize) layoutControlGroup_Main).BeginInit();
            ((ISupportInitialize) layoutControlItem_Cancel).BeginInit();
            ((ISupportInitialize) layoutControlGroup_User).BeginInit();
            ((ISupportInitialize) layoutControlItem_WinAuth).BeginInit();
            ((ISupportInitialize) layoutControlItem_Username).BeginInit();
            ((ISupportInitialize) layoutControlItem_errorControl).BeginInit();
            ((ISupportInitialize) layoutControlItem_Password).BeginInit();
            ((ISupportInitialize) layoutControlItem_StrongProtection).BeginInit();
            ((ISupportInitialize) layoutControlItem_Active).BeginInit();
            ((ISupportInitialize) emptySpaceItem1).BeginInit();
            ((ISupportInitialize) layoutControlItem_Check).BeginInit();
            ((ISupportInitialize) layoutControlItem_Ok).BeginInit();
            ((ISupportInitialize) emptySpaceItem2).BeginInit();
            ((ISupportInitialize) lookUpServerName).BeginInit();
            ((ISupportInitialize) layoutControlItem_checkingCredentials).BeginInit();
            SuspendLayout();
            // 
            // textEditPassword
            // 
            DxErrorProvider.SetIconAlignment(textEditPassword, ErrorIconAlignment.MiddleRight);
            textEditPassword.Location = new System.Drawing.Point(61, 96);
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            textEditPassword.Properties.EditValueChangedDelay = 400;
            textEditPassword.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            textEditPassword.Properties.PasswordChar = '•';
            textEditPassword.Size = new System.Drawing.Size(214, 20);
            textEditPassword.StyleController = layoutControl1;
            textEditPassword.TabIndex = 12;
            textEditPassword.EditValueChanged += BaseEdit_TextChanged;
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.AutoScroll = false;
            layoutControl1.Controls.Add(lookUpServer);
            layoutControl1.Controls.Add(progressPanel_Checking);
            layoutControl1.Controls.Add(buttonEdit_Error);
            layoutControl1.Controls.Add(simpleButton_Check);
            layoutControl1.Controls.Add(textEditPassword);
            layoutControl1.Controls.Add(checkEdit_Active);
            layoutControl1.Controls.Add(buttonOk);
            layoutControl1.Controls.Add(checkEdit_StrongProtectionEnabled);
            layoutControl1.Controls.Add(buttonCancel);
            layoutControl1.Controls.Add(checkEdit_WinAuth);
            layoutControl1.Controls.Add(comboBoxEdit_Username);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(5, 5);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(815, 562, 912, 524);
            layoutControl1.Root = layoutControlGroup_Root;
            layoutControl1.Size = new System.Drawing.Size(283, 220);
            layoutControl1.TabIndex = 4;
            layoutControl1.Text = "";
            // 
            // lookUpServer
            // 
            lookUpServer.Location = new System.Drawing.Point(33, 2);
            lookUpServer.Name = "lookUpServer";
            lookUpServer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lookUpServer.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpServer.Properties.Columns.AddRange(new[] { new LookUpColumnInfo("Display", "") });
            lookUpServer.Properties.DisplayMember = "Display";
            lookUpServer.Properties.NullText = "";
            lookUpServer.Properties.PopupSizeable = false;
            lookUpServer.Properties.ShowFooter = false;
            lookUpServer.Properties.ShowHeader = false;
            lookUpServer.Properties.ShowLines = false;
            lookUpServer.Properties.ValueMember = "Value";
            lookUpServer.Size = new System.Drawing.Size(248, 20);
            lookUpServer.StyleController = layoutControl1;
            lookUpServer.TabIndex = 1;
            lookUpServer.EditValueChanged += lookUpEdit1_EditValueChanged;
            // 
            // progressPanel_Checking
            // 
            progressPanel_Checking.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel_Checking.Appearance.Options.UseBackColor = true;
            progressPanel_Checking.BarAnimationElementThickness = 2;
            progressPanel_Checking.Caption = "Checking credentials...";
            progressPanel_Checking.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            progressPanel_Checking.Description = "Please wait...";
            progressPanel_Checking.Location = new System.Drawing.Point(2, 222);
            progressPanel_Checking.Name = "progressPanel_Checking";
            progressPanel_Checking.Size = new System.Drawing.Size(279, 16);
            progressPanel_Checking.StyleController = layoutControl1;
            progressPanel_Checking.TabIndex = 101;
            progressPanel_Checking.Click += buttonEdit_Error_Click;
            // 
            // buttonEdit_Error
            // 
            buttonEdit_Error.Location = new System.Drawing.Point(8, 50);
            buttonEdit_Error.Name = "buttonEdit_Error";
            buttonEdit_Error.Properties.AllowFocused = false;
            buttonEdit_Error.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            buttonEdit_Error.Properties.Appearance.Options.UseBackColor = true;
            buttonEdit_Error.Properties.BorderStyle = BorderStyles.NoBorder;
            buttonEdit_Error.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            buttonEdit_Error.Size = new System.Drawing.Size(267, 18);
            buttonEdit_Error.StyleController = layoutControl1;
            buttonEdit_Error.TabIndex = 10;
            buttonEdit_Error.TabStop = false;
            buttonEdit_Error.TextChanged += checkIsEmpty;
            // 
            // simpleButton_Check
            // 
            simpleButton_Check.AutoWidthInLayoutControl = true;
            simpleButton_Check.Location = new System.Drawing.Point(2, 196);
            simpleButton_Check.Name = "simpleButton_Check";
            simpleButton_Check.Padding = new Padding(7, 0, 7, 0);
            simpleButton_Check.Size = new System.Drawing.Size(107, 22);
            simpleButton_Check.StyleController = layoutControl1;
            simpleButton_Check.TabIndex = 40;
            simpleButton_Check.Text = "Check credentials";
            simpleButton_Check.Click += checkAuth_Click;
            // 
            // checkEdit_Active
            // 
            checkEdit_Active.EditValue = true;
            checkEdit_Active.Location = new System.Drawing.Point(2, 172);
            checkEdit_Active.Name = "checkEdit_Active";
            checkEdit_Active.Properties.Caption = "Active";
            checkEdit_Active.Size = new System.Drawing.Size(279, 19);
            checkEdit_Active.StyleController = layoutControl1;
            checkEdit_Active.TabIndex = 15;
            // 
            // buttonOk
            // 
            buttonOk.AutoWidthInLayoutControl = true;
            buttonOk.Location = new System.Drawing.Point(180, 196);
            buttonOk.Name = "buttonOk";
            buttonOk.Padding = new Padding(7, 0, 7, 0);
            buttonOk.Size = new System.Drawing.Size(42, 22);
            buttonOk.StyleController = layoutControl1;
            buttonOk.TabIndex = 49;
            buttonOk.Text = "Add";
            buttonOk.Click += setupUserForm_OkButton;
            // 
            // checkEdit_StrongProtectionEnabled
            // 
            checkEdit_StrongProtectionEnabled.Location = new System.Drawing.Point(8, 120);
            checkEdit_StrongProtectionEnabled.Name = "checkEdit_StrongProtectionEnabled";
            checkEdit_StrongProtectionEnabled.Properties.Caption = "Enable strong password protection";
            checkEdit_StrongProtectionEnabled.Size = new System.Drawing.Size(267, 19);
            checkEdit_StrongProtectionEnabled.StyleController = layoutControl1;
            checkEdit_StrongProtectionEnabled.TabIndex = 13;
            checkEdit_StrongProtectionEnabled.ToolTip = "Strong password protection";
            // 
            // buttonCancel
            // 
            buttonCancel.AutoWidthInLayoutControl = true;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(226, 196);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Padding = new Padding(7, 0, 7, 0);
            buttonCancel.Size = new System.Drawing.Size(55, 22);
            buttonCancel.StyleController = layoutControl1;
            buttonCancel.TabIndex = 50;
            buttonCancel.Text = "Cancel";
            // 
            // checkEdit_WinAuth
            // 
            checkEdit_WinAuth.Location = new System.Drawing.Point(8, 143);
            checkEdit_WinAuth.Name = "checkEdit_WinAuth";
            checkEdit_WinAuth.Properties.Caption = "Windows authentication";
            checkEdit_WinAuth.Size = new System.Drawing.Size(267, 19);
            checkEdit_WinAuth.StyleController = layoutControl1;
            checkEdit_WinAuth.TabIndex = 14;
            checkEdit_WinAuth.CheckedChanged += checkBoxWinAuth_CheckedChanged;
            // 
            // comboBoxEdit_Username
            // 
            DxErrorProvider.SetIconAlignment(comboBoxEdit_Username, ErrorIconAlignment.MiddleRight);
            comboBoxEdit_Username.Location = new System.Drawing.Point(61, 72);
            comboBoxEdit_Username.Name = "comboBoxEdit_Username";
            comboBoxEdit_Username.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            comboBoxEdit_Username.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEdit_Username.Properties.EditValueChangedDelay = 400;
            comboBoxEdit_Username.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            comboBoxEdit_Username.Size = new System.Drawing.Size(214, 20);
            comboBoxEdit_Username.StyleController = layoutControl1;
            comboBoxEdit_Username.TabIndex = 11;
            comboBoxEdit_Username.EditValueChanged += comboBoxEdit_Username_TextChanged;
            // 
            // layoutControlGroup_Root
            // 
            layoutControlGroup_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup_Root.GroupBordersVisible = false;
            layoutControlGroup_Root.Items.AddRange(new BaseLayoutItem[] { layoutControlGroup_Main, layoutControlItem_checkingCredentials });
            layoutControlGroup_Root.Name = "layoutControlGroup_Root";
            layoutControlGroup_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup_Root.Size = new System.Drawing.Size(283, 240);
            layoutControlGroup_Root.TextVisible = false;
            // 
            // layoutControlGroup_Main
            // 
            layoutControlGroup_Main.GroupBordersVisible = false;
            layoutControlGroup_Main.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem_Cancel, layoutControlGroup_User, layoutControlItem_Active, emptySpaceItem1,
                layoutControlItem_Check, layoutControlItem_Ok, emptySpaceItem2, lookUpServerName
            });
            layoutControlGroup_Main.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup_Main.Name = "layoutControlGroup_Main";
            layoutControlGroup_Main.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup_Main.Size = new System.Drawing.Size(283, 220);
            layoutControlGroup_Main.Text = "";
            layoutControlGroup_Main.TextVisible = false;
            // 
            // layoutControlItem_Cancel
            // 
            layoutControlItem_Cancel.Control = buttonCancel;
            layoutControlItem_Cancel.Location = new System.Drawing.Point(224, 194);
            layoutControlItem_Cancel.Name = "layoutControlItem_Cancel";
            layoutControlItem_Cancel.Size = new System.Drawing.Size(59, 26);
            layoutControlItem_Cancel.Text = "";
            layoutControlItem_Cancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_Cancel.TextVisible = false;
            // 
            // layoutControlGroup_User
            // 
            layoutControlGroup_User.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem_WinAuth, layoutControlItem_Username, layoutControlItem_errorControl,
                layoutControlItem_Password, layoutControlItem_StrongProtection
            });
            layoutControlGroup_User.Location = new System.Drawing.Point(0, 24);
            layoutControlGroup_User.Name = "layoutControlGroup_User";
            layoutControlGroup_User.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup_User.Size = new System.Drawing.Size(283, 146);
            layoutControlGroup_User.Text = "User";
            // 
            // layoutControlItem_WinAuth
            // 
            layoutControlItem_WinAuth.Control = checkEdit_WinAuth;
            layoutControlItem_WinAuth.Location = new System.Drawing.Point(0, 93);
            layoutControlItem_WinAuth.Name = "layoutControlItem_WinAuth";
            layoutControlItem_WinAuth.Size = new System.Drawing.Size(271, 23);
            layoutControlItem_WinAuth.Text = "";
            layoutControlItem_WinAuth.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_WinAuth.TextVisible = false;
            // 
            // layoutControlItem_Username
            // 
            layoutControlItem_Username.Control = comboBoxEdit_Username;
            layoutControlItem_Username.Location = new System.Drawing.Point(0, 22);
            layoutControlItem_Username.Name = "layoutControlItem_Username";
            layoutControlItem_Username.Size = new System.Drawing.Size(271, 24);
            layoutControlItem_Username.Text = "Username:";
            layoutControlItem_Username.TextSize = new System.Drawing.Size(50, 13);
            // 
            // layoutControlItem_errorControl
            // 
            layoutControlItem_errorControl.Control = buttonEdit_Error;
            layoutControlItem_errorControl.Location = new System.Drawing.Point(0, 0);
            layoutControlItem_errorControl.Name = "layoutControlItem_errorControl";
            layoutControlItem_errorControl.Size = new System.Drawing.Size(271, 22);
            layoutControlItem_errorControl.Text = "";
            layoutControlItem_errorControl.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_errorControl.TextVisible = false;
            // 
            // layoutControlItem_Password
            // 
            layoutControlItem_Password.Control = textEditPassword;
            layoutControlItem_Password.Location = new System.Drawing.Point(0, 46);
            layoutControlItem_Password.Name = "layoutControlItem_Password";
            layoutControlItem_Password.Size = new System.Drawing.Size(271, 24);
            layoutControlItem_Password.Text = "Password:";
            layoutControlItem_Password.TextSize = new System.Drawing.Size(50, 13);
            // 
            // layoutControlItem_StrongProtection
            // 
            layoutControlItem_StrongProtection.Control = checkEdit_StrongProtectionEnabled;
            layoutControlItem_StrongProtection.Location = new System.Drawing.Point(0, 70);
            layoutControlItem_StrongProtection.Name = "layoutControlItem_StrongProtection";
            layoutControlItem_StrongProtection.Size = new System.Drawing.Size(271, 23);
            layoutControlItem_StrongProtection.Text = "";
            layoutControlItem_StrongProtection.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_StrongProtection.TextVisible = false;
            // 
            // layoutControlItem_Active
            // 
            layoutControlItem_Active.Control = checkEdit_Active;
            layoutControlItem_Active.Location = new System.Drawing.Point(0, 170);
            layoutControlItem_Active.Name = "layoutControlItem_Active";
            layoutControlItem_Active.Size = new System.Drawing.Size(283, 23);
            layoutControlItem_Active.Text = "";
            layoutControlItem_Active.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_Active.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 193);
            emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            emptySpaceItem1.Size = new System.Drawing.Size(283, 1);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem_Check
            // 
            layoutControlItem_Check.Control = simpleButton_Check;
            layoutControlItem_Check.Location = new System.Drawing.Point(0, 194);
            layoutControlItem_Check.Name = "layoutControlItem_Check";
            layoutControlItem_Check.Size = new System.Drawing.Size(111, 26);
            layoutControlItem_Check.Text = "";
            layoutControlItem_Check.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_Check.TextVisible = false;
            // 
            // layoutControlItem_Ok
            // 
            layoutControlItem_Ok.Control = buttonOk;
            layoutControlItem_Ok.Location = new System.Drawing.Point(178, 194);
            layoutControlItem_Ok.Name = "layoutControlItem_Ok";
            layoutControlItem_Ok.Size = new System.Drawing.Size(46, 26);
            layoutControlItem_Ok.Text = "";
            layoutControlItem_Ok.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_Ok.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(111, 194);
            emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(67, 26);
            emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem2.Text = "";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lookUpServerName
            // 
            lookUpServerName.Control = lookUpServer;
            lookUpServerName.Location = new System.Drawing.Point(0, 0);
            lookUpServerName.Name = "lookUpServerName";
            lookUpServerName.Size = new System.Drawing.Size(283, 24);
            lookUpServerName.Text = "Server";
            lookUpServerName.TextAlignMode = TextAlignModeItem.AutoSize;
            lookUpServerName.TextSize = new System.Drawing.Size(26, 13);
            lookUpServerName.TextToControlDistance = 5;
            // 
            // layoutControlItem_checkingCredentials
            // 
            layoutControlItem_checkingCredentials.Control = progressPanel_Checking;
            layoutControlItem_checkingCredentials.Location = new System.Drawing.Point(0, 220);
            layoutControlItem_checkingCredentials.MinSize = new System.Drawing.Size(54, 20);
            layoutControlItem_checkingCredentials.Name = "layoutControlItem_checkingCredentials";
            layoutControlItem_checkingCredentials.Size = new System.Drawing.Size(283, 20);
            layoutControlItem_checkingCredentials.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem_checkingCredentials.Text = "";
            layoutControlItem_checkingCredentials.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem_checkingCredentials.TextVisible = false;
            layoutControlItem_checkingCredentials.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // SetupUserForm
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(293, 230);
            Controls.Add(layoutControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(309, 269);
            Name = "SetupUserForm";
            Padding = new Padding(5);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User";
            Load += setupUserForm_Load;
            Shown += setupUserForm_Shown;
            TextChanged += checkIsEmpty;
            ((ISupportInitialize) DxErrorProvider).EndInit();
            ((ISupportInitialize) textEditPassword.Properties).EndInit();
            ((ISupportInitialize) layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize) lookUpServer.Properties).EndInit();
            ((ISupportInitialize) buttonEdit_Error.Properties).EndInit();
            ((ISupportInitialize) checkEdit_Active.Properties).EndInit();
            ((ISupportInitialize) checkEdit_StrongProtectionEnabled.Properties).EndInit();
            ((ISupportInitialize) checkEdit_WinAuth.Properties).EndInit();
            ((ISupportInitialize) comboBoxEdit_Username.Properties).EndInit();
            ((ISupportInitialize) layoutControlGroup_Root).EndInit();
            ((ISupportInitialize) layoutControlGroup_Main).EndInit();
            ((ISupportInitialize) layoutControlItem_Cancel).EndInit();
            ((ISupportInitialize) layoutControlGroup_User).EndInit();
            ((ISupportInitialize) layoutControlItem_WinAuth).EndInit();
            ((ISupportInitialize) layoutControlItem_Username).EndInit();
            ((ISupportInitialize) layoutControlItem_errorControl).EndInit();
            ((ISupportInitialize) layoutControlItem_Password).EndInit();
            ((ISupportInitialize) layoutControlItem_StrongProtection).EndInit();
            ((ISupportInitialize) layoutControlItem_Active).EndInit();
            ((ISupportInitialize) emptySpaceItem1).EndInit();
            ((ISupportInitialize) layoutControlItem_Check).EndInit();
            ((ISupportInitialize) layoutControlItem_Ok).EndInit();
            ((ISupportInitialize) emptySpaceItem2).EndInit();
            ((ISupportInitialize) lookUpServerName).EndInit();
            ((ISupportInitialize) layoutControlItem_checkingCredentials).EndInit();
            ResumeLayout(false);
        }
    }
}
