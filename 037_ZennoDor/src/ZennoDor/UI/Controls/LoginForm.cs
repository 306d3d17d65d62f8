/*
 * A login dialog built on DevExpress editors: it shows a read-only server address, collects login,
 * password, "remember password" and Windows-authentication choices, and returns them as a new
 * RecentConnectionInfo. The constructor fills the login dropdown from the given login/password
 * pairs and pre-fills the editors from the given connection. The check button builds a data loader
 * from the entered data through the supplied factory and runs its Authorization call on a
 * background task. While that task runs, a progress panel replaces the main layout until the
 * task's continuation restores it. The authCheckResultReceived event is shared by the UI and that
 * task: clicking the progress panel sets it, and the task then drops the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ZennoDor.UI.Controls
{
	/// <summary>
	/// Форма входа.
	/// </summary>
	public partial class LoginForm : LoginFormBase
	{
		/// <summary>
		/// Supplies Host, Port and IsWeb to GetConnectionInfo; only login, password and the
		/// Windows-auth flag come from the editors.
		/// </summary>
		private readonly RecentConnectionInfo currentConnectionInfo;
		/// <summary>
		/// Called once per check click with the freshly entered connection info, on the UI thread,
		/// before the background task starts.
		/// </summary>
		private readonly Func<RecentConnectionInfo, IDataLoader> getDataLoader;
		/// <summary>
		/// Item1 is a login shown in the dropdown, and Item2 is the password copied into the
		/// password box when that login is picked; may be null.
		/// </summary>
		private readonly IList<Tuple<string, string>> availableUsers;
		/// <summary>
		/// Holds the continuation of the last started check; a new check is refused until its
		/// status reaches RanToCompletion.
		/// </summary>
		private Task authCheckTask;
		private bool authError;
		private bool allowWinAuth;

		/// <summary>
		/// Разрешён ли вход с аутентификацией Windows.
		/// </summary>
		public bool AllowWinAuth
		{
			get { return allowWinAuth; }
			set
			{
				allowWinAuth = value;
				// When enabled, the mask becomes "(" + regexLogin + "|" + regexWinAuth + ")", so
				// either form is accepted; otherwise only regexLogin is accepted.
				txtLogin.Properties.Mask.EditMask = allowWinAuth ? string.Format(@"({1}|{0})", regexWinAuth, regexLogin) : regexLogin;
				chkWinAuth.Enabled = allowWinAuth;
				// Unchecking on disable keeps a Windows-auth choice from staying selected while it
				// is unavailable.
				if (!allowWinAuth)
					chkWinAuth.Checked = false;
			}
		}

		protected Control ParentControl { get; set; }

		/// <summary>
		/// AuthorizationdCheckTask reports these messages: Successful maps to the
		/// correct-credentials text, InvalidLoginPassword to the invalid-credentials text, and any
		/// other code to the connection text.
		/// </summary>
		[Translatable] public string str_InvalidConnection = "Не удалось получить доступ к указанному серверу AutoGRAPH";
		[Translatable] public string str_InvalidCredentials = "Неправильное имя пользователя или пароль";
		[Translatable] public string str_CorrectCredentials = "Успешная аутентификация";
		[Translatable] public string str_CheckingCredentials = "Проверка аутентификационных данных...";

		/// <summary>
		/// Reset when a check starts, then set either by the check's continuation or by a click on
		/// the progress panel; if it is set before the authorization result, the result is
		/// discarded.
		/// </summary>
		private readonly ManualResetEventSlim authCheckResultReceived = new ManualResetEventSlim();

		/// <summary>
		/// Конструктор для создания переводов.
		/// </summary>
		[Obsolete("Для переводов", true)]
		public LoginForm()
		{
			InitializeComponent();
			InitializeComponentEvents();
		}

		/// <summary>
		/// Events are wired and AllowWinAuth is set to true before the fields are filled, so
		/// Initialize can tick the Windows-auth checkbox while it is enabled.
		/// </summary>
		public LoginForm(RecentConnectionInfo connectionInfo, Func<RecentConnectionInfo, IDataLoader> getDataLoader, IList<Tuple<string, string>> availableUsers, bool authError = false)
		{
			InitializeComponent();
			InitializeComponentEvents();
			
			this.authError = authError;
			currentConnectionInfo = connectionInfo;
			this.getDataLoader = getDataLoader;
			this.availableUsers = availableUsers;

			if (this.availableUsers != null)
				txtLogin.Properties.Items.AddRange(this.availableUsers.Select(_ => _.Item1).ToArray());

			InitializeAddress(currentConnectionInfo);
			Initialize(connectionInfo);
		}

		private void InitializeComponentEvents()
		{
			// These handlers come on top of those wired in InitializeComponent, so txtLogin's
			// EditValueChanged runs both LoginEditValueChanged and BaseEdit_TextChanged; this must
			// run after InitializeComponent has created the controls.
			this.txtPassword.EditValueChanged += new EventHandler(this.BaseEdit_TextChanged);
			this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.BaseEdit_IsEmpty_Validating);
			this.txtLogin.EditValueChanged += new EventHandler(this.BaseEdit_TextChanged);
			this.txtLogin.Validating += new System.ComponentModel.CancelEventHandler(this.BaseEdit_IsEmpty_Validating);
			this.txtLogin.KeyDown += new KeyEventHandler(TextEdit_DisableMask_KeyDown);
			this.txtAllErrors.BackColor = this.txtAllErrors.Parent.BackColor;
			this.txtAllErrors.Text = string.Empty;
			this.txtPassword.KeyDown += new KeyEventHandler(this.FocusOnError);
			// Starts with the combined login mask and an enabled Windows-auth checkbox.
			this.AllowWinAuth = true;
		}

		private void InitializeAddress(RecentConnectionInfo e)
		{
			// A port of zero or less is omitted: Host "srv" with Port 2225 gives "srv:2225", and
			// with Port 0 gives "srv".
			txtAddress.Text = e.Host + (e.Port > 0 ? @":" + e.Port : string.Empty);
		}

		/// <summary>
		/// Инициализация формы.
		/// </summary>
		/// <param name="e">Информация о текущем подключении.</param>
		private void Initialize(RecentConnectionInfo e)
		{
			// With Windows auth, the saved login and password are not copied into the editors.
			if (e.WinAuth)
			{
				chkWinAuth.Checked = true;
				return;
			}
            
			txtLogin.Text = e.Login;
			txtPassword.Text = e.Password ?? string.Empty;

			// "Remember password" is ticked exactly when a non-empty password was saved.
			chkRememberPassword.Checked = !string.IsNullOrEmpty(e.Password);
		}

		#region Валидация

		/// <summary>
		/// Валидно ли содержимое формы.
		/// </summary>
		/// <returns>В случае успеха возвращает <c>true</c>, иначе <c>false</c>.</returns>
		protected override bool IsValid()
		{
			// Не проверяем поля, когда те не активны
			return loginLayout.Enabled ? base.IsValid() : false;
		}

		protected override void LoadErrors(ReplacingItemError error)
		{
		}

		protected override void ClearManualErrors()
		{
			txtAllErrors.Text = string.Empty;

			DxErrorProvider.ClearErrors();
		}

		protected override void UpdateButtonsAvailable()
		{
			// Both the check and OK buttons follow IsValid, so a disabled login group disables
			// both.
			btnOpenSchecheme.Enabled = btnOk.Enabled = IsValid();
		}
		#endregion

		/// <summary>
		/// Прерывает ожидание результата проверки.
		/// </summary>
		private void OnFormShownEvent()
		{
			authCheckResultReceived.Set();
		}

		/// <summary>
		/// Покажет индикатор проверки.
		/// </summary>
		private void DoValidateEvent()
		{
			// Re-runs itself on the UI thread when called from a worker thread, because the layout
			// items may only be changed there.
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(DoValidateEvent));
				return;
			}

			// Hiding the main group makes the inputs unavailable for the duration of the check.
			authCheckProgress.Visibility = LayoutVisibility.Always;
			layoutAuthCheckControl.Visibility = LayoutVisibility.Never;
		}

		/// <summary>
		/// Скроет индикатор проверки.
		/// </summary>
		private void ResetValidateEvent()
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(ResetValidateEvent));
				return;
			}

			authCheckProgress.Visibility = LayoutVisibility.Never;
			layoutAuthCheckControl.Visibility = LayoutVisibility.Always;
		}

		/// <summary>
		/// Получит введённое представлением подключение.
		/// </summary>
		/// <returns>Информация о заполненном подключении.</returns>
		public RecentConnectionInfo GetConnectionInfo()
		{
			// Returns null for an invalid form, so callers must handle null.
			if (!IsValid()) return null;

			return new RecentConnectionInfo
			{
				Created = DateTime.Now,
				Host = currentConnectionInfo.Host,
				Port = currentConnectionInfo.Port,
				IsWeb = currentConnectionInfo.IsWeb,
				Login = txtLogin.Text,
				Password = txtPassword.Text,
				WinAuth = chkWinAuth.Checked
			};
		}

		/// <summary>
		/// Находится ли стоит ли галка "Запомнить пароль".
		/// </summary>
		/// <returns>Галка стоит</returns>
		public bool GetRememberPassword()
		{
			return chkRememberPassword.Checked;
		}

		/// <summary>
		/// Выполняется на первичной активации формы.
		/// </summary>
		private void FirstShowEvent(object sender, EventArgs e)
		{
			// Under Windows auth the login fields are not needed, so focus goes to the checkbox.
			if (chkWinAuth.Checked)
			{
				chkWinAuth.Focus();
				return;
			}
			
			var login = (string)txtLogin.EditValue;
			var password = (string)txtPassword.EditValue;

			// Фокус в поле ввода пароля ставим, только когда логин заполнен, а пароль нет
			if (string.IsNullOrWhiteSpace(login) || !string.IsNullOrEmpty(password))
			{
				txtLogin.Focus();
				return;
			}

			txtPassword.Focus();
		}

		private void TextEdit_TextChangedEvent(object sender, EventArgs e)
		{
			// Shared by txtAllErrors and the form's own TextChanged; a sender with no layout item
			// returns early.
			var textEdit = sender as Control;

			if (textEdit == null) return;

			var layoutControlItem = layoutControl.GetItemByControl(textEdit);

			if (layoutControlItem == null) return;

			// Hides the error row while its text is blank and shows it otherwise.
			layoutControlItem.Visibility = string.IsNullOrWhiteSpace(textEdit.Text) ? LayoutVisibility.Never : LayoutVisibility.Always;
		}

		private void LoginEditValueChanged(object sender, EventArgs e)
		{
			// The password is copied only when AutoComplete is on, the typed value exactly matches
			// a dropdown item and the pair list exists.
			if (txtLogin.Properties.AutoComplete && txtLogin.Properties.Items.Contains(txtLogin.EditValue) && availableUsers != null)
			{
				// string.Equals against the object EditValue matches only a string with identical,
				// case-sensitive text.
				var p = availableUsers.FirstOrDefault(_ => _.Item1.Equals(txtLogin.EditValue));
				if (p != null)
				{
					txtPassword.EditValue = p.Item2;
					chkRememberPassword.Checked = !string.IsNullOrEmpty(p.Item2);
				}
			}
			UpdateButtonsAvailable();
		}

		/// <summary>
		/// Вызывается при изменении хоста сервера или пароля.
		/// </summary>
		private void HostTextChanged(object sender, EventArgs e)
		{
			UpdateButtonsAvailable();
		}

		/// <summary>
		/// Вызывается при нажатии на индикатор проверки; прерывает ожидание.
		/// </summary>
		private void Check_Click(object sender, EventArgs e)
		{
			OnFormShownEvent();
		}

		/// <summary>
		/// Выполняется при нажатии кнопки проверки подключения.
		/// </summary>
		private void RefreshSchemesListClicked(object sender, EventArgs e)
		{
			// Ignores clicks while the previous check and its continuation are unfinished.
			if (authCheckTask != null && authCheckTask.Status != TaskStatus.RanToCompletion) return;

			var connectionInfo = GetConnectionInfo();

			if (connectionInfo == null) return;

			// Проверку подключения выполняем в ином потоке, чтобы не блокировать отображение индикатора.
			DoValidateEvent();

			var dataLoader = getDataLoader(connectionInfo);

			// Resetting first keeps an event set by an earlier check or click from cancelling this
			// check at once.
			authCheckResultReceived.Reset();

			// The continuation runs however the check ends; it releases the helper wait task and
			// restores the layout through ResetValidateEvent.
			authCheckTask = Task.Factory
				.StartNew(() => AuthorizationdCheckTask(dataLoader)).ContinueWith(_ =>
				{
					authCheckResultReceived.Set();
					ResetValidateEvent();
				});
		}

		private void OkClick(object sender, EventArgs e)
		{
			// Re-checked here because Enter triggers this button through AcceptButton.
			if (!IsValid()) return;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void FocusOnError(object sender, KeyEventArgs e)
		{
		}

		private void CredentialsValidating(object sender, CancelEventArgs e)
		{
			// Under Windows auth the login and password editors are not validated.
			if (chkWinAuth.Checked) return;

			if (!txtLogin.DoValidate() || !txtPassword.DoValidate())
				e.Cancel = true;
		}

		private void AuthorizationdCheckTask(IDataLoader dataLoader)
		{
			// The second task blocks on the event, so WaitAny returns when authorization finishes
			// or when the event is set by a click; the authorization task keeps running in the
			// second case.
			var t = Task.Factory.StartNew(() => dataLoader.Authorization());
			var i = Task.WaitAny(t, Task.Factory.StartNew(() => authCheckResultReceived.Wait()));

			// A set event here means the user interrupted the wait, so no result is shown.
			if(authCheckResultReceived.IsSet) return;

			// On failure, the first inner exception's message appears in a message box and no
			// ShowError message is shown.
			if (t.Status == TaskStatus.Faulted)
			{
				var e = t.Exception?.InnerExceptions?.FirstOrDefault();

				if(e == null) return;

				XtraMessageBox.Show(e.Message);

				return;
			}

			var result = t.Result;

			if (result == ServerErrorCode.Successful)
			{
				ShowError(str_CorrectCredentials, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);

				return;
			}

			if (result == ServerErrorCode.InvalidLoginPassword)
			{
				ShowError(str_InvalidCredentials, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);

				return;
			}

			ShowError(str_InvalidConnection, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.TextEdit txtPassword;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlRoot;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemOk;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemCancel;
		private DevExpress.XtraEditors.CheckEdit chkRememberPassword;
		private DevExpress.XtraEditors.SimpleButton btnOpenSchecheme;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemCheck;
		private DevExpress.XtraEditors.CheckEdit chkWinAuth;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.ButtonEdit txtAllErrors;
		private DevExpress.XtraLayout.LayoutControlGroup loginLayout;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemWinAuth;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemLogin;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemErrors;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemPassword;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemRememberPassword;
		private DevExpress.XtraLayout.LayoutControlGroup layoutAuthCheckControl;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private DevExpress.XtraLayout.LayoutControlItem authCheckProgress;
		private DevExpress.XtraEditors.ComboBoxEdit txtLogin;
		private DevExpress.XtraEditors.TextEdit txtAddress;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemAddress;

		/// <summary>
		/// txtPassword and txtAddress send EditValueChanged to HostTextChanged in buffered mode
		/// with a 400 ms delay, so the button state lags typing by that delay; the progress panel's
		/// Click goes to Check_Click and the form's Shown to FirstShowEvent.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtPassword = new DevExpress.XtraEditors.TextEdit();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.txtAllErrors = new DevExpress.XtraEditors.ButtonEdit();
			this.btnOpenSchecheme = new DevExpress.XtraEditors.SimpleButton();
			this.txtAddress = new DevExpress.XtraEditors.TextEdit();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.chkRememberPassword = new DevExpress.XtraEditors.CheckEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.chkWinAuth = new DevExpress.XtraEditors.CheckEdit();
			this.txtLogin = new DevExpress.XtraEditors.ComboBoxEdit();
			this.layoutControlRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutAuthCheckControl = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
			this.loginLayout = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutItemWinAuth = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemErrors = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemRememberPassword = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutItemCheck = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemOk = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutItemAddress = new DevExpress.XtraLayout.LayoutControlItem();
			this.authCheckProgress = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAllErrors.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWinAuth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutAuthCheckControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loginLayout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemWinAuth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemRememberPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authCheckProgress)).BeginInit();
			this.SuspendLayout();
			// 
			// txtPassword
			// 
			this.DxErrorProvider.SetIconAlignment(this.txtPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.txtPassword.Location = new System.Drawing.Point(70, 99);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtPassword.Properties.EditValueChangedDelay = 400;
			this.txtPassword.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.txtPassword.Properties.PasswordChar = '•';
			this.txtPassword.Size = new System.Drawing.Size(205, 20);
			this.txtPassword.StyleController = this.layoutControl;
			this.txtPassword.TabIndex = 12;
			this.txtPassword.EditValueChanged += new System.EventHandler(this.HostTextChanged);
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization = false;
			this.layoutControl.AutoScroll = false;
			this.layoutControl.Controls.Add(this.progressPanel);
			this.layoutControl.Controls.Add(this.txtAllErrors);
			this.layoutControl.Controls.Add(this.btnOpenSchecheme);
			this.layoutControl.Controls.Add(this.txtAddress);
			this.layoutControl.Controls.Add(this.txtPassword);
			this.layoutControl.Controls.Add(this.btnOk);
			this.layoutControl.Controls.Add(this.chkRememberPassword);
			this.layoutControl.Controls.Add(this.btnCancel);
			this.layoutControl.Controls.Add(this.chkWinAuth);
			this.layoutControl.Controls.Add(this.txtLogin);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(5, 5);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(815, 562, 912, 524);
			this.layoutControl.Root = this.layoutControlRoot;
			this.layoutControl.Size = new System.Drawing.Size(283, 220);
			this.layoutControl.TabIndex = 4;
			this.layoutControl.Text = "";
			// 
			// progressPanel
			// 
			this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPanel.Appearance.Options.UseBackColor = true;
			this.progressPanel.Caption = "Пожалуйста, подождите";
			this.progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.progressPanel.Description = "Проверка...";
			this.progressPanel.Location = new System.Drawing.Point(2, 204);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.Size = new System.Drawing.Size(279, 16);
			this.progressPanel.StyleController = this.layoutControl;
			this.progressPanel.TabIndex = 101;
			this.progressPanel.Click += new System.EventHandler(this.Check_Click);
			// 
			// txtAllErrors
			// 
			this.txtAllErrors.Location = new System.Drawing.Point(8, 53);
			this.txtAllErrors.Name = "txtAllErrors";
			this.txtAllErrors.Properties.AllowFocused = false;
			this.txtAllErrors.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.txtAllErrors.Properties.Appearance.Options.UseBackColor = true;
			this.txtAllErrors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.txtAllErrors.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.txtAllErrors.Size = new System.Drawing.Size(267, 18);
			this.txtAllErrors.StyleController = this.layoutControl;
			this.txtAllErrors.TabIndex = 10;
			this.txtAllErrors.TabStop = false;
			this.txtAllErrors.TextChanged += new System.EventHandler(this.TextEdit_TextChangedEvent);
			// 
			// btnOpenSchecheme
			// 
			this.btnOpenSchecheme.AutoWidthInLayoutControl = true;
			this.btnOpenSchecheme.Location = new System.Drawing.Point(2, 178);
			this.btnOpenSchecheme.Name = "btnOpenSchecheme";
			this.btnOpenSchecheme.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.btnOpenSchecheme.Size = new System.Drawing.Size(105, 22);
			this.btnOpenSchecheme.StyleController = this.layoutControl;
			this.btnOpenSchecheme.TabIndex = 40;
			this.btnOpenSchecheme.Text = "Проверить";
			this.btnOpenSchecheme.Click += new System.EventHandler(this.RefreshSchemesListClicked);
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(43, 2);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtAddress.Properties.EditValueChangedDelay = 400;
			this.txtAddress.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.txtAddress.Properties.ReadOnly = true;
			this.txtAddress.Size = new System.Drawing.Size(238, 20);
			this.txtAddress.StyleController = this.layoutControl;
			this.txtAddress.TabIndex = 12;
			this.txtAddress.EditValueChanged += new System.EventHandler(this.HostTextChanged);
			// 
			// btnOk
			// 
			this.btnOk.AutoWidthInLayoutControl = true;
			this.btnOk.Location = new System.Drawing.Point(189, 178);
			this.btnOk.Name = "btnOk";
			this.btnOk.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.btnOk.Size = new System.Drawing.Size(35, 22);
			this.btnOk.StyleController = this.layoutControl;
			this.btnOk.TabIndex = 49;
			this.btnOk.Text = "ОК";
			this.btnOk.Click += new System.EventHandler(this.OkClick);
			// 
			// chkRememberPassword
			// 
			this.chkRememberPassword.Location = new System.Drawing.Point(8, 123);
			this.chkRememberPassword.Name = "chkRememberPassword";
			this.chkRememberPassword.Properties.Caption = "Запомнить пароль";
			this.chkRememberPassword.Size = new System.Drawing.Size(267, 20);
			this.chkRememberPassword.StyleController = this.layoutControl;
			this.chkRememberPassword.TabIndex = 13;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(228, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.btnCancel.Size = new System.Drawing.Size(53, 22);
			this.btnCancel.StyleController = this.layoutControl;
			this.btnCancel.TabIndex = 50;
			this.btnCancel.Text = "Отмена";
			// 
			// chkWinAuth
			// 
			this.chkWinAuth.Location = new System.Drawing.Point(8, 147);
			this.chkWinAuth.Name = "chkWinAuth";
			this.chkWinAuth.Properties.Caption = "Аутентификация Windows";
			this.chkWinAuth.Size = new System.Drawing.Size(267, 20);
			this.chkWinAuth.StyleController = this.layoutControl;
			this.chkWinAuth.TabIndex = 14;
			this.chkWinAuth.CheckedChanged += new System.EventHandler(this.WinAuthCheckedChanged);
			// 
			// txtLogin
			// 
			this.DxErrorProvider.SetIconAlignment(this.txtLogin, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.txtLogin.Location = new System.Drawing.Point(70, 75);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtLogin.Properties.EditValueChangedDelay = 400;
			this.txtLogin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.txtLogin.Size = new System.Drawing.Size(205, 20);
			this.txtLogin.StyleController = this.layoutControl;
			this.txtLogin.TabIndex = 11;
			this.txtLogin.EditValueChanged += new System.EventHandler(this.LoginEditValueChanged);
			// 
			// layoutControlRoot
			// 
			this.layoutControlRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlRoot.GroupBordersVisible = false;
			this.layoutControlRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutAuthCheckControl,
			this.authCheckProgress});
			this.layoutControlRoot.Name = "layoutControlRoot";
			this.layoutControlRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlRoot.Size = new System.Drawing.Size(283, 222);
			this.layoutControlRoot.TextVisible = false;
			// 
			// layoutAuthCheckControl
			// 
			this.layoutAuthCheckControl.GroupBordersVisible = false;
			this.layoutAuthCheckControl.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutItemCancel,
			this.loginLayout,
			this.emptySpaceItem1,
			this.layoutItemCheck,
			this.layoutItemOk,
			this.emptySpaceItem2,
			this.layoutItemAddress});
			this.layoutAuthCheckControl.Location = new System.Drawing.Point(0, 0);
			this.layoutAuthCheckControl.Name = "layoutAuthCheckControl";
			this.layoutAuthCheckControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutAuthCheckControl.Size = new System.Drawing.Size(283, 202);
			this.layoutAuthCheckControl.Text = "";
			this.layoutAuthCheckControl.TextVisible = false;
			// 
			// layoutItemCancel
			// 
			this.layoutItemCancel.Control = this.btnCancel;
			this.layoutItemCancel.Location = new System.Drawing.Point(226, 176);
			this.layoutItemCancel.Name = "layoutItemCancel";
			this.layoutItemCancel.Size = new System.Drawing.Size(57, 26);
			this.layoutItemCancel.Text = "";
			this.layoutItemCancel.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemCancel.TextVisible = false;
			// 
			// loginLayout
			// 
			this.loginLayout.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutItemWinAuth,
			this.layoutItemLogin,
			this.layoutItemErrors,
			this.layoutItemPassword,
			this.layoutItemRememberPassword});
			this.loginLayout.Location = new System.Drawing.Point(0, 24);
			this.loginLayout.Name = "loginLayout";
			this.loginLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.loginLayout.Size = new System.Drawing.Size(283, 151);
			this.loginLayout.Text = "Учётные данные";
			// 
			// layoutItemWinAuth
			// 
			this.layoutItemWinAuth.Control = this.chkWinAuth;
			this.layoutItemWinAuth.Location = new System.Drawing.Point(0, 94);
			this.layoutItemWinAuth.Name = "layoutItemWinAuth";
			this.layoutItemWinAuth.Size = new System.Drawing.Size(271, 24);
			this.layoutItemWinAuth.Text = "";
			this.layoutItemWinAuth.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemWinAuth.TextVisible = false;
			// 
			// layoutItemLogin
			// 
			this.layoutItemLogin.Control = this.txtLogin;
			this.layoutItemLogin.Location = new System.Drawing.Point(0, 22);
			this.layoutItemLogin.Name = "layoutItemLogin";
			this.layoutItemLogin.Size = new System.Drawing.Size(271, 24);
			this.layoutItemLogin.Text = "Логин:";
			this.layoutItemLogin.TextSize = new System.Drawing.Size(50, 13);
			// 
			// layoutItemErrors
			// 
			this.layoutItemErrors.Control = this.txtAllErrors;
			this.layoutItemErrors.Location = new System.Drawing.Point(0, 0);
			this.layoutItemErrors.Name = "layoutItemErrors";
			this.layoutItemErrors.Size = new System.Drawing.Size(271, 22);
			this.layoutItemErrors.Text = "";
			this.layoutItemErrors.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemErrors.TextVisible = false;
			// 
			// layoutItemPassword
			// 
			this.layoutItemPassword.Control = this.txtPassword;
			this.layoutItemPassword.Location = new System.Drawing.Point(0, 46);
			this.layoutItemPassword.Name = "layoutItemPassword";
			this.layoutItemPassword.Size = new System.Drawing.Size(271, 24);
			this.layoutItemPassword.Text = "Пароль:";
			this.layoutItemPassword.TextSize = new System.Drawing.Size(50, 13);
			// 
			// layoutItemRememberPassword
			// 
			this.layoutItemRememberPassword.Control = this.chkRememberPassword;
			this.layoutItemRememberPassword.Location = new System.Drawing.Point(0, 70);
			this.layoutItemRememberPassword.Name = "layoutItemRememberPassword";
			this.layoutItemRememberPassword.Size = new System.Drawing.Size(271, 24);
			this.layoutItemRememberPassword.Text = "";
			this.layoutItemRememberPassword.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemRememberPassword.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 175);
			this.emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceItem1.Size = new System.Drawing.Size(283, 1);
			this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem1.Text = "";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutItemCheck
			// 
			this.layoutItemCheck.Control = this.btnOpenSchecheme;
			this.layoutItemCheck.Location = new System.Drawing.Point(0, 176);
			this.layoutItemCheck.Name = "layoutItemCheck";
			this.layoutItemCheck.Size = new System.Drawing.Size(109, 26);
			this.layoutItemCheck.Text = "";
			this.layoutItemCheck.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemCheck.TextVisible = false;
			// 
			// layoutItemOk
			// 
			this.layoutItemOk.Control = this.btnOk;
			this.layoutItemOk.Location = new System.Drawing.Point(187, 176);
			this.layoutItemOk.Name = "layoutItemOk";
			this.layoutItemOk.Size = new System.Drawing.Size(39, 26);
			this.layoutItemOk.Text = "";
			this.layoutItemOk.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemOk.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(109, 176);
			this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(78, 26);
			this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem2.Text = "";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutItemAddress
			// 
			this.layoutItemAddress.Control = this.txtAddress;
			this.layoutItemAddress.Location = new System.Drawing.Point(0, 0);
			this.layoutItemAddress.Name = "layoutItemAddress";
			this.layoutItemAddress.Size = new System.Drawing.Size(283, 24);
			this.layoutItemAddress.Text = "Сервер:";
			this.layoutItemAddress.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutItemAddress.TextSize = new System.Drawing.Size(36, 13);
			this.layoutItemAddress.TextToControlDistance = 5;
			// 
			// authCheckProgress
			// 
			this.authCheckProgress.Control = this.progressPanel;
			this.authCheckProgress.Location = new System.Drawing.Point(0, 202);
			this.authCheckProgress.MinSize = new System.Drawing.Size(54, 20);
			this.authCheckProgress.Name = "authCheckProgress";
			this.authCheckProgress.Size = new System.Drawing.Size(283, 20);
			this.authCheckProgress.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.authCheckProgress.Text = "";
			this.authCheckProgress.TextSize = new System.Drawing.Size(0, 0);
			this.authCheckProgress.TextVisible = false;
			this.authCheckProgress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// LoginForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(293, 230);
			this.Controls.Add(this.layoutControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(309, 269);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(295, 262);
			this.Name = "LoginForm";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Вход";
			this.Load += new System.EventHandler(this.FormLoadEvent);
			this.Shown += new System.EventHandler(this.FirstShowEvent);
			this.TextChanged += new System.EventHandler(this.TextEdit_TextChangedEvent);
			((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAllErrors.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWinAuth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutAuthCheckControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loginLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemWinAuth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemRememberPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authCheckProgress)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
