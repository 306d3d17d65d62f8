/*
 * Provides an options sheet where the user picks a data source, edits a grid of host endpoints
 * (host, port, authentication, credentials flag) and chooses a user data folder.
 * GetControlSettings copies a DataSourceSettings object into the check edits, the endpoint list
 * and the folder box. SetControlSettings writes them back, stripping any scheme prefix from host
 * names and storing the folder relative to the shell's user data folder. Load binds the list to
 * the grid and fills the authentication lookup. The grid accepts edits only while the remote
 * source is checked, and port cells take digits limited to 1..65535.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;

using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	public partial class OnlineDeviceProviderGrpIndOptSheet : ModuleControl
	{
        /// <summary>
        /// Default port given to each row the user adds to the grid, applied in InitNewRow.
        /// </summary>
        internal int Port;

        /// <summary>
        /// Rows shown in the grid through bindingSource; refilled on each Get and copied to an
        /// array on each Set.
        /// </summary>
        private readonly List<HostEndPoint> hostEndPointList = new List<HostEndPoint>();
        /// <summary>
        /// The shell's user data folder, refreshed on every Get and Set; base for the
        /// relative/absolute folder conversion and the browse dialog's fallback start folder.
        /// </summary>
        private string userDataFolderName;
        internal GarraTix.IZennoDor ShellProvider;

        private const string stringSchemeSeparator = "://";

        /// <summary>
        /// Error texts shown by ValidatingEditor for the port column.
        /// </summary>
        [Translatable]
		public string str_InvalidValue = "Invalid value.";

        [Translatable]
		public string str_OutOfRange = "Out of range.";

        [Translatable]
		public string str_AuthAnonymous = "Anonymous";
        [Translatable]
		public string str_AuthBasic = "Basic";
        [Translatable]
		public string str_AuthNTLM = "NTLM";
        [Translatable]
		public string str_AuthSC = "SmartCard";

        private IContainer components;
        private GridControl gridControlHostEndPointList;
        private GridView gridViewHostEndPointList;
        private GridColumn gridColumnSchemeAndHostName;
        private GridColumn gridColumnPortNumber;
        private CheckEdit checkEditRemoteDataSource;
        private CheckEdit checkEditLocalDataSource;
        private CheckEdit checkEditLocalServerDataSource;
        private ButtonEdit buttonEditUserDataFolderName;
        private BindingSource bindingSource;
        private CheckEdit checkEditSchemaDataSource;
        private FolderBrowserDialog folderBrowserDialog;
        private RepositoryItemButtonEdit repositoryItemButtonEditSchemeAndHostName;
        private GridColumn gridColumnAuthType;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditAuthType;
        private GridColumn gridColumnUserName;
        private RepositoryItemCheckEdit repositoryItemCheckEditCredentiallListed;

        /// <summary>
        /// Load is hooked here so binding happens once the control is actually shown.
        /// </summary>
        public OnlineDeviceProviderGrpIndOptSheet()
		{
            InitializeComponent();

            Load += OnlineDeviceProviderGrpSubOptSheet_Load;
        }

        private void OnlineDeviceProviderGrpSubOptSheet_Load(object sender, EventArgs e)
        {
            // Skips binding inside the designer, where no settings list or lookup data is needed.
            if (DesignMode)
                return;

            bindingSource.DataSource = hostEndPointList;

            // The lookup stores the chosen item's ValueMember ("value") in the row's authType
            // field and shows its DisplayMember ("name").
            repositoryItemLookUpEditAuthType.DataSource = new NameItem[]
            {
                new NameItem(1, "None"),
                new NameItem(2, "Anonymous"),
                new NameItem(3, "(" + str_AuthBasic + ")"),
                new NameItem(4, "(" + str_AuthNTLM + ")"),
            };
        }

        /// <summary>
        /// Delete removes every selected row and keeps focus near its old place; Insert moves focus
        /// to the new-item row.
        /// </summary>
        private void gridViewHostEndPointList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    int p;
                    int[] selectedRows;
                    int index;
                    GridView view = gridViewHostEndPointList;
                    // BeginUpdate batches the deletions into one repaint, closed by EndUpdate
                    // below.
                    view.BeginUpdate();
                    selectedRows = view.GetSelectedRows();
                    index = view.GetVisibleIndex(view.FocusedRowHandle);
                    // Deleting from the last selected handle backwards keeps the handles still to
                    // be deleted pointing at the same rows. Each deleted row above the focus
                    // shifts the focus index up by one: with rows 0..4, focus on 3 and rows 1 and
                    // 3 selected, index ends at 2, which is old row 4.
                    for (p = selectedRows.Length - 1; p >= 0; p--)
                    {
                        var rowHandle = selectedRows[p];
                        if (view.GetVisibleIndex(rowHandle) < index)
                            index--;
                        view.DeleteRow(rowHandle);
                    }

                    // Clamps when the trailing rows were deleted; with an empty list the index
                    // becomes -1.
                    if (index >= hostEndPointList.Count)
                        index = hostEndPointList.Count - 1;
                    view.FocusedRowHandle = view.GetVisibleRowHandle(index);
                    view.SelectRow(gridViewHostEndPointList.FocusedRowHandle);
                    view.EndUpdate();
                    e.Handled = true;
                    break;
                case Keys.Insert:
                    gridViewHostEndPointList.ClearSelection();
                    // A visible index equal to Count is one past the last data row, where
                    // NewItemRowPosition.Bottom places the new-item row.
                    gridViewHostEndPointList.FocusedRowHandle = gridViewHostEndPointList.GetVisibleRowHandle(hostEndPointList.Count);
                    e.Handled = true;
                    break;
            }
        }


		/// <summary>
		/// Wired to both the grid's EditorKeyPress and the view's KeyPress. In the port column only
		/// digits and backspace pass; any other key is replaced by '\0' and marked handled.
		/// </summary>
		private void gridView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			GridColumn column = gridViewHostEndPointList.FocusedColumn;
            if (column != gridColumnPortNumber)
				return;
			if (Char.IsDigit(e.KeyChar) || e.KeyChar == '\b')
				return;
			e.KeyChar = '\0';
			e.Handled = true;
		}

		/// <summary>
		/// A non-number, such as an empty cell, gets str_InvalidValue; a number outside 1..65535,
		/// such as 70000, gets str_OutOfRange.
		/// </summary>
		private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			GridColumn column = gridViewHostEndPointList.FocusedColumn;
            if (column != gridColumnPortNumber)
                return;
            int port;
            if (!int.TryParse(e.Value.ToString(), out port))
                e.Valid = false;
            else
            {
                if (1 <= port && port <= 65535)
                    return;
                e.Valid = false;
                e.ErrorText = str_OutOfRange;
                return;
            }
            e.ErrorText = str_InvalidValue;
		}


        /// <summary>
        /// Writes the controls into the settings. If none of the three source checks is on,
        /// dataSource keeps its previous value. An empty list is stored as null rather than an
        /// empty array.
        /// </summary>
        private void onlineDeviceProviderGrpSubOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            DataSourceSettings settingsObject = e.SettingsObject as DataSourceSettings;
            if (settingsObject == null)
                return;

            IZennoDor shellProvider = (IZennoDor)e.ShellProvider;
            userDataFolderName = shellProvider.UserDataFolder;

            if (checkEditLocalServerDataSource.Checked)
                settingsObject.dataSource = DataSource.LocalHostFactory;
            else if (checkEditRemoteDataSource.Checked)
                settingsObject.dataSource = DataSource.RemoteHost;
            else if (checkEditSchemaDataSource.Checked)
                settingsObject.dataSource = DataSource.LocalHostControlCenterSpecified;

            settingsObject.remotePoints = (hostEndPointList.Count > 0) ? hostEndPointList.ToArray() : null;
            if (settingsObject.remotePoints != null)
            {
                HostEndPoint[] hostEndPoints = settingsObject.remotePoints;
                for (int i = 0; i < hostEndPoints.Length; i++)
                {
                    HostEndPoint hostEndPoint = hostEndPoints[i];
                    if (hostEndPoint.hostName != null)
                    {
                        string hostName = hostEndPoint.hostName.Trim();

                        int index = hostName.IndexOf(stringSchemeSeparator);
                        if (index >= 0)
                        {
                            index += stringSchemeSeparator.Length;

                            hostName = hostName.Substring(index);
                        }
                        hostEndPoint.hostName = hostName;
                    }
                }
            }

            settingsObject.dataFolder = shellProvider.GetRelativeFileName(userDataFolderName, buttonEditUserDataFolderName.Text, true);
        }

        /// <summary>
        /// Reverse of SetControlSettings. A dataSource value other than the three handled cases
        /// leaves every check as it was.
        /// </summary>
        private void onlineDeviceProviderGrpSubOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            DataSourceSettings settingsObject = e.SettingsObject as DataSourceSettings;
            if (settingsObject == null)
                return;

            userDataFolderName = ((IZennoDor)e.ShellProvider).UserDataFolder;
            IZennoDor shellProvider = (IZennoDor)e.ShellProvider;

            DataSource dataSource = settingsObject.dataSource;
            switch (dataSource)
            {
                case DataSource.LocalHostFactory:
                    checkEditLocalServerDataSource.Checked = true;
                    break;
                case DataSource.RemoteHost:
                    checkEditRemoteDataSource.Checked = true;
                    break;
                case DataSource.LocalHostControlCenterSpecified:
                    checkEditSchemaDataSource.Checked = true;
                    break;
            }

            hostEndPointList.Clear();
            if (settingsObject.remotePoints != null && settingsObject.remotePoints.Length > 0)
                for (int i = 0; i < settingsObject.remotePoints.Length; i++)
                    hostEndPointList.Add(settingsObject.remotePoints[i]);

            // The stored folder is relative to the user data folder; it is shown as an absolute
            // path.
            buttonEditUserDataFolderName.Text = shellProvider.GetAbsoluteFileName(userDataFolderName, settingsObject.dataFolder, false);
        }

        private void gridViewHostEndPointList_InitNewRow(object sender, InitNewRowEventArgs e)
		{
            GridView view = (GridView)sender;
            HostEndPoint hostEndPoint = (HostEndPoint)view.GetRow(e.RowHandle);
            hostEndPoint.port = Port;
        }

        /// <summary>
        /// Environment variables in the text are expanded before opening the dialog, and an empty
        /// text starts at the user data folder. The text is replaced only on OK with a folder
        /// differing case-insensitively from the expanded text; exceptions from the dialog are
        /// swallowed and the text stays unchanged.
        /// </summary>
        private void buttonEditFileFolderName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string path = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
            folderBrowserDialog.SelectedPath = path;
            if (String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                folderBrowserDialog.SelectedPath = userDataFolderName;

            try
            {
                if (folderBrowserDialog.ShowDialog(this)== System.Windows.Forms.DialogResult.OK &&
                    String.Compare(path,folderBrowserDialog.SelectedPath,true)!=0)
                    ((ButtonEdit)sender).Text = folderBrowserDialog.SelectedPath;
            }
            catch
            {}
        }

        /// <summary>
        /// Shared by the three source checks, which form one radio group (RadioGroupIndex 0), so
        /// exactly the remote choice enables the endpoint grid.
        /// </summary>
        private void checkEditDataSource_CheckedChanged(object sender, EventArgs e)
        {
            gridControlHostEndPointList.Enabled = checkEditRemoteDataSource.Checked;
        }

        /// <summary>
        /// The cell editor's parent is the grid control, so its focused view and the pressed
        /// button's kind are passed to GridViewExtenders.processDeleteButton.
        /// </summary>
        private void buttonEditHostEndPoint_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
        }

        /// <summary>
        /// components owns bindingSource, so disposing it releases the binding too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler in this class, including SetControlSettings
        /// and GetControlSettings, inside a BeginInit/EndInit pair so properties settle together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControlHostEndPointList = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewHostEndPointList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSchemeAndHostName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditSchemeAndHostName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumnPortNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAuthType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAuthType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditCredentiallListed = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkEditLocalDataSource = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditUserDataFolderName = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditSchemaDataSource = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemoteDataSource = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLocalServerDataSource = new DevExpress.XtraEditors.CheckEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHostEndPointList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHostEndPointList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSchemeAndHostName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAuthType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCredentiallListed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocalDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditUserDataFolderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSchemaDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemoteDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocalServerDataSource.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlHostEndPointList
            // 
            this.gridControlHostEndPointList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlHostEndPointList.DataSource = this.bindingSource;
            this.gridControlHostEndPointList.Location = new System.Drawing.Point(2, 43);
            this.gridControlHostEndPointList.MainView = this.gridViewHostEndPointList;
            this.gridControlHostEndPointList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gridControlHostEndPointList.Name = "gridControlHostEndPointList";
            this.gridControlHostEndPointList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditSchemeAndHostName,
            this.repositoryItemLookUpEditAuthType,
            this.repositoryItemCheckEditCredentiallListed});
            this.gridControlHostEndPointList.Size = new System.Drawing.Size(638, 379);
            this.gridControlHostEndPointList.TabIndex = 2;
            this.gridControlHostEndPointList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHostEndPointList});
            this.gridControlHostEndPointList.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView1_KeyPress);
            // 
            // gridViewHostEndPointList
            // 
            this.gridViewHostEndPointList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSchemeAndHostName,
            this.gridColumnPortNumber,
            this.gridColumnAuthType,
            this.gridColumnUserName});
            this.gridViewHostEndPointList.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewHostEndPointList.GridControl = this.gridControlHostEndPointList;
            this.gridViewHostEndPointList.Name = "gridViewHostEndPointList";
            this.gridViewHostEndPointList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHostEndPointList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHostEndPointList.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewHostEndPointList.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewHostEndPointList.OptionsCustomization.AllowFilter = false;
            this.gridViewHostEndPointList.OptionsCustomization.AllowGroup = false;
            this.gridViewHostEndPointList.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewHostEndPointList.OptionsCustomization.AllowSort = false;
            this.gridViewHostEndPointList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewHostEndPointList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewHostEndPointList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewHostEndPointList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewHostEndPointList.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewHostEndPointList.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewHostEndPointList.OptionsNavigation.UseTabKey = false;
            this.gridViewHostEndPointList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewHostEndPointList.OptionsSelection.MultiSelect = true;
            this.gridViewHostEndPointList.OptionsView.ShowGroupPanel = false;
            this.gridViewHostEndPointList.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewHostEndPointList.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewHostEndPointList.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridViewHostEndPointList.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewHostEndPointList_InitNewRow);
            this.gridViewHostEndPointList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewHostEndPointList_KeyDown);
            this.gridViewHostEndPointList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView1_KeyPress);
            this.gridViewHostEndPointList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // gridColumnSchemeAndHostName
            // 
            this.gridColumnSchemeAndHostName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnSchemeAndHostName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnSchemeAndHostName.Caption = "Host";
            this.gridColumnSchemeAndHostName.ColumnEdit = this.repositoryItemButtonEditSchemeAndHostName;
            this.gridColumnSchemeAndHostName.FieldName = "hostName";
            this.gridColumnSchemeAndHostName.Name = "gridColumnSchemeAndHostName";
            this.gridColumnSchemeAndHostName.OptionsColumn.AllowSize = false;
            this.gridColumnSchemeAndHostName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnSchemeAndHostName.Visible = true;
            this.gridColumnSchemeAndHostName.VisibleIndex = 0;
            this.gridColumnSchemeAndHostName.Width = 311;
            // 
            // repositoryItemButtonEditSchemeAndHostName
            // 
            this.repositoryItemButtonEditSchemeAndHostName.AutoHeight = false;
            this.repositoryItemButtonEditSchemeAndHostName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditSchemeAndHostName.Name = "repositoryItemButtonEditSchemeAndHostName";
            this.repositoryItemButtonEditSchemeAndHostName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditHostEndPoint_ButtonPressed);
            // 
            // gridColumnPortNumber
            // 
            this.gridColumnPortNumber.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnPortNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnPortNumber.Caption = "Port number";
            this.gridColumnPortNumber.FieldName = "port";
            this.gridColumnPortNumber.Name = "gridColumnPortNumber";
            this.gridColumnPortNumber.OptionsColumn.AllowSize = false;
            this.gridColumnPortNumber.OptionsColumn.FixedWidth = true;
            this.gridColumnPortNumber.Visible = true;
            this.gridColumnPortNumber.VisibleIndex = 1;
            this.gridColumnPortNumber.Width = 72;
            // 
            // gridColumnUserName
            // 
            this.gridColumnUserName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnUserName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnUserName.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridColumnUserName.Caption = "User";
            this.gridColumnUserName.ColumnEdit = this.repositoryItemCheckEditCredentiallListed;
            this.gridColumnUserName.FieldName = "credentialsListed";
            this.gridColumnUserName.Name = "gridColumnUserName";
            this.gridColumnUserName.OptionsColumn.FixedWidth = true;
            this.gridColumnUserName.Visible = true;
            this.gridColumnUserName.VisibleIndex = 3;
            // 
            // repositoryItemCheckEditCredentiallListed
            // 
            this.repositoryItemCheckEditCredentiallListed.AutoHeight = false;
            this.repositoryItemCheckEditCredentiallListed.Caption = "";
            this.repositoryItemCheckEditCredentiallListed.Name = "repositoryItemCheckEditCredentiallListed";
            // 
            // gridColumnAuthType
            // 
            this.gridColumnAuthType.Caption = "Authentication";
            this.gridColumnAuthType.ColumnEdit = this.repositoryItemLookUpEditAuthType;
            this.gridColumnAuthType.FieldName = "authType";
            this.gridColumnAuthType.Name = "gridColumnAuthType";
            this.gridColumnAuthType.OptionsColumn.FixedWidth = true;
            this.gridColumnAuthType.Visible = true;
            this.gridColumnAuthType.VisibleIndex = 2;
            this.gridColumnAuthType.Width = 162;
            // 
            // repositoryItemLookUpEditAuthType
            // 
            this.repositoryItemLookUpEditAuthType.AutoHeight = false;
            this.repositoryItemLookUpEditAuthType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditAuthType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "")});
            this.repositoryItemLookUpEditAuthType.DisplayMember = "name";
            this.repositoryItemLookUpEditAuthType.Name = "repositoryItemLookUpEditAuthType";
            this.repositoryItemLookUpEditAuthType.NullText = "";
            this.repositoryItemLookUpEditAuthType.PopupSizeable = false;
            this.repositoryItemLookUpEditAuthType.PopupWidth = 65;
            this.repositoryItemLookUpEditAuthType.ShowFooter = false;
            this.repositoryItemLookUpEditAuthType.ShowHeader = false;
            this.repositoryItemLookUpEditAuthType.ShowLines = false;
            this.repositoryItemLookUpEditAuthType.ValueMember = "value";
            // 
            // checkEditLocalDataSource
            // 
            this.checkEditLocalDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // (the designer bound a property that no check edit has, "ShellProvider", to the whole settings object: the
            // binding threw and the sheet never showed; the check stays off and disabled, as the designer sets it)
            this.checkEditLocalDataSource.Enabled = false;
            this.checkEditLocalDataSource.Location = new System.Drawing.Point(0, 477);
            this.checkEditLocalDataSource.Margin = new System.Windows.Forms.Padding(0);
            this.checkEditLocalDataSource.Name = "checkEditLocalDataSource";
            this.checkEditLocalDataSource.Properties.Caption = "Local data(added 2024-03-01)";
            this.checkEditLocalDataSource.Size = new System.Drawing.Size(640, 20);
            this.checkEditLocalDataSource.TabIndex = 5;
            // 
            // buttonEditUserDataFolderName
            // 
            this.buttonEditUserDataFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditUserDataFolderName.Location = new System.Drawing.Point(2, 451);
            this.buttonEditUserDataFolderName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.buttonEditUserDataFolderName.Name = "buttonEditUserDataFolderName";
            this.buttonEditUserDataFolderName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditUserDataFolderName.Size = new System.Drawing.Size(638, 20);
            this.buttonEditUserDataFolderName.TabIndex = 4;
            this.buttonEditUserDataFolderName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditFileFolderName_ButtonClick);
            // 
            // checkEditSchemaDataSource
            // 
            this.checkEditSchemaDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditSchemaDataSource.Location = new System.Drawing.Point(0, 430);
            this.checkEditSchemaDataSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkEditSchemaDataSource.Name = "checkEditSchemaDataSource";
            this.checkEditSchemaDataSource.Properties.Caption = "Local data (schema only)";
            this.checkEditSchemaDataSource.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.checkEditSchemaDataSource.Properties.RadioGroupIndex = 0;
            this.checkEditSchemaDataSource.Size = new System.Drawing.Size(640, 20);
            this.checkEditSchemaDataSource.TabIndex = 3;
            this.checkEditSchemaDataSource.TabStop = false;
            this.checkEditSchemaDataSource.CheckedChanged += new System.EventHandler(this.checkEditDataSource_CheckedChanged);
            // 
            // checkEditRemoteDataSource
            // 
            this.checkEditRemoteDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditRemoteDataSource.Location = new System.Drawing.Point(0, 22);
            this.checkEditRemoteDataSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkEditRemoteDataSource.Name = "checkEditRemoteDataSource";
            this.checkEditRemoteDataSource.Properties.Caption = "Remote host";
            this.checkEditRemoteDataSource.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.checkEditRemoteDataSource.Properties.RadioGroupIndex = 0;
            this.checkEditRemoteDataSource.Size = new System.Drawing.Size(640, 20);
            this.checkEditRemoteDataSource.TabIndex = 1;
            this.checkEditRemoteDataSource.TabStop = false;
            this.checkEditRemoteDataSource.CheckedChanged += new System.EventHandler(this.checkEditDataSource_CheckedChanged);
            // 
            // checkEditLocalServerDataSource
            // 
            this.checkEditLocalServerDataSource.Location = new System.Drawing.Point(0, 0);
            this.checkEditLocalServerDataSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkEditLocalServerDataSource.Name = "checkEditLocalServerDataSource";
            this.checkEditLocalServerDataSource.Properties.Caption = "Local server (factory specified)";
            this.checkEditLocalServerDataSource.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.checkEditLocalServerDataSource.Properties.RadioGroupIndex = 0;
            this.checkEditLocalServerDataSource.Size = new System.Drawing.Size(640, 20);
            this.checkEditLocalServerDataSource.TabIndex = 0;
            this.checkEditLocalServerDataSource.TabStop = false;
            this.checkEditLocalServerDataSource.CheckedChanged += new System.EventHandler(this.checkEditDataSource_CheckedChanged);
            // 
            // OnlineDeviceProviderGrpSubOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.checkEditRemoteDataSource);
            this.Controls.Add(this.checkEditSchemaDataSource);
            this.Controls.Add(this.buttonEditUserDataFolderName);
            this.Controls.Add(this.checkEditLocalDataSource);
            this.Controls.Add(this.checkEditLocalServerDataSource);
            this.Controls.Add(this.gridControlHostEndPointList);
            this.Name = "Online Data";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(642, 498);
            this.Text = "Online Data";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.onlineDeviceProviderGrpSubOptSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.onlineDeviceProviderGrpSubOptSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHostEndPointList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHostEndPointList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSchemeAndHostName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAuthType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCredentiallListed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocalDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditUserDataFolderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSchemaDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemoteDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocalServerDataSource.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
