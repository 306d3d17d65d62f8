using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.SchemesSynchronization
{
    partial class SchemesManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            authControl = new ZennoDor.UI.Controls.AuthControl();
            gridControlForScheme = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnAddToSync = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditAddToSync = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            gridColumnRemoveFromSync = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditRemoveFromSync = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditSchemeChanged = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditDownload = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            gridColumnNewKeyRevision = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditNewKeyRevision = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemButtonEditShowStatus = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            labelForConnection = new DevExpress.XtraEditors.LabelControl();
            tabbedControlGroupSchemes = new DevExpress.XtraLayout.TabbedControlGroup();
            simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            panelControl45 = new DevExpress.XtraEditors.PanelControl();
            labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            panelControlProgress = new DevExpress.XtraEditors.PanelControl();
            progressBarControlProgress = new DevExpress.XtraEditors.ProgressBarControl();
            groupControlSchemesSync = new DevExpress.XtraEditors.GroupControl();
            panelControlTop = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)gridControlForScheme).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditSchemeChanged).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditNewKeyRevision).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditDownload).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditAddToSync).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditRemoveFromSync).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditShowStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroupSchemes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControlBottom).BeginInit();
            panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl45).BeginInit();
            panelControl45.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlProgress).BeginInit();
            panelControlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBarControlProgress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlSchemesSync).BeginInit();
            groupControlSchemesSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlTop).BeginInit();
            SuspendLayout();

            gridControlForScheme.DataSource = typeof(SchemesSynchronizer);
            gridControlForScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlForScheme.Location = new System.Drawing.Point(2, 23);
            gridControlForScheme.MainView = gridView;
            gridControlForScheme.Name = "gridControlForScheme";
            gridControlForScheme.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEditSchemeChanged, repositoryItemButtonEditDownload, repositoryItemButtonEditAddToSync, repositoryItemButtonEditRemoveFromSync, repositoryItemButtonEditShowStatus, repositoryItemButtonEditNewKeyRevision });
            gridControlForScheme.Size = new System.Drawing.Size(630, 312);
            gridControlForScheme.TabIndex = 0;
            gridControlForScheme.ToolTipController = toolTipController;
            gridControlForScheme.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });

            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn5, gridColumn2, gridColumn3, gridColumnNewKeyRevision, gridColumn4, gridColumnAddToSync, gridColumnRemoveFromSync });
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            gridView.GridControl = gridControlForScheme;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsView.ShowDetailButtons = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending) });
            gridView.RowCellStyle += gridView_RowCellStyle;
            gridView.CustomRowCellEdit += gridView_CustomRowCellEdit;
            gridView.CustomDrawEmptyForeground += gridView_CustomDrawEmptyForeground;
            gridView.CustomColumnSort += gridView_CustomColumnSort;
            gridView.MouseMove += gridView_MouseMove;
            gridView.MouseLeave += gridView_MouseLeave;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "columnGuid";
            gridColumn1.FieldName = "columnGuid";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.ReadOnly = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 168;
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "xtraGridColumnName";
            gridColumn5.DisplayFormat.FormatString = "d";
            gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridColumn5.FieldName = "Caption";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.OptionsColumn.AllowEdit = false;
            gridColumn5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumn5.OptionsColumn.AllowMove = false;
            gridColumn5.OptionsColumn.ReadOnly = true;
            gridColumn5.OptionsFilter.AllowFilter = false;
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 1;
            gridColumn5.Width = 130;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "xtraGridColumnTimeChanged";
            gridColumn2.DisplayFormat.FormatString = "d";
            gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridColumn2.FieldName = "ModifiedTime";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumn2.OptionsColumn.AllowMove = false;
            gridColumn2.OptionsColumn.ReadOnly = true;
            gridColumn2.OptionsFilter.AllowFilter = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            gridColumn2.Width = 130;
            // 
            // gridColumnAddToSync
            // 
            gridColumnAddToSync.Caption = "gridColumnAddToSync";
            gridColumnAddToSync.ColumnEdit = repositoryItemButtonEditAddToSync;
            gridColumnAddToSync.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            gridColumnAddToSync.ImageOptions.SvgImage = Properties.Resources.schemeUpdates;
            gridColumnAddToSync.MaxWidth = 40;
            gridColumnAddToSync.MinWidth = 40;
            gridColumnAddToSync.Name = "gridColumnAddToSync";
            gridColumnAddToSync.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumnAddToSync.OptionsColumn.AllowMove = false;
            gridColumnAddToSync.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumnAddToSync.OptionsColumn.ShowCaption = false;
            gridColumnAddToSync.OptionsFilter.AllowFilter = false;
            gridColumnAddToSync.ToolTip = "delToolTip";
            gridColumnAddToSync.Visible = true;
            gridColumnAddToSync.VisibleIndex = 6;
            gridColumnAddToSync.Width = 40;
            // 
            // repositoryItemButtonEditAddToSync
            // 
            repositoryItemButtonEditAddToSync.AutoHeight = false;
            repositoryItemButtonEditAddToSync.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { ImageIndex = 2, SvgImage = Properties.Resources.schemeUpdates }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "delToolTip", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditAddToSync.Name = "repositoryItemButtonEditAddToSync";
            repositoryItemButtonEditAddToSync.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEditAddToSync.ButtonClick += syncBtnUpdateClicked;
            // 
            // gridColumnRemoveFromSync
            // 
            gridColumnRemoveFromSync.Caption = "gridColumnRemoveFromSync";
            gridColumnRemoveFromSync.ColumnEdit = repositoryItemButtonEditRemoveFromSync;
            gridColumnRemoveFromSync.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            gridColumnRemoveFromSync.ImageOptions.SvgImage = Properties.Resources.schemeDelete;
            gridColumnRemoveFromSync.MaxWidth = 40;
            gridColumnRemoveFromSync.MinWidth = 40;
            gridColumnRemoveFromSync.Name = "gridColumnRemoveFromSync";
            gridColumnRemoveFromSync.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumnRemoveFromSync.OptionsColumn.AllowMove = false;
            gridColumnRemoveFromSync.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumnRemoveFromSync.OptionsColumn.ShowCaption = false;
            gridColumnRemoveFromSync.OptionsFilter.AllowFilter = false;
            gridColumnRemoveFromSync.ToolTip = "addToolTip";
            gridColumnRemoveFromSync.Visible = true;
            gridColumnRemoveFromSync.VisibleIndex = 7;
            gridColumnRemoveFromSync.Width = 40;
            // 
            // repositoryItemButtonEditRemoveFromSync
            // 
            repositoryItemButtonEditRemoveFromSync.AutoHeight = false;
            repositoryItemButtonEditRemoveFromSync.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { ImageIndex = 3, SvgImage = Properties.Resources.schemeDelete }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "addToolTip", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditRemoveFromSync.Name = "repositoryItemButtonEditRemoveFromSync";
            repositoryItemButtonEditRemoveFromSync.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEditRemoveFromSync.ButtonClick += removeFromSync_Click;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "xtraGridColumnChanged";
            gridColumn3.ColumnEdit = repositoryItemButtonEditSchemeChanged;
            gridColumn3.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            gridColumn3.ImageOptions.SvgImage = Properties.Resources.schemeChanged;
            gridColumn3.MaxWidth = 40;
            gridColumn3.MinWidth = 40;
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumn3.OptionsColumn.AllowMove = false;
            gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumn3.OptionsColumn.ShowCaption = false;
            gridColumn3.OptionsFilter.AllowFilter = false;
            gridColumn3.ToolTip = "schemeChangedToolTip";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 3;
            gridColumn3.Width = 40;
            // 
            // repositoryItemButtonEditSchemeChanged
            // 
            repositoryItemButtonEditSchemeChanged.AutoHeight = false;
            repositoryItemButtonEditSchemeChanged.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { SvgImage = Properties.Resources.schemeChanged }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "schemeChangedToolTip", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditSchemeChanged.Name = "repositoryItemButtonEditSchemeChanged";
            repositoryItemButtonEditSchemeChanged.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEditSchemeChanged.ButtonClick += uploadToServer_Click;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "gridColumnLoad";
            gridColumn4.ColumnEdit = repositoryItemButtonEditDownload;
            gridColumn4.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            gridColumn4.ImageOptions.SvgImage = Properties.Resources.schemeDownload;
            gridColumn4.MaxWidth = 40;
            gridColumn4.MinWidth = 40;
            gridColumn4.Name = "gridColumn4";
            gridColumn4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumn4.OptionsColumn.AllowMove = false;
            gridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumn4.OptionsColumn.ShowCaption = false;
            gridColumn4.OptionsFilter.AllowFilter = false;
            gridColumn4.ToolTip = "schemeLoadToolTip";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 5;
            gridColumn4.Width = 40;
            // 
            // repositoryItemButtonEditDownload
            // 
            repositoryItemButtonEditDownload.AutoHeight = false;
            repositoryItemButtonEditDownload.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { ImageIndex = 1, SvgImage = Properties.Resources.schemeDownload }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "schemeLoadToolTip", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditDownload.Name = "repositoryItemButtonEditDownload";
            repositoryItemButtonEditDownload.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEditDownload.ButtonClick += syncBtnForceUpdateClicked;
            // 
            // gridColumnNewKeyRevision
            // 
            gridColumnNewKeyRevision.Caption = "schemeNewKeyRevisionToolTip";
            gridColumnNewKeyRevision.ColumnEdit = repositoryItemButtonEditNewKeyRevision;
            gridColumnNewKeyRevision.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            gridColumnNewKeyRevision.ImageOptions.SvgImage = Properties.Resources.schemeNewKeyRevision;
            gridColumnNewKeyRevision.MaxWidth = 40;
            gridColumnNewKeyRevision.MinWidth = 40;
            gridColumnNewKeyRevision.Name = "gridColumnNewKeyRevision";
            gridColumnNewKeyRevision.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridColumnNewKeyRevision.OptionsColumn.AllowMove = false;
            gridColumnNewKeyRevision.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumnNewKeyRevision.OptionsColumn.ShowCaption = false;
            gridColumnNewKeyRevision.OptionsFilter.AllowFilter = false;
            gridColumnNewKeyRevision.ToolTip = "schemeNewKeyRevisionToolTip";
            gridColumnNewKeyRevision.Visible = true;
            gridColumnNewKeyRevision.VisibleIndex = 4;
            gridColumnNewKeyRevision.Width = 40;
            // 
            // repositoryItemButtonEditNewKeyRevision
            // 
            repositoryItemButtonEditNewKeyRevision.AutoHeight = false;
            repositoryItemButtonEditNewKeyRevision.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { SvgImage = Properties.Resources.schemeNewKeyRevision }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditNewKeyRevision.Name = "repositoryItemButtonEditNewKeyRevision";
            repositoryItemButtonEditNewKeyRevision.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEditNewKeyRevision.ButtonClick += setNewKeyRevision_Click;
            // 
            // repositoryItemButtonEditShowStatus
            // 
            repositoryItemButtonEditShowStatus.AutoHeight = false;
            repositoryItemButtonEditShowStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { ImageIndex = 2, SvgImage = Properties.Resources.schemeUpdates }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditShowStatus.Name = "repositoryItemButtonEditShowStatus";
            repositoryItemButtonEditShowStatus.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // tabbedControlGroupSchemes
            // 
            tabbedControlGroupSchemes.CustomizationFormText = "tabbedControlGroupSchemes";
            tabbedControlGroupSchemes.Location = new System.Drawing.Point(0, 74);
            tabbedControlGroupSchemes.Name = "tabbedControlGroupSchemes";
            tabbedControlGroupSchemes.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            tabbedControlGroupSchemes.SelectedTabPage = null;
            tabbedControlGroupSchemes.Size = new System.Drawing.Size(885, 292);
            // 
            // authControl
            // 
            authControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            authControl.CanDisconnect = true;
            authControl.ClearPasswordAfterAuth = false;
            authControl.Dock = System.Windows.Forms.DockStyle.Left;
            authControl.Location = new System.Drawing.Point(2, 2);
            authControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            authControl.MinimumSize = new System.Drawing.Size(250, 80);
            authControl.Name = "authControl";
            authControl.Size = new System.Drawing.Size(420, 98);
            authControl.TabIndex = 0;
            authControl.AuthenticationStarted += authControl1_AuthenticationStarted;
            authControl.Error += authControl1_Error;
            authControl.Authenticated += authControl1_Authenticated;
            authControl.Disconnected += authControl1_Disconnected;
            // 
            // simpleButtonClose
            // 
            simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            simpleButtonClose.Location = new System.Drawing.Point(412, 3);
            simpleButtonClose.Name = "simpleButtonClose";
            simpleButtonClose.Size = new System.Drawing.Size(100, 23);
            simpleButtonClose.TabIndex = 0;
            simpleButtonClose.Text = "sbClose";
            simpleButtonClose.Click += sbClose_Click;
            // 
            // panelControlBottom
            // 
            panelControlBottom.Controls.Add(panelControl45);
            panelControlBottom.Controls.Add(panelControlProgress);
            panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControlBottom.Location = new System.Drawing.Point(0, 439);
            panelControlBottom.Name = "panelControlBottom";
            panelControlBottom.Size = new System.Drawing.Size(634, 33);
            panelControlBottom.TabIndex = 2;
            // 
            // panelControl45
            // 
            panelControl45.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl45.Controls.Add(labelControlStatus);
            panelControl45.Controls.Add(simpleButtonClose);
            panelControl45.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl45.Location = new System.Drawing.Point(117, 2);
            panelControl45.Name = "panelControl45";
            panelControl45.Size = new System.Drawing.Size(515, 29);
            panelControl45.TabIndex = 1;
            // 
            // labelControlStatus
            // 
            labelControlStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            labelControlStatus.Location = new System.Drawing.Point(6, 8);
            labelControlStatus.Name = "labelControlStatus";
            labelControlStatus.Size = new System.Drawing.Size(31, 13);
            labelControlStatus.TabIndex = 28;
            labelControlStatus.Text = "Ready";
            // 
            // panelControlProgress
            // 
            panelControlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlProgress.Controls.Add(progressBarControlProgress);
            panelControlProgress.Dock = System.Windows.Forms.DockStyle.Left;
            panelControlProgress.Location = new System.Drawing.Point(2, 2);
            panelControlProgress.Name = "panelControlProgress";
            panelControlProgress.Size = new System.Drawing.Size(115, 29);
            panelControlProgress.TabIndex = 0;
            panelControlProgress.Visible = false;
            // 
            // progressBarControlProgress
            // 
            progressBarControlProgress.Location = new System.Drawing.Point(8, 5);
            progressBarControlProgress.Name = "progressBarControlProgress";
            progressBarControlProgress.Size = new System.Drawing.Size(101, 18);
            progressBarControlProgress.TabIndex = 0;
            // 
            // groupControlSchemesSync
            // 
            groupControlSchemesSync.Controls.Add(gridControlForScheme);
            groupControlSchemesSync.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControlSchemesSync.Location = new System.Drawing.Point(0, 102);
            groupControlSchemesSync.Name = "groupControlSchemesSync";
            groupControlSchemesSync.Size = new System.Drawing.Size(634, 337);
            groupControlSchemesSync.TabIndex = 1;
            groupControlSchemesSync.Text = "groupControlForLogin";
            // 
            // panelControlTop
            // 
            panelControlTop.Controls.Add(authControl);
            panelControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            panelControlTop.Location = new System.Drawing.Point(0, 0);
            panelControlTop.Name = "panelControlTop";
            panelControlTop.Size = new System.Drawing.Size(634, 102);
            panelControlTop.TabIndex = 0;
            // 
            // toolTipController
            // 
            toolTipController.GetActiveObjectInfo += toolTipController_GetActiveObjectInfo;
            // 
            // labelForConnection
            // 
            labelForConnection.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            labelForConnection.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelForConnection.Location = new System.Drawing.Point(295, 446);
            labelForConnection.Name = "labelForConnection";
            labelForConnection.Size = new System.Drawing.Size(169, 13);
            labelForConnection.TabIndex = 25;
            // 
            // SchemesManagerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(634, 472);
            Controls.Add(groupControlSchemesSync);
            Controls.Add(panelControlTop);
            Controls.Add(panelControlBottom);
            Controls.Add(labelForConnection);
            IconOptions.ShowIcon = false;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(636, 330);
            Name = "SchemesManagerForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "schemeSynchronization";
            FormClosing += SchemeSynchronizer_FormClosing;
            Load += SchemesManagerForm_Load;
            Shown += SchemesManagerForm_Shown;
            ((System.ComponentModel.ISupportInitialize)gridControlForScheme).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditSchemeChanged).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditNewKeyRevision).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditDownload).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditAddToSync).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditRemoveFromSync).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditShowStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroupSchemes).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControlBottom).EndInit();
            panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl45).EndInit();
            panelControl45.ResumeLayout(false);
            panelControl45.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlProgress).EndInit();
            panelControlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)progressBarControlProgress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlSchemesSync).EndInit();
            groupControlSchemesSync.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControlTop).EndInit();
            ResumeLayout(false);

        }

        #region field declarations

        private DevExpress.XtraEditors.LabelControl labelForConnection;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupSchemes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditSchemeChanged;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditDownload;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.GroupControl groupControlSchemesSync;
        private DevExpress.XtraEditors.PanelControl panelControlProgress;
        private DevExpress.XtraEditors.PanelControl panelControl45;
        private DevExpress.XtraEditors.PanelControl panelControlTop;
        private ZennoDor.UI.Controls.AuthControl authControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNewKeyRevision;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNewKeyRevision;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddToSync;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemoveFromSync;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditAddToSync;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditRemoveFromSync;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlProgress;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraGrid.GridControl gridControlForScheme;
        private RepositoryItemButtonEdit repositoryItemButtonEditShowStatus;

        #endregion

    }
}
