/*
 * Lets the user pick where data comes from: nothing, a list of network servers edited in a grid,
 * or a local folder. The three choices are radio-style check edits in one radio group, and one
 * CheckedChanged handler enables only the inputs of the active choice. The grid is bound at load
 * time, through BindingSource1, to the FHostEPs list of HostEndPoint rows. RestoreData copies a
 * DataSourceSettings object into the controls and the list, showing the folder relative to the
 * settings file's directory. ModifyData writes the controls back, making the folder absolute and
 * setting each endpoint's MapPath from its connection item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderGrpIndOptSheet : ModuleControl
    {
        #region Public fields

        /// <summary>
        /// The two error strings are shown by the port validator, and the auth strings are read
        /// into the authorization lookup names when the control loads.
        /// </summary>
        [TranslatableAttribute] public string str_InvalidValue = "Invalid value";
        [TranslatableAttribute] public string str_OutOfRange = "Out of range";
        [TranslatableAttribute] public string str_AuthAnonymous = "Anonymous " + " (" + "port ...";
        [TranslatableAttribute] public string str_AuthBasic = "Basic " + " (" + "port ...}";
        [TranslatableAttribute] public string str_AuthNTLM = "Windows " + " (" + "port ...}";
        [TranslatableAttribute] public string str_AuthSC = "using Service Catalog";

        #endregion

        #region Internal fields

        /// <summary>
        /// Passed to HostEndPoint.Clear for every row the grid adds.
        /// </summary>
        internal int FEventsModeCurrent;
        /// <summary>
        /// Readonly and refilled in place on restore, so the binding set up in Load keeps pointing
        /// at the same list object.
        /// </summary>
        private readonly List<HostEndPoint> FHostEPs = new List<HostEndPoint>();
        /// <summary>
        /// Directory of the settings file, set by both settings handlers; the folder dialog starts
        /// here when the text box is empty.
        /// </summary>
        private string FShellMapPath;
        internal IZennoDor FShell;

        private IContainer components = null;
        private GridControl GridControl1;
        private GridView GridView1;
        private GridColumn ServerAddressGridColumn;
        private GridColumn ServerPortGridColumn;
        private CheckEdit NetworkServerCheckBox;
        private CheckEdit NetworkOperationMessageLabel;
        private CheckEdit FolderCheckBox;
        private ButtonEdit MapFolderTextBox;
        private BindingSource BindingSource1;
        private CheckEdit NoneMapFoldersCheckBox;
        private FolderBrowserDialog FolderBrowserDialog1;
        private RepositoryItemButtonEdit ServerAddressButtonEdit;
        private GridColumn AuthorizationGridColumn;
        private RepositoryItemLookUpEdit AuthorizationLookUpEdit;
        private GridColumn OptionGridColumn;
        private RepositoryItemCheckEdit OptionCheckEdit;

        #endregion

        #region Const

        private const string SchemeDelimiter = "://";

        #endregion

        #region Constructor + destructor

        public OnlineDeviceProviderGrpIndOptSheet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        #region Form events

        private void DeviceProviderOptControl_Load(object sender, EventArgs e)
        {
            // Skips binding and lookup setup while the designer hosts the control.
            if (this.DesignMode)
            {
                return;
            }
            
            BindingSource1.DataSource = FHostEPs;

            // Inittialize Authorization list
            AuthorizationLookUpEdit.DataSource = new[]
                {
                    new NameItem(0, "Anonymous"),
                    new NameItem(1, "Basic"),
                    new NameItem(2, string.Concat("HTTP ", str_AuthAnonymous, "(...)")),
                    new NameItem(3, string.Concat("HTTP ", str_AuthBasic, "(...)")),
                    new NameItem(4, string.Concat("HTTP ", str_AuthNTLM, "(...)")),
                    new NameItem(20, string.Concat("HTTPS ", str_AuthAnonymous, "(...)")),
                    new NameItem(30, string.Concat("HTTPS ", str_AuthBasic, "(...)")),
                    new NameItem(1000, str_AuthSC)
                };
        }

        #region Map data sources

        /// <summary>
        /// Because the three check edits share a radio group, only one is checked at a time: the
        /// grid needs the server choice, the folder box needs the folder choice, and the message
        /// option needs either.
        /// </summary>
        private void MapDataSources_CheckedChanged(object sender, EventArgs e)
        {
            GridControl1.Enabled = NetworkServerCheckBox.Checked;
            MapFolderTextBox.Enabled = FolderCheckBox.Checked;
            NetworkOperationMessageLabel.Enabled = NetworkServerCheckBox.Checked || FolderCheckBox.Checked;
        }

        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                // The new row is appended, so its data index is the old count; with 3 rows the new
                // row gets index 3 and is focused.
                case Keys.Insert:
                    int oldRowCount = FHostEPs.Count;
                    GridView1.AddNewRow();
                    GridView1.FocusedRowHandle = GridView1.GetRowHandle(oldRowCount);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // Closes any open cell editor before rows are removed.
                    GridView1.HideEditor();

                    int selectedRowHandle = GridView1.GetDataSourceRowIndex(GridView1.FocusedRowHandle);

                    int[] selectedRows = GridView1.GetSelectedRows();
                    // Walks the selection from its end, and for each deleted row that lies above
                    // the focused row, shifts the remembered index down by one, so focus lands on
                    // the row that took the focused row's place. Example: five rows, focus on 3,
                    // rows 1 and 3 selected: deleting 3 leaves the index at 3, deleting 1 lowers
                    // it to 2, which is the former row 4.
                    for (int i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        if (GridView1.GetDataSourceRowIndex(selectedRows[i]) < selectedRowHandle)
                        {
                            selectedRowHandle -= 1;
                        }
                        GridView1.DeleteRow(selectedRows[i]);
                    }
                    // If the last rows were deleted, focus moves to the new last row.
                    if (selectedRowHandle >= FHostEPs.Count)
                    {
                        selectedRowHandle = FHostEPs.Count - 1;
                    }
                    GridView1.FocusedRowHandle = GridView1.GetRowHandle(selectedRowHandle);
                    GridView1.SelectRow(GridView1.FocusedRowHandle);
                    GridView1.LayoutChanged();

                    e.Handled = true;
                    break;
            }
        }
        private void GridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (GridView1.FocusedColumn == ServerPortGridColumn)
            {
                // In the port column only digits and backspace get through; other keys are
                // swallowed by clearing the character.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
                {
                    e.KeyChar = '\0';
                    e.Handled = true;
                }
            }
        }
        private void GridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (GridView1.FocusedColumn == ServerPortGridColumn)
            {
                int port;
                // An empty cell becomes "" and fails to parse, so it is reported as invalid rather
                // than out of range; "0" or "70000" parse but fail the 1 to 65535 check.
                if (Int32.TryParse(Convert.ToString(e.Value), out port))
                {
                    if (port <= 0 || port > 65535)
                    {
                        e.Valid = false;
                        e.ErrorText = str_OutOfRange;
                    }
                }
                else
                {
                    e.Valid = false;
                    e.ErrorText = str_InvalidValue;
                }
            }
        }

        #endregion

        #region Control events

        private void ModuleControl_ControlSettingsModifyData(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.Data as DataSourceSettings;
            // Settings of any other type are ignored.
            if (settings == null)
            {
                return;
            }
            FShellMapPath = Path.GetDirectoryName(e.FileName);

            // Search provider (Network, Local folder)
            if (NoneMapFoldersCheckBox.Checked)
            {
                settings.DataSource = DataSource.None;
            }
            else if (NetworkServerCheckBox.Checked)
            {
                settings.DataSource = DataSource.Server;
            }
            else if (FolderCheckBox.Checked)
            {
                settings.DataSource = DataSource.Folder;
            }

            // An empty list is stored as null, not as an empty array.
            settings.HostEndPoints = (FHostEPs.Count > 0 ? FHostEPs.ToArray() : null);
            if (settings.HostEndPoints != null)
            {
                foreach (var hostEp in settings.HostEndPoints)
                {
                    if (hostEp.ConnectionItem != null)
                    {
                        // MapPath is filled only for endpoints that have a connection item, and
                        // keeps the whole string when it contains no "://".
                        var path = hostEp.ConnectionItem.ToString();
                        if (path.Contains(SchemeDelimiter))
                        {
                            path = path.Substring(path.IndexOf(SchemeDelimiter) + SchemeDelimiter.Length);
                        }
                        hostEp.MapPath = path;
                    }
                }
            }
            // Check folder path
            settings.FolderPath = General.GetAbsolutePath(e.FileName, FShellMapPath, MapFolderTextBox.Text, true);
        }
        private void ModuleControl_ControlSettingsRestoreData(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.Data as DataSourceSettings;
            if (settings == null)
            {
                return;
            }

            FShellMapPath = Path.GetDirectoryName(e.FileName);

            // A stored value outside the three known cases leaves the radio choice as it is.
            switch (settings.DataSource)
            {
                case DataSource.None:
                    NoneMapFoldersCheckBox.Checked = true;
                    break;
                case DataSource.Server:
                    NetworkServerCheckBox.Checked = true;
                    break;
                case DataSource.Folder:
                    FolderCheckBox.Checked = true;
                    break;
            }

            // Let FHostEPs point to something, even if does not contain any items
            FHostEPs.Clear();
            if (settings.HostEndPoints != null && settings.HostEndPoints.Length > 0)
            {
                for (var i = 0; i < settings.HostEndPoints.Length; i++)
                {
                    FHostEPs.Add(settings.HostEndPoints[i]);
                }
            }
            // Set folder path
            MapFolderTextBox.Text = General.GetRelativePath(e.FileName, FShellMapPath, settings.FolderPath, false);
        }

        #endregion

        #region Service Catalog

        /// <summary>
        /// Resets the HostEndPoint behind each newly added grid row, using the current events mode.
        /// </summary>
        private void SCGridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((HostEndPoint)GridView1.GetRow(e.RowHandle)).Clear(FEventsModeCurrent);
        }

        #endregion

        #region Map folder

        private void MapFolders_FolderBrowse(object sender, ButtonPressedEventArgs e)
        {
            string path = ((ButtonEdit)sender).Text.Trim();
            FolderBrowserDialog1.SelectedPath = path;
            // Starts the dialog at the typed path, or at the settings file's directory when the
            // box is empty.
            if (string.IsNullOrEmpty(FolderBrowserDialog1.SelectedPath))
            {
                FolderBrowserDialog1.SelectedPath = FShellMapPath;
            }
            try
            {
                if (FolderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The text is replaced only when the chosen folder differs from the typed one
                    // by path comparison, so confirming the same folder leaves the text as the
                    // user wrote it.
                    if (General.ComparePathNames(path, FolderBrowserDialog1.SelectedPath, true) != 0)
                    {
                        ((ButtonEdit)sender).Text = FolderBrowserDialog1.SelectedPath;
                    }
                }
            }
            catch
            {
            }
        }
        private void GridView1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The cell editor's parent is the GridControl, and its main view is passed to the
            // connection item editor together with the pressed button kind.
            ConnectionItemEditor.Edit((GridView)((GridControl)((ButtonEdit)sender).Parent).MainView, e.Button.Kind, null);
        }

        #endregion

        #endregion

        #endregion

        #region Component initialization

        /// <summary>
        /// The grid columns bind by field name to Host, Port, AuthMode and Enabled on each
        /// HostEndPoint. The authorization lookup stores the chosen item's ID in AuthMode and shows
        /// its Name. Key, validation, new-row and button events on the grid and editors are wired
        /// here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.GridControl1 = new GridControl();
            this.BindingSource1 = new BindingSource();
            this.GridView1 = new GridView();
            this.ServerAddressGridColumn = new GridColumn();
            this.ServerAddressButtonEdit = new RepositoryItemButtonEdit();
            this.ServerPortGridColumn = new GridColumn();
            this.AuthorizationGridColumn = new GridColumn();
            this.AuthorizationLookUpEdit = new RepositoryItemLookUpEdit();
            this.OptionGridColumn = new GridColumn();
            this.OptionCheckEdit = new RepositoryItemCheckEdit();
            this.NetworkOperationMessageLabel = new CheckEdit();
            this.MapFolderTextBox = new ButtonEdit();
            this.FolderCheckBox = new CheckEdit();
            this.NetworkServerCheckBox = new CheckEdit();
            this.NoneMapFoldersCheckBox = new CheckEdit();
            this.FolderBrowserDialog1 = new FolderBrowserDialog();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.GridControl1)).BeginInit();
            ((ISupportInitialize)(this.BindingSource1)).BeginInit();
            ((ISupportInitialize)(this.GridView1)).BeginInit();
            ((ISupportInitialize)(this.ServerAddressButtonEdit)).BeginInit();
            ((ISupportInitialize)(this.AuthorizationLookUpEdit)).BeginInit();
            ((ISupportInitialize)(this.OptionCheckEdit)).BeginInit();
            ((ISupportInitialize)(this.NetworkOperationMessageLabel.Properties)).BeginInit();
            ((ISupportInitialize)(this.MapFolderTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.FolderCheckBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.NetworkServerCheckBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.NoneMapFoldersCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // GridControl1
            // 
            this.GridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GridControl1.Cursor = Cursors.Default;
            this.GridControl1.DataSource = this.BindingSource1;
            this.GridControl1.Location = new Point(2, 43);
            this.GridControl1.MainView = this.GridView1;
            this.GridControl1.Margin = new Padding(0, 0, 0, 8);
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                this.ServerAddressButtonEdit,
                this.AuthorizationLookUpEdit,
                this.OptionCheckEdit});
            this.GridControl1.Size = new Size(638, 379);
            this.GridControl1.TabIndex = 2;
            this.GridControl1.ViewCollection.AddRange(new BaseView[] {
                this.GridView1});
            this.GridControl1.KeyPress += new KeyPressEventHandler(this.GridView1_KeyPress);
            // 
            // GridView1
            // 
            this.GridView1.Columns.AddRange(new GridColumn[] {
                this.ServerAddressGridColumn,
                this.ServerPortGridColumn,
                this.AuthorizationGridColumn,
                this.OptionGridColumn});
            this.GridView1.FocusRectStyle = DrawFocusRectStyle.None;
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.GridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.GridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.GridView1.OptionsCustomization.AllowColumnMoving = false;
            this.GridView1.OptionsCustomization.AllowFilter = false;
            this.GridView1.OptionsCustomization.AllowGroup = false;
            this.GridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.GridView1.OptionsCustomization.AllowSort = false;
            this.GridView1.OptionsMenu.EnableColumnMenu = false;
            this.GridView1.OptionsMenu.EnableFooterMenu = false;
            this.GridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.GridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.GridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.GridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.GridView1.OptionsDetail.EnableMasterViewMode = false;
            this.GridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridView1.OptionsSelection.MultiSelect = true;
            this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.GridView1.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.GridView1.InitNewRow += new InitNewRowEventHandler(this.SCGridView1_InitNewRow);
            this.GridView1.KeyDown += new KeyEventHandler(this.GridView1_KeyDown);
            this.GridView1.KeyPress += new KeyPressEventHandler(this.GridView1_KeyPress);
            this.GridView1.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.GridView1_ValidatingEditor);
            // 
            // ServerAddressGridColumn
            // 
            this.ServerAddressGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ServerAddressGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.ServerAddressGridColumn.Caption = "Server";
            this.ServerAddressGridColumn.ColumnEdit = this.ServerAddressButtonEdit;
            this.ServerAddressGridColumn.FieldName = "Host";
            this.ServerAddressGridColumn.Name = "ServerAddressGridColumn";
            this.ServerAddressGridColumn.OptionsColumn.AllowSize = false;
            this.ServerAddressGridColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.ServerAddressGridColumn.Visible = true;
            this.ServerAddressGridColumn.VisibleIndex = 0;
            this.ServerAddressGridColumn.Width = 311;
            // 
            // ServerAddressButtonEdit
            // 
            this.ServerAddressButtonEdit.AutoHeight = false;
            this.ServerAddressButtonEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Right)});
            this.ServerAddressButtonEdit.Name = "ServerAddressButtonEdit";
            this.ServerAddressButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.GridView1_ButtonClick);
            // 
            // ServerPortGridColumn
            // 
            this.ServerPortGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ServerPortGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.ServerPortGridColumn.Caption = "Port";
            this.ServerPortGridColumn.FieldName = "Port";
            this.ServerPortGridColumn.Name = "ServerPortGridColumn";
            this.ServerPortGridColumn.OptionsColumn.AllowSize = false;
            this.ServerPortGridColumn.OptionsColumn.FixedWidth = true;
            this.ServerPortGridColumn.Visible = true;
            this.ServerPortGridColumn.VisibleIndex = 1;
            this.ServerPortGridColumn.Width = 72;
            // 
            // AuthorizationGridColumn
            // 
            this.AuthorizationGridColumn.Caption = "Authorization";
            this.AuthorizationGridColumn.ColumnEdit = this.AuthorizationLookUpEdit;
            this.AuthorizationGridColumn.FieldName = "AuthMode";
            this.AuthorizationGridColumn.Name = "AuthorizationGridColumn";
            this.AuthorizationGridColumn.OptionsColumn.FixedWidth = true;
            this.AuthorizationGridColumn.Visible = true;
            this.AuthorizationGridColumn.VisibleIndex = 2;
            this.AuthorizationGridColumn.Width = 162;
            // 
            // AuthorizationLookUpEdit
            // 
            this.AuthorizationLookUpEdit.AutoHeight = false;
            this.AuthorizationLookUpEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.AuthorizationLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name")});
            this.AuthorizationLookUpEdit.DisplayMember = "Name";
            this.AuthorizationLookUpEdit.Name = "AuthorizationLookUpEdit";
            this.AuthorizationLookUpEdit.NullText = "";
            this.AuthorizationLookUpEdit.ShowFooter = false;
            this.AuthorizationLookUpEdit.PopupWidth = 65;
            this.AuthorizationLookUpEdit.ShowHeader = false;
            this.AuthorizationLookUpEdit.ShowLines = false;
            this.AuthorizationLookUpEdit.AllowFocused = false;
            this.AuthorizationLookUpEdit.ValueMember = "ID";
            // 
            // OptionGridColumn
            // 
            this.OptionGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OptionGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.OptionGridColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.OptionGridColumn.Caption = "Enabled";
            this.OptionGridColumn.ColumnEdit = this.OptionCheckEdit;
            this.OptionGridColumn.FieldName = "Enabled";
            this.OptionGridColumn.Name = "OptionGridColumn";
            this.OptionGridColumn.OptionsColumn.FixedWidth = true;
            this.OptionGridColumn.Visible = true;
            this.OptionGridColumn.VisibleIndex = 3;
            // 
            // OptionCheckEdit
            // 
            this.OptionCheckEdit.AutoHeight = false;
            this.OptionCheckEdit.Caption = "Check";
            this.OptionCheckEdit.Name = "OptionCheckEdit";
            // 
            // NetworkOperationMessageLabel
            // 
            this.NetworkOperationMessageLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.NetworkOperationMessageLabel.DataBindings.Add(new Binding("EditValue", this.bs, "ShowNetworkOperationMessages", true));
            this.NetworkOperationMessageLabel.Enabled = false;
            this.NetworkOperationMessageLabel.Location = new Point(0, 477);
            this.NetworkOperationMessageLabel.Margin = new Padding(0);
            this.NetworkOperationMessageLabel.Name = "NetworkOperationMessageLabel";
            this.NetworkOperationMessageLabel.Properties.Caption = "Show network operation messages";
            this.NetworkOperationMessageLabel.Size = new Size(640, 19);
            this.NetworkOperationMessageLabel.TabIndex = 5;
            // 
            // MapFolderTextBox
            // 
            this.MapFolderTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MapFolderTextBox.Location = new Point(2, 451);
            this.MapFolderTextBox.Margin = new Padding(0, 0, 0, 8);
            this.MapFolderTextBox.Name = "MapFolderTextBox";
            this.MapFolderTextBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.MapFolderTextBox.Size = new Size(638, 20);
            this.MapFolderTextBox.TabIndex = 4;
            this.MapFolderTextBox.ButtonClick += new ButtonPressedEventHandler(this.MapFolders_FolderBrowse);
            // 
            // FolderCheckBox
            // 
            this.FolderCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.FolderCheckBox.Location = new Point(0, 430);
            this.FolderCheckBox.Margin = new Padding(0, 0, 0, 4);
            this.FolderCheckBox.Name = "FolderCheckBox";
            this.FolderCheckBox.Properties.Caption = "Folder";
            this.FolderCheckBox.Properties.CheckStyle = CheckStyles.Radio;
            this.FolderCheckBox.Properties.RadioGroupIndex = 0;
            this.FolderCheckBox.Size = new Size(640, 19);
            this.FolderCheckBox.TabIndex = 3;
            this.FolderCheckBox.TabStop = false;
            this.FolderCheckBox.CheckedChanged += new EventHandler(this.MapDataSources_CheckedChanged);
            // 
            // NetworkServerCheckBox
            // 
            this.NetworkServerCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.NetworkServerCheckBox.Location = new Point(0, 22);
            this.NetworkServerCheckBox.Margin = new Padding(0, 0, 0, 4);
            this.NetworkServerCheckBox.Name = "NetworkServerCheckBox";
            this.NetworkServerCheckBox.Properties.Caption = "Network server";
            this.NetworkServerCheckBox.Properties.CheckStyle = CheckStyles.Radio;
            this.NetworkServerCheckBox.Properties.RadioGroupIndex = 0;
            this.NetworkServerCheckBox.Size = new Size(640, 19);
            this.NetworkServerCheckBox.TabIndex = 1;
            this.NetworkServerCheckBox.TabStop = false;
            this.NetworkServerCheckBox.CheckedChanged += new EventHandler(this.MapDataSources_CheckedChanged);
            // 
            // NoneMapFoldersCheckBox
            // 
            this.NoneMapFoldersCheckBox.Location = new Point(0, 0);
            this.NoneMapFoldersCheckBox.Margin = new Padding(0, 0, 0, 8);
            this.NoneMapFoldersCheckBox.Name = "NoneMapFoldersCheckBox";
            this.NoneMapFoldersCheckBox.Properties.Caption = "None";
            this.NoneMapFoldersCheckBox.Properties.CheckStyle = CheckStyles.Radio;
            this.NoneMapFoldersCheckBox.Properties.RadioGroupIndex = 0;
            this.NoneMapFoldersCheckBox.Size = new Size(640, 19);
            this.NoneMapFoldersCheckBox.TabIndex = 0;
            this.NoneMapFoldersCheckBox.TabStop = false;
            this.NoneMapFoldersCheckBox.CheckedChanged += new EventHandler(this.MapDataSources_CheckedChanged);
            // 
            // OnlineDeviceProviderGrpIndOptSheet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.NetworkServerCheckBox);
            this.Controls.Add(this.FolderCheckBox);
            this.Controls.Add(this.MapFolderTextBox);
            this.Controls.Add(this.NetworkOperationMessageLabel);
            this.Controls.Add(this.NoneMapFoldersCheckBox);
            this.Controls.Add(this.GridControl1);
            this.Name = "OnlineDeviceProviderGrpIndOptSheet";
            this.Order = 1;
            this.Size = new Size(642, 498);
            this.Text = "Data sources";
            this.ControlSettingsModifyData += new ControlSettingsEventHandler(this.ModuleControl_ControlSettingsModifyData);
            this.ControlSettingsRestoreData += new ControlSettingsEventHandler(this.ModuleControl_ControlSettingsRestoreData);
            this.Load += new EventHandler(this.DeviceProviderOptControl_Load);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.GridControl1)).EndInit();
            ((ISupportInitialize)(this.BindingSource1)).EndInit();
            ((ISupportInitialize)(this.GridView1)).EndInit();
            ((ISupportInitialize)(this.ServerAddressButtonEdit)).EndInit();
            ((ISupportInitialize)(this.AuthorizationLookUpEdit)).EndInit();
            ((ISupportInitialize)(this.OptionCheckEdit)).EndInit();
            ((ISupportInitialize)(this.NetworkOperationMessageLabel.Properties)).EndInit();
            ((ISupportInitialize)(this.MapFolderTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.FolderCheckBox.Properties)).EndInit();
            ((ISupportInitialize)(this.NetworkServerCheckBox.Properties)).EndInit();
            ((ISupportInitialize)(this.NoneMapFoldersCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
