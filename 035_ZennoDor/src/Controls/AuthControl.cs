/*
 * Shows a server login form with host, login, password, a remember-password box and an anonymous
 * box, and signs in through ServerV5.Logon. On load it reads saved recent connections from
 * hosts.dat into _connInfos and fills the host list. Choosing a host fills its logins, and
 * choosing a login fills its saved password; both lookups use the host text and the login. Edits
 * re-run child validation, and the connect button stays enabled only while no enabled field is
 * empty. Connect raises AuthenticationStarted and logs on; a pool task then saves the connection
 * to the recent list on the UI thread and raises Authenticated, and any failure raises Error with
 * the exception message.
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
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;

namespace ZennoDor.Controls
{
	/// <summary>
	/// Контрол отображает строку соединения, параметры пользователя и кнопку запуска подключения.
	/// </summary>
	public partial class AuthControl : UserControl, DevExpress.Utils.Controls.IXtraResizableControl
	{
		/// <summary> СЕРВЕР: Порт сервера по умолчанию. </summary>
		private const Int32 DEFAULT_SERVER_PORT = 2231;

		/// <summary>
		/// Captions and messages shown by the control; the three placeholders replace the editors'
		/// null-value prompts in Control_Load, and str_CantBeEmpty is the validation error text.
		/// </summary>
		[Translatable] public String str_PlaceholderServerAddress = "Server Address";
		[Translatable] public String str_PlaceholderLogin = "Login";
		[Translatable] public String str_PlaceholderPassword = "Password";
		[Translatable] public String str_CantBeEmpty = "Field can't be empty";
		[Translatable] public String str_AuthError = "Authentication error";
		[Translatable] public String str_NoConnect = "Unable to connect to server";

		/// <summary>
		/// Recent connections loaded from storage, reordered most recent first by UpdateRecent;
		/// UpdateLogins and UpdatePassword find entries by exact Host and Login text.
		/// </summary>
		private readonly List<RecentConnectionInfo>   _connInfos = new List<RecentConnectionInfo>();
		/// <summary>
		/// Assigned each time enumRecentCollection runs, so it is null until the control has
		/// loaded.
		/// </summary>
		private          RecentStorage                _recentStorage;

		/// <summary>Событие о том, что началась аутентификация. Нужно для того, чтобы Shell составлял офф-лайн лицензию и записал его параметры в лог, не опираясь на параметры в котнроле.</summary>
		public event EventHandler                    AuthenticationStarted;
		/// <summary>Событие возникает при неудачной попытке аутентификации.</summary>
		public event EventHandler<ErrorEventArgs>    Error;
		/// <summary>Событие возникает после успешной аутентификации.</summary>
		public event EventHandler<AuthenticatedEventArgs>Authenticated;

		/// <summary>Шрифт верхнего контрола.</summary>
		public override Font Font
		{
			get{ return base.Font; }
			set
			{
				base.Font = value;
				// The guard skips the layout update when the layout control does not exist yet;
				// otherwise the font goes to the layout and Changed tells the resizable host that
				// MinSize and MaxSize may have moved.
				if(layoutControlMain != null) 
				{
					layoutControlMain.Appearance.Control.Font = base.Font;
					OnChanged();
				}
			}
		}

		/// <summary>Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка "Запоминать пароль" не установлена.</summary>
		[Description( "Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка \"Запоминать пароль\" не установлена." )]
		[System.ComponentModel.DefaultValue( true )]
		public Boolean ClearPasswordAfterAuth { get; set; } = true;

		/// <summary>
		/// Минимальный размер контрола.
		/// </summary>
		public Size MinSize => layoutControlMain.Root.MinSize;

		/// <summary>
		/// Максимальный размер контрола.
		/// </summary>
		public Size MaxSize => layoutControlMain.Root.MaxSize;

		/// <summary>
		/// Указывает, отображается ли заголовок.
		/// </summary>
		public bool IsCaptionVisible => false;

		/// <summary>
		/// Событие вызывается при изменении размера контрола
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Вызывает событие "Changed"
		/// </summary>
		protected virtual void OnChanged()
		{
			// Copying the delegate to a local keeps the null check and the call on the same set of
			// handlers.
			EventHandler changed = Changed;
			if (changed == null) return;
			changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		public AuthControl()
		{
			// The editors must exist before handlers are attached, so InitializeComponent runs
			// first; the three editors then share one emptiness check and one trigger that
			// re-validates and toggles the connect button.
			this.InitializeComponent();
			comboBoxEditHost              .Validating    += BaseEdit_IsEmpty_Validating;
			comboBoxEditLogin             .Validating    += BaseEdit_IsEmpty_Validating;
			textEditPassword              .Validating    += BaseEdit_IsEmpty_Validating;

			comboBoxEditHost              .EditValueChanged += Edit_EditValueChanged;
			comboBoxEditLogin             .EditValueChanged += Edit_EditValueChanged;
			textEditPassword              .EditValueChanged += Edit_EditValueChanged;

			comboBoxEditHost              .Properties.Mask.UseMaskAsDisplayFormat = true;
			// The host editor accepts only text matching HOST_MASK, and UseMaskAsDisplayFormat
			// applies the mask to the displayed text as well.
			comboBoxEditHost              .Properties.Mask.EditMask = HOST_MASK;
			comboBoxEditHost              .Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			comboBoxEditLogin             .Properties.Mask.EditMask = String.Concat("LOGIN_MASK_PART_1", "LOGIN_MASK_PART_2", "LOGIN_MASK_PART_3");
		}

		/// <summary>
		/// The pattern takes a scheme from the listed set and ':', then an optional '//tcp',
		/// '//udp', '//' or two-backslash prefix, then a dotted host name with an optional ':port'
		/// or a bracketed IPv6-style address, then an optional path. Static fields are set before
		/// any instance constructor runs, so the constructor can use this one although it is
		/// declared below.
		/// </summary>
		private static readonly String HOST_MASK = @"(http|https|ftp|mms|rtsp|xstorage)(\:)((\/\/tcp)|(\/\/udp)|(\/\/)|(\\\\))?(((([\w-]+\.)+[a-z]+)(\:[0-9]+)?)|(\[(::([0-9a-f]{1,4}))?:([0-9a-f]{1,4}):([0-9a-f]{1,4}):([0-9a-f]{1,4}):([0-9a-f]{1,4}):([0-9a-f]{1,4})(::)?\]))(^|(\/([^>#$\s]*)?))$";

		/// <summary>
		/// Возвращает параметры текущего соединения.
		/// </summary>
		/// <returns>Параметры текущего соединения.</returns>
		public RecentConnectionInfo GetConnectionInfo()
		{
			// The host text is parsed into host and port, so Host here can differ from the raw
			// text that getConnectionInfo stores; each call makes a fresh Guid.
			NetServerAddress serverAddress = GetServerAddress();
			RecentConnectionInfo recentConnInfo = new RecentConnectionInfo
				{
					Id           = Guid.NewGuid(),
					Host         = serverAddress.Host,
					Login        = comboBoxEditLogin .Text,
					Password     = textEditPassword  .Text,
					Anonymously  = checkEditAnonymous.Checked,
					NetPort      = serverAddress.Port
				};

			return recentConnInfo;
		}

		/// <summary>
		/// Runs on Load and also on every FontChanged, through the designer wiring, so each font
		/// change re-reads the recent list and resets the host selection and focus.
		/// </summary>
		private void Control_Load(object sender, EventArgs e)
		{
			LoadRecentList();
			UpdateConnectEnabled();
			// Prompts are set at load time rather than in the constructor, so values assigned to
			// the public str_ fields after construction still take effect.
			comboBoxEditHost             .Properties.NullValuePrompt = str_PlaceholderServerAddress;
			comboBoxEditLogin            .Properties.NullValuePrompt = str_PlaceholderLogin;
			textEditPassword             .Properties.NullValuePrompt = str_PlaceholderPassword;
			comboBoxEditHost.Focus();
		}

		/// <summary>Загружает список недавних подключений и заполняет список серверов.</summary>
		private void LoadRecentList()
		{
			// The list and the host items are cleared first, so repeated calls, one per font
			// change, do not duplicate entries.
			_connInfos.Clear();
			comboBoxEditHost.Properties.Items.Clear();
			_connInfos.AddRange(enumRecentCollection());
			// Hosts keep the stored order and appear once each; for example, entries A/bob, B/amy
			// and A/eve give the hosts A and B.
			Object[] hosts = _connInfos.Select(rci => rci.Host).Distinct().Cast<Object>().ToArray();
			if(hosts.Any()) {
				comboBoxEditHost.Properties.Items.AddRange( hosts );
				// Selecting the first host changes the host editor's value, and its
				// EditValueChanged handler fills the login list for that host.
				comboBoxEditHost.SelectedIndex = 0;
			}
		}

		private void ButtonConnect_Click(Object sender, EventArgs e)
		{
			Connect();
		}

		private void Connect()
		{
			// AuthenticationStarted is raised outside the try, so an exception from its handlers
			// propagates to the caller instead of going to OnError.
			OnAuthenticationStarted(); try
			{
				NetServerAddress  server        = GetServerAddress();
				IUserCredentials  credentials   = GetCredentials();
				ServerV5          serverUnit    = new ServerV5 { ServerAddress = server };
				// Logon runs on the calling UI thread, which waits until it returns or throws; if
				// it throws, the exception goes to OnError below and no recent entry is saved.
				IDataLoader       dataLoader    = serverUnit.Logon( Program.SoftwareKey, credentials, new IDevicePasswordProvider[0] );
				// UpdateRecent and OnAuthenticated are started from a pool thread and marshalled to
				// the UI thread through Invoke; exceptions thrown inside this task are reported
				// through OnError by the task itself.
				Task.Factory.StartNew( () =>
				{
					try
					{
						// Invoke blocks the pool thread until UpdateRecent finishes on the UI
						// thread, so the recent list is saved before Authenticated is raised.
						Invoke( new Action( UpdateRecent ) );
						OnAuthenticated( dataLoader ); // Ура, соединились.
					}
					catch(Exception ex) { OnError(ex.Message); }
				} );
			}
			catch(Exception ex) { OnError(ex.Message); }			 
		}

		private IUserCredentials GetCredentials()
		{
			// The anonymous flag is passed together with the login and password text, which
			// CheckEditAnonymous_CheckedChanged empties in that mode.
			return AuthKit.Universal.CreateUserKey( checkEditAnonymous.Checked, comboBoxEditLogin.Text, textEditPassword.Text, false );
		}

		private NetServerAddress GetServerAddress()
		{
			return NetAddresKit.AddressFromUri( comboBoxEditHost.Text, DEFAULT_SERVER_PORT );
		}

		/// <summary>Блокирует поля ввода.</summary>
		private void DisableLayout()
		{
			// Re-enters itself on the UI thread when called from another thread, because control
			// properties may only be changed on the thread that created them.
			if ( this.InvokeRequired )
			{
				this.Invoke( new Action( DisableLayout ) );
				return;
			}
			layoutControlMain.Enabled = false;
		}

		/// <summary>Разблокирует поля ввода.</summary>
		private void EnableLayout()
		{
			if ( this.InvokeRequired )
			{
				this.Invoke( new Action( EnableLayout ) );
				return;
			}
			layoutControlMain.Enabled = true;
		}

		/// <summary>
		/// Connect is enabled exactly when ValidateChildren succeeds, that is, when no enabled
		/// editor fails BaseEdit_IsEmpty_Validating.
		/// </summary>
		protected void UpdateConnectEnabled() => buttonConnect.Enabled = CheckValid();
		protected virtual bool CheckValid()
		{
			// Old error icons are cleared first, so only editors that fail this pass show an
			// error.
			dxErrorProvider.ClearErrors();
			return this.ValidateChildren();
		}

		private void CheckEditAnonymous_CheckedChanged(Object sender, EventArgs e)
		{
			// Anonymous mode disables the login, password and remember box and empties them, so
			// validation skips them and an empty login no longer blocks connect.
			var anonymous = checkEditAnonymous.Checked;
			comboBoxEditLogin.Enabled = !anonymous;
			textEditPassword .Enabled = !anonymous;
			checkEditKey     .Enabled = !anonymous;
			if ( anonymous )
			{
				comboBoxEditLogin.Text = String.Empty;
				textEditPassword .Text = String.Empty;
				checkEditKey     .Checked = false;
			}

			UpdateConnectEnabled();
		}

		private void Edit_EditValueChanged(Object sender, EventArgs e) 
			=> UpdateConnectEnabled();

		/// <summary>
		/// An enabled editor whose value is null or empty gets a critical error and cancels
		/// validation; disabled editors always pass.
		/// </summary>
		protected void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e) 
		{
			var baseEdit = sender as BaseEdit;
			if ( baseEdit == null ) return;
			if (!baseEdit.Enabled                ) return; // выключены, значит и проверять не надо
			if (!String.IsNullOrEmpty( (String)baseEdit.EditValue ) ) return; // не пусто,  значит все ок
			dxErrorProvider.SetError( baseEdit, str_CantBeEmpty, ErrorType.Critical );
			e.Cancel = true;
		}

		private void AuthControl_KeyDown(Object sender, KeyEventArgs e)
		{
			// Wired to KeyDown on the host, login and password editors; Enter is swallowed and
			// connects only when the button is enabled, so the same validation applies as for a
			// click.
			if ( e.KeyCode != Keys.Return ) return;
			e.Handled        = true;
			e.SuppressKeyPress = true;
			if ( buttonConnect.Enabled ) Connect();
		}

		private IEnumerable<RecentConnectionInfo> enumRecentCollection()
		{
			// Opens hosts.dat in the options folder on every call and loads the collection named
			// by GetRecentCollectionName.
			_recentStorage = RecentStorage.InitRecentStorage(System.IO.Path.Combine(SettingsCatalog.OptionsPath(), "hosts.dat"));
			return _recentStorage.LoadRecentCollection(GetRecentCollectionName());
		}

		/// <summary>Добавить текущее подключение в список недавних, если установлена галка "Запоминать пароль".</summary>
		private void UpdateRecent()
		{
			// Nothing is recorded unless remember password is checked.
			if ( !checkEditKey.Checked ) return;
			var      host      = comboBoxEditHost.Text;
			var      login     = comboBoxEditLogin.Text; 
			// An older entry for the same host and login is dropped and the new one goes to the
			// front; for example, [A/bob, B/amy] becomes [B/amy, A/bob] after reconnecting as
			// B/amy.
			var      existing  = _connInfos.FirstOrDefault( c => c.Host == host && c.Login == login );
			if ( existing != null ) _connInfos.Remove(existing);
			var      self      = getConnectionInfo();
			_connInfos.Insert(0, self);
			UpdateStorage();
			SaveComboBoxItem(login);
		}

		private void SaveComboBoxItem(string login)
		{
			// Marshals to the UI thread when needed; a login already in the drop-down is not added
			// again.
			if ( InvokeRequired ) { Invoke( new Action( () => SaveComboBoxItem(login) ) );  return; }
			if ( !comboBoxEditLogin.Properties.Items.Contains( login ) )
			{
				comboBoxEditLogin.Properties.Items.Add( login );
			}
		}

		private void UpdateStorage()
		{
			if ( checkEditKey.Checked )
				_recentStorage.Store(GetRecentCollectionName(), getConnectionInfo(), true);
		}

		protected virtual String GetRecentCollectionName()
		{
			// Uses typeof(AuthControl) rather than GetType, so a subclass shares this collection
			// unless it overrides the method.
			return typeof(AuthControl).FullName;
		}

		/// <summary>
		/// Unlike GetConnectionInfo, this keeps the raw host text, sets port 0 and sets no
		/// anonymous flag; it is the form written to and removed from recent storage.
		/// </summary>
		private RecentConnectionInfo getConnectionInfo()
		{
			RecentConnectionInfo recentConnInfo = new RecentConnectionInfo
				{
					Id           = Guid.NewGuid(),
					Host         = comboBoxEditHost.Text,
					Login        = comboBoxEditLogin.Text,
					Password     = textEditPassword.Text,
					NetPort      = 0
				};
			return recentConnInfo;
		}

		private void CheckEditKey_CheckedChanged(object sender, EventArgs e)
		{
			// Only unchecking acts, removing the current host and login from storage, the
			// in-memory list and the login drop-down; it also runs when UpdatePassword unchecks
			// the box.
			if ( checkEditKey.Checked ) return;
			RecentConnectionInfo conn = getConnectionInfo();
			// The collection name here is the runtime type name, which equals
			// GetRecentCollectionName for AuthControl itself.
			_recentStorage.Remove(GetType().FullName, conn, true);
			_connInfos.Remove(conn);
			comboBoxEditLogin.Properties.Items.Remove(comboBoxEditLogin.Text);
		}

		private void ComboBoxEditHost_EditValueChanged(object sender, EventArgs e)
		{
			// In anonymous mode the login stays empty and the login list is left unchanged.
			if ( checkEditAnonymous.Checked ) return;
			comboBoxEditLogin.Text = String.Empty;
			UpdateLogins( comboBoxEditHost.Text );
		}

		private void ComboBoxEditLogin_EditValueChanged(Object sender, EventArgs e)
		{
			// The password is emptied before the lookup, so a login with no saved entry never
			// keeps the previous login's password.
			textEditPassword.Text = String.Empty;
			UpdatePassword( comboBoxEditLogin.Text );
		}

		private void UpdateLogins(String host)
		{
			if ( !_connInfos.Any() ) return;
			RecentConnectionInfo[] hostInfos = _connInfos.Where( c => c.Host == host ).ToArray();

			if ( hostInfos.Any() )
			{
				Object[] logins = hostInfos.Select( c => c.Login ).Cast<Object>().ToArray();
				comboBoxEditLogin.Properties.Items.Clear();
				comboBoxEditLogin.Properties.Items.AddRange( logins );
				// Selecting the first saved login and filling its password restores the first
				// stored credentials for the chosen host.
				comboBoxEditLogin.SelectedIndex = 0;
				UpdatePassword( comboBoxEditLogin.Text );
				return;
			}
			// No saved entry for this host, so login, password and the login drop-down are all
			// cleared.
			comboBoxEditLogin.Text = null;
			textEditPassword.Text = null;
			comboBoxEditLogin.Properties.Items.Clear();
			comboBoxEditLogin.SelectedIndex = -1;
		}

		private void UpdatePassword(String login)
		{
			// With no recents at all, the password and the remember box are left untouched.
			if ( !_connInfos.Any() ) return;
			String host = comboBoxEditHost.Text;
			RecentConnectionInfo connInfo = _connInfos.FirstOrDefault( c => c.Host == host && c.Login == login );
			// If no entry matches this host and login, the password is cleared and remember is
			// unchecked, which raises CheckEditKey_CheckedChanged if the box was checked.
			if ( connInfo == null )
			{
				textEditPassword.Text = String.Empty;
				checkEditKey.Checked = false;
				return;
			}
			textEditPassword.Text = connInfo.Password;
			// A matching entry exists only if it was stored with remember on, so the box is
			// checked again.
			checkEditKey.Checked = true;
		}

		protected virtual void OnAuthenticationStarted()
		{
			if ( this.InvokeRequired )
			{
				Invoke(new Action(OnAuthenticationStarted));
				return;
			}

			EventHandler authenticationStarted = this.AuthenticationStarted;
			if (authenticationStarted != null)
			{
				authenticationStarted(this, EventArgs.Empty);
			}
		}

		protected virtual void OnError(string message)
		{
			if ( this.InvokeRequired )
			{
				Invoke(new Action(() => OnError(message)));
				return;
			}

			EventHandler<ErrorEventArgs> error = this.Error;
		    error?.Invoke(this, new ErrorEventArgs( message ) );
		}

		protected virtual void OnAuthenticated(IDataLoader dataLoader)
		{
			if ( this.InvokeRequired )
			{
				this.Invoke(new Action(() => OnAuthenticated(dataLoader)) );
				return;
			}
			// The finally block clears the password even if an Authenticated handler throws, but
			// only when ClearPasswordAfterAuth is set and remember password is off.
			try
			{
				this.Authenticated?.Invoke(this, new AuthenticatedEventArgs(dataLoader));
			}
			finally
			{
				if ( ClearPasswordAfterAuth )
				{
					if ( !checkEditKey.Checked ) 
						textEditPassword.Text = String.Empty;
				}
			}
		}
	}
}
