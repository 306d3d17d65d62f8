/*
 * Implements a login dialog for one server connection: the constructor receives the stored
 * connection data, a factory that builds an IDataLoader for a RecentConnectionInfo, and optional
 * user/password pairs that fill the user list and prefill the password when a listed user is
 * picked. The Options button runs an authorization check on background tasks while a progress
 * panel replaces the form content, and reports the result through the message line under the login
 * group. Clicking the progress panel sets credentialsValidatedEvent, which makes the check return
 * without a message. OK closes with DialogResult.OK only when IsValid passes, after which the
 * caller reads GetConnectionInfo and GetRememberPassword.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ZennoDor.UI.Controls
{
    /// <summary>
    /// Класс, описывающий окно аутентификации
    /// </summary>
    public partial class LoginForm : LoginFormBase
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        [Obsolete("Для переводов", true)]
        public LoginForm()
        {
            // Obsolete with error set to true makes any call to this constructor fail to compile;
            // it only builds the controls and sets no connection data.
            InitializeControls();
        }

        /// <summary>
        /// Конструктор. 
        /// </summary>
        /// <param name="connectionInfo">Данные подключения</param>
        /// <param name="getDataLoader">Функция создания класса для работы с сервером</param>
        /// <param name="availableUsers">Пользователи для выбора и их пароли</param>
        /// <param name="authError">Были ли ошибки при аутентификации</param>
        public LoginForm( RecentConnectionInfo connectionInfo, Func<RecentConnectionInfo, IDataLoader> getDataLoader, IList<Tuple<string, string>> availableUsers, bool authError = false )
        {
            InitializeControls();

            this.connectionInfo = connectionInfo;
            this.getDataLoader = getDataLoader;
            this.availableUsers = availableUsers;
            this.authError = authError;

            // For Host "srv" and Port 8080 this gives "srv:8080"; a port of 0 or below leaves just
            // "srv".
            var address = $"{connectionInfo.Host}{( connectionInfo.Port > 0 ? ":" + connectionInfo.Port : string.Empty )}";

            // A null availableUsers gives null here, so the user list stays empty.
            var comboBoxUsers = availableUsers?.Select( v => v.Item1 ).ToArray();
            if( comboBoxUsers != null && comboBoxUsers.Length > 0 )
                TextEdit_DisableMask.Properties.Items.AddRange( comboBoxUsers );

            ServerAddress_LabelControl.Text = address;
            // The edit-value handler on the user box reads availableUsers, so the fields are
            // assigned before the controls are filled.
            UpdateControlsFromConnectionInfo( connectionInfo );
        }

        /// <summary>
        /// The setter changes the login box mask, and enables or disables the Windows-auth check
        /// box to match.
        /// </summary>
        public bool AllowWinAuth
        {
            get
            {
                return allowWinAuth;
            }
            set
            {
                allowWinAuth = value;

                // When allowed, the mask is a resource pattern built from two other resource
                // strings; when not, it is the second of those strings on its own.
                TextEdit_DisableMask.Properties.Mask.EditMask = value
                                                                    ? string.Format( ResourceStrings.DecryptString( "", 60564 ), ResourceStrings.DecryptString( "", 62779 ), ResourceStrings.DecryptString( "", 60330 ) )
                                                                    : ResourceStrings.DecryptString( "", 60330 );

                CheckEdit_WinAuth.Enabled = value;
                // Unchecking here keeps a disallowed Windows-auth choice out of GetConnectionInfo.
                if( !value )
                    CheckEdit_WinAuth.Checked = false;
            }
        }

        /// <summary>
        /// Родительский компонент, в котором он расположен
        /// </summary>
        protected Control ParentControl
        {
            get
            {
                return parentControl;
            }

            set
            {
                parentControl = value;
            }
        }

        [Translatable] public string str_InvalidConnection = "Ошибка соединения";
        [Translatable] public string str_InvalidCredentials = "Неверный логин/пароль";
        [Translatable] public string str_CorrectCredentials = "Вход успешно выполнен";
        [Translatable] public string str_CheckingCredentials = "Проверяются данные для входа...";

        /// <summary>
        /// Set to end a pending authorization check early: by a progress panel click, and always by
        /// the continuation once the check finishes.
        /// </summary>
        private readonly ManualResetEventSlim credentialsValidatedEvent = new ManualResetEventSlim();
        private readonly RecentConnectionInfo connectionInfo;
        private readonly Func<RecentConnectionInfo, IDataLoader> getDataLoader;
        private readonly IList<Tuple<string, string>> availableUsers;
        /// <summary>
        /// Holds the continuation task of the last check, so it finishes only after the progress
        /// panel has been hidden again.
        /// </summary>
        private Task checkSchemeRepositoryTask;
        private bool authError;
        private bool allowWinAuth;
        private Control parentControl;
        private IContainer components = null;

        private TextEdit BaseEdit_Password;
        private SimpleButton SimpleButton_Ok;
        private SimpleButton SimpleButton_Cancel;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem Item_ButtonOk;
        private LayoutControlItem Item_ButtonCancel;
        private CheckEdit CheckEdit_SavePassword;
        private SimpleButton SimpleButton_Options;
        private LayoutControlItem Item_ButtonOptions;
        private CheckEdit CheckEdit_WinAuth;
        private EmptySpaceItem item16;
        private EmptySpaceItem Item_SpaceBeforeErrorText;
        private ButtonEdit ButtonEdit_Address;
        private LayoutControlGroup Group_LocalLogin;
        private LayoutControlItem Item_WinAuthSwitch;
        private LayoutControlItem Item_Login;
        private LayoutControlItem Item_ErrorText;
        private LayoutControlItem Item_Password;
        private LayoutControlItem Item_SavePassword;
        private LayoutControlGroup Group_Container;
        private ProgressPanel ProgressPanel_Main;
        private LayoutControlItem ProgressPanel_Main_LayoutControlItem;
        private ComboBoxEdit TextEdit_DisableMask;
        private TextEdit ServerAddress_LabelControl;
        private LayoutControlItem Item_ServerAddress;

        /// <summary>
        /// Runs InitializeComponent first so that the controls exist before handlers are attached;
        /// AllowWinAuth is set last because its setter touches the login mask and the check box.
        /// </summary>
        private void InitializeControls()
        {
            InitializeComponent();

            BaseEdit_Password.EditValueChanged += BaseEdit_TextChanged;
            BaseEdit_Password.Validating += BaseEdit_IsEmpty_Validating;
            TextEdit_DisableMask.EditValueChanged += BaseEdit_TextChanged;
            TextEdit_DisableMask.Validating += BaseEdit_IsEmpty_Validating;
            TextEdit_DisableMask.KeyDown += TextEdit_DisableMask_KeyDown;

            // The address edit serves as a borderless message line, so it takes the parent's
            // background colour.
            ButtonEdit_Address.BackColor = ButtonEdit_Address.Parent.BackColor;
            ButtonEdit_Address.Text = string.Empty;

            BaseEdit_Password.KeyDown += BaseEdit_Password_KeyDown;

            AllowWinAuth = true;
        }

        /// <summary>
        /// The user, password and server edits use buffered EditValueChanged with a 400 ms delay,
        /// so their handlers run once typing pauses rather than on each key.
        /// </summary>
        private void InitializeComponent()
        {
            BaseEdit_Password = new DevExpress.XtraEditors.TextEdit();
            layoutControl = new LayoutControl();
            ProgressPanel_Main = new DevExpress.XtraWaitForm.ProgressPanel();
            ButtonEdit_Address = new DevExpress.XtraEditors.ButtonEdit();
            SimpleButton_Options = new DevExpress.XtraEditors.SimpleButton();
            ServerAddress_LabelControl = new DevExpress.XtraEditors.TextEdit();
            SimpleButton_Ok = new DevExpress.XtraEditors.SimpleButton();
            CheckEdit_SavePassword = new DevExpress.XtraEditors.CheckEdit();
            SimpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            CheckEdit_WinAuth = new DevExpress.XtraEditors.CheckEdit();
            TextEdit_DisableMask = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            Group_Container = new DevExpress.XtraLayout.LayoutControlGroup();
            Item_ButtonCancel = new DevExpress.XtraLayout.LayoutControlItem();
            Group_LocalLogin = new DevExpress.XtraLayout.LayoutControlGroup();
            Item_WinAuthSwitch = new DevExpress.XtraLayout.LayoutControlItem();
            Item_Login = new DevExpress.XtraLayout.LayoutControlItem();
            Item_ErrorText = new DevExpress.XtraLayout.LayoutControlItem();
            Item_Password = new DevExpress.XtraLayout.LayoutControlItem();
            Item_SavePassword = new DevExpress.XtraLayout.LayoutControlItem();
            item16 = new DevExpress.XtraLayout.EmptySpaceItem();
            Item_ButtonOptions = new DevExpress.XtraLayout.LayoutControlItem();
            Item_ButtonOk = new DevExpress.XtraLayout.LayoutControlItem();
            Item_SpaceBeforeErrorText = new DevExpress.XtraLayout.EmptySpaceItem();
            Item_ServerAddress = new DevExpress.XtraLayout.LayoutControlItem();
            ProgressPanel_Main_LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)DxErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BaseEdit_Password.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ButtonEdit_Address.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ServerAddress_LabelControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_SavePassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_WinAuth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TextEdit_DisableMask.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Group_Container).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Group_LocalLogin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_WinAuthSwitch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_Login).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_ErrorText).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_Password).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_SavePassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)item16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonOptions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_SpaceBeforeErrorText).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Item_ServerAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ProgressPanel_Main_LayoutControlItem).BeginInit();
            SuspendLayout();
            // 
            // DxErrorProvider
            // 
            DxErrorProvider.SetIconAlignment( BaseEdit_Password, ErrorIconAlignment.MiddleRight );
            BaseEdit_Password.Location = new System.Drawing.Point(70, 99);
            BaseEdit_Password.Name = "BaseEdit_Password";
            BaseEdit_Password.Properties.AllowNullInput = DefaultBoolean.False;
            BaseEdit_Password.Properties.EditValueChangedDelay = 400;
            BaseEdit_Password.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            BaseEdit_Password.Properties.PasswordChar = '•';
            BaseEdit_Password.Size = new System.Drawing.Size(205, 20);
            BaseEdit_Password.StyleController = layoutControl;
            BaseEdit_Password.TabIndex = 12;
            BaseEdit_Password.EditValueChanged += ( (control, args) => UpdateButtonsAvailable() );
            // 
            // layoutControl1
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.AutoScroll = false;
            layoutControl.Controls.Add(ProgressPanel_Main);
            layoutControl.Controls.Add(ButtonEdit_Address);
            layoutControl.Controls.Add(SimpleButton_Options);
            layoutControl.Controls.Add(ServerAddress_LabelControl);
            layoutControl.Controls.Add(BaseEdit_Password);
            layoutControl.Controls.Add(SimpleButton_Ok);
            layoutControl.Controls.Add(CheckEdit_SavePassword);
            layoutControl.Controls.Add(SimpleButton_Cancel);
            layoutControl.Controls.Add(CheckEdit_WinAuth);
            layoutControl.Controls.Add(TextEdit_DisableMask);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(5, 5);
            layoutControl.Name = "layoutControl1";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(815, 562, 912, 524);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new System.Drawing.Size(283, 220);
            layoutControl.TabIndex = 4;
            layoutControl.Text = ResourceStrings.DecryptString( "", 58325 );
            // 
            // progressPanel1
            // 
            ProgressPanel_Main.Appearance.BackColor = System.Drawing.Color.Transparent;
            ProgressPanel_Main.Appearance.Options.UseBackColor = true;
            ProgressPanel_Main.Caption = "Выполняется подключение...";
            ProgressPanel_Main.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ProgressPanel_Main.Description = " ";
            ProgressPanel_Main.Location = new System.Drawing.Point(2, 204);
            ProgressPanel_Main.Name = "progressPanel1";
            ProgressPanel_Main.Size = new System.Drawing.Size(279, 16);
            ProgressPanel_Main.StyleController = layoutControl;
            ProgressPanel_Main.TabIndex = 101;
            ProgressPanel_Main.Click += new System.EventHandler(ProgressPanel_Main_Click);
            // 
            // buttonEdit_Address
            // 
            ButtonEdit_Address.Location = new System.Drawing.Point(8, 53);
            ButtonEdit_Address.Name = "buttonEdit_Address";
            ButtonEdit_Address.Properties.AllowFocused = false;
            ButtonEdit_Address.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            ButtonEdit_Address.Properties.Appearance.Options.UseBackColor = true;
            ButtonEdit_Address.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ButtonEdit_Address.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            ButtonEdit_Address.Size = new System.Drawing.Size(267, 18);
            ButtonEdit_Address.StyleController = layoutControl;
            ButtonEdit_Address.TabIndex = 10;
            ButtonEdit_Address.TabStop = false;
            ButtonEdit_Address.TextChanged += new System.EventHandler(OnSchemeSourceTextChanged);
            // 
            // simpleButton_Options
            // 
            SimpleButton_Options.AutoWidthInLayoutControl = true;
            SimpleButton_Options.Location = new System.Drawing.Point(2, 178);
            SimpleButton_Options.Name = "simpleButton_Options";
            SimpleButton_Options.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            SimpleButton_Options.Size = new System.Drawing.Size(105, 22);
            SimpleButton_Options.StyleController = layoutControl;
            SimpleButton_Options.TabIndex = 40;
            SimpleButton_Options.Text = "Параметры";
            SimpleButton_Options.Click += new System.EventHandler(SimpleButton_Options_Click);
            // 
            // textEdit_Name
            // 
            ServerAddress_LabelControl.Location = new System.Drawing.Point(43, 2);
            ServerAddress_LabelControl.Name = "textEdit_Name";
            ServerAddress_LabelControl.Properties.AllowNullInput = DefaultBoolean.False;
            ServerAddress_LabelControl.Properties.EditValueChangedDelay = 400;
            ServerAddress_LabelControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            ServerAddress_LabelControl.Properties.ReadOnly = true;
            ServerAddress_LabelControl.Size = new System.Drawing.Size(238, 20);
            ServerAddress_LabelControl.StyleController = layoutControl;
            ServerAddress_LabelControl.TabIndex = 12;
            ServerAddress_LabelControl.EditValueChanged += ( (ControlPanel, ControlPanelContentValue) => UpdateButtonsAvailable() );
            // 
            // simpleButton_Ok
            // 
            SimpleButton_Ok.AutoWidthInLayoutControl = true;
            SimpleButton_Ok.Location = new System.Drawing.Point(189, 178);
            SimpleButton_Ok.Name = "simpleButton_Ok";
            SimpleButton_Ok.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            SimpleButton_Ok.Size = new System.Drawing.Size(35, 22);
            SimpleButton_Ok.StyleController = layoutControl;
            SimpleButton_Ok.TabIndex = 49;
            SimpleButton_Ok.Text = "OK";
            SimpleButton_Ok.Click += new System.EventHandler(SimpleButton_Ok_Click);
            // 
            // checkEdit_SavePassword
            // 
            CheckEdit_SavePassword.Location = new System.Drawing.Point(8, 123);
            CheckEdit_SavePassword.Name = ResourceStrings.DecryptString( "", 63705 );
            CheckEdit_SavePassword.Properties.Caption = ResourceStrings.DecryptString( "", 60857 );
            CheckEdit_SavePassword.Size = new System.Drawing.Size(267, 20);
            CheckEdit_SavePassword.StyleController = layoutControl;
            CheckEdit_SavePassword.TabIndex = 13;
            // 
            // simpleButton_Cancel
            // 
            SimpleButton_Cancel.AutoWidthInLayoutControl = true;
            SimpleButton_Cancel.DialogResult = DialogResult.Cancel;
            SimpleButton_Cancel.Location = new System.Drawing.Point(228, 178);
            SimpleButton_Cancel.Name = "simpleButton_Cancel";
            SimpleButton_Cancel.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            SimpleButton_Cancel.Size = new System.Drawing.Size(53, 22);
            SimpleButton_Cancel.StyleController = layoutControl;
            SimpleButton_Cancel.TabIndex = 50;
            SimpleButton_Cancel.Text = "Отмена";
            // 
            // checkEdit_WinAuth
            // 
            CheckEdit_WinAuth.Location = new System.Drawing.Point(8, 147);
            CheckEdit_WinAuth.Name = ResourceStrings.DecryptString( "", 58750 );
            CheckEdit_WinAuth.Properties.Caption = ResourceStrings.DecryptString( "", 60648 );
            CheckEdit_WinAuth.Size = new System.Drawing.Size(267, 20);
            CheckEdit_WinAuth.StyleController = layoutControl;
            CheckEdit_WinAuth.TabIndex = 14;
            CheckEdit_WinAuth.CheckedChanged += new System.EventHandler(CheckEdit_WinAuth_CheckedChanged);
            // 
            // textEdit_Password
            // 
            DxErrorProvider.SetIconAlignment( TextEdit_DisableMask, ErrorIconAlignment.MiddleRight );
            TextEdit_DisableMask.Location = new System.Drawing.Point(70, 75);
            TextEdit_DisableMask.Name = "textEdit_Password";
            TextEdit_DisableMask.Properties.AllowNullInput = DefaultBoolean.False;
            TextEdit_DisableMask.Properties.Buttons.AddRange( new EditorButton[] { new EditorButton( ButtonPredefines.Combo ) } );
            TextEdit_DisableMask.Properties.EditValueChangedDelay = 400;
            TextEdit_DisableMask.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            TextEdit_DisableMask.Size = new System.Drawing.Size(205, 20);
            TextEdit_DisableMask.StyleController = layoutControl;
            TextEdit_DisableMask.TabIndex = 11;
            TextEdit_DisableMask.EditValueChanged += ( (control, arg) =>
                                                                {
                                                                    if( TextEdit_DisableMask.Properties.AutoComplete && TextEdit_DisableMask.Properties.Items.Contains( TextEdit_DisableMask.EditValue )
                                                                        && availableUsers?.FirstOrDefault( v => v.Item1.Equals( TextEdit_DisableMask.EditValue ) ) is Tuple<string, string> userTuple )
                                                                    {
                                                                        BaseEdit_Password.EditValue = userTuple.Item2;
                                                                        CheckEdit_SavePassword.Checked = !string.IsNullOrEmpty( userTuple.Item2 );
                                                                    }

                                                                    UpdateButtonsAvailable();
                                                                } );
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] { Group_Container, ProgressPanel_Main_LayoutControlItem } );
            layoutControlGroup.Name = "layoutControlGroup1";
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup.Size = new System.Drawing.Size(283, 222);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            Group_Container.GroupBordersVisible = false;
            Group_Container.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] { Item_ButtonCancel, Group_LocalLogin, item16, Item_ButtonOptions, Item_ButtonOk, Item_SpaceBeforeErrorText, Item_ServerAddress } );
            Group_Container.Location = new System.Drawing.Point(0, 0);
            Group_Container.Name = "layoutControlGroup2";
            Group_Container.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Group_Container.Size = new System.Drawing.Size(283, 202);
            Group_Container.Text = "layoutControlGroup2";
            Group_Container.TextVisible = false;
            // 
            // item_ButtonCancel
            // 
            Item_ButtonCancel.Control = SimpleButton_Cancel;
            Item_ButtonCancel.Location = new System.Drawing.Point(226, 176);
            Item_ButtonCancel.Name = ResourceStrings.DecryptString( "", 62315 );
            Item_ButtonCancel.Size = new System.Drawing.Size(57, 26);
            Item_ButtonCancel.Text = ResourceStrings.DecryptString( "", 58325 );
            Item_ButtonCancel.TextSize = new System.Drawing.Size(0, 0);
            Item_ButtonCancel.TextVisible = false;
            // 
            // Group_LocalLogin
            // 
            Group_LocalLogin.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] { Item_WinAuthSwitch, Item_Login, Item_ErrorText, Item_Password, Item_SavePassword } );
            Group_LocalLogin.Location = new System.Drawing.Point(0, 24);
            Group_LocalLogin.Name = "layout_Login";
            Group_LocalLogin.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            Group_LocalLogin.Size = new System.Drawing.Size(283, 151);
            Group_LocalLogin.Text = "layout_Login";
            // 
            // layoutControlItem3
            // 
            Item_WinAuthSwitch.Control = CheckEdit_WinAuth;
            Item_WinAuthSwitch.Location = new System.Drawing.Point(0, 94);
            Item_WinAuthSwitch.Name = "layoutControlItem3";
            Item_WinAuthSwitch.Size = new System.Drawing.Size(271, 24);
            Item_WinAuthSwitch.Text = "layoutControlItem3";
            Item_WinAuthSwitch.TextSize = new System.Drawing.Size(0, 0);
            Item_WinAuthSwitch.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            Item_Login.Control = TextEdit_DisableMask;
            Item_Login.Location = new System.Drawing.Point(0, 22);
            Item_Login.Name = "layoutControlItem4";
            Item_Login.Size = new System.Drawing.Size(271, 24);
            Item_Login.Text = "Пользователь:";
            Item_Login.TextSize = new System.Drawing.Size(50, 13);
            // 
            // item_ErrorText
            // 
            Item_ErrorText.Control = ButtonEdit_Address;
            Item_ErrorText.Location = new System.Drawing.Point(0, 0);
            Item_ErrorText.Name = ResourceStrings.DecryptString( "", 61769 );
            Item_ErrorText.Size = new System.Drawing.Size(271, 22);
            Item_ErrorText.Text = ResourceStrings.DecryptString( "", 58325 );
            Item_ErrorText.TextSize = new System.Drawing.Size(0, 0);
            Item_ErrorText.TextVisible = false;
            // 
            // item13
            // 
            Item_Password.Control = BaseEdit_Password;
            Item_Password.Location = new System.Drawing.Point(0, 46);
            Item_Password.Name = "item13";
            Item_Password.Size = new System.Drawing.Size(271, 24);
            Item_Password.Text = "Пароль:";
            Item_Password.TextSize = new System.Drawing.Size(50, 13);
            // 
            // layoutControlItem7
            // 
            Item_SavePassword.Control = CheckEdit_SavePassword;
            Item_SavePassword.Location = new System.Drawing.Point(0, 70);
            Item_SavePassword.Name = "layoutControlItem7";
            Item_SavePassword.Size = new System.Drawing.Size(271, 24);
            Item_SavePassword.Text = "layoutControlItem7";
            Item_SavePassword.TextSize = new System.Drawing.Size(0, 0);
            Item_SavePassword.TextVisible = false;
            // 
            // item16
            // 
            item16.AllowHotTrack = false;
            item16.Location = new System.Drawing.Point(0, 175);
            item16.MinSize = new System.Drawing.Size(1, 1);
            item16.Name = "item16";
            item16.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            item16.Size = new System.Drawing.Size(283, 1);
            item16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            item16.Text = "item16";
            item16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            Item_ButtonOptions.Control = SimpleButton_Options;
            Item_ButtonOptions.Location = new System.Drawing.Point(0, 176);
            Item_ButtonOptions.Name = "layoutControlItem6";
            Item_ButtonOptions.Size = new System.Drawing.Size(109, 26);
            Item_ButtonOptions.Text = "layoutControlItem6";
            Item_ButtonOptions.TextSize = new System.Drawing.Size(0, 0);
            Item_ButtonOptions.TextVisible = false;
            // 
            // item_ButtonOk
            // 
            Item_ButtonOk.Control = SimpleButton_Ok;
            Item_ButtonOk.Location = new System.Drawing.Point(187, 176);
            Item_ButtonOk.Name = ResourceStrings.DecryptString( "", 61475 );
            Item_ButtonOk.Size = new System.Drawing.Size(39, 26);
            Item_ButtonOk.Text = ResourceStrings.DecryptString( "", 58325 );
            Item_ButtonOk.TextSize = new System.Drawing.Size(0, 0);
            Item_ButtonOk.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            Item_SpaceBeforeErrorText.AllowHotTrack = false;
            Item_SpaceBeforeErrorText.Location = new System.Drawing.Point(109, 176);
            Item_SpaceBeforeErrorText.MinSize = new System.Drawing.Size(1, 1);
            Item_SpaceBeforeErrorText.Name = "layoutControlItem12";
            Item_SpaceBeforeErrorText.Size = new System.Drawing.Size(78, 26);
            Item_SpaceBeforeErrorText.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Item_SpaceBeforeErrorText.Text = "layoutControlItem12";
            Item_SpaceBeforeErrorText.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item_ServerAddress
            // 
            Item_ServerAddress.Control = ServerAddress_LabelControl;
            Item_ServerAddress.Location = new System.Drawing.Point(0, 0);
            Item_ServerAddress.Name = ResourceStrings.DecryptString( "", 62038 );
            Item_ServerAddress.Size = new System.Drawing.Size(283, 24);
            Item_ServerAddress.Text = "Сервер/сайт*:";
            Item_ServerAddress.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            Item_ServerAddress.TextSize = new System.Drawing.Size(36, 13);
            Item_ServerAddress.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            ProgressPanel_Main_LayoutControlItem.Control = ProgressPanel_Main;
            ProgressPanel_Main_LayoutControlItem.Location = new System.Drawing.Point(0, 202);
            ProgressPanel_Main_LayoutControlItem.MinSize = new System.Drawing.Size(54, 20);
            ProgressPanel_Main_LayoutControlItem.Name = "layoutControlItem17";
            ProgressPanel_Main_LayoutControlItem.Size = new System.Drawing.Size(283, 20);
            ProgressPanel_Main_LayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ProgressPanel_Main_LayoutControlItem.Text = "layoutControlItem17";
            ProgressPanel_Main_LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            ProgressPanel_Main_LayoutControlItem.TextVisible = false;
            ProgressPanel_Main_LayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // login
            // 
            AcceptButton = SimpleButton_Ok;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            CancelButton = SimpleButton_Cancel;
            ClientSize = new System.Drawing.Size(293, 230);
            Controls.Add(layoutControl);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(309, 269);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(295, 262);
            Name = "login";
            Padding = new System.Windows.Forms.Padding(5);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Вход в систему";
            Load += new System.EventHandler(Login_Load);
            Shown += new System.EventHandler(Login_Shown);
            TextChanged += new System.EventHandler(OnSchemeSourceTextChanged);
            ((System.ComponentModel.ISupportInitialize)DxErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)BaseEdit_Password.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ButtonEdit_Address.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ServerAddress_LabelControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_SavePassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_WinAuth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)TextEdit_DisableMask.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)Group_Container).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)Group_LocalLogin).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_WinAuthSwitch).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_Login).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_ErrorText).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_Password).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_SavePassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)item16).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonOptions).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_ButtonOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_SpaceBeforeErrorText).EndInit();
            ((System.ComponentModel.ISupportInitialize)Item_ServerAddress).EndInit();
            ((System.ComponentModel.ISupportInitialize)ProgressPanel_Main_LayoutControlItem).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Called from the background check, so it re-enters itself on the UI thread through
        /// Invoke.
        /// </summary>
        private void ShowMessage( string message, ErrorType errorType )
        {
            if( InvokeRequired )
            {
                Invoke( new Action( () => ShowMessage( message, errorType ) ) );

                return;
            }

            // The text is set before the blank test, so a blank message still clears the line and
            // sets no error icon.
            ButtonEdit_Address.Text = message;

            if( string.IsNullOrWhiteSpace( message ) )
            {
                return;
            }

            DxErrorProvider.SetError( ButtonEdit_Address, message, errorType );
        }

        /// <summary>
        /// The background check sees the event set after WaitAny and returns without showing a
        /// result.
        /// </summary>
        private void AuthenticateSchemeSource()
        {
            credentialsValidatedEvent.Set();
        }

        /// <summary>
        /// Swaps the login content for the progress panel; Invoke lets it be called from any
        /// thread.
        /// </summary>
        private void SchemeSourceConnectionStart()
        {
            if( InvokeRequired )
            {
                Invoke(SchemeSourceConnectionStart);

                return;
            }

            Group_Container.Visibility = LayoutVisibility.Never;
            ProgressPanel_Main_LayoutControlItem.Visibility = LayoutVisibility.Always;
        }

        /// <summary>
        /// Restores the login content; it is called from the continuation on a pool thread, hence
        /// the Invoke.
        /// </summary>
        private void SchemeSourceConnectionStop()
        {
            if( InvokeRequired )
            {
                Invoke(SchemeSourceConnectionStop);

                return;
            }

            Group_Container.Visibility = LayoutVisibility.Always;
            ProgressPanel_Main_LayoutControlItem.Visibility = LayoutVisibility.Never;
        }

        /// <summary>
        /// Returns null when the form is invalid; host, port and IsWeb come from the constructor
        /// data, and login, password and Windows auth come from the controls.
        /// </summary>
        public RecentConnectionInfo GetConnectionInfo()
        {
            if( !IsValid() )
                return null;

            return new RecentConnectionInfo
            {
                Created = DateTime.Now,
                Host = connectionInfo.Host,
                Port = connectionInfo.Port,
                IsWeb = connectionInfo.IsWeb,
                Login = TextEdit_DisableMask.Text,
                Password = BaseEdit_Password.Text,
                WinAuth = CheckEdit_WinAuth.Checked
            };
        }

        public bool GetRememberPassword()
        {
            return CheckEdit_SavePassword.Checked;
        }

        /// <summary>
        /// With Windows auth stored, only the check box is set and login, password and
        /// save-password are left untouched.
        /// </summary>
        private void UpdateControlsFromConnectionInfo( RecentConnectionInfo connectionInfo )
        {
            if( connectionInfo.WinAuth )
            {
                CheckEdit_WinAuth.Checked = true;
                return;
            }

            TextEdit_DisableMask.Text = connectionInfo.Login;
            BaseEdit_Password.Text = connectionInfo.Password ?? string.Empty;

            // Save-password starts checked only when a non-empty password was stored.
            CheckEdit_SavePassword.Checked = !string.IsNullOrEmpty( connectionInfo.Password );
        }

        protected override void ClearManualErrors()
        {
            ButtonEdit_Address.Text = string.Empty;
            DxErrorProvider.ClearErrors();
        }

        /// <summary>
        /// Fails whenever Group_LocalLogin is disabled, whatever the base check says.
        /// </summary>
        protected override bool IsValid()
        {
            return Group_LocalLogin.Enabled && base.IsValid();
        }

        protected override void LoadErrors( ReplacingItemError error )
        {
        }

        /// <summary>
        /// Options and OK always share the same enabled state.
        /// </summary>
        protected override void UpdateButtonsAvailable()
        {
            SimpleButton_Options.Enabled = SimpleButton_Ok.Enabled = IsValid();
        }

        /// <summary>
        /// Focus goes to the Windows-auth box if checked; to the login box if the login is blank or
        /// a password is already filled; otherwise, with a login but no password, to the password
        /// box.
        /// </summary>
        private void Login_Shown( object sender, EventArgs e )
        {
            if( CheckEdit_WinAuth.Checked )
            {
                CheckEdit_WinAuth.Focus();
                return;
            }

            if( string.IsNullOrWhiteSpace( TextEdit_DisableMask.EditValue as string ) || !string.IsNullOrEmpty( BaseEdit_Password.EditValue as string ) )
            {
                TextEdit_DisableMask.Focus();
                return;
            }

            BaseEdit_Password.Focus();
        }

        /// <summary>
        /// Shows the layout item hosting the sender only while its text is non-blank; senders with
        /// no layout item are ignored.
        /// </summary>
        private void OnSchemeSourceTextChanged( object sender, System.EventArgs e )
        {
            var control = sender as Control;
            if( control == null )
                return;

            var layoutItem = layoutControl.GetItemByControl( control );
            if( layoutItem == null )
                return;

            layoutItem.Visibility = string.IsNullOrWhiteSpace( control.Text ) ? LayoutVisibility.Never : LayoutVisibility.Always;
        }

        private void ProgressPanel_Main_Click( object sender, EventArgs e )
        {
            AuthenticateSchemeSource();
        }

        private void SimpleButton_Options_Click( object sender, EventArgs e )
        {
            // A check still in any state other than RanToCompletion blocks a new one.
            if( checkSchemeRepositoryTask != null && checkSchemeRepositoryTask.Status != TaskStatus.RanToCompletion )
                return;

            var conInfo = GetConnectionInfo();
            if( conInfo == null )
                return;

            SchemeSourceConnectionStart();

            // The loader is built on the UI thread; the event is reset so that a Set left from the
            // previous check does not end this one at once.
            var dataLoader = getDataLoader(conInfo);
            credentialsValidatedEvent.Reset();

            checkSchemeRepositoryTask = Task.Factory.StartNew( () =>
            {
                var authorizationTask = Task.Factory.StartNew( () => dataLoader.Authorization() );

                var waitCredentialsTask = Task.Factory.StartNew( () =>
                {
                    credentialsValidatedEvent.Wait();
                } );

                // Returns when authorization finishes or the event is set, whichever comes first.
                Task.WaitAny( authorizationTask, waitCredentialsTask );

                if( credentialsValidatedEvent.IsSet )
                    return;

                // A faulted authorization shows only the first inner exception's message and no
                // message-line text.
                if( authorizationTask.Status == TaskStatus.Faulted )
                {
                    var innerEx = authorizationTask
                        .Exception?
                        .InnerExceptions
                        .FirstOrDefault();

                    if( innerEx != null )
                        XtraMessageBox.Show( innerEx.Message );

                    return;
                }

                // Success gives an information message, InvalidCredentials a critical one, and any
                // other code the connection-error warning.
                var checkResult = authorizationTask.Result;

                if( checkResult == ServerErrorCode.Success )
                {
                    ShowMessage( str_CorrectCredentials, ErrorType.Information );
                    return;
                }

                if( checkResult == ServerErrorCode.InvalidCredentials )
                {
                    ShowMessage( str_InvalidCredentials, ErrorType.Critical );
                    return;
                }

                ShowMessage( str_InvalidConnection, ErrorType.Warning );

            } ).ContinueWith( checkRepositoryTask =>
            {
                // Setting the event also releases the waiting task when authorization finished
                // first, so it does not block forever.
                credentialsValidatedEvent.Set();

                SchemeSourceConnectionStop();
            } );
        }

        private void SimpleButton_Ok_Click( object sender, EventArgs e )
        {
            var valid = IsValid();
            if( !valid )
            {
                return;
            }

            // The caller gets OK only after IsValid passed here.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BaseEdit_Password_KeyDown( object sender, KeyEventArgs e )
        {
        }

        /// <summary>
        /// With Windows auth checked no field check is made; otherwise validation is cancelled if
        /// the login or password edit fails its own validation.
        /// </summary>
        private void OnCredentialsValidating( object sender, CancelEventArgs e )
        {
            if( CheckEdit_WinAuth.Checked )
                return;

            if( !TextEdit_DisableMask.DoValidate() || !BaseEdit_Password.DoValidate() )
                e.Cancel = true;
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }
    }
}
