/*
 * Shows a modal dialog for editing one server entry: its name, its type, a host address and port
 * or a directory, and an active flag. The static ShowDialog opens the form, and on OK it builds a
 * Server from the fields. It then passes that Server to the error container's ReplaceItem. When
 * ReplaceItem reports a conflict, the form reopens with the rejected values and the error flags,
 * which the Load handler turns into error markers. This repeats until there is no error or the
 * user cancels. Changing the type switches between the directory field and the address and port
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using RennoNo.Module.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Structure.Version5;
using NLog;

namespace RennoNo.Module.Form
{
	public class SetupServerForm : SetupFormBase
	{
		[Translatable]
		public string str_Browse = "Browse ";
		[Translatable]
		public string str_ServerNameAlreadyExists = "Server name already exists";
		[Translatable]
		public string str_ServerAddressAlreadyExists = "Server address already exist";
		[Translatable]
		public string str_ServerDirectoryAlreadyExists = "Server directory already exist";
		/// <summary>
		/// Each item pairs a ServerType with its display text. The lookup uses the Value member as
		/// EditValue and shows Text.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] str_ServerTypeItems = new LookUpEditItem[]
			{
				new LookUpEditItem(ServerType.AutoGraphModelV5, "AutoGRAPH v5"),
				new LookUpEditItem(ServerType.AutoGraphModelV4, "AutoGRAPH v4"),
				new LookUpEditItem(ServerType.AutoGraphModelV3, "AutoGRAPH v3"),
				new LookUpEditItem(ServerType.Smb, "Network folder")
			};

		/// <summary>
		/// Stays null until the OK click builds it with CreateServer. The static ShowDialog reads
		/// it only after a DialogResult of OK.
		/// </summary>
		private ServerProtocol.Structure.Server m_Server;

		public SetupServerForm()
			: this(AddButtonType.Add)
		{
		}

		public SetupServerForm(AddButtonType addButtonType)
			: base(addButtonType)
		{
			// Handlers are attached only after InitializeComponent, because the editors do not
			// exist before it.
			InitializeComponent();

			edtItemName.EditValueChanged += BaseEdit_TextChanged;
			edtItemName.Validating += BaseEdit_IsEmpty_Validating;

			edtSmbAddress.EditValueChanged += BaseEdit_TextChanged;
			edtSmbAddress.Validating += BaseEdit_IsEmpty_Validating;

			edtAdress.EditValueChanged += BaseEdit_TextChanged;
			edtAdress.Validating += BaseEdit_IsEmpty_Validating;
			edtAdress.KeyDown += TextEdit_DisableMask_KeyDown;

			// The data source must be bound before the default type is assigned. Assigning the
			// type fires lEdtType_TextChanged, which sets up the network fields.
			SetupLookUpEditNetType();
			SetupDefaultValues();

			edtError.BackColor = edtError.Parent.BackColor;
			edtError.Text = string.Empty;

			// Button 0 is the ellipsis button created in InitializeComponent. When it has a
			// shortcut, the shortcut is appended to the tooltip in parentheses.
			var btnBrowse = edtSmbAddress.Properties.Buttons[0];
			if (btnBrowse.Shortcut == DevExpress.Utils.KeyShortcut.Empty)
			{
				btnBrowse.ToolTip = str_Browse;
			}
			else
			{
				btnBrowse.ToolTip = str_Browse + "(" + btnBrowse.Shortcut + ")";
			}
		}

		private ServerProtocol.Structure.Server Server
		{
			get
			{
				return m_Server;
			}
			set
			{
				m_Server = value;
			}
		}

		private void SetupLookUpEditNetType()
		{
			lEdtServerType.Properties.DataSource = str_ServerTypeItems;
			lEdtServerType.Properties.DropDownRows = str_ServerTypeItems.Length;
		}

		private void SetupDefaultValues()
		{
			lEdtServerType.EditValue = ServerType.AutoGraphModelV4;
			spnPort.EditValue = 2230;
		}

		/// <summary>
		/// Retry loop. For example, if the user enters a name that is already used, ReplaceItem
		/// returns ExistsNameError. The dialog then reopens prefilled with that rejected server and
		/// marks the name field. originalInfo is passed to ReplaceItem on every attempt, and it is
		/// null when a new entry is added. Cancel returns null without replacing anything.
		/// </summary>
		internal static ServerProtocol.Structure.Server ShowDialog(IZennoDor shell, ErrorMessageContainer errorContainer, IServer originalInfo = null)
		{
			ReplacingItemError error = ReplacingItemError.NoError;

			ServerProtocol.Structure.Server serverInfo = null;
			do
			{
				serverInfo = ShowDialog(shell, serverInfo ?? originalInfo, error);
				if (serverInfo == null)
				{
					return null;
				}
				error = errorContainer.ReplaceItem(originalInfo, serverInfo);
			}
			while (error != ReplacingItemError.NoError);

			return serverInfo;
		}

		private static ServerProtocol.Structure.Server ShowDialog(IZennoDor shell,
			IServer originalInfo = null,
			ReplacingItemError error = ReplacingItemError.NoError)
		{
			// Error is stored before the form is shown because SetupServerForm_Load consumes it.
			var settingsForm = new SetupServerForm(){ShellProvider = shell, Error = error};
			shell.TranslateForm(settingsForm);

			// InitServerParameters also switches the button to Apply mode. On a retry the rejected
			// server is passed in, so the button reads Apply then too.
			if (originalInfo != null)
			{
				settingsForm.InitServerParameters(originalInfo);
			}

			return (settingsForm.ShowDialog() != DialogResult.OK) ? null : settingsForm.Server;
		}

		private void InitServerParameters(IServer serv)
		{
			AddButtonType = AddButtonType.Apply;
			edtItemName.Text = serv.Name;
			lEdtServerType.EditValue = serv.Type;

			// Only the fields that match the address kind are filled. The others keep their
			// defaults, such as port 2230.
			if (serv.Address is NetServerAddress)
			{
				var addr = (NetServerAddress)serv.Address;
				edtAdress.Text = addr.IpUrl;
				spnPort.Value = addr.Port;
			}
			else if (serv.Address is SmbServerAddress)
			{
				var smbAddress = (SmbServerAddress)serv.Address;
				edtSmbAddress.Text = smbAddress.Path;
			}

			chkActive.Checked = serv.IsActive;
		}

		/// <summary>
		/// Returns null when the inputs are invalid. The Smb type gets a ServerSmb with the
		/// directory path. The other types get a NetServerAddress from the address text and the
		/// port, paired with ServerV3, V4 or V5. Any other type throws ArgumentOutOfRangeException.
		/// </summary>
		private ServerProtocol.Structure.Server CreateServer()
		{
			if (!IsValid())
			{
				return null;
			}

			ServerProtocol.Structure.Server serv = null;
			IServerAddress address;
			var servType = (ServerType) lEdtServerType.EditValue;
			if (servType == ServerType.Smb)
			{
				address = new SmbServerAddress {Path = (string)edtSmbAddress.EditValue};
				serv = new ServerProtocol.Structure.ServerSmb();
			}
			else
			{
				address = new NetServerAddress(edtAdress.EditValue.ToString(), (int)spnPort.Value);
				switch (servType)
				{
					case ServerType.AutoGraphModelV3:
						serv = new ServerV3();
						break;
					case ServerType.AutoGraphModelV4:
						serv = new ServerV4();
						break;
					case ServerType.AutoGraphModelV5:
						serv = new ServerV5();
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
				serv.Address = address;
			}
			serv.Name = edtItemName.EditValue.ToString();
			serv.IsActive = chkActive.Checked;
			serv.Address = address;
			return serv;
		}

		/// <summary>
		/// The error flags are bitwise, so a name conflict and an address conflict can both be
		/// marked. The directory message is chosen when the directory row is visible, which happens
		/// for the Smb type. Setting edtError.Text makes its row appear through
		/// edtError_TextChanged.
		/// </summary>
		protected override void LoadErrors(ReplacingItemError error)
		{
			if (error == ReplacingItemError.NoError)
			{
				return;
			}
			if ((error & ReplacingItemError.ExistsNameError) == ReplacingItemError.ExistsNameError)
			{
				DxErrorProvider.SetError(edtItemName, str_ServerNameAlreadyExists, ErrorType.Critical);
			}
			if ((error & ReplacingItemError.ExistsOtherFiledError) == ReplacingItemError.ExistsOtherFiledError)
			{
				var formatStr = str_ServerAddressAlreadyExists;
				if (lcIPEmptySpaceItem.Visible)
				{
					formatStr = str_ServerDirectoryAlreadyExists;
				}
				edtError.Text = formatStr;
				DxErrorProvider.SetError(edtError, formatStr, ErrorType.Critical);
			}
		}

		/// <summary>
		/// Emptying the text also collapses the error row through edtError_TextChanged.
		/// </summary>
		protected override void ClearManualErrors()
		{
			edtError.Text = string.Empty;
			DxErrorProvider.ClearErrors();
		}

		protected override void UpdateButtonsAvailable()
		{
			btnOk.Enabled = IsValid();
		}

		protected override void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
		{
			Size = setupWindowsSettings.ServerSettingsWindowSize;
		}

		protected override void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
		{
			setupWindowsSettings.ServerSettingsWindowSize = Size;
		}

		/// <summary>
		/// The stored error is applied once and then reset to NoError.
		/// </summary>
		private void SetupServerForm_Load(object sender, EventArgs e)
		{
			UpdateButtonsAvailable();
			LoadErrors(Error);
			Error = ReplacingItemError.NoError;

			if (AddButtonType == AddButtonType.Apply)
				btnOk.Text = str_Apply;
			else if (AddButtonType == AddButtonType.Ok)
				btnOk.Text = str_Ok;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The check is repeated here so that no Server is built from invalid input.
			if (!IsValid())
				return;

			Server = CreateServer();

			DialogResult = DialogResult.OK;
			Close();
		}

		private void edtError_TextChanged(object sender, EventArgs e)
		{
			var control = sender as Control;
			if (control == null)
				return;

			// Collapses the error row while its text is blank, so an empty message takes no space.
			var item = layoutControl1.GetItemByControl(control);
			if(item == null)
				return;
			if(string.IsNullOrWhiteSpace(control.Text))
				item.Visibility = LayoutVisibility.Never;
			else
				item.Visibility = LayoutVisibility.Always;
		}

		/// <summary>
		/// The Smb type shows the directory row and hides the address and port rows. Hidden editors
		/// are disabled so that baseEdit_Validating skips them. ValidateChildren then rechecks the
		/// inputs for the new set of visible fields.
		/// </summary>
		private void lEdtType_TextChanged(object sender, EventArgs e)
		{
			var isSmb = ((ServerType) lEdtServerType.EditValue) == ServerType.Smb;
			var visibilityNet = isSmb ? LayoutVisibility.Always : LayoutVisibility.Never;
			var visibilityFile = isSmb ? LayoutVisibility.Never : LayoutVisibility.Always;

			// Layout is suspended so the visibility changes are applied together.
			SuspendLayout();

			lcIPEmptySpaceItem.Visibility = visibilityNet;
			edtSmbAddress.Enabled = isSmb;
			lcIpAddress.Visibility = visibilityFile;
			lcPort.Visibility = visibilityFile;
			edtAdress.Enabled = !isSmb;
			spnPort.Enabled = !isSmb;

			ResumeLayout();

			ValidateChildren();
		}

		/// <summary>
		/// Opens a folder picker for the directory field. Cancelling leaves the current value
		/// unchanged.
		/// </summary>
		private void buttonEditBrowse_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var folderBrowserDialog = new FolderBrowserDialog();

			string stringPath = null;
			var oldDirectory = edtSmbAddress.EditValue as string;
			if (oldDirectory != null)
			{
				// Environment variables are expanded, so for example %USERPROFILE% becomes a real
				// path. The picker preselects that path only when the directory exists.
				stringPath = Environment.ExpandEnvironmentVariables(oldDirectory);
			}
			if (!string.IsNullOrWhiteSpace(stringPath))
			{
				if (Directory.Exists(stringPath))
				{
					folderBrowserDialog.SelectedPath = stringPath;
				}
			}

			if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
				return;

			edtSmbAddress.EditValue = folderBrowserDialog.SelectedPath;
		}

		private void baseEdit_Validating(object sender, CancelEventArgs e)
		{
			// Only enabled editors take part, so a hidden field for the other server type never
			// blocks validation.
			if (edtAdress.Enabled && !edtAdress.DoValidate() || edtSmbAddress.Enabled && !edtSmbAddress.DoValidate())
			{
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components = null;
		private LookUpEdit lEdtServerType;
		private TextEdit edtItemName;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lcName;
		private LayoutControlItem lcServerType;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;
		private ButtonEdit edtSmbAddress;
		private SpinEdit spnPort;
		private TextEdit edtAdress;
		private ButtonEdit edtError;
		private CheckEdit chkActive;
		private LayoutControlGroup lcgConnection;
		private LayoutControlItem lcErrorSpare;
		private LayoutControlItem lcError;
		private LayoutControlItem lcIpAddress;
		private LayoutControlItem lcPort;
		/// <summary>
		/// Layout row that holds edtSmbAddress under the caption Directory. LoadErrors reads its
		/// visibility to choose the error message.
		/// </summary>
		private LayoutControlItem lcIPEmptySpaceItem;
		private LayoutControlItem lcActive;
		private LayoutControlItem lcOk;
		private LayoutControlItem lcCancel;
		private EmptySpaceItem emptySpaceItem1;
		private EmptySpaceItem emptySpaceItem2;

		/// <summary>
		/// Builds the layout and the editor rules. The port accepts whole numbers from 1 to 65535.
		/// The address mask allows only letters, digits, dots and hyphens, and the address raises
		/// its change event buffered by 400 ms. Validation lets focus leave an invalid field.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.edtItemName = new TextEdit();
			this.layoutControl1 = new LayoutControl();
			this.chkActive = new CheckEdit();
			this.btnCancel = new SimpleButton();
			this.btnOk = new SimpleButton();
			this.edtSmbAddress = new ButtonEdit();
			this.spnPort = new SpinEdit();
			this.lEdtServerType = new LookUpEdit();
			this.edtAdress = new TextEdit();
			this.edtError = new ButtonEdit();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.lcName = new LayoutControlItem();
			this.lcgConnection = new LayoutControlGroup();
			this.lcError = new LayoutControlItem();
			this.lcIpAddress = new LayoutControlItem();
			this.lcPort = new LayoutControlItem();
			this.lcIPEmptySpaceItem = new LayoutControlItem();
			this.lcServerType = new LayoutControlItem();
			this.lcActive = new LayoutControlItem();
			this.lcOk = new LayoutControlItem();
			this.lcCancel = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			this.emptySpaceItem2 = new EmptySpaceItem();
			this.lcErrorSpare = new LayoutControlItem();
			((ISupportInitialize)(this.DxErrorProvider)).BeginInit();
			((ISupportInitialize)(this.edtItemName.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)(this.chkActive.Properties)).BeginInit();
			((ISupportInitialize)(this.edtSmbAddress.Properties)).BeginInit();
			((ISupportInitialize)(this.spnPort.Properties)).BeginInit();
			((ISupportInitialize)(this.lEdtServerType.Properties)).BeginInit();
			((ISupportInitialize)(this.edtAdress.Properties)).BeginInit();
			((ISupportInitialize)(this.edtError.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.lcName)).BeginInit();
			((ISupportInitialize)(this.lcgConnection)).BeginInit();
			((ISupportInitialize)(this.lcError)).BeginInit();
			((ISupportInitialize)(this.lcIpAddress)).BeginInit();
			((ISupportInitialize)(this.lcPort)).BeginInit();
			((ISupportInitialize)(this.lcIPEmptySpaceItem)).BeginInit();
			((ISupportInitialize)(this.lcServerType)).BeginInit();
			((ISupportInitialize)(this.lcActive)).BeginInit();
			((ISupportInitialize)(this.lcOk)).BeginInit();
			((ISupportInitialize)(this.lcCancel)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((ISupportInitialize)(this.lcErrorSpare)).BeginInit();
			this.SuspendLayout();
			// 
			// edtItemName
			// 
			this.edtItemName.EditValue = "";
			this.DxErrorProvider.SetIconAlignment(this.edtItemName, ErrorIconAlignment.MiddleRight);
			this.edtItemName.Location = new Point(37, 3);
			this.edtItemName.Name = "edtItemName";
			this.edtItemName.Size = new Size(205, 20);
			this.edtItemName.StyleController = this.layoutControl1;
			this.edtItemName.TabIndex = 0;
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.chkActive);
			this.layoutControl1.Controls.Add(this.btnCancel);
			this.layoutControl1.Controls.Add(this.btnOk);
			this.layoutControl1.Controls.Add(this.edtSmbAddress);
			this.layoutControl1.Controls.Add(this.edtItemName);
			this.layoutControl1.Controls.Add(this.spnPort);
			this.layoutControl1.Controls.Add(this.lEdtServerType);
			this.layoutControl1.Controls.Add(this.edtAdress);
			this.layoutControl1.Controls.Add(this.edtError);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new Point(5, 5);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(-668, 133, 463, 434);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(262, 189);
			this.layoutControl1.TabIndex = 0;
			// 
			// chkActive
			// 
			this.chkActive.EditValue = true;
			this.chkActive.Location = new Point(3, 151);
			this.chkActive.Name = "chkActive";
			this.chkActive.Properties.Caption = "Active";
			this.chkActive.Size = new Size(239, 19);
			this.chkActive.StyleController = this.layoutControl1;
			this.chkActive.TabIndex = 10;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(187, 175);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.btnCancel.Size = new Size(55, 22);
			this.btnCancel.StyleController = this.layoutControl1;
			this.btnCancel.TabIndex = 101;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.AutoWidthInLayoutControl = true;
			this.btnOk.Location = new Point(141, 175);
			this.btnOk.Name = "btnOk";
			this.btnOk.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.btnOk.Size = new Size(42, 22);
			this.btnOk.StyleController = this.layoutControl1;
			this.btnOk.TabIndex = 100;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// edtSmbAddress
			// 
			this.edtSmbAddress.Location = new Point(62, 121);
			this.edtSmbAddress.Name = "edtSmbAddress";
			this.edtSmbAddress.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.F4), serializableAppearanceObject1, "", null, null, true)});
			this.edtSmbAddress.Size = new Size(174, 20);
			this.edtSmbAddress.StyleController = this.layoutControl1;
			this.edtSmbAddress.TabIndex = 5;
			this.edtSmbAddress.ButtonClick += new ButtonPressedEventHandler(this.buttonEditBrowse_ButtonClick);
			// 
			// spnPort
			// 
			this.spnPort.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
			this.spnPort.Location = new Point(176, 97);
			this.spnPort.MaximumSize = new Size(60, 0);
			this.spnPort.MinimumSize = new Size(60, 0);
			this.spnPort.Name = "spnPort";
			this.spnPort.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.spnPort.Properties.IsFloatValue = false;
			this.spnPort.Properties.Mask.EditMask = "d";
			this.spnPort.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spnPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			this.spnPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.spnPort.Size = new Size(60, 20);
			this.spnPort.StyleController = this.layoutControl1;
			this.spnPort.TabIndex = 4;
			// 
			// lEdtServerType
			// 
			this.lEdtServerType.Location = new Point(37, 27);
			this.lEdtServerType.Name = "lEdtServerType";
			this.lEdtServerType.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.lEdtServerType.Properties.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Text", "")});
			this.lEdtServerType.Properties.DisplayMember = "Text";
			this.lEdtServerType.Properties.ShowFooter = false;
			this.lEdtServerType.Properties.ShowHeader = false;
			this.lEdtServerType.Properties.ShowLines = false;
			this.lEdtServerType.Properties.ValueMember = "Value";
			this.lEdtServerType.Size = new Size(205, 20);
			this.lEdtServerType.StyleController = this.layoutControl1;
			this.lEdtServerType.TabIndex = 1;
			this.lEdtServerType.EditValueChanged += new EventHandler(this.lEdtType_TextChanged);
			// 
			// edtAdress
			// 
			this.edtAdress.Location = new Point(51, 97);
			this.edtAdress.Name = "edtAdress";
			this.edtAdress.Properties.Appearance.Options.UseTextOptions = true;
			this.edtAdress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.edtAdress.Properties.EditValueChangedDelay = 400;
			this.edtAdress.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			this.edtAdress.Properties.Mask.BeepOnError = true;
			this.edtAdress.Properties.Mask.EditMask = "[0-9a-zA-Z\\.\\-]+";
			this.edtAdress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.edtAdress.Size = new Size(92, 20);
			this.edtAdress.StyleController = this.layoutControl1;
			this.edtAdress.TabIndex = 3;
			// 
			// edtError
			// 
			this.edtError.Location = new Point(9, 75);
			this.edtError.Name = "edtError";
			this.edtError.Properties.AllowFocused = false;
			this.edtError.Properties.Appearance.BackColor = Color.Transparent;
			this.edtError.Properties.Appearance.Options.UseBackColor = true;
			this.edtError.Properties.BorderStyle = BorderStyles.NoBorder;
			this.edtError.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.edtError.Size = new Size(227, 18);
			this.edtError.StyleController = this.layoutControl1;
			this.edtError.TabIndex = 2;
			this.edtError.TabStop = false;
			this.edtError.TextChanged += new EventHandler(this.edtError_TextChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this.lcName,
				this.lcgConnection,
				this.lcServerType,
				this.lcActive,
				this.lcOk,
				this.lcCancel,
				this.emptySpaceItem1,
				this.emptySpaceItem2});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new Size(245, 200);
			this.layoutControlGroup1.Text = "";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcName
			// 
			this.lcName.Control = this.edtItemName;
			this.lcName.Location = new Point(0, 0);
			this.lcName.Name = "lcName";
			this.lcName.Size = new Size(243, 24);
			this.lcName.Text = "Name";
			this.lcName.TextSize = new Size(31, 13);
			// 
			// lcgConnection
			// 
			this.lcgConnection.Items.AddRange(new BaseLayoutItem[] {
				this.lcError,
				this.lcIpAddress,
				this.lcPort,
				this.lcIPEmptySpaceItem});
			this.lcgConnection.Location = new Point(0, 48);
			this.lcgConnection.Name = "lcgConnection";
			this.lcgConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.lcgConnection.Size = new Size(243, 100);
			this.lcgConnection.Text = "Connection";
			// 
			// lcError
			// 
			this.lcError.Control = this.edtError;
			this.lcError.Location = new Point(0, 0);
			this.lcError.Name = "lcError";
			this.lcError.Size = new Size(231, 22);
			this.lcError.Text = "";
			this.lcError.TextSize = new Size(0, 0);
			this.lcError.TextVisible = false;
			// 
			// lcIpAddress
			// 
			this.lcIpAddress.Control = this.edtAdress;
			this.lcIpAddress.Location = new Point(0, 22);
			this.lcIpAddress.Name = "lcIpAddress";
			this.lcIpAddress.Size = new Size(138, 24);
			this.lcIpAddress.Text = "Address";
			this.lcIpAddress.TextAlignMode = TextAlignModeItem.AutoSize;
			this.lcIpAddress.TextSize = new Size(37, 13);
			this.lcIpAddress.TextToControlDistance = 5;
			// 
			// lcPort
			// 
			this.lcPort.Control = this.spnPort;
			this.lcPort.Location = new Point(138, 22);
			this.lcPort.Name = "lcPort";
			this.lcPort.Size = new Size(93, 24);
			this.lcPort.Text = "Port";
			this.lcPort.TextAlignMode = TextAlignModeItem.AutoSize;
			this.lcPort.TextSize = new Size(24, 13);
			this.lcPort.TextToControlDistance = 5;
			// 
			// lcIPEmptySpaceItem
			// 
			this.lcIPEmptySpaceItem.Control = this.edtSmbAddress;
			this.lcIPEmptySpaceItem.Location = new Point(0, 46);
			this.lcIPEmptySpaceItem.Name = "lcIPEmptySpaceItem";
			this.lcIPEmptySpaceItem.Size = new Size(231, 24);
			this.lcIPEmptySpaceItem.Text = "Directory";
			this.lcIPEmptySpaceItem.TextAlignMode = TextAlignModeItem.AutoSize;
			this.lcIPEmptySpaceItem.TextSize = new Size(48, 13);
			this.lcIPEmptySpaceItem.TextToControlDistance = 5;
			// 
			// lcServerType
			// 
			this.lcServerType.Control = this.lEdtServerType;
			this.lcServerType.Location = new Point(0, 24);
			this.lcServerType.Name = "lcServerType";
			this.lcServerType.Size = new Size(243, 24);
			this.lcServerType.Text = "Type";
			this.lcServerType.TextSize = new Size(31, 13);
			// 
			// lcActive
			// 
			this.lcActive.Control = this.chkActive;
			this.lcActive.Location = new Point(0, 148);
			this.lcActive.Name = "lcActive";
			this.lcActive.Size = new Size(243, 23);
			this.lcActive.Text = "";
			this.lcActive.TextSize = new Size(0, 0);
			this.lcActive.TextVisible = false;
			// 
			// lcOk
			// 
			this.lcOk.Control = this.btnOk;
			this.lcOk.Location = new Point(138, 172);
			this.lcOk.Name = "lcOk";
			this.lcOk.Size = new Size(46, 26);
			this.lcOk.Text = "";
			this.lcOk.TextSize = new Size(0, 0);
			this.lcOk.TextVisible = false;
			// 
			// lcCancel
			// 
			this.lcCancel.Control = this.btnCancel;
			this.lcCancel.Location = new Point(184, 172);
			this.lcCancel.Name = "lcCancel";
			this.lcCancel.Size = new Size(59, 26);
			this.lcCancel.Text = "";
			this.lcCancel.TextSize = new Size(0, 0);
			this.lcCancel.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new Point(0, 172);
			this.emptySpaceItem1.MinSize = new Size(1, 1);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(138, 26);
			this.emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
			this.emptySpaceItem1.Text = "";
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new Point(0, 171);
			this.emptySpaceItem2.MinSize = new Size(1, 1);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new Size(243, 1);
			this.emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
			this.emptySpaceItem2.Text = "";
			this.emptySpaceItem2.TextSize = new Size(0, 0);
			// 
			// lcErrorSpare
			// 
			this.lcErrorSpare.Control = this.edtError;
			this.lcErrorSpare.Location = new Point(0, 0);
			this.lcErrorSpare.Name = "lcError";
			this.lcErrorSpare.Size = new Size(335, 22);
			this.lcErrorSpare.Text = "";
			this.lcErrorSpare.TextSize = new Size(0, 0);
			this.lcErrorSpare.TextVisible = false;
			// 
			// SetupServerForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(272, 199);
			this.Controls.Add(this.layoutControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(288, 238);
			this.Name = "SetupServerForm";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Server";
			this.Load += new EventHandler(this.SetupServerForm_Load);
			((ISupportInitialize)(this.DxErrorProvider)).EndInit();
			((ISupportInitialize)(this.edtItemName.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.chkActive.Properties)).EndInit();
			((ISupportInitialize)(this.edtSmbAddress.Properties)).EndInit();
			((ISupportInitialize)(this.spnPort.Properties)).EndInit();
			((ISupportInitialize)(this.lEdtServerType.Properties)).EndInit();
			((ISupportInitialize)(this.edtAdress.Properties)).EndInit();
			((ISupportInitialize)(this.edtError.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.lcName)).EndInit();
			((ISupportInitialize)(this.lcgConnection)).EndInit();
			((ISupportInitialize)(this.lcError)).EndInit();
			((ISupportInitialize)(this.lcIpAddress)).EndInit();
			((ISupportInitialize)(this.lcPort)).EndInit();
			((ISupportInitialize)(this.lcIPEmptySpaceItem)).EndInit();
			((ISupportInitialize)(this.lcServerType)).EndInit();
			((ISupportInitialize)(this.lcActive)).EndInit();
			((ISupportInitialize)(this.lcOk)).EndInit();
			((ISupportInitialize)(this.lcCancel)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((ISupportInitialize)(this.lcErrorSpare)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
