namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
    using System;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTreeList.Columns;

    partial class CommandsSettingsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Brush dashedBrush;
        private System.Drawing.Pen dashedPen;
        private System.ComponentModel.BindingList<ZennoDor.Modules.DeviceCommandSender.Settings.IContextBarItem> data;
        private bool isTreeFocused;
        private DevExpress.XtraEditors.LabelControl labelCommand;
        private DevExpress.XtraBars.PopupMenu barManagerItems;
        private DevExpress.XtraBars.BarButtonItem itAddMenu;
        private DevExpress.XtraBars.BarButtonItem itAddCommand;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barManager_Dock_Left;
        private DevExpress.XtraBars.BarDockControl barManager_Dock_Right;
        private DevExpress.XtraBars.BarDockControl barManager_Dock_Top;
        private DevExpress.XtraBars.BarDockControl barManager_Dock_Bottom;
        private CommandSettingsControl commandSettings;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DevExpress.XtraTreeList.TreeList tlItems;
        private DevExpress.XtraEditors.LabelControl lbItems;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.DropDownButton btnAdd;
        [GarraTix.Translatable]
        public string str_NewCommand = "Новая команда";
        [GarraTix.Translatable]
        public string str_NewMenu = "Новое меню";
        private TreeListColumn colName;
        private ImageCollection imageCollection;
        private BarButtonItem itRemove;
        private BarButtonItem itMoveUp;
        private BarButtonItem itMoveDown;
        private PopupMenu barManagerMenu;
        private BarButtonItem itGroup;
        private BarButtonItem itUngroup;
        private BarButtonItem itEdit;
        private BarButtonItem itCopy;
        private BarButtonItem itPaste;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsSettingsForm));
            this.labelCommand = new DevExpress.XtraEditors.LabelControl();
            this.barManagerItems = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itAddCommand = new DevExpress.XtraBars.BarButtonItem();
            this.itAddMenu = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barManager_Dock_Top = new DevExpress.XtraBars.BarDockControl();
            this.barManager_Dock_Bottom = new DevExpress.XtraBars.BarDockControl();
            this.barManager_Dock_Left = new DevExpress.XtraBars.BarDockControl();
            this.barManager_Dock_Right = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.itRemove = new DevExpress.XtraBars.BarButtonItem();
            this.itMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.itMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.itGroup = new DevExpress.XtraBars.BarButtonItem();
            this.itUngroup = new DevExpress.XtraBars.BarButtonItem();
            this.itEdit = new DevExpress.XtraBars.BarButtonItem();
            this.itCopy = new DevExpress.XtraBars.BarButtonItem();
            this.itPaste = new DevExpress.XtraBars.BarButtonItem();
            this.commandSettings = new ZennoDor.UI.Modules.DeviceCommandSender.Controls.CommandSettingsControl();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.tlItems = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lbItems = new DevExpress.XtraEditors.LabelControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.DropDownButton();
            this.barManagerMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManagerItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCommand
            // 
            this.labelCommand.Location = new System.Drawing.Point(3, 3);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(67, 13);
            this.labelCommand.TabIndex = 1;
            this.labelCommand.Text = "Выбранный:";
            // 
            // barManagerItems
            // 
            this.barManagerItems.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itAddCommand),
            new DevExpress.XtraBars.LinkPersistInfo(this.itAddMenu)});
            this.barManagerItems.Manager = this.barManager;
            this.barManagerItems.Name = "barManagerItems";
            // 
            // itAddCommand
            // 
            this.itAddCommand.Caption = "Добавить команду";
            this.itAddCommand.Id = 1;
            this.itAddCommand.ImageOptions.ImageIndex = 1;
            this.itAddCommand.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.itAddCommand.Name = "itAddCommand";
            this.itAddCommand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itAddCommand_ItemClick);
            // 
            // itAddMenu
            // 
            this.itAddMenu.Caption = "Добавить меню";
            this.itAddMenu.Id = 0;
            this.itAddMenu.ImageOptions.ImageIndex = 0;
            this.itAddMenu.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert);
            this.itAddMenu.Name = "itAddMenu";
            this.itAddMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itAddMenu_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barManager_Dock_Top);
            this.barManager.DockControls.Add(this.barManager_Dock_Bottom);
            this.barManager.DockControls.Add(this.barManager_Dock_Left);
            this.barManager.DockControls.Add(this.barManager_Dock_Right);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itAddMenu,
            this.itAddCommand,
            this.itRemove,
            this.itMoveUp,
            this.itMoveDown,
            this.itGroup,
            this.itUngroup,
            this.itEdit,
            this.itCopy,
            this.itPaste});
            this.barManager.MaxItemId = 11;
            // 
            // barManager_Dock_Top
            // 
            this.barManager_Dock_Top.CausesValidation = false;
            this.barManager_Dock_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.barManager_Dock_Top.Location = new System.Drawing.Point(0, 0);
            this.barManager_Dock_Top.Manager = this.barManager;
            this.barManager_Dock_Top.Size = new System.Drawing.Size(508, 0);
            // 
            // barManager_Dock_Bottom
            // 
            this.barManager_Dock_Bottom.CausesValidation = false;
            this.barManager_Dock_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barManager_Dock_Bottom.Location = new System.Drawing.Point(0, 370);
            this.barManager_Dock_Bottom.Manager = this.barManager;
            this.barManager_Dock_Bottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barManager_Dock_Left
            // 
            this.barManager_Dock_Left.CausesValidation = false;
            this.barManager_Dock_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.barManager_Dock_Left.Location = new System.Drawing.Point(0, 0);
            this.barManager_Dock_Left.Manager = this.barManager;
            this.barManager_Dock_Left.Size = new System.Drawing.Size(0, 370);
            // 
            // barManager_Dock_Right
            // 
            this.barManager_Dock_Right.CausesValidation = false;
            this.barManager_Dock_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.barManager_Dock_Right.Location = new System.Drawing.Point(508, 0);
            this.barManager_Dock_Right.Manager = this.barManager;
            this.barManager_Dock_Right.Size = new System.Drawing.Size(0, 370);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.InsertGalleryImage("add2_16x16.png", "images/actions/add2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add2_16x16.png"), 0);
            this.imageCollection.Images.SetKeyName(0, "add2_16x16.png");
            this.imageCollection.InsertGalleryImage("edit_16x16.png", "images/actions/edit_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/edit_16x16.png"), 1);
            this.imageCollection.Images.SetKeyName(1, "edit_16x16.png");
            // 
            // itRemove
            // 
            this.itRemove.Caption = "Удалить";
            this.itRemove.Id = 2;
            this.itRemove.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.itRemove.Name = "itRemove";
            this.itRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itRemove_ItemClick);
            // 
            // itMoveUp
            // 
            this.itMoveUp.Caption = "Переместить вверх";
            this.itMoveUp.Id = 3;
            this.itMoveUp.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up));
            this.itMoveUp.Name = "itMoveUp";
            this.itMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itMoveUp_ItemClick);
            // 
            // itMoveDown
            // 
            this.itMoveDown.Caption = "Переместить вниз";
            this.itMoveDown.Id = 4;
            this.itMoveDown.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down));
            this.itMoveDown.Name = "itMoveDown";
            this.itMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itMoveDown_ItemClick);
            // 
            // itGroup
            // 
            this.itGroup.Caption = "Переместить в меню";
            this.itGroup.Id = 6;
            this.itGroup.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Right));
            this.itGroup.Name = "itGroup";
            this.itGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itGroup_ItemClick);
            // 
            // itUngroup
            // 
            this.itUngroup.Caption = "Разгруппировать";
            this.itUngroup.Id = 7;
            this.itUngroup.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Left));
            this.itUngroup.Name = "itUngroup";
            this.itUngroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itUngroupItem_ItemClick);
            // 
            // itEdit
            // 
            this.itEdit.Caption = "Изменить";
            this.itEdit.Id = 8;
            this.itEdit.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.itEdit.Name = "itEdit";
            this.itEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itEdit_ItemClick);
            // 
            // itCopy
            // 
            this.itCopy.Caption = "Копировать";
            this.itCopy.Id = 9;
            this.itCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.itCopy.Name = "itCopy";
            this.itCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itCopy_ItemClick);
            // 
            // itPaste
            // 
            this.itPaste.Caption = "Вставить";
            this.itPaste.Id = 10;
            this.itPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.itPaste.Name = "itPaste";
            this.itPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itPaste_ItemClick);
            // 
            // commandSettings
            // 
            this.commandSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commandSettings.Enabled = false;
            this.commandSettings.Location = new System.Drawing.Point(3, 22);
            this.commandSettings.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.commandSettings.Name = "commandSettings";
            this.commandSettings.Size = new System.Drawing.Size(334, 345);
            this.commandSettings.TabIndex = 11;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tlItems);
            this.splitContainer.Panel1.Controls.Add(this.lbItems);
            this.splitContainer.Panel1.Controls.Add(this.btnRemove);
            this.splitContainer.Panel1.Controls.Add(this.btnMoveDown);
            this.splitContainer.Panel1.Controls.Add(this.btnMoveUp);
            this.splitContainer.Panel1.Controls.Add(this.btnAdd);
            this.splitContainer.Panel1.MinSize = 135;
            this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer.Panel1.Text = "Панель2";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.commandSettings);
            this.splitContainer.Panel2.Controls.Add(this.labelCommand);
            this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer.Panel2.Text = "Всплывающее меню (панель 2)";
            this.splitContainer.Size = new System.Drawing.Size(508, 370);
            this.splitContainer.SplitterPosition = 163;
            this.splitContainer.TabIndex = 12;
            this.splitContainer.Text = "splitContainer";
            // 
            // tlItems
            // 
            this.tlItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            this.tlItems.KeyFieldName = "Id";
            this.tlItems.Location = new System.Drawing.Point(3, 22);
            this.tlItems.Name = "tlItems";
            this.tlItems.OptionsBehavior.Editable = false;
            this.tlItems.OptionsCustomization.AllowBandMoving = false;
            this.tlItems.OptionsCustomization.AllowBandResizing = false;
            this.tlItems.OptionsCustomization.AllowColumnMoving = false;
            this.tlItems.OptionsCustomization.AllowFilter = false;
            this.tlItems.OptionsCustomization.AllowQuickHideColumns = false;
            this.tlItems.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.tlItems.OptionsFilter.AllowFilterEditor = false;
            this.tlItems.OptionsFind.AllowFindPanel = false;
            this.tlItems.OptionsMenu.EnableColumnMenu = false;
            this.tlItems.OptionsMenu.EnableFooterMenu = false;
            this.tlItems.OptionsMenu.ShowAutoFilterRowItem = false;
            this.tlItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlItems.OptionsSelection.MultiSelect = true;
            this.tlItems.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.tlItems.OptionsView.ShowButtons = false;
            this.tlItems.OptionsView.ShowColumns = false;
            this.tlItems.OptionsView.ShowFirstLines = false;
            this.tlItems.OptionsView.ShowHorzLines = false;
            this.tlItems.OptionsView.ShowIndicator = false;
            this.tlItems.OptionsView.ShowVertLines = false;
            this.tlItems.ParentFieldName = "ParentId";
            this.tlItems.SelectImageList = this.imageCollection;
            this.tlItems.Size = new System.Drawing.Size(157, 317);
            this.tlItems.TabIndex = 14;
            this.tlItems.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.tlItems_BeforeCollapse);
            this.tlItems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.lvItems_FocusedNodeChanged);
            this.tlItems.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.tlItems_CustomDrawRow);
            this.tlItems.DragOver += new System.Windows.Forms.DragEventHandler(this.tlItems_DragOver);
            // 
            // colName
            // 
            this.colName.FieldName = "Caption";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // lbItems
            // 
            this.lbItems.Location = new System.Drawing.Point(3, 3);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(56, 13);
            this.lbItems.TabIndex = 13;
            this.lbItems.Text = "Команды";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.AutoSize = true;
            this.btnRemove.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.ImageOptions.Image")));
            this.btnRemove.Location = new System.Drawing.Point(49, 345);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(22, 22);
            this.btnRemove.TabIndex = 16;
            this.btnRemove.ToolTip = "Удалить";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveDown.AutoSize = true;
            this.btnMoveDown.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.ImageOptions.Image")));
            this.btnMoveDown.Location = new System.Drawing.Point(109, 345);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(22, 22);
            this.btnMoveDown.TabIndex = 18;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveUp.AutoSize = true;
            this.btnMoveUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.ImageOptions.Image")));
            this.btnMoveUp.Location = new System.Drawing.Point(79, 345);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(22, 22);
            this.btnMoveUp.TabIndex = 17;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.AutoSize = true;
            this.btnAdd.DropDownControl = this.barManagerItems;
            this.btnAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.ImageOptions.Image")));
            this.btnAdd.Location = new System.Drawing.Point(3, 345);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(37, 22);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.ToolTip = "Добавить...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // barManagerMenu
            // 
            this.barManagerMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.itGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.itUngroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.itCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.itRemove, true)});
            this.barManagerMenu.Manager = this.barManager;
            this.barManagerMenu.Name = "barManagerMenu";
            // 
            // CommandsSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.barManager_Dock_Left);
            this.Controls.Add(this.barManager_Dock_Right);
            this.Controls.Add(this.barManager_Dock_Bottom);
            this.Controls.Add(this.barManager_Dock_Top);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CommandsSettingsForm";
            this.Size = new System.Drawing.Size(508, 370);
            this.Text = "CommandsSettingsForm";
            this.SetControlSettings += CommandsSettingsForm_SetControlSettings;
            this.GetControlSettings += CommandsSettingsForm_GetControlSettings;
            ((System.ComponentModel.ISupportInitialize)(this.barManagerItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
