using ModuleControl = GarraTix.ModuleControl;
using GarraTix.UI;
using RennoNo.UI.Controls;
using System;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        private void BuildControls()
        {
            // The container owns the image collections, both popup menus and the bar manager
            // created with it below. They are disposed together with this control, so none of them
            // needs separate disposal.
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerForm));
            breadCrumbEdit = new DevExpress.XtraEditors.BreadCrumbEdit();
            gridImages = new DevExpress.Utils.ImageCollection(components);
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            menuButton = new DevExpress.XtraEditors.DropDownButton();
            menuPopup = new DevExpress.XtraBars.PopupMenu(components);
            serversSubItem = new DevExpress.XtraBars.BarSubItem();
            enableServersSubItem = new DevExpress.XtraBars.BarSubItem();
            allAccessItem = new DevExpress.XtraBars.BarButtonItem();
            authenticatedBarItem = new DevExpress.XtraBars.BarButtonItem();
            disableServersSubItem = new DevExpress.XtraBars.BarSubItem();
            allAccessMenuItem = new DevExpress.XtraBars.BarButtonItem();
            unauthenticatedBarItem = new DevExpress.XtraBars.BarButtonItem();
            usersSubItem = new DevExpress.XtraBars.BarSubItem();
            enableUsersSubItem = new DevExpress.XtraBars.BarSubItem();
            allAccessBarItem = new DevExpress.XtraBars.BarButtonItem();
            authenticatedItem = new DevExpress.XtraBars.BarButtonItem();
            disableUsersSubItem = new DevExpress.XtraBars.BarSubItem();
            allAccessToolItem = new DevExpress.XtraBars.BarButtonItem();
            unauthenticatedItem = new DevExpress.XtraBars.BarButtonItem();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            addServerItem = new RennoNo.Controls.CustomBarButtonItem();
            addUserItem = new RennoNo.Controls.CustomBarButtonItem();
            downloadItem = new RennoNo.Controls.CustomBarButtonItem();
            editItem = new RennoNo.Controls.CustomBarButtonItem();
            renameItem = new RennoNo.Controls.CustomBarButtonItem();
            importItem = new RennoNo.Controls.CustomBarButtonItem();
            activateItem = new RennoNo.Controls.CustomBarCheckItem();
            copyItem = new RennoNo.Controls.CustomBarButtonItem();
            removeItem = new RennoNo.Controls.CustomBarButtonItem();
            removeButton = new DevExpress.XtraEditors.SimpleButton();
            applyButton = new DevExpress.XtraEditors.SimpleButton();
            loadingProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            styleLookUp = new DevExpress.XtraEditors.LookUpEdit();
            backButton = new DevExpress.XtraEditors.SimpleButton();
            buttonImages = new DevExpress.Utils.SvgImageCollection(components);
            refreshButton = new DevExpress.XtraEditors.SimpleButton();
            forwardButton = new DevExpress.XtraEditors.SimpleButton();
            upButton = new DevExpress.XtraEditors.SimpleButton();
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new CustomGridView();
            SizeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ExcludedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            SecondarySizeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            DetailsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            TypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            dateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            StatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            statusComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            DateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            explorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            unboundDataColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            mediumImages = new DevExpress.Utils.ImageCollection(components);
            smallImages = new DevExpress.Utils.ImageCollection(components);
            layoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            gridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            backLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            forwardLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            upLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            breadCrumbLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            refreshLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            styleLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            progressLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            applyLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            removeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            buttonsSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            separatorSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            menuButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            largeImages = new DevExpress.Utils.ImageCollection(components);
            ContextMenu = new DevExpress.XtraBars.PopupMenu(components);
            SvgImages = new DevExpress.Utils.SvgImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)breadCrumbEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            // This is paired with layoutControl.ResumeLayout(false) after the EndInit calls, so
            // the layout items are not arranged while their controls and sizes are still half set.
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)menuPopup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)loadingProgressBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleLookUp.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditor.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)explorerView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mediumImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)smallImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)backLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)forwardLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)upLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)breadCrumbLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)refreshLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)applyLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)removeLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonsSpaceItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorSpaceItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)menuButtonLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)largeImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContextMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SvgImages).BeginInit();
            // Layout of the whole control stays suspended until ResumeLayout(false) and
            // PerformLayout at the end. The many size and location changes in between then cause a
            // single layout pass instead of one per property.
            SuspendLayout();
            // 
            // breadCrumbEdit
            // 
            breadCrumbEdit.Location = new System.Drawing.Point(78, 0);
            breadCrumbEdit.Name = ResourceStrings.GetString(54119);
            // Breadcrumb node images come from gridImages, starting at index 0 for the root.
            breadCrumbEdit.Properties.ImageIndex = 0;
            breadCrumbEdit.Properties.Images = gridImages;
            // PathChanged drives navigation from the breadcrumb. PropertiesChanged reapplies its
            // mode whenever its settings change.
            breadCrumbEdit.Properties.PathChanged += OnPathChanged;
            breadCrumbEdit.Properties.PropertiesChanged += ApplyBreadCrumbMode;
            breadCrumbEdit.Size = new System.Drawing.Size(298, 20);
            breadCrumbEdit.StyleController = layoutControl;
            breadCrumbEdit.TabIndex = 5;
            breadCrumbEdit.DrawItem += DrawBreadCrumbImage;
            // 
            // gridImages
            // 
            gridImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.GetString(54091));
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(menuButton);
            layoutControl.Controls.Add(removeButton);
            layoutControl.Controls.Add(applyButton);
            layoutControl.Controls.Add(loadingProgressBar);
            layoutControl.Controls.Add(styleLookUp);
            layoutControl.Controls.Add(backButton);
            layoutControl.Controls.Add(refreshButton);
            layoutControl.Controls.Add(forwardButton);
            layoutControl.Controls.Add(breadCrumbEdit);
            layoutControl.Controls.Add(upButton);
            layoutControl.Controls.Add(gridControl);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = ResourceStrings.GetString(54525);
            // This only positions the customisation form at design time. Run-time customisation is
            // off through AllowCustomization.
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Nullable<System.Drawing.Rectangle>(new System.Drawing.Rectangle(828, 220, 803, 600));
            layoutControl.Root = layoutGroup;
            layoutControl.Size = new System.Drawing.Size(508, 281);
            layoutControl.TabIndex = 11;
            layoutControl.Text = ResourceStrings.GetString(54071);
            // 
            // menuButton
            // 
            menuButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            // Clicking menuButton opens menuPopup, and with the arrow hidden the whole button acts
            // as the drop-down trigger. Its items come from barManager through the MenuManager set
            // below.
            menuButton.DropDownControl = menuPopup;
            menuButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString(54470));
            menuButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            menuButton.Location = new System.Drawing.Point(388, 253);
            menuButton.MenuManager = barManager;
            menuButton.Name = ResourceStrings.GetString(54451);
            menuButton.Size = new System.Drawing.Size(118, 22);
            menuButton.StyleController = layoutControl;
            menuButton.TabIndex = 11;
            menuButton.Text = ResourceStrings.GetString(54427);
            // 
            // menuPopup
            // 
            menuPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(serversSubItem, true), new DevExpress.XtraBars.LinkPersistInfo(usersSubItem) });
            menuPopup.Manager = barManager;
            menuPopup.Name = ResourceStrings.GetString(54418);
            // 
            // serversSubItem
            // 
            serversSubItem.Caption = ResourceStrings.GetString(55143);
            // Bar item Pelrimex must be unique within barManager. The ones used here are 4 to 9, 14 to
            // 19 and 21 to 31, so reusing any of them would clash.
            serversSubItem.Id = 25;
            serversSubItem.ImageOptions.ImageIndex = 0;
            // Each sub-menu holds exactly two links, an "all" action and a filtered action, for
            // servers and users alike. The enable/disable handler pairs below rely on that split.
            serversSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(enableServersSubItem), new DevExpress.XtraBars.LinkPersistInfo(disableServersSubItem) });
            serversSubItem.Name = ResourceStrings.GetString(54000);
            // 
            // enableServersSubItem
            // 
            enableServersSubItem.Caption = ResourceStrings.GetString(53964);
            enableServersSubItem.Id = 27;
            enableServersSubItem.ImageOptions.ImageIndex = 1;
            enableServersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(allAccessItem), new DevExpress.XtraBars.LinkPersistInfo(authenticatedBarItem) });
            enableServersSubItem.Name = ResourceStrings.GetString(53974);
            // 
            // allAccessItem
            // 
            allAccessItem.Id = 16;
            allAccessItem.ImageOptions.ImageIndex = 1;
            allAccessItem.Name = ResourceStrings.GetString(53922);
            allAccessItem.ItemClick += OnEnableAllServersClick;
            // 
            // authenticatedBarItem
            // 
            authenticatedBarItem.Id = 23;
            authenticatedBarItem.ImageOptions.ImageIndex = 1;
            authenticatedBarItem.Name = ResourceStrings.GetString(53919);
            authenticatedBarItem.ItemClick += OnEnableFilteredServersClick;
            // 
            // disableServersSubItem
            // 
            disableServersSubItem.Caption = ResourceStrings.GetString(54594);
            disableServersSubItem.Id = 28;
            disableServersSubItem.ImageOptions.ImageIndex = 2;
            disableServersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(allAccessMenuItem), new DevExpress.XtraBars.LinkPersistInfo(unauthenticatedBarItem) });
            disableServersSubItem.Name = ResourceStrings.GetString(54571);
            // 
            // allAccessMenuItem
            // 
            allAccessMenuItem.Id = 18;
            allAccessMenuItem.ImageOptions.ImageIndex = 2;
            allAccessMenuItem.Name = ResourceStrings.GetString(54567);
            allAccessMenuItem.ItemClick += OnDisableAllServersClick;
            // 
            // unauthenticatedBarItem
            // 
            unauthenticatedBarItem.Id = 24;
            unauthenticatedBarItem.ImageOptions.ImageIndex = 2;
            unauthenticatedBarItem.Name = ResourceStrings.GetString(54547);
            unauthenticatedBarItem.ItemClick += OnDisableFilteredServersClick;
            // 
            // usersSubItem
            // 
            usersSubItem.Caption = ResourceStrings.GetString(54747);
            usersSubItem.Id = 26;
            usersSubItem.ImageOptions.ImageIndex = 3;
            usersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(enableUsersSubItem), new DevExpress.XtraBars.LinkPersistInfo(disableUsersSubItem) });
            usersSubItem.Name = ResourceStrings.GetString(54749);
            // 
            // enableUsersSubItem
            // 
            enableUsersSubItem.Caption = ResourceStrings.GetString(53964);
            enableUsersSubItem.Id = 29;
            enableUsersSubItem.ImageOptions.ImageIndex = 4;
            enableUsersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(allAccessBarItem), new DevExpress.XtraBars.LinkPersistInfo(authenticatedItem) });
            enableUsersSubItem.Name = ResourceStrings.GetString(54497);
            // 
            // allAccessBarItem
            // 
            allAccessBarItem.Id = 17;
            allAccessBarItem.ImageOptions.ImageIndex = 4;
            allAccessBarItem.Name = ResourceStrings.GetString(54282);
            allAccessBarItem.ItemClick += OnEnableAllUsersClick;
            // 
            // authenticatedItem
            // 
            authenticatedItem.Id = 22;
            authenticatedItem.ImageOptions.ImageIndex = 4;
            authenticatedItem.Name = ResourceStrings.GetString(54341);
            authenticatedItem.ItemClick += OnEnableFilteredUsersClick;
            // 
            // disableUsersSubItem
            // 
            disableUsersSubItem.Caption = ResourceStrings.GetString(54594);
            disableUsersSubItem.Id = 30;
            disableUsersSubItem.ImageOptions.ImageIndex = 5;
            disableUsersSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(allAccessToolItem), new DevExpress.XtraBars.LinkPersistInfo(unauthenticatedItem) });
            disableUsersSubItem.Name = ResourceStrings.GetString(54697);
            // 
            // allAccessToolItem
            // 
            allAccessToolItem.Id = 19;
            allAccessToolItem.ImageOptions.ImageIndex = 5;
            allAccessToolItem.Name = ResourceStrings.GetString(54383);
            allAccessToolItem.ItemClick += OnDisableAllUsersClick;
            // 
            // unauthenticatedItem
            // 
            unauthenticatedItem.Id = 21;
            unauthenticatedItem.ImageOptions.ImageIndex = 5;
            unauthenticatedItem.Name = ResourceStrings.GetString(54693);
            unauthenticatedItem.ItemClick += OnDisableFilteredUsersClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            // Binding the manager to this control lets it create its dock controls and handle item
            // shortcuts while this control is active.
            barManager.Form = this;
            // ImageIndex values on bar items point into imageCollection through this assignment.
            // The server items use 0 to 2 and the user items use 3 to 5, so reordering the
            // collection changes their icons.
            barManager.Images = imageCollection;
            // A bar item appears in a popup menu only if it is registered here with the manager.
            // Every item linked from menuPopup or ContextMenu must stay in this list.
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { addServerItem, addUserItem, downloadItem, editItem, renameItem, importItem, activateItem, copyItem, allAccessItem, allAccessBarItem, allAccessMenuItem, allAccessToolItem, unauthenticatedItem, authenticatedItem, authenticatedBarItem, unauthenticatedBarItem, serversSubItem, usersSubItem, enableServersSubItem, disableServersSubItem, enableUsersSubItem, disableUsersSubItem, removeItem });
            // MaxItemId must stay above every Id handed out to a bar item. The highest Id used
            // here is 31 (removeItem), so 32 is the next free one. A new item should take 32 and
            // raise this value to 33.
            barManager.MaxItemId = 32;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 281);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 281);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(508, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 281);
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.GetString(53882));
            // 
            // addServerItem
            // 
            addServerItem.Caption = ResourceStrings.GetString(53842);
            addServerItem.Id = 4;
            addServerItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            addServerItem.Name = ResourceStrings.GetString(53792);
            addServerItem.ItemClick += AddServerClick;
            // 
            // addUserItem
            // 
            addUserItem.Caption = ResourceStrings.GetString(53768);
            addUserItem.Id = 5;
            addUserItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            addUserItem.Name = ResourceStrings.GetString(53784);
            addUserItem.ItemClick += AddUserClick;
            // 
            // downloadItem
            // 
            downloadItem.Caption = ResourceStrings.GetString(53986);
            downloadItem.Id = 6;
            downloadItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
            downloadItem.Name = ResourceStrings.GetString(57297);
            downloadItem.ItemClick += DownloadClick;
            // 
            // editItem
            // 
            editItem.Caption = ResourceStrings.GetString(57277);
            editItem.Id = 7;
            editItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            editItem.Name = ResourceStrings.GetString(57270);
            editItem.ItemClick += RemoveItemsClick;
            // 
            // renameItem
            // 
            renameItem.Caption = ResourceStrings.GetString(57241);
            renameItem.Id = 8;
            renameItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            renameItem.Name = ResourceStrings.GetString(57233);
            renameItem.ItemClick += EditItemClick;
            // 
            // importItem
            // 
            importItem.Caption = ResourceStrings.GetString(56934);
            importItem.Id = 9;
            importItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
            importItem.Name = ResourceStrings.GetString(56910);
            importItem.ItemClick += OnLoadFilesItemClick;
            // 
            // activateItem
            // 
            activateItem.Caption = ResourceStrings.GetString(56866);
            activateItem.Id = 14;
            activateItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q);
            activateItem.Name = ResourceStrings.GetString(56893);
            activateItem.ItemClick += ViewOptionClick;
            // 
            // copyItem
            // 
            copyItem.Caption = ResourceStrings.GetString(56839);
            copyItem.Id = 15;
            copyItem.Name = ResourceStrings.GetString(57069);
            copyItem.ItemClick += ExportFileNamesClick;
            // 
            // removeItem
            // 
            removeItem.Caption = ResourceStrings.GetString(57026);
            removeItem.Id = 31;
            removeItem.Name = ResourceStrings.GetString(57055);
            // This string is only displayed next to the caption. It binds no key, unlike
            // ItemShortcut on the other items.
            removeItem.ShortcutKeyDisplayString = ResourceStrings.GetString(56999);
            removeItem.ItemClick += OnSelectAllItemClick;
            // 
            // removeButton
            // 
            removeButton.AutoWidthInLayoutControl = true;
            removeButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString(53556));
            removeButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            removeButton.Location = new System.Drawing.Point(91, 253);
            removeButton.Name = ResourceStrings.GetString(53526);
            removeButton.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            removeButton.Size = new System.Drawing.Size(105, 26);
            removeButton.StyleController = layoutControl;
            removeButton.TabIndex = 10;
            removeButton.Text = ResourceStrings.GetString(57277);
            removeButton.Click += OnStopItemClick;
            // 
            // applyButton
            // 
            applyButton.AutoWidthInLayoutControl = true;
            applyButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.GetString(53731));
            applyButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            applyButton.Location = new System.Drawing.Point(2, 253);
            applyButton.Name = ResourceStrings.GetString(53704);
            applyButton.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            applyButton.Size = new System.Drawing.Size(85, 26);
            applyButton.StyleController = layoutControl;
            applyButton.TabIndex = 9;
            applyButton.Text = ResourceStrings.GetString(53696);
            applyButton.Click += OnLoadAllItemsClick;
            // 
            // loadingProgressBar
            // 
            loadingProgressBar.EditValue = 0;
            loadingProgressBar.Location = new System.Drawing.Point(2, 24);
            loadingProgressBar.MenuManager = barManager;
            // A minimum height of 3 keeps the bar from collapsing to zero within its 7-pixel
            // layout row.
            loadingProgressBar.MinimumSize = new System.Drawing.Size(0, 3);
            loadingProgressBar.Name = ResourceStrings.GetString(53700);
            // A 0.01 point font keeps any text of the progress bar effectively invisible, so only
            // the 3-pixel marquee strip shows.
            loadingProgressBar.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString(53666), 0.01F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            loadingProgressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            loadingProgressBar.Properties.EndColor = System.Drawing.Color.Crimson;
            loadingProgressBar.Properties.MarqueeAnimationSpeed = 40;
            // Broken style with equal start and end colours draws a single-colour segmented strip.
            loadingProgressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            loadingProgressBar.Properties.StartColor = System.Drawing.Color.Crimson;
            // The marquee starts stopped. Until code sets Stopped to false, the strip shows
            // nothing moving, meaning no loading is in progress.
            loadingProgressBar.Properties.Stopped = true;
            loadingProgressBar.Size = new System.Drawing.Size(504, 3);
            loadingProgressBar.StyleController = layoutControl;
            loadingProgressBar.TabIndex = 8;
            // 
            // styleLookUp
            // 
            styleLookUp.Location = new System.Drawing.Point(406, 0);
            styleLookUp.Name = ResourceStrings.GetString(55167);
            // The style picker never accepts an empty value, so OnStyleChanged always receives one
            // of the listed styles.
            styleLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            styleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            styleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.GetString(55110), ResourceStrings.GetString(54071)) });
            styleLookUp.Properties.DisplayMember = ResourceStrings.GetString(55110);
            styleLookUp.Properties.ShowFooter = false;
            styleLookUp.Properties.ShowHeader = false;
            styleLookUp.Properties.ShowLines = false;
            styleLookUp.Properties.ValidateOnEnterKey = true;
            // ValueMember and DisplayMember name fields of the data bound to the picker at run
            // time. They must match that data's property names or the list shows blanks.
            styleLookUp.Properties.ValueMember = ResourceStrings.GetString(55134);
            styleLookUp.Size = new System.Drawing.Size(102, 20);
            styleLookUp.StyleController = layoutControl;
            styleLookUp.TabIndex = 7;
            styleLookUp.EditValueChanged += OnStyleChanged;
            // 
            // backButton
            // 
            backButton.AutoWidthInLayoutControl = true;
            // Indexes into buttonImages follow the order of the Add calls below: 0 back, 1
            // forward, 2 up, 3 refresh. Inserting an image earlier in that list shifts every
            // button icon.
            backButton.ImageOptions.ImageIndex = 0;
            backButton.ImageOptions.ImageList = buttonImages;
            backButton.Location = new System.Drawing.Point(0, 0);
            backButton.Name = ResourceStrings.GetString(55120);
            backButton.Size = new System.Drawing.Size(22, 22);
            backButton.StyleController = layoutControl;
            backButton.TabIndex = 2;
            backButton.ToolTip = ResourceStrings.GetString(55087);
            backButton.Click += OnBackClicked;
            // 
            // buttonImages
            // 
            buttonImages.Add(ResourceStrings.GetString(55087), ResourceStrings.GetString(55087), typeof(RennoNo.UI.Properties.Resources));
            buttonImages.Add(ResourceStrings.GetString(53256), ResourceStrings.GetString(53256), typeof(RennoNo.UI.Properties.Resources));
            buttonImages.Add(ResourceStrings.GetString(53273), ResourceStrings.GetString(53273), typeof(RennoNo.UI.Properties.Resources));
            buttonImages.Add(ResourceStrings.GetString(53284), ResourceStrings.GetString(53284), typeof(RennoNo.UI.Properties.Resources));
            buttonImages.Add(ResourceStrings.GetString(55074), ResourceStrings.GetString(55074), typeof(RennoNo.UI.Properties.Resources));
            // 
            // refreshButton
            // 
            refreshButton.AutoWidthInLayoutControl = true;
            refreshButton.ImageOptions.ImageIndex = 3;
            refreshButton.ImageOptions.ImageList = buttonImages;
            refreshButton.Location = new System.Drawing.Point(380, 0);
            refreshButton.Name = ResourceStrings.GetString(53288);
            refreshButton.Size = new System.Drawing.Size(22, 22);
            refreshButton.StyleController = layoutControl;
            refreshButton.TabIndex = 6;
            refreshButton.ToolTip = ResourceStrings.GetString(53284);
            refreshButton.Click += OnReloadClicked;
            // 
            // forwardButton
            // 
            forwardButton.AutoWidthInLayoutControl = true;
            forwardButton.ImageOptions.ImageIndex = 1;
            forwardButton.ImageOptions.ImageList = buttonImages;
            forwardButton.Location = new System.Drawing.Point(26, 0);
            forwardButton.Name = ResourceStrings.GetString(53308);
            forwardButton.Size = new System.Drawing.Size(22, 22);
            forwardButton.StyleController = layoutControl;
            forwardButton.TabIndex = 3;
            forwardButton.ToolTip = ResourceStrings.GetString(53256);
            forwardButton.Click += OnForwardClicked;
            // 
            // upButton
            // 
            upButton.AutoWidthInLayoutControl = true;
            upButton.ImageOptions.ImageIndex = 2;
            upButton.ImageOptions.ImageList = buttonImages;
            upButton.Location = new System.Drawing.Point(52, 0);
            upButton.Name = ResourceStrings.GetString(53248);
            upButton.Size = new System.Drawing.Size(22, 22);
            upButton.StyleController = layoutControl;
            upButton.TabIndex = 4;
            upButton.ToolTip = ResourceStrings.GetString(53273);
            upButton.Click += OnUpClicked;
            // 
            // gridControl
            // 
            gridControl.Location = new System.Drawing.Point(0, 29);
            // gridView is the view shown when the control opens.
            gridControl.MainView = gridView;
            gridControl.Name = ResourceStrings.GetString(53278);
            // Repository items must be registered with the grid before columns can use them as
            // ColumnEdit.
            gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { dateEditor, statusComboBox });
            gridControl.Size = new System.Drawing.Size(508, 217);
            gridControl.TabIndex = 1;
            // Both views are registered, while gridView is the main view at start. Switching
            // between table and tiles is done by changing MainView, and both views share one data
            // source.
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView, explorerView });
            // Keys reach OnKeyUp through ProcessGridKey before the view handles them, and
            // OnKeyDown through KeyDown. The grid's own navigation keys can therefore be
            // intercepted.
            gridControl.ProcessGridKey += OnKeyUp;
            gridControl.KeyDown += OnKeyDown;
            // 
            // gridView
            // 
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { SizeColumn, ExcludedColumn, SecondarySizeColumn, DetailsColumn, TypeColumn, StatusColumn, DateColumn, NameColumn });
            // The whole focused row is outlined rather than one cell, which fits a read-only grid.
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.GridControl = gridControl;
            gridView.Images = gridImages;
            gridView.Name = ResourceStrings.GetString(54223);
            // Adding, deleting and editing rows in place are all off. Changes go only through the
            // menu and button handlers.
            gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            // With UseTabKey off and FocusLeaveOnTab on, Tab moves focus out of the grid instead
            // of between cells.
            gridView.OptionsBehavior.FocusLeaveOnTab = true;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsNavigation.UseTabKey = false;
            // Multi-select is on in both views, so menu actions may receive several rows at once.
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.AllowGlyphSkinning = true;
            gridView.OptionsView.ShowFooter = true;
            gridView.OptionsView.ShowGroupedColumns = true;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // The initial sort is ascending on ExcludedColumn, but its SortMode is Custom, so
            // SortGridColumn decides the real order.
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(ExcludedColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            gridView.CustomDrawCell += DrawImageCell;
            gridView.CustomDrawFooterCell += DrawFooterStatus;
            gridView.RowCellStyle += ApplyCellStyle;
            gridView.RowStyle += OnRowStyle;
            gridView.PopupMenuShowing += OnPopupMenuShowing;
            gridView.SelectionChanged += OnSelectionChanged;
            gridView.CustomDrawEmptyForeground += DrawLoadingMessage;
            gridView.CustomColumnSort += SortGridColumn;
            gridView.CustomColumnDisplayText += FormatSizeDisplayText;
            gridView.MouseWheel += OnGridMouseWheel;
            gridView.DoubleClick += OnGridMouseDown;
            // 
            // SizeColumn
            // 
            SizeColumn.Caption = ResourceStrings.GetString(57130);
            SizeColumn.FieldName = ResourceStrings.GetString(57127);
            SizeColumn.Name = ResourceStrings.GetString(57138);
            // Size columns cannot be edited, focused, moved or hidden, and they are absent from
            // the customisation form, so their layout is fixed in code.
            SizeColumn.OptionsColumn.AllowEdit = false;
            SizeColumn.OptionsColumn.AllowFocus = false;
            SizeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            SizeColumn.OptionsColumn.AllowMove = false;
            SizeColumn.OptionsColumn.AllowShowHide = false;
            SizeColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ExcludedColumn
            // 
            ExcludedColumn.Caption = ResourceStrings.GetString(57105);
            ExcludedColumn.FieldName = ResourceStrings.GetString(57105);
            ExcludedColumn.Name = ResourceStrings.GetString(57108);
            ExcludedColumn.OptionsColumn.AllowEdit = false;
            ExcludedColumn.OptionsColumn.AllowFocus = false;
            ExcludedColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            ExcludedColumn.OptionsColumn.AllowMove = false;
            ExcludedColumn.OptionsColumn.AllowShowHide = false;
            ExcludedColumn.OptionsColumn.ShowInCustomizationForm = false;
            // Custom sort mode hands comparisons to the CustomColumnSort handler; without that
            // handler values compare by their natural order.
            ExcludedColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // The footer shows a row count under this column, formatted with the given format
            // string.
            ExcludedColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.GetString(57105), ResourceStrings.GetString(57331)) });
            // Only columns with Visible set to true appear at start. VisibleIndex gives their
            // order: 0 Excluded, 1 Type, 2 Date, 3 Status, 4 Name.
            ExcludedColumn.Visible = true;
            ExcludedColumn.VisibleIndex = 0;
            ExcludedColumn.Width = 200;
            // 
            // SecondarySizeColumn
            // 
            SecondarySizeColumn.Caption = ResourceStrings.GetString(57335);
            SecondarySizeColumn.FieldName = ResourceStrings.GetString(57307);
            SecondarySizeColumn.Name = ResourceStrings.GetString(53473);
            SecondarySizeColumn.OptionsColumn.AllowEdit = false;
            SecondarySizeColumn.OptionsColumn.AllowFocus = false;
            SecondarySizeColumn.OptionsColumn.AllowMove = false;
            SecondarySizeColumn.OptionsColumn.AllowShowHide = false;
            SecondarySizeColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // DetailsColumn
            // 
            DetailsColumn.Caption = ResourceStrings.GetString(53443);
            DetailsColumn.FieldName = ResourceStrings.GetString(53445);
            DetailsColumn.Name = ResourceStrings.GetString(53459);
            DetailsColumn.OptionsColumn.AllowEdit = false;
            DetailsColumn.OptionsColumn.AllowFocus = false;
            DetailsColumn.OptionsColumn.AllowMove = false;
            DetailsColumn.OptionsColumn.AllowShowHide = false;
            DetailsColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TypeColumn
            // 
            TypeColumn.Caption = ResourceStrings.GetString(53433);
            // TypeColumn displays through the date editor, so its values are shown as dates.
            TypeColumn.ColumnEdit = dateEditor;
            TypeColumn.FieldName = ResourceStrings.GetString(53433);
            TypeColumn.Name = ResourceStrings.GetString(53436);
            TypeColumn.OptionsColumn.AllowEdit = false;
            TypeColumn.OptionsColumn.AllowFocus = false;
            TypeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            TypeColumn.OptionsColumn.AllowMove = false;
            TypeColumn.OptionsColumn.AllowShowHide = false;
            TypeColumn.OptionsColumn.ShowInCustomizationForm = false;
            TypeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            TypeColumn.Visible = true;
            TypeColumn.VisibleIndex = 1;
            TypeColumn.Width = 98;
            // 
            // dateEditor
            // 
            dateEditor.AutoHeight = false;
            dateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditor.Name = ResourceStrings.GetString(53403);
            // DateTime(0L) is zero ticks, the minimum DateTime. A value equal to NullDate is shown
            // as empty, so a zero date appears blank rather than as year one.
            dateEditor.NullDate = new System.DateTime(0L);
            // 
            // StatusColumn
            // 
            StatusColumn.Caption = ResourceStrings.GetString(57016);
            StatusColumn.ColumnEdit = statusComboBox;
            StatusColumn.FieldName = ResourceStrings.GetString(57016);
            StatusColumn.Name = ResourceStrings.GetString(57009);
            StatusColumn.OptionsColumn.AllowEdit = false;
            StatusColumn.OptionsColumn.AllowFocus = false;
            StatusColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            StatusColumn.OptionsColumn.AllowMove = false;
            StatusColumn.OptionsColumn.AllowShowHide = false;
            StatusColumn.OptionsColumn.ShowInCustomizationForm = false;
            StatusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // A Min summary puts the lowest status value in the footer. DrawFooterStatus then
            // draws that value itself instead of the plain text.
            StatusColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Min, ResourceStrings.GetString(57016), ResourceStrings.GetString(57331)) });
            StatusColumn.Visible = true;
            StatusColumn.VisibleIndex = 3;
            StatusColumn.Width = 58;
            // 
            // statusComboBox
            // 
            statusComboBox.AutoHeight = false;
            statusComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            // Status glyphs are centred, and both image sizes come from gridImages, the same list
            // the breadcrumb and the tile view use.
            statusComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            statusComboBox.LargeImages = gridImages;
            statusComboBox.Name = ResourceStrings.GetString(56990);
            statusComboBox.SmallImages = gridImages;
            // 
            // DateColumn
            // 
            DateColumn.Caption = ResourceStrings.GetString(53619);
            DateColumn.DisplayFormat.FormatString = ResourceStrings.GetString(53582);
            // The Numeric format type makes the format string apply to numbers, so the bound field
            // must hold a numeric value.
            DateColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            DateColumn.FieldName = ResourceStrings.GetString(53594);
            DateColumn.Name = ResourceStrings.GetString(53589);
            DateColumn.OptionsColumn.AllowEdit = false;
            DateColumn.OptionsColumn.AllowFocus = false;
            DateColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            DateColumn.OptionsColumn.AllowMove = false;
            DateColumn.OptionsColumn.AllowShowHide = false;
            DateColumn.OptionsColumn.ShowInCustomizationForm = false;
            DateColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // The footer sums this column. Its display text goes through the numeric format also
            // used for the cells.
            DateColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.GetString(53594), ResourceStrings.GetString(53645)) });
            DateColumn.Visible = true;
            DateColumn.VisibleIndex = 2;
            DateColumn.Width = 90;
            // 
            // NameColumn
            // 
            NameColumn.Caption = ResourceStrings.GetString(53660);
            NameColumn.DisplayFormat.FormatString = ResourceStrings.GetString(53582);
            NameColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            NameColumn.FieldName = ResourceStrings.GetString(53358);
            NameColumn.Name = ResourceStrings.GetString(53369);
            NameColumn.OptionsColumn.AllowEdit = false;
            NameColumn.OptionsColumn.AllowFocus = false;
            NameColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            NameColumn.OptionsColumn.AllowMove = false;
            NameColumn.OptionsColumn.AllowShowHide = false;
            NameColumn.OptionsColumn.ShowInCustomizationForm = false;
            NameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            NameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.GetString(53358), ResourceStrings.GetString(53645)) });
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 4;
            NameColumn.Width = 90;
            // 
            // explorerView
            // 
            explorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { nameColumn, descriptionColumn, unboundDataColumn });
            // All four image index slots point to the one unbound column. GetUnboundColumnData
            // supplies the index for each item, and the same number is used at every tile size.
            explorerView.ColumnSet.DescriptionColumn = descriptionColumn;
            explorerView.ColumnSet.ExtraLargeImageIndexColumn = unboundDataColumn;
            explorerView.ColumnSet.LargeImageIndexColumn = unboundDataColumn;
            explorerView.ColumnSet.MediumImageIndexColumn = unboundDataColumn;
            explorerView.ColumnSet.SmallImageIndexColumn = unboundDataColumn;
            explorerView.ColumnSet.TextColumn = nameColumn;
            explorerView.GridControl = gridControl;
            // The naming is shifted: LargeImages takes the 48-pixel collection and MediumImages
            // the 32-pixel one, which match the Large view size of 48 and the Medium size of 32
            // set below.
            explorerView.LargeImages = mediumImages;
            explorerView.MediumImages = smallImages;
            explorerView.Name = ResourceStrings.GetString(53336);
            explorerView.OptionsBehavior.EnableSmoothScrolling = false;
            explorerView.OptionsNavigation.UseTabKey = false;
            // Marquee selection with click selection lets the user drag a rectangle to select
            // several tiles.
            explorerView.OptionsSelection.AllowMarqueeSelection = true;
            explorerView.OptionsSelection.ItemSelectionMode = DevExpress.XtraGrid.Views.WinExplorer.IconItemSelectionMode.Click;
            explorerView.OptionsSelection.MultiSelect = true;
            explorerView.OptionsView.ItemHoverBordersShowMode = DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode.Always;
            explorerView.OptionsView.ShowViewCaption = true;
            // The tile view starts in List style. Other styles use the image sizes configured
            // below.
            explorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.List;
            explorerView.OptionsViewStyles.Content.ImageSize = new System.Drawing.Size(48, 48);
            explorerView.OptionsViewStyles.Content.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(128, 128);
            explorerView.OptionsViewStyles.ExtraLarge.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(48, 48);
            explorerView.OptionsViewStyles.Large.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.List.ImageSize = new System.Drawing.Size(16, 16);
            explorerView.OptionsViewStyles.List.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(32, 32);
            explorerView.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.Small.ImageSize = new System.Drawing.Size(16, 16);
            // An item width of 100 applies only to the Small style.
            explorerView.OptionsViewStyles.Small.ItemWidth = 100;
            explorerView.OptionsViewStyles.Small.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            explorerView.OptionsViewStyles.Tiles.ImageSize = new System.Drawing.Size(16, 16);
            explorerView.OptionsViewStyles.Tiles.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Item;
            // Small and list styles use gridImages at 16 by 16, as set for List, Small and Tiles
            // below.
            explorerView.SmallImages = gridImages;
            // The tile view sorts by name ascending, again through a custom handler,
            // SortCustomColumn.
            explorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(nameColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            explorerView.CustomDrawItem += DrawItemThumbnail;
            // Both views share OnSelectionChanged, so selection-dependent state updates the same
            // way whichever view is shown.
            explorerView.SelectionChanged += OnSelectionChanged;
            // Both views share DrawLoadingMessage for their empty state, so the message looks the
            // same in table and tile mode.
            explorerView.CustomDrawEmptyForeground += DrawLoadingMessage;
            explorerView.CustomColumnSort += SortCustomColumn;
            explorerView.CustomUnboundColumnData += GetUnboundColumnData;
            // The tile view opens its menu on MouseUp, while the table view uses PopupMenuShowing.
            explorerView.MouseUp += OnMouseDownShowMenu;
            explorerView.MouseWheel += OnExplorerMouseWheel;
            explorerView.DoubleClick += OnExplorerMouseDown;
            // 
            // nameColumn
            // 
            nameColumn.Caption = ResourceStrings.GetString(57105);
            nameColumn.FieldName = ResourceStrings.GetString(57105);
            nameColumn.Name = ResourceStrings.GetString(55099);
            nameColumn.OptionsColumn.AllowEdit = false;
            nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 0;
            // 
            // descriptionColumn
            // 
            descriptionColumn.Caption = ResourceStrings.GetString(55051);
            descriptionColumn.DisplayFormat.FormatString = ResourceStrings.GetString(53582);
            descriptionColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            descriptionColumn.FieldName = ResourceStrings.GetString(53594);
            descriptionColumn.Name = ResourceStrings.GetString(55054);
            descriptionColumn.OptionsColumn.AllowEdit = false;
            descriptionColumn.Visible = true;
            descriptionColumn.VisibleIndex = 1;
            // 
            // unboundDataColumn
            // 
            unboundDataColumn.Caption = ResourceStrings.GetString(55070);
            unboundDataColumn.Name = ResourceStrings.GetString(55056);
            // The unbound column has no FieldName. Its value always comes from the
            // CustomUnboundColumnData handler and is typed as Object so it can carry an image
            // index.
            unboundDataColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            unboundDataColumn.Visible = true;
            unboundDataColumn.VisibleIndex = 2;
            // 
            // mediumImages
            // 
            mediumImages.ImageSize = new System.Drawing.Size(48, 48);
            mediumImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.GetString(55271));
            // 
            // smallImages
            // 
            smallImages.ImageSize = new System.Drawing.Size(32, 32);
            smallImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.GetString(55238));
            // 
            // layoutGroup
            // 
            layoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            // The group is only a container. EnableIndentsWithoutBorders keeps item spacing
            // consistent even though no border is drawn.
            layoutGroup.GroupBordersVisible = false;
            layoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { gridLayoutItem, backLayoutItem, forwardLayoutItem, upLayoutItem, breadCrumbLayoutItem, refreshLayoutItem, styleLayoutItem, progressLayoutItem, applyLayoutItem, removeLayoutItem, buttonsSpaceItem, separatorSpaceItem, menuButtonLayoutItem });
            layoutGroup.Name = ResourceStrings.GetString(55204);
            // Zero padding together with hidden borders lets the grid and toolbar touch the edges
            // of the control.
            layoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutGroup.Size = new System.Drawing.Size(508, 281);
            layoutGroup.Text = ResourceStrings.GetString(54071);
            layoutGroup.TextVisible = false;
            // 
            // gridLayoutItem
            // 
            gridLayoutItem.Control = gridControl;
            gridLayoutItem.CustomizationFormText = ResourceStrings.GetString(54058);
            gridLayoutItem.Location = new System.Drawing.Point(0, 29);
            gridLayoutItem.Name = ResourceStrings.GetString(54058);
            // A ColumnSpan of 6 covers the six toolbar cells, column indices 0 to 5, so the grid
            // and the progress bar run under the whole toolbar. Adding a toolbar cell means
            // raising both spans.
            gridLayoutItem.OptionsTableLayoutItem.ColumnSpan = 6;
            // Row indices 0, 1 and 2 place the toolbar, the progress strip and the grid in that
            // order.
            gridLayoutItem.OptionsTableLayoutItem.RowIndex = 2;
            gridLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // The rows stack to the full height of 281: 22 toolbar + 7 progress + 217 grid + 5
            // separator + 30 buttons = 281. Changing one height without another shifts the bottom
            // buttons out of place.
            gridLayoutItem.Size = new System.Drawing.Size(508, 217);
            gridLayoutItem.Text = ResourceStrings.GetString(54071);
            gridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            gridLayoutItem.TextVisible = false;
            // 
            // backLayoutItem
            // 
            backLayoutItem.Control = backButton;
            backLayoutItem.Location = new System.Drawing.Point(0, 0);
            backLayoutItem.Name = ResourceStrings.GetString(54069);
            // Right padding of 2 only, versus 2 on both sides for the next buttons, keeps back
            // flush with the left edge.
            backLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            backLayoutItem.Size = new System.Drawing.Size(24, 22);
            backLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            backLayoutItem.TextVisible = false;
            // 
            // forwardLayoutItem
            // 
            forwardLayoutItem.Control = forwardButton;
            forwardLayoutItem.Location = new System.Drawing.Point(24, 0);
            forwardLayoutItem.Name = ResourceStrings.GetString(54046);
            forwardLayoutItem.OptionsTableLayoutItem.ColumnIndex = 1;
            forwardLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            forwardLayoutItem.Size = new System.Drawing.Size(26, 22);
            forwardLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            forwardLayoutItem.TextVisible = false;
            // 
            // upLayoutItem
            // 
            upLayoutItem.Control = upButton;
            upLayoutItem.Location = new System.Drawing.Point(50, 0);
            upLayoutItem.Name = ResourceStrings.GetString(54244);
            upLayoutItem.OptionsTableLayoutItem.ColumnIndex = 2;
            upLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            upLayoutItem.Size = new System.Drawing.Size(26, 22);
            upLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            upLayoutItem.TextVisible = false;
            // 
            // breadCrumbLayoutItem
            // 
            breadCrumbLayoutItem.Control = breadCrumbEdit;
            breadCrumbLayoutItem.Location = new System.Drawing.Point(76, 0);
            breadCrumbLayoutItem.Name = ResourceStrings.GetString(54214);
            breadCrumbLayoutItem.OptionsTableLayoutItem.ColumnIndex = 3;
            breadCrumbLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            // The top row widths add up to the full 508: 24 back + 26 forward + 26 up + 302
            // breadcrumb + 26 refresh + 104 style = 508. The breadcrumb is the part that absorbs
            // width changes.
            breadCrumbLayoutItem.Size = new System.Drawing.Size(302, 22);
            breadCrumbLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            breadCrumbLayoutItem.TextVisible = false;
            // 
            // refreshLayoutItem
            // 
            refreshLayoutItem.Control = refreshButton;
            refreshLayoutItem.Location = new System.Drawing.Point(378, 0);
            refreshLayoutItem.Name = ResourceStrings.GetString(54191);
            refreshLayoutItem.OptionsTableLayoutItem.ColumnIndex = 4;
            refreshLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            refreshLayoutItem.Size = new System.Drawing.Size(26, 22);
            refreshLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            refreshLayoutItem.TextVisible = false;
            // 
            // styleLayoutItem
            // 
            styleLayoutItem.Control = styleLookUp;
            styleLayoutItem.ImageOptions.Alignment = System.Drawing.ContentAlignment.BottomCenter;
            styleLayoutItem.Location = new System.Drawing.Point(404, 0);
            // Custom constraints fix the style picker to between 100 and 110 pixels wide, so the
            // breadcrumb, not the picker, takes the extra width.
            styleLayoutItem.MaxSize = new System.Drawing.Size(110, 20);
            styleLayoutItem.MinSize = new System.Drawing.Size(100, 20);
            styleLayoutItem.Name = ResourceStrings.GetString(54197);
            styleLayoutItem.OptionsTableLayoutItem.ColumnIndex = 5;
            styleLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            styleLayoutItem.Size = new System.Drawing.Size(104, 22);
            styleLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            styleLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            styleLayoutItem.TextVisible = false;
            // 
            // progressLayoutItem
            // 
            progressLayoutItem.AppearanceItemCaption.Font = new System.Drawing.Font(ResourceStrings.GetString(53666), 0.01F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            progressLayoutItem.AppearanceItemCaption.Options.UseFont = true;
            progressLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            progressLayoutItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            progressLayoutItem.Control = loadingProgressBar;
            progressLayoutItem.CustomizationFormText = ResourceStrings.GetString(54173);
            progressLayoutItem.Location = new System.Drawing.Point(0, 22);
            // A width of 0 in MaxSize leaves the width unlimited while pinning the height to 7.
            // The progress row then stretches with the form but never grows taller.
            progressLayoutItem.MaxSize = new System.Drawing.Size(0, 7);
            progressLayoutItem.MinSize = new System.Drawing.Size(1, 7);
            progressLayoutItem.Name = ResourceStrings.GetString(54173);
            progressLayoutItem.OptionsTableLayoutItem.ColumnSpan = 6;
            progressLayoutItem.OptionsTableLayoutItem.RowIndex = 1;
            progressLayoutItem.Size = new System.Drawing.Size(508, 7);
            progressLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            progressLayoutItem.Text = ResourceStrings.GetString(54071);
            progressLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            progressLayoutItem.TextVisible = false;
            // 
            // applyLayoutItem
            // 
            applyLayoutItem.Control = applyButton;
            applyLayoutItem.CustomizationFormText = ResourceStrings.GetString(54822);
            applyLayoutItem.Location = new System.Drawing.Point(0, 251);
            applyLayoutItem.Name = ResourceStrings.GetString(54822);
            applyLayoutItem.Size = new System.Drawing.Size(89, 30);
            applyLayoutItem.Text = ResourceStrings.GetString(54071);
            applyLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            applyLayoutItem.TextVisible = false;
            // 
            // removeLayoutItem
            // 
            removeLayoutItem.Control = removeButton;
            removeLayoutItem.CustomizationFormText = ResourceStrings.GetString(54792);
            removeLayoutItem.Location = new System.Drawing.Point(89, 251);
            removeLayoutItem.Name = ResourceStrings.GetString(54792);
            removeLayoutItem.Size = new System.Drawing.Size(109, 30);
            removeLayoutItem.Text = ResourceStrings.GetString(54071);
            removeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            removeLayoutItem.TextVisible = false;
            // 
            // buttonsSpaceItem
            // 
            buttonsSpaceItem.AllowHotTrack = false;
            buttonsSpaceItem.CustomizationFormText = ResourceStrings.GetString(54807);
            buttonsSpaceItem.Location = new System.Drawing.Point(198, 251);
            buttonsSpaceItem.MinSize = new System.Drawing.Size(1, 1);
            buttonsSpaceItem.Name = ResourceStrings.GetString(54807);
            // The bottom row spans 89 apply + 109 remove + 188 space + 122 menu = 508. This empty
            // item pushes menuButton to the right edge, and its MinSize of 1 lets it shrink almost
            // fully on narrow widths.
            buttonsSpaceItem.Size = new System.Drawing.Size(188, 30);
            buttonsSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            buttonsSpaceItem.Text = ResourceStrings.GetString(54071);
            buttonsSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // separatorSpaceItem
            // 
            separatorSpaceItem.AllowHotTrack = false;
            separatorSpaceItem.CustomizationFormText = ResourceStrings.GetString(55231);
            separatorSpaceItem.Location = new System.Drawing.Point(0, 246);
            // This 5-pixel empty strip separates the grid from the bottom buttons. Width 0 in
            // MaxSize lets it stretch across the form.
            separatorSpaceItem.MaxSize = new System.Drawing.Size(0, 5);
            separatorSpaceItem.MinSize = new System.Drawing.Size(1, 5);
            separatorSpaceItem.Name = ResourceStrings.GetString(55231);
            separatorSpaceItem.Size = new System.Drawing.Size(508, 5);
            separatorSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            separatorSpaceItem.Text = ResourceStrings.GetString(54071);
            separatorSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // menuButtonLayoutItem
            // 
            menuButtonLayoutItem.Control = menuButton;
            menuButtonLayoutItem.Location = new System.Drawing.Point(386, 251);
            // MinSize of 120 keeps the menu button's caption and image visible. A MaxSize width of
            // 0 leaves the width unconstrained.
            menuButtonLayoutItem.MaxSize = new System.Drawing.Size(0, 26);
            menuButtonLayoutItem.MinSize = new System.Drawing.Size(120, 26);
            menuButtonLayoutItem.Name = ResourceStrings.GetString(55190);
            menuButtonLayoutItem.Size = new System.Drawing.Size(122, 30);
            menuButtonLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            menuButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            menuButtonLayoutItem.TextVisible = false;
            // 
            // largeImages
            // 
            largeImages.ImageSize = new System.Drawing.Size(128, 128);
            largeImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.GetString(54899));
            // 
            // ContextMenu
            // 
            ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(addServerItem), new DevExpress.XtraBars.LinkPersistInfo(addUserItem), new DevExpress.XtraBars.LinkPersistInfo(renameItem, true), new DevExpress.XtraBars.LinkPersistInfo(activateItem), new DevExpress.XtraBars.LinkPersistInfo(editItem), new DevExpress.XtraBars.LinkPersistInfo(copyItem, true), new DevExpress.XtraBars.LinkPersistInfo(downloadItem, true), new DevExpress.XtraBars.LinkPersistInfo(importItem), new DevExpress.XtraBars.LinkPersistInfo(removeItem, true) });
            ContextMenu.Manager = barManager;
            ContextMenu.Name = ResourceStrings.GetString(54869);
            // 
            // SvgImages
            // 
            SvgImages.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // ExplorerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            // DPI scaling against a 96 DPI base scales sizes set in pixels here on high-DPI
            // screens.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // layoutControl is added first so the dock controls added after it are laid out first,
            // leaving the fill-docked layout the remaining space.
            Controls.Add(layoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimumSize = new System.Drawing.Size(1, 1);
            Name = ResourceStrings.GetString(53691);
            Size = new System.Drawing.Size(508, 281);
            Text = ResourceStrings.GetString(53686);
            // Settings are written and read through the module's settings events, and deactivating
            // the module triggers OnRefreshClick.
            SetControlSettings += SaveSettings;
            GetControlSettings += LoadSettings;
            OnControlDeactivate += OnRefreshClick;
            Load += OnFormLoad;
            // The grid refreshes every time visibility changes, both when the control is shown and
            // when it is hidden.
            VisibleChanged += RefreshGridView;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)breadCrumbEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            // ResumeLayout(false) only lifts the suspension; the real arrangement happens in the
            // PerformLayout call at the end, once every component has finished EndInit.
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)menuPopup).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)loadingProgressBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleLookUp.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditor.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)explorerView).EndInit();
            ((System.ComponentModel.ISupportInitialize)mediumImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)smallImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)backLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)forwardLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)upLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)breadCrumbLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)refreshLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)applyLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)removeLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonsSpaceItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorSpaceItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)menuButtonLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)largeImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContextMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)SvgImages).EndInit();
            // The outer layout resumes after all EndInit calls, so the first layout pass sees
            // fully initialised grids, editors and layout items. PerformLayout then applies it at
            // once.
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
