/*
 * Provides a WinForms login panel that builds a server address and credentials from its editors,
 * authenticates through an IDataLoader on a background task, and reports the outcome through
 * events raised on the UI thread. A JSON-free recent-connections store is loaded into
 * recentConnections; choosing a host fills the login list, and choosing a login fills the password
 * and the remember check from that list. Editor TextChanged handlers chain into one another (host
 * clears login, login clears password), and every edit revalidates the children to enable the
 * connect button. When CanDisconnect is set, a successful login swaps the connect button for a
 * disconnect button until the user disconnects.
 */
using ServerProtocol.Structure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Extenders;
using DryIoc;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ZennoDor.Classes;
using GarraTix;
using DevExpress.Utils.Controls;

namespace ZennoDor.UI.Controls
{
    /// <summary>
    /// Панель, включающая в себя все необходимые поля для аутентификации. 
    /// Выдает событие для отслеживания успешности аутентификации в родительских формах.
    /// 
    /// Если необходимо помимо аутентификации предоставить возможность разорвать соединение
    /// с сервером - используется свойство CanDisconnect и событие Disconnected.
    /// </summary>
    public partial class AuthControl : UserControl, IXtraResizableControl
    {
        /// <summary>
        /// Designer path: returns before resolving the loader creator when in design mode, and does
        /// not attach the empty-field validators or the TextChanged revalidation that the other
        /// constructor adds.
        /// </summary>
        public AuthControl()
        {
            InitializeComponent();

            if (this.DesignMode)
                return;    

            this.dataLoaderCreator = GlobalSettings.Container.Resolve<IDataLoaderCreator>();
        }
      
        /// <summary>
        /// Runtime path: the creator is required (null throws), and the validators and revalidation
        /// handlers are attached after InitializeComponent, so on each editor they run after the
        /// designer-wired TextChanged handlers.
        /// </summary>
        public AuthControl(IDataLoaderCreator dataLoaderCreator)
        {
            InitializeComponent();

            if (dataLoaderCreator == null) 
                throw new ArgumentNullException("");

            this.dataLoaderCreator = dataLoaderCreator;

            this.ConnectionTextBox.Validating += BaseEdit_IsEmpty_Validating;
            this.UsernameTextBox.Validating += BaseEdit_IsEmpty_Validating;
            this.PasswordTextBox.Validating += BaseEdit_IsEmpty_Validating;
            this.ConnectionTextBox.TextChanged += Editor_TextChanged;
            this.UsernameTextBox.TextChanged += Editor_TextChanged;
            this.PasswordTextBox.TextChanged += Editor_TextChanged;
            this.ConnectionTextBox.Properties.Mask.BeepOnError = true;
            this.ConnectionTextBox.Properties.Mask.EditMask = HostMask;
            this.ConnectionTextBox.Properties.Mask.MaskType = MaskType.RegEx;
            this.UsernameTextBox.Properties.Mask.EditMask = string.Format("", "", "");
        }

        /// <summary>
        /// Factory for the IDataLoader that Connect authenticates with; set once in a constructor.
        /// </summary>
        private readonly IDataLoaderCreator dataLoaderCreator;

        /// <summary>
        /// Set by LoadRecentConnections; SaveRecentValues and the remember-password handler write
        /// through it, so a load must happen before either runs.
        /// </summary>
        private RecentStorage recentStorage;

        
        /// <summary>
        /// Recent entries, most recent first after SaveRecent; the lookups in UpdateLogins and
        /// UpdatePassword match on Host and Login against this list only, not the store.
        /// </summary>
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();

        /// <summary>
        /// Used for every address built by CreateServerAddress; the host editor supplies only the
        /// host.
        /// </summary>
        public const int DefaultPort = 2231;

        private static readonly string HostMask = "";
        
        /// <summary>
        /// Public Translatable fields hold the user-visible texts so they can be replaced per
        /// language; str_AuthError and str_NoConnect replace the raw error code names in Connect.
        /// </summary>
        [Translatable]
        public string str_PlaceholderServerAddress = "0-2887400000 - Тест локалхост, 0-245 - ИОС";

        [Translatable]
        public string str_PlaceholderLogin = "Placeholder Login_";
        [Translatable]
        public string str_PlaceholderPassword = "Placeholder Password_";
        [Translatable]
        public string str_CantBeEmpty = "Cant be empty_";
        [Translatable]
        public string str_AuthError = "Ошибка аутентификации. Неверный логин или пароль";
        [Translatable]
        public string str_NoConnect = "Нет подключения к указанному серверу";
        /// <summary>
        /// Default true matches the DefaultValue attribute on ClearPasswordAfterAuth.
        /// </summary>
        private bool clearPasswordAfterAuth = true;

        #region AuthenticationStarted event

        /// <summary>
        /// Raised on the UI thread at the start of Connect, before any setup that can fail.
        /// </summary>
        public event EventHandler AuthenticationStarted;

        #endregion

        #region Error event

        /// <summary>
        /// Carries a message: a localized text for Auth and NoConnect codes, the enum name for
        /// other codes, or an exception message.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;

        #endregion

        #region Authenticated event

        public event EventHandler<AuthenticatedEventArgs> Authenticated;

        #endregion

        #region Disconnected event

        /// <summary>
        /// Raised only from the disconnect button; the control itself just restores its connect
        /// state afterwards.
        /// </summary>
        public event EventHandler Disconnected;

        #endregion

        

        /// <summary>
        /// Получить информацию о введенном подключении
        /// </summary>
        public RecentConnectionInfo GetConnectionInfo()
        {
            // A fresh snapshot of the editors with the time in UTC and Port fixed at 0; unlike
            // CreateRecentInfo it records the WinAuth flag.
            var result = new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = ConnectionTextBox.Text,
                Login = UsernameTextBox.Text,
                Password = PasswordTextBox.Text,
                WinAuth = winAuthCheckEdit.Checked,
                Port = 0,
            };

            // Without the remember check the password is dropped from the snapshot, so callers
            // never get a password the user chose not to keep.
            if (rememberPasswordCheckEdit.Checked == false)
            {
                result.Password = null;
            }

            return result; 
        }

        #region Properties

        /// <summary>
        /// Forwards the font to the layout's control appearance so child editors follow it, then
        /// raises Changed so a hosting layout can re-measure.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Guards calls that arrive before InitializeComponent has created layoutControl.
                if (this.layoutControl != null)
                {
                    this.layoutControl.Appearance.Control.Font = this.Font;
                }
                OnChanged();
            }
        }

        [DefaultValue(true), Description("Указывает, необходимо ли очищать поле пароль после успешной аутентификации, "+
            "если галка \"Запоминать пароль\" не установлена.")]
        public bool ClearPasswordAfterAuth
        {
            get
            {
                return this.clearPasswordAfterAuth;
            }
            set
            {
                this.clearPasswordAfterAuth = value;
            }
        }

        /// <summary>
        /// When true, a successful login calls SetConnectEnabled(false), showing the disconnect
        /// button instead of connect.
        /// </summary>
        [Description("Указывает, что контрол предназначен для постоянного показа на форме и предоставляет функцию \"отключение\""), DefaultValue(false)]
        public bool CanDisconnect
        {
            get
            {
                return this.canDisconnect;
            }
            set
            {
                this.canDisconnect = value;
            }
        }

        private bool canDisconnect;

        #region IXtraResizableControl Members

        /// <summary>
        /// Size limits come from the layout root, so a hosting LayoutControl sizes this control by
        /// its content.
        /// </summary>
        public Size MinSize
        {
            get
            {
                return this.layoutControl.Root.MinSize;
            }
        }

        public Size MaxSize
        {
            get
            {
                return this.layoutControl.Root.MaxSize;
            }
        }

        public bool IsCaptionVisible
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Changed;

        protected virtual void OnChanged()
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null handler.
            EventHandler changed = this.Changed;
            if (changed == null)
            {
                return;
            }
            changed(this, EventArgs.Empty);
        }

        #endregion

        #endregion

        #region Constructor

        

        /// <summary>
        /// Заполнение коллекции недавних подключений и списка адресов сервера
        /// </summary>
        private void FillRecentHosts()
        {
            //Установка коллекции рекомендаций для адреса сервера
            this.recentConnections.Clear();
            // Both the list and the combo items are cleared before reloading, so repeated calls do
            // not accumulate entries.
            ConnectionTextBox.Properties.Items.Clear();
            // The list is filled before SelectedIndex is set below, because selecting a host fires
            // ConnectionTextBox_TextChanged, whose UpdateLogins reads this list.
            this.recentConnections.AddRange(this.LoadRecentConnections());

            //Добавление
            object[] noDupItems = (from x in this.recentConnections select x.Host).Distinct().Cast<Object>().ToArray();
            // Hosts are de-duplicated in list order: entries for A, B, A give the items A, B, and
            // A is selected.
            if (noDupItems.Any())
            {
                ConnectionTextBox.Properties.Items.AddRange(noDupItems);
                ConnectionTextBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Установка состояния элементов в разрешенном/запрещенном состоянии с помощью запроса InvokeRequired
        /// </summary>
        /// <param name="value"></param>
        private void SetConnectEnabled(bool value)
        {
            // Called from the authentication task as well as from the UI thread; Invoke runs the
            // same body synchronously on the UI thread.
            if (!this.InvokeRequired)
            {
                try
                {
                    // BeginUpdate batches the visibility and enable changes into one relayout;
                    // finally keeps EndUpdate paired even if a setter throws.
                    this.layoutControl.BeginUpdate();
                    this.connectButtonItem.Visibility = (value ? LayoutVisibility.Always : LayoutVisibility.Never);//Показать/скрыть кнопку "Подключиться"
                    this.connectButton.Enabled = value; //Разрешить/запретить кнопку "Подключиться"
                    this.disconnectButtonItem.Visibility = (value ? LayoutVisibility.Never : LayoutVisibility.Always);//Показать/скрыть кнопку "Отключиться"
                    this.disconnectButton.Enabled = !value; //Разрешить/запретить кнопку "Отключиться"  
                    this.optionsGroup.Enabled = value; //Разрешить/запретить параметры подключения  
                    this.credentialsGroup.Enabled = value; //Разрешить/запретить поля данных подключения  
                }
                finally
                {
                    this.layoutControl.EndUpdate();
                }
            }
            else
            {
                this.Invoke(new Action(() => this.SetConnectEnabled(value)));
            }
        }

        /// <summary>
        /// Обработчик события нажатия на кнопку "Отключиться"
        /// </summary>
        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            // Subscribers hear of the disconnect before the panel re-enables its inputs.
            OnDisconnected();
            this.SetConnectEnabled(true);
        }

        private void ConnectButton_Click(object sender, EventArgs e)
        {
            this.Connect();
        }
        
        private void Connect()
        {
            ServerProtocol.Structure.Version5.ServerV5 serverV5;
            
            IUserCredentials credentials;

            // Raised first, so listeners are notified even when building the address or loader
            // throws below.
            OnAuthenticationStarted();
            try
            {
                //Сборка адреса из контролов формы
                NetServerAddress address = this.CreateServerAddress();

                #region Создание идентификационных данных

                credentials = this.CreateCredentials();

                #endregion
                #region Объект сервера

                serverV5 = new ServerV5();
                serverV5.Address = address;

                #endregion
                #region Создание подключения к серверу

                // The loader is created synchronously; only Authorization runs on the background
                // task.
                IDataLoader dataLoader = this.dataLoaderCreator.Create(serverV5, credentials, 30000, -1);

                #endregion
                #region Установка прокси

                new ZennoDor.UI.Classes.ShellProvider().ProxyProvider.AttachProxyTo(dataLoader, GarraTix.ProxyTarget.Modules);

                #endregion

                // Every exception inside the task is caught and reported through OnError, so the
                // outer catch only sees failures from the synchronous setup above.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Invoke is synchronous, so the layout is disabled before Authorization
                        // starts and re-enabled in finally whatever the outcome.
                        this.LockForm();
                        ServerProtocol.ServerErrorCode error = dataLoader.Authorization();
                        if (error == ServerProtocol.ServerErrorCode.Success)
                        {
                            // Recent data is saved only on success, before subscribers receive the
                            // loader.
                            this.SaveRecent();
                            if (this.CanDisconnect) this.SetConnectEnabled(false);
                            this.OnAuthenticated(dataLoader);
                        }
                        else
                        {
                            // Codes other than Auth and NoConnect are reported by their enum name.
                            string errorString = error.ToString();
                            if (error == ServerProtocol.ServerErrorCode.Auth)
                            {
                                errorString = this.str_AuthError;
                            }
                            else if (error == ServerProtocol.ServerErrorCode.NoConnect)
                            {
                                errorString = this.str_NoConnect;
                            }
                            OnError(errorString);
                        }
                    }
                    catch (Exception ex)
                    {
                        OnError(ex.Message);
                    }
                    finally
                    {
                        this.UnlockForm();
                    }
                });
            }
            catch (Exception ex)
            {
                OnError(ex.Message);
            }
        }

        /// <summary>
        /// Сборка идентификационных данных
        /// </summary>
        /// <returns></returns>
        private IUserCredentials CreateCredentials()
        {
            // The Windows-authentication flag is passed together with the typed login and
            // password; UpdateWinAuthState empties those fields when the flag is set.
            return UserCredentialsBase.CreateUserCredentials(winAuthCheckEdit.Checked, UsernameTextBox.Text, PasswordTextBox.Text, false);
        }

        /// <summary>
        /// Сборка адреса сервера
        /// </summary>
        /// <returns></returns>
        private NetServerAddress CreateServerAddress()
        {
            // The host text is used as typed or selected; the port is always DefaultPort (2231).
            return new NetServerAddress(ConnectionTextBox.Text, DefaultPort);
        }

        /// <summary>
        /// Установка признака блокировки формы аутентификации путем запроса InvokeRequired
        /// </summary>
        private void LockForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.LockForm));
                return;
            }

            // Disabling the layout control disables every editor and button it hosts in one step.
            this.layoutControl.Enabled = false;
        }

        /// <summary>
        /// Сброс признака блокировки формы аутентификации путем запроса InvokeRequired
        /// </summary>
        private void UnlockForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.UnlockForm));
                return;
            }

            this.layoutControl.Enabled = true;
        }

        /// <summary>
        /// Разрешить/запретить кнопку подключения
        /// </summary>
        protected void UpdateConnectEnabled()
        {
            // Connect is enabled only when every child editor passes validation.
            this.connectButton.Enabled = this.CheckValid();
        }

        protected virtual bool CheckValid()
        {
            // Errors are cleared first so that fields that became valid lose their icons;
            // ValidateChildren then reruns each Validating handler and returns false if any
            // cancels.
            errorProvider.ClearErrors();
            return this.ValidateChildren();
        }

        /// <summary>
        /// Обработчик изменения галки "Использовать текущий аккаунт"
        /// </summary>
        private void WinAuthCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // State is updated before revalidating, so fields emptied and disabled here are judged
            // in their new state.
            this.UpdateWinAuthState();
            this.UpdateConnectEnabled();
        }

        /// <summary>
        /// Включение/выключение полей ввода в зависимости от галки "Использовать текущий аккаунт"
        /// </summary>
        private void UpdateWinAuthState()
        {
            //Если галка стоит, то все остальные элементы выключаются
            this.usernameItem.Enabled = !this.winAuthCheckEdit.Checked;
            // Disabling the layout items takes the fields out of the empty-field check, which
            // looks at editor.Enabled.
            this.passwordItem.Enabled = !this.winAuthCheckEdit.Checked;
            this.rememberPasswordItem.Enabled = !this.winAuthCheckEdit.Checked;

            if (this.winAuthCheckEdit.Checked)
            {
                // Clearing the login fires UsernameTextBox_TextChanged, which clears the password
                // again and looks it up; unchecking remember fires its own handler if it was
                // checked.
                this.UsernameTextBox.Text = string.Empty;
                this.PasswordTextBox.Text = string.Empty;
                this.rememberPasswordCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// Обработчик изменения текста полей ввода
        /// </summary>
        private void Editor_TextChanged(object sender, EventArgs e)
        {
            // Wired to all three editors in the runtime constructor, so validity is rechecked on
            // every keystroke.
            UpdateConnectEnabled();
        }

        #region Helpers

        protected void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            BaseEdit editor = sender as BaseEdit;
            if (editor != null)
            {
                // A null EditValue casts to a null string and counts as empty; disabled editors
                // are never flagged.
                if (editor.Enabled && string.IsNullOrEmpty((string)editor.EditValue))
                {
                    // Cancel makes ValidateChildren return false, which keeps the connect button
                    // disabled.
                    errorProvider.SetError(editor, this.str_CantBeEmpty, ErrorType.Critical);
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #endregion

        #region Recent

        /// <summary>
        /// Получить коллекцию веденных строк подключения
        /// </summary>
        /// <returns></returns>
        private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
        {
            // The path is a plain concatenation, so userDataFolder must end with a separator; the
            // loaded storage is kept for later writes.
            this.recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "RecentStorage.xml");
            return RecentStorageExtenders.GetValues(this.recentStorage, this.GetRecentCollectionName());
        }

        /// <summary>
        /// Сохранение введенных данных подключения в пользовательские данные
        /// </summary>
        private void SaveRecent()
        {
            // Nothing is saved when neither remember password nor Windows authentication is
            // checked.
            if (Equals(this.rememberPasswordCheckEdit.Checked, false) && Equals(this.winAuthCheckEdit.Checked, false))
                return;

            #region Для текущего пользователя

            // An entry with the same host and login is replaced, not duplicated: with
            // (A,u1),(B,u2), a login to A as u1 removes (A,u1) and inserts a new one at index 0.
            var recentInfo = this.recentConnections.FirstOrDefault(x => x.Host == this.ConnectionTextBox.Text && x.Login == this.UsernameTextBox.Text);
            if (recentInfo != null)
                this.recentConnections.Remove(recentInfo);

            var info = CreateRecentInfo();

            this.recentConnections.Insert(0, info);

            #endregion

            #region Сохранение коллекции экстендера

            this.SaveRecentValues();

            #endregion

            this.ShowRememberedPassword(this.UsernameTextBox.Text);
        }

        /// <summary>
        /// Сохранение введенных данных подключения в коллекцию недавних подключений
        /// </summary>
        private void SaveRecentValues()
        {
            // A new RecentConnectionInfo is built here rather than reusing the one inserted in
            // SaveRecent, so the two instances carry separate Created times.
            RecentStorageExtenders.SetValues(this.recentStorage, this.GetRecentCollectionName(), this.CreateRecentInfo(), true);
        }

        protected virtual string GetRecentCollectionName()
        {
            // Uses the AuthControl type name regardless of subclass; a derived control can
            // override it to keep a separate collection.
            return typeof(AuthControl).FullName;
        }

        private RecentConnectionInfo CreateRecentInfo()
        {
            // The password is always copied here; SaveRecent decides whether to store it at all.
            return new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = this.ConnectionTextBox.Text,
                Login = this.UsernameTextBox.Text,
                Password = this.PasswordTextBox.Text,
                Port = 0
            };
        }

        /// <summary>
        /// Запомнить данные подключения (галка)
        /// </summary>
        private void RememberPasswordCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking acts; checking has no effect until the next successful login saves
            // the entry.
            if (this.rememberPasswordCheckEdit.Checked)
                return;

            // The entry is built from the current editors; List.Remove below relies on
            // RecentConnectionInfo's Equals to find a match among stored entries.
            var value = this.CreateRecentInfo();
            //Удалить из недавних
            RecentStorageExtenders.RemoveValues(this.recentStorage, GetType().FullName, value, true);
            //Удалить из списка
            recentConnections.Remove(value);
            //Удалить из списка пользователей
            this.UsernameTextBox.Properties.Items.Remove(this.UsernameTextBox.Text);
        }

        /// <summary>
        /// Если не выбрана галка "Использовать текущий аккаунт", то при изменении адреса сервера поле пользователя очищается
        /// </summary>
        private void ConnectionTextBox_TextChanged(object sender, EventArgs e)
        {
            // With Windows authentication the login field stays empty and disabled, so there is
            // nothing to refill.
            if (this.winAuthCheckEdit.Checked)
                return;

            this.UsernameTextBox.Text = string.Empty;
            //Обновление коллекции данных пользователей
            UpdateLogins(this.ConnectionTextBox.Text);
        }

        private void UsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            //При изменении пользователя пароль сбрасывается и определяется заново
            this.PasswordTextBox.Text = string.Empty;
            // The password is emptied first so a stale one never stays next to a different login,
            // then refilled if a recent entry matches.
            this.UpdatePassword(this.UsernameTextBox.Text);
        }

        /// <summary>
        /// Обновление коллекции данных пользователя при вводе адреса сервера и определение пароля и флага "Запомнить пароль"
        /// </summary>
        /// <param name="host"></param>
        private void UpdateLogins(string host)
        {
            // With no recent data the fields are left as typed.
            if (!this.recentConnections.Any())
                return;

            // Example: entries (A,u1),(A,u2),(B,u3) and host A give the items u1, u2 with u1
            // selected, and u1's password is then looked up.
            var list = this.recentConnections.Where(x => x.Host == host).ToArray();

            if (!list.Any())
            {
                // An unknown host leaves no suggestions and no selection, so nothing from another
                // host is offered.
                this.UsernameTextBox.Text = null;
                this.PasswordTextBox.Text = null;
                this.UsernameTextBox.Properties.Items.Clear();
                this.UsernameTextBox.SelectedIndex = -1;
                return;
            }

            // Empty logins, such as those saved under Windows authentication, are left out of the
            // suggestions.
            object[] noDupItems = (from x in list select x.Login ).Where(x => !string.IsNullOrEmpty(x)).Cast<Object>().ToArray();
            this.UsernameTextBox.Properties.Items.Clear();
            this.UsernameTextBox.Properties.Items.AddRange(noDupItems);
            this.UsernameTextBox.SelectedIndex = 0;
            this.UpdatePassword(this.UsernameTextBox.Text);
        }
        
        /// <summary>
        /// Обновление флага запоминания пароля
        /// </summary>
        /// <param name="login"></param>
        private void UpdatePassword(string login)
        {
            // Same early exit as UpdateLogins, so with no recent data the password and remember
            // check are not changed.
            if (!this.recentConnections.Any())
                return;

            var host = this.ConnectionTextBox.Text;

            // Matches on both the current host and the login, since the same login can be stored
            // for several hosts.
            var value = this.recentConnections.FirstOrDefault(x => x.Host == host && x.Login == login);
            if (value == null)
            {
                //Сброс значения пароля
                this.PasswordTextBox.Text = string.Empty;
                //Сброс отображения галки запоминания пароля
                this.rememberPasswordCheckEdit.Checked = false;
                return;
            }
            this.PasswordTextBox.Text = value.Password;
            // The remember check follows whether a password was stored: an entry saved with an
            // empty password leaves it unchecked.
            this.rememberPasswordCheckEdit.Checked = !string.IsNullOrEmpty(value.Password);
        }
        #endregion
 
        #region Event trigger (for Designer)

        protected virtual void OnAuthenticationStarted()
        {
            // Connect runs on the UI thread today, but the check lets the method be raised from
            // any thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.OnAuthenticationStarted));
                return;
            }

            EventHandler handler = AuthenticationStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        //Возникает при ошибке аутентификации
        protected virtual void OnError(string message)
        {
            // Called from the authentication task, so handlers always run on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.OnError(message)));
                return;
            }
            EventHandler<ErrorEventArgs> handler = Error;
            if (handler != null)
            {
                handler(this, new ErrorEventArgs(message));
            }
        }

        /// <summary>
        /// Not marshalled; in this class it is raised only from the disconnect button click, on the
        /// UI thread.
        /// </summary>
        protected virtual void OnDisconnected()
        {
            EventHandler handler = Disconnected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
        

        /// <summary>
        /// Clean resources
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: the host combo spans the top row, login and password share the
        /// second, the remember and Windows-authentication checks sit under them, and connect and
        /// disconnect buttons share the bottom right with disconnect hidden at start. Load and
        /// ParentChanged both go to AuthControl_Load, and AutoValidate lets focus leave a field
        /// that failed validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.winAuthCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.rememberPasswordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PasswordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.UsernameTextBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ConnectionTextBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.disconnectButton = new DevExpress.XtraEditors.SimpleButton();
            this.connectButton = new DevExpress.XtraEditors.SimpleButton();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.disconnectButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.credentialsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectionItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.usernameItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.optionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.winAuthItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.rememberPasswordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winAuthCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winAuthItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.AutoSize = true;
            this.layoutControl.Controls.Add(this.winAuthCheckEdit);
            this.layoutControl.Controls.Add(this.rememberPasswordCheckEdit);
            this.layoutControl.Controls.Add(this.PasswordTextBox);
            this.layoutControl.Controls.Add(this.UsernameTextBox);
            this.layoutControl.Controls.Add(this.ConnectionTextBox);
            this.layoutControl.Controls.Add(this.disconnectButton);
            this.layoutControl.Controls.Add(this.connectButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl.Name = "";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(863, 447, 650, 400);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(341, 102);
            this.layoutControl.TabIndex = 0;
            // 
            // winAuthCheckEdit
            // 
            this.winAuthCheckEdit.AutoSizeInLayoutControl = true;
            this.winAuthCheckEdit.Location = new System.Drawing.Point(5, 77);
            this.winAuthCheckEdit.Name = "";
            this.winAuthCheckEdit.Properties.Caption = "";
            this.winAuthCheckEdit.Size = new System.Drawing.Size(138, 20);
            this.winAuthCheckEdit.StyleController = this.layoutControl;
            this.winAuthCheckEdit.TabIndex = 5;
            this.winAuthCheckEdit.CheckedChanged += new System.EventHandler(this.WinAuthCheckEdit_CheckedChanged);
            // 
            // rememberPasswordCheckEdit
            // 
            this.rememberPasswordCheckEdit.AutoSizeInLayoutControl = true;
            this.rememberPasswordCheckEdit.Location = new System.Drawing.Point(5, 53);
            this.rememberPasswordCheckEdit.Name = "";
            this.rememberPasswordCheckEdit.Properties.Caption = "";
            this.rememberPasswordCheckEdit.Size = new System.Drawing.Size(123, 20);
            this.rememberPasswordCheckEdit.StyleController = this.layoutControl;
            this.rememberPasswordCheckEdit.TabIndex = 4;
            this.rememberPasswordCheckEdit.CheckedChanged += new System.EventHandler(this.RememberPasswordCheckEdit_CheckedChanged);
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.EditValue = "";
            this.errorProvider.SetIconAlignment(this.PasswordTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.PasswordTextBox.Location = new System.Drawing.Point(175, 29);
            this.PasswordTextBox.Name = "";
            this.PasswordTextBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PasswordTextBox.Properties.EditValueChangedDelay = 400;
            this.PasswordTextBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.PasswordTextBox.Properties.NullValuePrompt = "";
            this.PasswordTextBox.Properties.UseSystemPasswordChar = true;
            this.PasswordTextBox.Size = new System.Drawing.Size(161, 20);
            this.PasswordTextBox.StyleController = this.layoutControl;
            this.PasswordTextBox.TabIndex = 3;
            this.PasswordTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // UsernameTextBox
            // 
            this.UsernameTextBox.EditValue = "";
            this.errorProvider.SetIconAlignment(this.UsernameTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.UsernameTextBox.Location = new System.Drawing.Point(5, 29);
            this.UsernameTextBox.Name = "";
            this.UsernameTextBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.UsernameTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UsernameTextBox.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5);
            this.UsernameTextBox.Properties.EditValueChangedDelay = 400;
            this.UsernameTextBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.UsernameTextBox.Properties.NullValuePrompt = "";
            this.UsernameTextBox.Size = new System.Drawing.Size(161, 20);
            this.UsernameTextBox.StyleController = this.layoutControl;
            this.UsernameTextBox.TabIndex = 2;
            this.UsernameTextBox.TextChanged += new System.EventHandler(this.UsernameTextBox_TextChanged);
            this.UsernameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // ConnectionTextBox
            // 
            this.ConnectionTextBox.EditValue = "";
            this.errorProvider.SetIconAlignment(this.ConnectionTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.ConnectionTextBox.Location = new System.Drawing.Point(5, 5);
            this.ConnectionTextBox.Name = "";
            this.ConnectionTextBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ConnectionTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ConnectionTextBox.Properties.EditValueChangedDelay = 400;
            this.ConnectionTextBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.ConnectionTextBox.Properties.NullValuePrompt = "";
            this.ConnectionTextBox.Size = new System.Drawing.Size(331, 20);
            this.ConnectionTextBox.StyleController = this.layoutControl;
            this.ConnectionTextBox.TabIndex = 1;
            this.ConnectionTextBox.TextChanged += new System.EventHandler(this.ConnectionTextBox_TextChanged);
            this.ConnectionTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // disconnectButton
            // 
            this.disconnectButton.AutoWidthInLayoutControl = true;
            this.disconnectButton.Location = new System.Drawing.Point(186, 75);
            this.disconnectButton.Name = "";
            this.disconnectButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.disconnectButton.Size = new System.Drawing.Size(79, 22);
            this.disconnectButton.StyleController = this.layoutControl;
            this.disconnectButton.TabIndex = 6;
            this.disconnectButton.Text = "";
            this.disconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.AutoWidthInLayoutControl = true;
            this.connectButton.Location = new System.Drawing.Point(269, 75);
            this.connectButton.Name = "";
            this.connectButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.connectButton.Size = new System.Drawing.Size(67, 22);
            this.connectButton.StyleController = this.layoutControl;
            this.connectButton.TabIndex = 6;
            this.connectButton.Text = "";
            this.connectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.disconnectButtonItem,
            this.connectButtonItem,
            this.emptySpaceItem,
            this.credentialsGroup,
            this.optionsGroup});
            this.rootGroup.Name = "";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.rootGroup.Size = new System.Drawing.Size(341, 102);
            this.rootGroup.Text = "";
            this.rootGroup.TextVisible = false;
            // 
            // disconnectButtonItem
            // 
            this.disconnectButtonItem.Control = this.disconnectButton;
            this.disconnectButtonItem.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.disconnectButtonItem.Location = new System.Drawing.Point(181, 48);
            this.disconnectButtonItem.Name = "";
            this.disconnectButtonItem.Size = new System.Drawing.Size(83, 48);
            this.disconnectButtonItem.Text = "";
            this.disconnectButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.disconnectButtonItem.TextVisible = false;
            this.disconnectButtonItem.TrimClientAreaToControl = false;
            this.disconnectButtonItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // connectButtonItem
            // 
            this.connectButtonItem.Control = this.connectButton;
            this.connectButtonItem.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.connectButtonItem.CustomizationFormText = "";
            this.connectButtonItem.Location = new System.Drawing.Point(264, 48);
            this.connectButtonItem.Name = "";
            this.connectButtonItem.Size = new System.Drawing.Size(71, 48);
            this.connectButtonItem.Text = "";
            this.connectButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectButtonItem.TextVisible = false;
            this.connectButtonItem.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(142, 48);
            this.emptySpaceItem.Name = "";
            this.emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem.Size = new System.Drawing.Size(39, 48);
            this.emptySpaceItem.Text = "";
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // credentialsGroup
            // 
            this.credentialsGroup.GroupBordersVisible = false;
            this.credentialsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.passwordItem,
            this.connectionItem,
            this.usernameItem});
            this.credentialsGroup.Location = new System.Drawing.Point(0, 0);
            this.credentialsGroup.Name = "";
            this.credentialsGroup.Size = new System.Drawing.Size(335, 48);
            this.credentialsGroup.Text = "";
            this.credentialsGroup.TextVisible = false;
            // 
            // passwordItem
            // 
            this.passwordItem.Control = this.PasswordTextBox;
            this.passwordItem.CustomizationFormText = "";
            this.passwordItem.Location = new System.Drawing.Point(170, 24);
            this.passwordItem.Name = "";
            this.passwordItem.Size = new System.Drawing.Size(165, 24);
            this.passwordItem.Text = "";
            this.passwordItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordItem.TextVisible = false;
            // 
            // connectionItem
            // 
            this.connectionItem.Control = this.ConnectionTextBox;
            this.connectionItem.CustomizationFormText = "";
            this.connectionItem.Location = new System.Drawing.Point(0, 0);
            this.connectionItem.Name = "";
            this.connectionItem.Size = new System.Drawing.Size(335, 24);
            this.connectionItem.Text = "";
            this.connectionItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectionItem.TextVisible = false;
            // 
            // usernameItem
            // 
            this.usernameItem.Control = this.UsernameTextBox;
            this.usernameItem.CustomizationFormText = "";
            this.usernameItem.Location = new System.Drawing.Point(0, 24);
            this.usernameItem.Name = "";
            this.usernameItem.Size = new System.Drawing.Size(170, 24);
            this.usernameItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 5, 0, 0);
            this.usernameItem.Text = "";
            this.usernameItem.TextSize = new System.Drawing.Size(0, 0);
            this.usernameItem.TextVisible = false;
            // 
            // optionsGroup
            // 
            this.optionsGroup.GroupBordersVisible = false;
            this.optionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.winAuthItem,
            this.rememberPasswordItem});
            this.optionsGroup.Location = new System.Drawing.Point(0, 48);
            this.optionsGroup.Name = "";
            this.optionsGroup.Size = new System.Drawing.Size(142, 48);
            this.optionsGroup.Text = "";
            this.optionsGroup.TextVisible = false;
            // 
            // winAuthItem
            // 
            this.winAuthItem.Control = this.winAuthCheckEdit;
            this.winAuthItem.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.winAuthItem.CustomizationFormText = "";
            this.winAuthItem.Location = new System.Drawing.Point(0, 24);
            this.winAuthItem.Name = "";
            this.winAuthItem.Size = new System.Drawing.Size(142, 24);
            this.winAuthItem.Text = "";
            this.winAuthItem.TextSize = new System.Drawing.Size(0, 0);
            this.winAuthItem.TextVisible = false;
            this.winAuthItem.TrimClientAreaToControl = false;
            // 
            // rememberPasswordItem
            // 
            this.rememberPasswordItem.Control = this.rememberPasswordCheckEdit;
            this.rememberPasswordItem.CustomizationFormText = "";
            this.rememberPasswordItem.Location = new System.Drawing.Point(0, 0);
            this.rememberPasswordItem.Name = "";
            this.rememberPasswordItem.Size = new System.Drawing.Size(142, 24);
            this.rememberPasswordItem.Text = "";
            this.rememberPasswordItem.TextSize = new System.Drawing.Size(0, 0);
            this.rememberPasswordItem.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AuthControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(250, 80);
            this.Name = "";
            this.Size = new System.Drawing.Size(341, 144);
            this.Load += new System.EventHandler(this.AuthControl_Load);
            this.ParentChanged += new System.EventHandler(this.AuthControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.winAuthCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disconnectButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winAuthItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rememberPasswordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        /// <summary>
        /// A plain text box; passwords are never offered as a drop-down, only filled by
        /// UpdatePassword.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit PasswordTextBox;
        /// <summary>
        /// Its drop-down holds the logins recorded for the current host, rebuilt by UpdateLogins.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit UsernameTextBox;
        /// <summary>
        /// Its drop-down holds the distinct recent hosts from FillRecentHosts; typed text is
        /// limited by the RegEx mask set in the runtime constructor.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit ConnectionTextBox;
        private DevExpress.XtraLayout.LayoutControlItem connectionItem;
        private DevExpress.XtraLayout.LayoutControlItem usernameItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordItem;
        private DevExpress.XtraEditors.SimpleButton connectButton;
        private DevExpress.XtraEditors.CheckEdit rememberPasswordCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem rememberPasswordItem;
        private DevExpress.XtraLayout.LayoutControlItem connectButtonItem;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        /// <summary>
        /// Disabled as a whole by LockForm during authentication, and the source of MinSize and
        /// MaxSize.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.CheckEdit winAuthCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem winAuthItem;
        private DevExpress.XtraEditors.SimpleButton disconnectButton;
        private DevExpress.XtraLayout.LayoutControlItem disconnectButtonItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlGroup credentialsGroup;
        private DevExpress.XtraLayout.LayoutControlGroup optionsGroup;
    }
}
