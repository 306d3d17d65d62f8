/*
 * Runs a DevExpress dialog in which a user picks a server and enters a user name, a password, a
 * save-password flag, a Windows-authentication flag and an active flag. The static entry points
 * build the form, fill the server list and any earlier values, and show it modally. They read the
 * entered data back only when the dialog returns OK. GetUserCredentials returns null unless
 * IsValid passes, so User and UserCredentials are null while the form is incomplete. The Check
 * button runs the server authorization on a background task that races a cancel event, and its
 * outcome is marshalled back to the UI thread through ShowMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using ServerProtocol;
using ServerProtocol.Structure;
using GarraTix;
using GarraTix.UI;
using ServerProtocol.Universal;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using IZennoDor = GarraTix.UI.IZennoDor;

namespace RennoNo.UI.Module.Form
{
	public partial class SetupUserForm : SetupFormBase
	{
		/// <summary>
		/// Holds the running credential check; CheckButton_Click ignores clicks while this task
		/// exists and has not reached RanToCompletion.
		/// </summary>
		private Task checkTask;
		/// <summary>
		/// Set by the static entry points; when true, Load shows the invalid-credentials message as
		/// soon as the form opens.
		/// </summary>
		private bool hasAuthError;
		private bool allowWinAuth;
		/// <summary>
		/// Used only by the Check button, to create a data loader for the selected server and the
		/// entered credentials.
		/// </summary>
		private IProxyDataLoaderCreator dataLoaderCreator;
		/// <summary>
		/// When set, Load centres the form over this control instead of relying on StartPosition.
		/// </summary>
		private Control parentControl;

		/// <summary>
		/// Builds new credentials on each read and gives null when IsValid fails.
		/// </summary>
		public IUserCredentials UserCredentials => GetUserCredentials();

		public User User
		{
			get
			{
				// Reads the credentials once, so the validity check and the User that is built
				// agree.
				var userCredentials = GetUserCredentials();

				return userCredentials is not null
					? new User
					{
						UserCredentials = userCredentials,
						IsActive = isActiveCheckEdit.Checked
					}
					: null;
			}
		}

		public bool AllowWinAuth
		{
			get => allowWinAuth;
			set
			{
				allowWinAuth = value;
				// With Windows authentication allowed, the edit mask becomes the alternation
				// "{0}|{1}" of two resource patterns; otherwise only the second pattern applies.
				userNameComboBoxEdit.Properties.Mask.EditMask = allowWinAuth
					? string.Format("{0}|{1}", ResourceStrings.GetString(42277), ResourceStrings.GetString(42348))
					: ResourceStrings.GetString(42348);
				winAuthCheckEdit.Enabled = allowWinAuth;
				// Clearing the check when Windows authentication is not allowed keeps a disabled
				// box from staying checked.
				if (!allowWinAuth)
				{
					winAuthCheckEdit.Checked = false;
				}
			}
		}

		protected Control ParentControl
		{
			get => parentControl;
			set
			{
				parentControl = value;
			}
		}

		/// <summary>
		/// Null when nothing is selected, since casting a null EditValue yields null; any other
		/// value that is not an IServerWithUsers throws InvalidCastException.
		/// </summary>
		private IServerWithUsers ServerWithoutUsers => (IServerWithUsers)serverLookUpEdit.EditValue;

		/// <summary>
		/// Gives names only when the selection is a concrete ServerWithUsers, and keeps only users
		/// with BasicUserCredentials; every other case gives an empty list, so callers never see
		/// null.
		/// </summary>
		private List<IUser> Users => (ServerWithoutUsers as ServerWithUsers)?.Users.Where(u => u.UserCredentials is BasicUserCredentials).OfType<IUser>().ToList() ?? new List<IUser>();

		/// <summary>
		/// Marked Obsolete with error set to true, so ordinary code that calls this constructor
		/// does not compile.
		/// </summary>
		[Obsolete("Для переводов", true)]
		public SetupUserForm() : this(new NullProxyDataLoaderCreator(), AddButtonType.Add)
		{ }

		/// <summary>
		/// Public fields with the Translatable attribute hold the texts used by Load, LoadErrors
		/// and the credential check.
		/// </summary>
		[Translatable]
		public string str_UserAlreadyExists = "Такой пользователь уже существует";

		[Translatable]
		public string str_InvalidConnection = "Не удалось установить соединение с сервером";

		[Translatable]
		public string str_InvalidCredentials = "Неверные данные для входа";

		[Translatable]
		public string str_CorrectCredentials = "Удачная аутентификация";

		[Translatable]
		public string str_CheckingCredentials = "Проверка данных для входа";

		[Translatable]
		public string str_SelectServer = "Выберите сервер";

		/// <summary>
		/// Signalled by a click on the progress panel or by the check's continuation, reset at the
		/// start of each check, and waited on by the background race.
		/// </summary>
		private readonly ManualResetEventSlim cancelCheckEvent = new ManualResetEventSlim();

		public SetupUserForm(IProxyDataLoaderCreator dataLoaderCreator, AddButtonType addButtonType) : base(addButtonType)
		{
			// InitializeComponent must run first because the handlers below attach to controls it
			// creates.
			InitializeComponent();
			if (dataLoaderCreator is null)
			{
				throw new ArgumentNullException(nameof(dataLoaderCreator));
			}
			this.dataLoaderCreator = dataLoaderCreator;
			this.passwordTextEdit.EditValueChanged += BaseEdit_TextChanged;
			this.passwordTextEdit.Validating += BaseEdit_IsEmpty_Validating;
			this.userNameComboBoxEdit.EditValueChanged += BaseEdit_TextChanged;
			this.userNameComboBoxEdit.Validating += BaseEdit_IsEmpty_Validating;
			this.userNameComboBoxEdit.KeyDown += TextEdit_DisableMask_KeyDown;
			// Copies the parent's background colour so the read-only message field blends into its
			// group.
			this.messageButtonEdit.BackColor = this.messageButtonEdit.Parent.BackColor;
			this.messageButtonEdit.Text = string.Empty;
			this.passwordTextEdit.KeyDown += PasswordTextEdit_KeyDown;
		}

		/// <summary>
		/// Lets the user choose one of several servers. It returns the chosen server and
		/// credentials, or null on cancel; Windows authentication is set up later, when a server is
		/// picked in ServerLookUpEdit_EditValueChanged.
		/// </summary>
		public static Tuple<ServerWithUsers, IUserCredentials> EditUserCredentials(IZennoDor shellProvider, IProxyDataLoaderCreator dataLoaderCreator, List<ServerWithUsers> servers)
		{
			SetupUserForm form = new SetupUserForm(dataLoaderCreator, AddButtonType.Ok)
			{
				ShellProvider = shellProvider,
				hasAuthError = false
			};
			form.SetServers(servers);
			shellProvider.TranslateForm(form);
			// Hides the active flag because the tuple carries only credentials.
			form.isActiveItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			if (shellProvider.ShowDialog(form) is not DialogResult.OK)
			{
				return null;
			}

			return new Tuple<ServerWithUsers, IUserCredentials>((ServerWithUsers)form.ServerWithoutUsers, form.UserCredentials);
		}

		/// <summary>
		/// Редактировать учетные данные
		/// </summary>
		public static IUserCredentials EditUserCredentials(
			IZennoDor shellProvider,
			IProxyDataLoaderCreator dataLoaderCreator,
			ServerWithUsers server,
			IUserCredentials oldUserCredentials,
			bool authError)
		{
			// Edits the credentials of one fixed server and returns the new credentials, or null
			// when the dialog is not confirmed.
			SetupUserForm form = new SetupUserForm(dataLoaderCreator, AddButtonType.Ok)
			{
				ShellProvider = shellProvider,
				hasAuthError = authError
			};
			form.SetServers(new List<ServerWithUsers> { server });
			shellProvider.TranslateForm(form);
			form.SetUserCredentials(oldUserCredentials);
			// Windows authentication is offered only when the server's supported types include the
			// WinAuth flag.
			form.AllowWinAuth = server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth);
			form.isActiveItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			if (shellProvider.ShowDialog(form) != DialogResult.OK)
			{
				return null;
			}

			return form.UserCredentials;
		}

		/// <param name="dataLoaderCreator">Класс обмена по протоколу с сервером</param>
		/// <param name="server">Сервер, у которого нужно добавить пользователя</param>
		/// <param name="oldUser">Пользователь который нужно заменить</param>
		/// <param name="authError">Были ли для данного пользователя ошибки при входе?</param>
		public static User CreateCorrectUser(
			IZennoDor shellProvider,
			IProxyDataLoaderCreator dataLoaderCreator,
			IServerWithUsers server,
			IUser oldUser = null,
			bool authError = false,
			Control parent = null)
		{
			// Reopens the form until the server accepts the replacement. After the first pass the
			// last entered user is shown again, so the input is kept. The authError flag applies
			// only to the first showing. For example, if CanReplace reports SameNames, the form
			// reopens with the "already exists" message; cancelling at any point returns null.
			var error = ReplacingItemError.None;
			User result = null;
			do
			{
				result = ShowUserForm(shellProvider, dataLoaderCreator, server, result ?? oldUser, authError, error, true, true, parent);
				authError = false;

				if (result is null)
				{
					return null;
				}

				// Compares against the original oldUser, not the previous attempt, so each attempt
				// is checked as a replacement of the same entry.
				error = server.CanReplace(oldUser, result);
			} while (error != ReplacingItemError.None);

			return result;
		}

		/// <param name="dataLoaderCreator">Класс обмена по протоколу с сервером</param>
		/// <param name="server">Сервер, у которого нужно добавить пользователя</param>
		/// <param name="oldUser">Пользователь который нужно заменить</param>
		/// <param name="authError">Были ли для данного пользователя ошибки при входе?</param>
		/// <param name="error">Ошибка при замене элементов</param>
		/// <param name="allowEditCredentials">Если <c>true</c>, то у данного сервера разрешено менять учетные данные</param>
		/// <param name="allowEditStatus">Если <c>true</c>, то у данного сервера разрешено менять состояние учетной записи</param>
		/// <param name="parent">Родительский элемент управления</param>
		private static User ShowUserForm(IZennoDor shellProvider, IProxyDataLoaderCreator dataLoaderCreator, IServerWithUsers server, IUser oldUser = null, bool authError = false,
		ReplacingItemError error = ReplacingItemError.None, bool allowEditCredentials = true, bool allowEditStatus = true, Control parent = null)
		{
			// Starts as Add, but SetUser switches the form to Apply when an old user is given.
			SetupUserForm form = new SetupUserForm(dataLoaderCreator, AddButtonType.Add)
			{
				ShellProvider = shellProvider,
				hasAuthError = authError,
				Error = error
			};
			// The user list is turned off, so the password is never filled in from saved users in
			// this path.
			form.DisableUsersList();
			form.SetServers(new List<IServerWithUsers> { server });
			shellProvider.TranslateForm(form);
			if(oldUser is not null)
			{
				form.SetUser(oldUser);
			}
			// Only the user name becomes read-only; the password and Windows-authentication fields
			// stay editable.
			form.userNameComboBoxEdit.ReadOnly = !allowEditCredentials;
			form.isActiveCheckEdit.ReadOnly = !allowEditStatus;
			form.AllowWinAuth = server.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth);
			// The server row is hidden because the single server is selected on Load.
			form.serverItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			if (parent is not null)
			{
				form.ParentControl = parent;
			}
			if (form.ShowDialog() != DialogResult.OK)
			{
				return null;
			}
			return form.User;

		}


		#region HELPING METHODS
		/// <summary>
		/// Hides and disables the combo's first button and turns AutoComplete off;
		/// UserNameComboBoxEdit_EditValueChanged depends on AutoComplete to fill the password.
		/// </summary>
		private void DisableUsersList()
		{
			this.userNameComboBoxEdit.Properties.Buttons[0].Visible = false;
			this.userNameComboBoxEdit.Properties.Buttons[0].Enabled = false;
			this.userNameComboBoxEdit.Properties.AutoComplete = false;
		}

		private void SetServers(IEnumerable<IServerWithUsers> servers)
		{
			// Wraps each server with its name for display and sorts the items by that name.
			var sortedServers = servers.Select(s => new LookUpEditItem(s, s.Name)).OrderBy(s => s.Display).ToList();

			this.serverLookUpEdit.Properties.DataSource = sortedServers;
			// Matching DropDownRows to the count shows every server without scrolling.
			this.serverLookUpEdit.Properties.DropDownRows = sortedServers.Count;
		}

		private void SetUser(IUser user)
		{
			AddButtonType = AddButtonType.Apply;
			this.SetUserCredentials(user.UserCredentials);
			this.isActiveCheckEdit.Checked = user.IsActive;
		}

		private IUserCredentials GetUserCredentials()
		{
			// Guards against building credentials from a form with no server or with fields that
			// failed validation.
			if (!IsValid())
			{
				return null;
			}
			return UserCredentialsBase.CreateUserCredentials
				(
					winAuthCheckEdit.Checked,
					userNameComboBoxEdit.Text,
					passwordTextEdit.Text,
					savePasswordCheckEdit.Checked
				);

		}
		#endregion HELPING METHODS


		#region VALIDATING AND LOADING ERRORS
		///<inheritdoc/>
		protected override bool IsValid() => credentialsGroup.Enabled && base.IsValid();
		///<inheritdoc/>
		protected override void LoadErrors(ReplacingItemError error)
		{
			// Only the SameNames flag produces a message; any other flags are ignored here.
			if (error == ReplacingItemError.None)
			{
				return;
			}
			if (error.HasFlag(ReplacingItemError.SameNames))
			{
				ShowMessage(str_UserAlreadyExists, ErrorType.Critical);
			}
		}

		///<inheritdoc/>
		protected override void ClearManualErrors()
		{
			this.messageButtonEdit.Text = string.Empty;
			DxErrorProvider.ClearErrors();
		}

		///<inheritdoc/>
		protected override void UpdateButtonsAvailable()
		{
			// Check and OK share one rule, so a check can never run on input that OK would reject.
			this.checkButton.Enabled = this.okButton.Enabled = IsValid();
		}

		///<inheritdoc/>
		protected override void RestoreViewSettings(RennoNo.Module.Settings.SetupWindowsSettings setupWindowsSettings)
		{
			Size = setupWindowsSettings.UserSettingsWindowSize;
		}

		///<inheritdoc/>
		protected override void SaveViewSettings(RennoNo.Module.Settings.SetupWindowsSettings setupWindowsSettings)
		{
			setupWindowsSettings.UserSettingsWindowSize = Size;
		}

		private void CancelCheck()
		{
			cancelCheckEvent.Set();
		}

		private void ShowMessage(string text, ErrorType errorType)
		{
			// The credential check calls this from a worker thread, so the call is re-posted
			// through Invoke and waits for the UI thread.
			if (InvokeRequired)
			{
				Invoke(new Action(() =>
				{
					ShowMessage(text, errorType);
				}));
				return;
			}
			this.messageButtonEdit.Text = text;

			// Blank text only clears the field and sets no error icon; Control_TextChanged then
			// collapses the message row.
			if (string.IsNullOrWhiteSpace(text) is false)
			{
				DxErrorProvider.SetError(this.messageButtonEdit, text, errorType);
			}
		}
		#endregion Validating and loading errors

		#region HELPING GUI METHODS

		private void ShowProgress()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(ShowProgress));
				return;
			}

			// Swaps the content group for the progress panel, so the inputs cannot be edited while
			// a check runs.
			this.contentGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			this.progressPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
		}

		private void HideProgress()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(HideProgress));
				return;
			}

			this.contentGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			this.progressPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		private void SetupUserForm_Load(object sender, EventArgs e)
		{
			this.serverLookUpEdit.Properties.NullText = str_SelectServer;
			this.progressPanel.Caption = str_CheckingCredentials;

			// With exactly one server, the server is selected and locked. Selecting it fires
			// ServerLookUpEdit_EditValueChanged, which enables the credentials and sets up Windows
			// authentication.
			if (this.serverLookUpEdit.Properties.DataSource is List<LookUpEditItem> servers && servers.Count == 1)
			{
				var serverItemVisibility = this.serverItem.Visibility;
				this.serverItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				this.serverLookUpEdit.ItemIndex = 0;
				this.serverLookUpEdit.Properties.Buttons[0].Visible = false;
				this.serverLookUpEdit.Enabled = false;
				// Restores the original visibility, so a server row hidden by ShowUserForm stays
				// hidden.
				this.serverItem.Visibility = serverItemVisibility;
			}
			else
			{
				// With several servers, or none, the credentials stay disabled until a server is
				// chosen.
				this.credentialsGroup.Enabled = ServerWithoutUsers is not null;
			}

			UpdateButtonsAvailable();
			LoadErrors(Error);
			if (hasAuthError)
			{
				ShowMessage(str_InvalidCredentials, ErrorType.Critical);
			}
			// Error is cleared after it has been shown, so it appears only on this opening.
			Error = ReplacingItemError.None;

			if (ParentControl is not null)
			{
				// Converts a parent-relative point to screen coordinates. For example, a 400x300
				// parent and a 300x262 form give (200-150, 150-131) = (50, 19).
				Location = ParentControl.PointToScreen(new System.Drawing.Point(
					ParentControl.Size.Width / 2 - Size.Width / 2,
					ParentControl.Size.Height / 2 - Size.Height / 2));
			}

			// The Add type keeps the button text set in InitializeComponent.
			switch (AddButtonType)
			{
				case AddButtonType.Apply:
					this.okButton.Text = str_Apply;
					break;
				case AddButtonType.Ok:
					this.okButton.Text = str_Ok;
					break;
			}
		}

		private void SetupUserForm_Shown(object sender, EventArgs e)
		{
			// Focus goes to the Windows-authentication box if it is checked. Otherwise it goes to
			// the password when a name is present and the password is empty, and to the user name
			// in every other case.
			if (this.winAuthCheckEdit.Checked)
			{
				this.winAuthCheckEdit.Focus();
				return;
			}

			var userName = (string)this.userNameComboBoxEdit.EditValue;
			var password = (string)this.passwordTextEdit.EditValue;
			if (string.IsNullOrWhiteSpace(userName) is false && string.IsNullOrEmpty(password))
			{
				this.passwordTextEdit.Focus();
				return;
			}
			this.userNameComboBoxEdit.Focus();
		}

		private void ServerLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			var allWithUsersGroupEnable = ServerWithoutUsers is not null;
			this.credentialsGroup.Enabled = allWithUsersGroupEnable;

			// Uses false when nothing is selected or the selection is not an IServer.
			AllowWinAuth = (ServerWithoutUsers as IServer)?.SupportedAuthenticationTypes.HasFlag(AuthenticationType.WinAuth) ?? false;

			var users = Users.Select(u => u.UserCredentials.GetUsernameText()).OrderBy(s => s).ToArray();

			// Refills the name suggestions in sorted order for the newly selected server.
			this.userNameComboBoxEdit.Properties.Items.Clear();
			this.userNameComboBoxEdit.Properties.Items.AddRange(users);
		}

		private void Control_TextChanged(object sender, EventArgs e)
		{
			var control = sender as Control;
			if (control is null)
			{
				return;
			}

			var layout = this.layoutControl.GetItemByControl(control);
			if (layout is null)
			{
				return;
			}

			// Collapses the layout row while the control's text is blank; for the message field
			// this hides the row until a message is shown.
			layout.Visibility = string.IsNullOrWhiteSpace(control.Text) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

		}


		private void UserNameComboBoxEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Fires after a 400 ms buffer. Only a name that exactly matches a list item fills the
			// saved password, and save-password is checked when that password is not empty.
			if (userNameComboBoxEdit.Properties.AutoComplete && userNameComboBoxEdit.Properties.Items.Contains(this.userNameComboBoxEdit.EditValue))
			{
				var userCredentials = Users.FirstOrDefault(u => u.UserCredentials.GetUsernameText().Equals(this.userNameComboBoxEdit.EditValue))?.UserCredentials;
				if (userCredentials is BasicUserCredentials basicUserCredentials)
				{
					this.passwordTextEdit.EditValue = basicUserCredentials.SavedPassword;
					this.savePasswordCheckEdit.Checked = string.IsNullOrEmpty(basicUserCredentials.SavedPassword) is false;
				}
			}
			UpdateButtonsAvailable();
		}

		private void PasswordTextEdit_EditValueChanged(object sender, EventArgs e) => UpdateButtonsAvailable();

		private void ProgressPanel_Click(object sender, EventArgs e)
		{
			CancelCheck();
		}

		private void CheckButton_Click(object sender, EventArgs e)
		{
			// A check that is still running, or one that ended faulted or cancelled, blocks new
			// clicks.
			if (checkTask is not null && checkTask.Status != TaskStatus.RanToCompletion)
			{
				return;
			}

			var userCredentials = this.GetUserCredentials();
			if (userCredentials is null)
			{
				return;
			}
			this.ShowProgress();

			// The loader is created on the UI thread from the current selection before any work
			// starts.
			IDataLoader dataLoader = dataLoaderCreator.Create(ServerWithoutUsers, userCredentials, ProxyTarget.Authorization);
			// Resetting before the tasks start keeps a signal left from an earlier check from
			// cancelling this one at once.
			cancelCheckEvent.Reset();

			checkTask = Task.Factory.StartNew(() =>
			{
				var authorizationTask = Task.Factory.StartNew(() => dataLoader.Authorization());
				// Waits for whichever ends first: the authorization, or the task blocked on the
				// cancel event.
				Task.WaitAny(authorizationTask, Task.Factory.StartNew(() => cancelCheckEvent.Wait()));

				// On cancel, no message is shown even if the authorization later completes.
				if (cancelCheckEvent.IsSet)
				{
					return;
				}

				if (authorizationTask.Status == TaskStatus.Faulted)
				{
					// Shows the first inner exception's message from the worker thread; a fault
					// without inner exceptions is silently ignored.
					var exception = authorizationTask.Exception?.InnerExceptions.FirstOrDefault();
					if (exception is null)
					{
						return;
					}
					XtraMessageBox.Show(exception.Message);
					return;
				}

				var result = authorizationTask.Result;
				if (result == ServerErrorCode.None)
				{
					ShowMessage(str_CorrectCredentials, ErrorType.Information);
					return;
				}
				if (result == ServerErrorCode.InvalidCredentials)
				{
					ShowMessage(str_InvalidCredentials, ErrorType.Critical);
					return;
				}
				// Any result code other than None or InvalidCredentials is reported as a
				// connection failure.
				ShowMessage(str_InvalidConnection, ErrorType.Warning);
			}).ContinueWith(task =>
			{
				// Runs however the check ended; setting the event releases the waiting task, and
				// the progress panel gives way to the inputs again.
				cancelCheckEvent.Set();
				HideProgress();
			});
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Closes with OK only when the form is valid, so the callers' reads of User and
			// UserCredentials have data.
			var isValid = IsValid();
			if (isValid is false)
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void PasswordTextEdit_KeyDown(object sender, KeyEventArgs e)
		{

		}

		private void Credentials_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (winAuthCheckEdit.Checked)
			{
				return;
			}

			// The || stops at the first failure, so the password is not validated while the user
			// name is invalid.
			if (this.userNameComboBoxEdit.DoValidate() is false || this.passwordTextEdit.DoValidate() is false)
			{
				e.Cancel = true;
			}
		}
		#endregion HELPING GUI METHODS


		#region BUILDING GUI
		/// <summary>
		/// Owned components are released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit passwordTextEdit;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
		private DevExpress.XtraLayout.LayoutControlItem okButtonItem;
		private DevExpress.XtraLayout.LayoutControlItem cancelButtonItem;
		private DevExpress.XtraEditors.CheckEdit savePasswordCheckEdit;
		private DevExpress.XtraEditors.CheckEdit isActiveCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem isActiveItem;
		private DevExpress.XtraEditors.SimpleButton checkButton;
		private DevExpress.XtraLayout.LayoutControlItem checkButtonItem;
		private DevExpress.XtraEditors.CheckEdit winAuthCheckEdit;
		private DevExpress.XtraLayout.EmptySpaceItem separatorSpaceItem;
		private DevExpress.XtraLayout.EmptySpaceItem buttonsSpaceItem;
		private DevExpress.XtraEditors.ButtonEdit messageButtonEdit;
		private DevExpress.XtraLayout.LayoutControlGroup credentialsGroup;
		private DevExpress.XtraLayout.LayoutControlItem winAuthItem;
		private DevExpress.XtraLayout.LayoutControlItem userNameItem;
		private DevExpress.XtraLayout.LayoutControlItem messageItem;
		private DevExpress.XtraLayout.LayoutControlItem passwordItem;
		private DevExpress.XtraLayout.LayoutControlItem savePasswordItem;
		private DevExpress.XtraLayout.LayoutControlGroup contentGroup;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private DevExpress.XtraLayout.LayoutControlItem progressPanelItem;
		private DevExpress.XtraEditors.LookUpEdit serverLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem serverItem;
		private DevExpress.XtraEditors.ComboBoxEdit userNameComboBoxEdit;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree inside BeginInit/EndInit and SuspendLayout brackets, so layout
		/// is computed once. The name and password fields raise EditValueChanged in buffered mode
		/// after a 400 ms delay. The progress row starts hidden, and Cancel closes the dialog
		/// through its DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
			layoutControl = new DevExpress.XtraLayout.LayoutControl();
			serverLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			messageButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			checkButton = new DevExpress.XtraEditors.SimpleButton();
			isActiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			okButton = new DevExpress.XtraEditors.SimpleButton();
			savePasswordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			cancelButton = new DevExpress.XtraEditors.SimpleButton();
			winAuthCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			userNameComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
			rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			contentGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			cancelButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
			credentialsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			winAuthItem = new DevExpress.XtraLayout.LayoutControlItem();
			userNameItem = new DevExpress.XtraLayout.LayoutControlItem();
			messageItem = new DevExpress.XtraLayout.LayoutControlItem();
			passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
			savePasswordItem = new DevExpress.XtraLayout.LayoutControlItem();
			isActiveItem = new DevExpress.XtraLayout.LayoutControlItem();
			separatorSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			checkButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
			okButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
			buttonsSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			serverItem = new DevExpress.XtraLayout.LayoutControlItem();
			progressPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)DxErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)passwordTextEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)serverLookUpEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)messageButtonEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)isActiveCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)savePasswordCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)winAuthCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)userNameComboBoxEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)contentGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)cancelButtonItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)credentialsGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)winAuthItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)userNameItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)messageItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)passwordItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)savePasswordItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)isActiveItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)separatorSpaceItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkButtonItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)okButtonItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)buttonsSpaceItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)serverItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)progressPanelItem).BeginInit();
			SuspendLayout();
			// 
			// DxErrorProvider
			// 
			DxErrorProvider.SetIconAlignment(passwordTextEdit, ErrorIconAlignment.MiddleRight);
			// 
			// passwordTextEdit
			// 
			passwordTextEdit.Location = new System.Drawing.Point(70, 99);
			passwordTextEdit.Name = "passwordTextEdit";
			passwordTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			passwordTextEdit.Properties.EditValueChangedDelay = 400;
			passwordTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			passwordTextEdit.Properties.PasswordChar = '•';
			passwordTextEdit.Size = new System.Drawing.Size(205, 20);
			passwordTextEdit.StyleController = layoutControl;
			passwordTextEdit.TabIndex = 12;
			passwordTextEdit.EditValueChanged += PasswordTextEdit_EditValueChanged;
			// 
			// layoutControl
			// 
			layoutControl.AllowCustomization = false;
			layoutControl.AutoScroll = false;
			layoutControl.Controls.Add(serverLookUpEdit);
			layoutControl.Controls.Add(progressPanel);
			layoutControl.Controls.Add(messageButtonEdit);
			layoutControl.Controls.Add(checkButton);
			layoutControl.Controls.Add(passwordTextEdit);
			layoutControl.Controls.Add(isActiveCheckEdit);
			layoutControl.Controls.Add(okButton);
			layoutControl.Controls.Add(savePasswordCheckEdit);
			layoutControl.Controls.Add(cancelButton);
			layoutControl.Controls.Add(winAuthCheckEdit);
			layoutControl.Controls.Add(userNameComboBoxEdit);
			layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl.Location = new System.Drawing.Point(5, 5);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(815, 562, 912, 524);
			layoutControl.Root = rootGroup;
			layoutControl.Size = new System.Drawing.Size(283, 220);
			layoutControl.TabIndex = 4;
			layoutControl.Text = ResourceStrings.GetString(42024);
			// 
			// serverLookUpEdit
			// 
			serverLookUpEdit.Location = new System.Drawing.Point(33, 2);
			serverLookUpEdit.Name = "serverLookUpEdit";
			serverLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			serverLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			serverLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", ResourceStrings.GetString(42024)) });
			serverLookUpEdit.Properties.DisplayMember = "Display";
			serverLookUpEdit.Properties.NullText = "";
			serverLookUpEdit.Properties.PopupSizeable = false;
			serverLookUpEdit.Properties.ShowFooter = false;
			serverLookUpEdit.Properties.ShowHeader = false;
			serverLookUpEdit.Properties.ShowLines = false;
			serverLookUpEdit.Properties.ValueMember = "Value";
			serverLookUpEdit.Size = new System.Drawing.Size(248, 20);
			serverLookUpEdit.StyleController = layoutControl;
			serverLookUpEdit.TabIndex = 1;
			serverLookUpEdit.EditValueChanged += ServerLookUpEdit_EditValueChanged;
			// 
			// progressPanel
			// 
			progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			progressPanel.Appearance.Options.UseBackColor = true;
			progressPanel.Caption = "Подключение к серверу";
			progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			progressPanel.Description = "Пожалуйста, подождите...";
			progressPanel.Location = new System.Drawing.Point(2, 228);
			progressPanel.Name = "progressPanel";
			progressPanel.Size = new System.Drawing.Size(279, 16);
			progressPanel.StyleController = layoutControl;
			progressPanel.TabIndex = 101;
			progressPanel.Click += ProgressPanel_Click;
			// 
			// messageButtonEdit
			// 
			messageButtonEdit.Location = new System.Drawing.Point(8, 53);
			messageButtonEdit.Name = "messageButtonEdit";
			messageButtonEdit.Properties.AllowFocused = false;
			messageButtonEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			messageButtonEdit.Properties.Appearance.Options.UseBackColor = true;
			messageButtonEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			messageButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			messageButtonEdit.Size = new System.Drawing.Size(267, 18);
			messageButtonEdit.StyleController = layoutControl;
			messageButtonEdit.TabIndex = 10;
			messageButtonEdit.TabStop = false;
			messageButtonEdit.TextChanged += Control_TextChanged;
			// 
			// checkButton
			// 
			checkButton.AutoWidthInLayoutControl = true;
			checkButton.Location = new System.Drawing.Point(2, 202);
			checkButton.Name = "checkButton";
			checkButton.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			checkButton.Size = new System.Drawing.Size(105, 22);
			checkButton.StyleController = layoutControl;
			checkButton.TabIndex = 40;
			checkButton.Text = "Проверить";
			checkButton.Click += CheckButton_Click;
			// 
			// isActiveCheckEdit
			// 
			isActiveCheckEdit.EditValue = true;
			isActiveCheckEdit.Location = new System.Drawing.Point(2, 177);
			isActiveCheckEdit.Name = "isActiveCheckEdit";
			isActiveCheckEdit.Properties.Caption = "Активен";
			isActiveCheckEdit.Size = new System.Drawing.Size(279, 20);
			isActiveCheckEdit.StyleController = layoutControl;
			isActiveCheckEdit.TabIndex = 15;
			// 
			// okButton
			// 
			okButton.AutoWidthInLayoutControl = true;
			okButton.Location = new System.Drawing.Point(184, 202);
			okButton.Name = "okButton";
			okButton.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			okButton.Size = new System.Drawing.Size(40, 22);
			okButton.StyleController = layoutControl;
			okButton.TabIndex = 49;
			okButton.Text = ResourceStrings.GetString(42523);
			okButton.Click += OkButton_Click;
			// 
			// savePasswordCheckEdit
			// 
			savePasswordCheckEdit.Location = new System.Drawing.Point(8, 123);
			savePasswordCheckEdit.Name = "savePasswordCheckEdit";
			savePasswordCheckEdit.Properties.Caption = ResourceStrings.GetString(42724);
			savePasswordCheckEdit.Size = new System.Drawing.Size(267, 20);
			savePasswordCheckEdit.StyleController = layoutControl;
			savePasswordCheckEdit.TabIndex = 13;
			savePasswordCheckEdit.ToolTip = ResourceStrings.GetString(42774);
			// 
			// cancelButton
			// 
			cancelButton.AutoWidthInLayoutControl = true;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(228, 202);
			cancelButton.Name = "cancelButton";
			cancelButton.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			cancelButton.Size = new System.Drawing.Size(53, 22);
			cancelButton.StyleController = layoutControl;
			cancelButton.TabIndex = 50;
			cancelButton.Text = "Отмена";
			// 
			// winAuthCheckEdit
			// 
			winAuthCheckEdit.Location = new System.Drawing.Point(8, 147);
			winAuthCheckEdit.Name = "winAuthCheckEdit";
			winAuthCheckEdit.Properties.Caption = "Windows-аутентификация";
			winAuthCheckEdit.Size = new System.Drawing.Size(267, 20);
			winAuthCheckEdit.StyleController = layoutControl;
			winAuthCheckEdit.TabIndex = 14;
			winAuthCheckEdit.CheckedChanged += WinAuthCheckEdit_CheckedChanged;
			// 
			// userNameComboBoxEdit
			// 
			DxErrorProvider.SetIconAlignment(userNameComboBoxEdit, ErrorIconAlignment.MiddleRight);
			userNameComboBoxEdit.Location = new System.Drawing.Point(70, 75);
			userNameComboBoxEdit.Name = "userNameComboBoxEdit";
			userNameComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			userNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			userNameComboBoxEdit.Properties.EditValueChangedDelay = 400;
			userNameComboBoxEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			userNameComboBoxEdit.Size = new System.Drawing.Size(205, 20);
			userNameComboBoxEdit.StyleController = layoutControl;
			userNameComboBoxEdit.TabIndex = 11;
			userNameComboBoxEdit.EditValueChanged += UserNameComboBoxEdit_EditValueChanged;
			// 
			// rootGroup
			// 
			rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			rootGroup.GroupBordersVisible = false;
			rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { contentGroup, progressPanelItem });
			rootGroup.Name = "rootGroup";
			rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			rootGroup.Size = new System.Drawing.Size(283, 246);
			rootGroup.TextVisible = false;
			// 
			// contentGroup
			// 
			contentGroup.GroupBordersVisible = false;
			contentGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { cancelButtonItem, credentialsGroup, isActiveItem, separatorSpaceItem, checkButtonItem, okButtonItem, buttonsSpaceItem, serverItem });
			contentGroup.Location = new System.Drawing.Point(0, 0);
			contentGroup.Name = "contentGroup";
			contentGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			contentGroup.Size = new System.Drawing.Size(283, 226);
			contentGroup.Text = ResourceStrings.GetString(42024);
			contentGroup.TextVisible = false;
			// 
			// cancelButtonItem
			// 
			cancelButtonItem.Control = cancelButton;
			cancelButtonItem.Location = new System.Drawing.Point(226, 200);
			cancelButtonItem.Name = "cancelButtonItem";
			cancelButtonItem.Size = new System.Drawing.Size(57, 26);
			cancelButtonItem.Text = ResourceStrings.GetString(42024);
			cancelButtonItem.TextSize = new System.Drawing.Size(0, 0);
			cancelButtonItem.TextVisible = false;
			// 
			// credentialsGroup
			// 
			credentialsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { winAuthItem, userNameItem, messageItem, passwordItem, savePasswordItem });
			credentialsGroup.Location = new System.Drawing.Point(0, 24);
			credentialsGroup.Name = "credentialsGroup";
			credentialsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			credentialsGroup.Size = new System.Drawing.Size(283, 151);
			credentialsGroup.Text = "Внутренняя группа данных для входа";
			// 
			// winAuthItem
			// 
			winAuthItem.Control = winAuthCheckEdit;
			winAuthItem.Location = new System.Drawing.Point(0, 94);
			winAuthItem.Name = "winAuthItem";
			winAuthItem.Size = new System.Drawing.Size(271, 24);
			winAuthItem.Text = ResourceStrings.GetString(42024);
			winAuthItem.TextSize = new System.Drawing.Size(0, 0);
			winAuthItem.TextVisible = false;
			// 
			// userNameItem
			// 
			userNameItem.Control = userNameComboBoxEdit;
			userNameItem.Location = new System.Drawing.Point(0, 22);
			userNameItem.Name = "userNameItem";
			userNameItem.Size = new System.Drawing.Size(271, 24);
			userNameItem.Text = "Имя пользователя: ";
			userNameItem.TextSize = new System.Drawing.Size(50, 13);
			// 
			// messageItem
			// 
			messageItem.Control = messageButtonEdit;
			messageItem.Location = new System.Drawing.Point(0, 0);
			messageItem.Name = "messageItem";
			messageItem.Size = new System.Drawing.Size(271, 22);
			messageItem.Text = ResourceStrings.GetString(42024);
			messageItem.TextSize = new System.Drawing.Size(0, 0);
			messageItem.TextVisible = false;
			// 
			// passwordItem
			// 
			passwordItem.Control = passwordTextEdit;
			passwordItem.Location = new System.Drawing.Point(0, 46);
			passwordItem.Name = "passwordItem";
			passwordItem.Size = new System.Drawing.Size(271, 24);
			passwordItem.Text = "Пароль: ";
			passwordItem.TextSize = new System.Drawing.Size(50, 13);
			// 
			// savePasswordItem
			// 
			savePasswordItem.Control = savePasswordCheckEdit;
			savePasswordItem.Location = new System.Drawing.Point(0, 70);
			savePasswordItem.Name = "savePasswordItem";
			savePasswordItem.Size = new System.Drawing.Size(271, 24);
			savePasswordItem.Text = ResourceStrings.GetString(42024);
			savePasswordItem.TextSize = new System.Drawing.Size(0, 0);
			savePasswordItem.TextVisible = false;
			// 
			// isActiveItem
			// 
			isActiveItem.Control = isActiveCheckEdit;
			isActiveItem.Location = new System.Drawing.Point(0, 175);
			isActiveItem.Name = "isActiveItem";
			isActiveItem.Size = new System.Drawing.Size(283, 24);
			isActiveItem.Text = ResourceStrings.GetString(42024);
			isActiveItem.TextSize = new System.Drawing.Size(0, 0);
			isActiveItem.TextVisible = false;
			// 
			// separatorSpaceItem
			// 
			separatorSpaceItem.AllowHotTrack = false;
			separatorSpaceItem.Location = new System.Drawing.Point(0, 199);
			separatorSpaceItem.MinSize = new System.Drawing.Size(1, 1);
			separatorSpaceItem.Name = "separatorSpaceItem";
			separatorSpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			separatorSpaceItem.Size = new System.Drawing.Size(283, 1);
			separatorSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			separatorSpaceItem.Text = ResourceStrings.GetString(42024);
			separatorSpaceItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// checkButtonItem
			// 
			checkButtonItem.Control = checkButton;
			checkButtonItem.Location = new System.Drawing.Point(0, 200);
			checkButtonItem.Name = "checkButtonItem";
			checkButtonItem.Size = new System.Drawing.Size(109, 26);
			checkButtonItem.Text = ResourceStrings.GetString(42024);
			checkButtonItem.TextSize = new System.Drawing.Size(0, 0);
			checkButtonItem.TextVisible = false;
			// 
			// okButtonItem
			// 
			okButtonItem.Control = okButton;
			okButtonItem.Location = new System.Drawing.Point(182, 200);
			okButtonItem.Name = "okButtonItem";
			okButtonItem.Size = new System.Drawing.Size(44, 26);
			okButtonItem.Text = ResourceStrings.GetString(42024);
			okButtonItem.TextSize = new System.Drawing.Size(0, 0);
			okButtonItem.TextVisible = false;
			// 
			// buttonsSpaceItem
			// 
			buttonsSpaceItem.AllowHotTrack = false;
			buttonsSpaceItem.Location = new System.Drawing.Point(109, 200);
			buttonsSpaceItem.MinSize = new System.Drawing.Size(1, 1);
			buttonsSpaceItem.Name = "buttonsSpaceItem";
			buttonsSpaceItem.Size = new System.Drawing.Size(73, 26);
			buttonsSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			buttonsSpaceItem.Text = ResourceStrings.GetString(42024);
			buttonsSpaceItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// serverItem
			// 
			serverItem.Control = serverLookUpEdit;
			serverItem.Location = new System.Drawing.Point(0, 0);
			serverItem.Name = "serverItem";
			serverItem.Size = new System.Drawing.Size(283, 24);
			serverItem.Text = "Сервер: ";
			serverItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			serverItem.TextSize = new System.Drawing.Size(26, 13);
			serverItem.TextToControlDistance = 5;
			// 
			// progressPanelItem
			// 
			progressPanelItem.Control = progressPanel;
			progressPanelItem.Location = new System.Drawing.Point(0, 226);
			progressPanelItem.MinSize = new System.Drawing.Size(54, 20);
			progressPanelItem.Name = "progressPanelItem";
			progressPanelItem.Size = new System.Drawing.Size(283, 20);
			progressPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			progressPanelItem.Text = ResourceStrings.GetString(42024);
			progressPanelItem.TextSize = new System.Drawing.Size(0, 0);
			progressPanelItem.TextVisible = false;
			progressPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// SetupUserForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoValidate = AutoValidate.EnableAllowFocusChange;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(293, 230);
			Controls.Add(layoutControl);
			IconOptions.ShowIcon = false;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(295, 262);
			Name = "SetupUserForm";
			Padding = new System.Windows.Forms.Padding(5);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Данные для входа";
			Load += SetupUserForm_Load;
			Shown += SetupUserForm_Shown;
			TextChanged += Control_TextChanged;
			((System.ComponentModel.ISupportInitialize)DxErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)passwordTextEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)serverLookUpEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)messageButtonEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)isActiveCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)savePasswordCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)winAuthCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)userNameComboBoxEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)contentGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)cancelButtonItem).EndInit();
			((System.ComponentModel.ISupportInitialize)credentialsGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)winAuthItem).EndInit();
			((System.ComponentModel.ISupportInitialize)userNameItem).EndInit();
			((System.ComponentModel.ISupportInitialize)messageItem).EndInit();
			((System.ComponentModel.ISupportInitialize)passwordItem).EndInit();
			((System.ComponentModel.ISupportInitialize)savePasswordItem).EndInit();
			((System.ComponentModel.ISupportInitialize)isActiveItem).EndInit();
			((System.ComponentModel.ISupportInitialize)separatorSpaceItem).EndInit();
			((System.ComponentModel.ISupportInitialize)checkButtonItem).EndInit();
			((System.ComponentModel.ISupportInitialize)okButtonItem).EndInit();
			((System.ComponentModel.ISupportInitialize)buttonsSpaceItem).EndInit();
			((System.ComponentModel.ISupportInitialize)serverItem).EndInit();
			((System.ComponentModel.ISupportInitialize)progressPanelItem).EndInit();
			ResumeLayout(false);
		}
		#endregion BUILDING GUI
	}
}
