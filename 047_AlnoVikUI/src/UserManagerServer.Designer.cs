using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using AlnoVik;
using GarraTix;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Data;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
namespace AlnoVik.UI {
    /// <summary>
    /// User manager control
    /// </summary>
	public partial class UserManagerServer : System.Windows.Forms.UserControl {

        /// <summary>
        /// Designer-generated layout: every control sits inside layoutControl, whose items fix
        /// position and size, so edit placement through the layout items rather than control
        /// Location values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagerServer));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule5 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.importColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rightsCheckRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.userTree = new DevExpress.XtraTreeList.TreeList();
            this.importTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.importFlagColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.countColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.fileSourceLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.addBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.downloadBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.collapseBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBarItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.copyBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.roleLabelTwo = new DevExpress.XtraEditors.LabelControl();
            this.roleLabel = new DevExpress.XtraEditors.LabelControl();
            this.roleCheckOne = new DevExpress.XtraEditors.CheckEdit();
            this.roleCheckTwo = new DevExpress.XtraEditors.CheckEdit();
            this.permissionLabelSix = new DevExpress.XtraEditors.LabelControl();
            this.adminCheck2 = new DevExpress.XtraEditors.CheckEdit();
            this.guestCheck = new DevExpress.XtraEditors.CheckEdit();
            this.permissionLabelOne = new DevExpress.XtraEditors.LabelControl();
            this.permissionLabelTwo = new DevExpress.XtraEditors.LabelControl();
            this.permissionLabelThree = new DevExpress.XtraEditors.LabelControl();
            this.permissionLabelFour = new DevExpress.XtraEditors.LabelControl();
            this.permissionLabelFive = new DevExpress.XtraEditors.LabelControl();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.subHeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.permissionCheckOne = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckTwo = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckThree = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckFour = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckFive = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckSix = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckSeven = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckEight = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckNine = new DevExpress.XtraEditors.CheckEdit();
            this.permissionCheckTen = new DevExpress.XtraEditors.CheckEdit();
            this.closeButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.activeCheck = new DevExpress.XtraEditors.CheckEdit();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.domainEdit = new DevExpress.XtraEditors.TextEdit();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.fileTree = new DevExpress.XtraTreeList.TreeList();
            this.rightsNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rightsValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rightsExtraColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColumnOne = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.actionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.browseEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.infoButton = new DevExpress.XtraEditors.SimpleButton();
            this.assignedDeviceGrid = new DevExpress.XtraGrid.GridControl();
            this.userFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.commonFileColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selectedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selectedCheckRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.importGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.roleGridColumnOne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceGrid = new DevExpress.XtraGrid.GridControl();
            this.commonFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.userFileColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTwo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnThree = new DevExpress.XtraGrid.Columns.GridColumn();
            this.roleGridColumnTwo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.loginEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.passwordEdit = new DevExpress.XtraEditors.TextEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.confirmPasswordEdit = new DevExpress.XtraEditors.TextEdit();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.addAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.weekScheduleButton = new DevExpress.XtraEditors.SimpleButton();
            this.activeToTime = new DevExpress.XtraEditors.TimeEdit();
            this.activeToDate = new DevExpress.XtraEditors.DateEdit();
            this.activeToCheck = new DevExpress.XtraEditors.CheckEdit();
            this.activeFromTime = new DevExpress.XtraEditors.TimeEdit();
            this.activeFromDate = new DevExpress.XtraEditors.DateEdit();
            this.activeFromCheck = new DevExpress.XtraEditors.CheckEdit();
            this.loginEdit = new DevExpress.XtraEditors.TextEdit();
            this.adminCheck = new DevExpress.XtraEditors.CheckEdit();
            this.rightCheckTwo = new DevExpress.XtraEditors.CheckEdit();
            this.rightCheckThree = new DevExpress.XtraEditors.CheckEdit();
            this.rightCheckFour = new DevExpress.XtraEditors.CheckEdit();
            this.noDeleteCheck = new DevExpress.XtraEditors.CheckEdit();
            this.deleteNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.hashEdit = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.detailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.credentialsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.userNameItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.confirmPasswordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.searchGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.searchStatusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchPagerItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.searchResultItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchSortItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchCountItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItemTwo = new DevExpress.XtraLayout.EmptySpaceItem();
            this.generalTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupINFO_CAPTION = new DevExpress.XtraLayout.LayoutControlGroup();
            this.commonFilesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.userFilesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemNine = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemSeventeen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemEighteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesButtonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemFive = new DevExpress.XtraLayout.LayoutControlItem();
            this.activeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.detailsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.permissionItemOne = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemTwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemThree = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemFour = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemFive = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemSix = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemSeven = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemEight = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemNine = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemTen = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemEleven = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemTwelve = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionSpacer = new DevExpress.XtraLayout.EmptySpaceItem();
            this.permissionItemThirteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemFourteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemFifteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemSixteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.permissionItemSeventeen = new DevExpress.XtraLayout.LayoutControlItem();
            this.adminItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.guestItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleItemOne = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleItemTwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleItemThree = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filesItemTen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemEleven = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemTwelve = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemThirteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemFourteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemFifteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemSixteen = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemFour = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleSpacer = new DevExpress.XtraLayout.EmptySpaceItem();
            this.roleSpacerTwo = new DevExpress.XtraLayout.EmptySpaceItem();
            this.filesItemEight = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleItemFour = new DevExpress.XtraLayout.LayoutControlItem();
            this.detailsPage = new DevExpress.XtraLayout.LayoutControlGroup();
            this.rightsTreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.exportItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemSix = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesItemSeven = new DevExpress.XtraLayout.LayoutControlItem();
            this.resetItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItemThree = new DevExpress.XtraLayout.EmptySpaceItem();
            this.closeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.roleLookUpItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.rightsCheckRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSourceLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleCheckOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleCheckTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminCheck2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guestCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckThree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckFour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckFive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckSix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckSeven.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckEight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckNine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckTen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.domainEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedDeviceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedCheckRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckThree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckFour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDeleteCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hashEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchStatusItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPagerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchSortItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchCountItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupINFO_CAPTION)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonFilesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemNine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSeventeen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEighteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesButtonsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSeven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemEight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemNine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemEleven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTwelve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemThirteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFourteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFifteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSixteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSeventeen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guestItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemTen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEleven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemTwelve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemThirteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFourteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFifteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSixteen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleSpacerTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemFour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightsTreeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSeven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleLookUpItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // importColumn
            // 
            this.importColumn.Caption = ResourceStrings.GetString(23896);
            this.importColumn.FieldName = ResourceStrings.GetString(18050);
            this.importColumn.Name = ResourceStrings.GetString(18060);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.nameColumn.Caption = ResourceStrings.GetString(18077);
            this.nameColumn.ColumnEdit = this.rightsCheckRepository;
            this.nameColumn.FieldName = ResourceStrings.GetString(18085);
            this.nameColumn.Name = ResourceStrings.GetString(18091);
            this.nameColumn.OptionsColumn.FixedWidth = true;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 4;
            this.nameColumn.Width = 50;
            // 
            // rightsCheckRepository
            // 
            this.rightsCheckRepository.AutoHeight = false;
            this.rightsCheckRepository.Caption = ResourceStrings.GetString(18107);
            this.rightsCheckRepository.Name = ResourceStrings.GetString(18117);
            // 
            // userTree
            // 
            this.userTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userTree.Appearance.SelectedRow.Font = new System.Drawing.Font(ResourceStrings.GetString(22039), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.userTree.Appearance.SelectedRow.Options.UseFont = true;
            this.userTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.importTreeColumn,
            this.importFlagColumn,
            this.countColumn});
            this.userTree.KeyFieldName = ResourceStrings.GetString(22286);
            this.userTree.Location = new System.Drawing.Point(4, 4);
            this.userTree.Name = ResourceStrings.GetString(18122);
            this.userTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.ParentBranch;
            this.userTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.userTree.OptionsView.ShowAutoFilterRow = true;
            this.userTree.OptionsView.ShowHorzLines = false;
            this.userTree.OptionsView.ShowIndicator = false;
            this.userTree.OptionsView.ShowRoot = false;
            this.userTree.OptionsView.ShowVertLines = false;
            this.userTree.ParentFieldName = ResourceStrings.GetString(18128);
            this.userTree.Size = new System.Drawing.Size(214, 408);
            this.userTree.TabIndex = 0;
            this.userTree.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.OnUserTreeGetNodeDisplayValue);
            this.userTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.OnUserTreeBeforeCollapse);
            this.userTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.OnUserTreeBeforeFocusNode);
            this.userTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnUserTreeFocusedNodeChanged);
            this.userTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnUserTreeCustomDrawNodeCell);
            // 
            // importTreeColumn
            // 
            this.importTreeColumn.Caption = ResourceStrings.GetString(18195);
            this.importTreeColumn.FieldName = ResourceStrings.GetString(18148);
            this.importTreeColumn.Name = ResourceStrings.GetString(18159);
            this.importTreeColumn.OptionsColumn.AllowEdit = false;
            this.importTreeColumn.OptionsColumn.ReadOnly = true;
            this.importTreeColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.importTreeColumn.Visible = true;
            this.importTreeColumn.VisibleIndex = 0;
            // 
            // importFlagColumn
            // 
            this.importFlagColumn.Caption = ResourceStrings.GetString(23896);
            this.importFlagColumn.FieldName = ResourceStrings.GetString(18161);
            this.importFlagColumn.Name = ResourceStrings.GetString(18168);
            // 
            // countColumn
            // 
            this.countColumn.AppearanceCell.Options.UseTextOptions = true;
            this.countColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.countColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.countColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.countColumn.Caption = ResourceStrings.GetString(18239);
            this.countColumn.FieldName = ResourceStrings.GetString(17932);
            this.countColumn.Name = ResourceStrings.GetString(17936);
            this.countColumn.OptionsColumn.AllowEdit = false;
            this.countColumn.OptionsColumn.FixedWidth = true;
            this.countColumn.OptionsFilter.AllowAutoFilter = false;
            this.countColumn.OptionsFilter.AllowFilter = false;
            this.countColumn.Visible = true;
            this.countColumn.VisibleIndex = 1;
            this.countColumn.Width = 45;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.fileSourceLookUp);
            this.layoutControl.Controls.Add(this.roleLabelTwo);
            this.layoutControl.Controls.Add(this.roleLabel);
            this.layoutControl.Controls.Add(this.roleCheckOne);
            this.layoutControl.Controls.Add(this.roleCheckTwo);
            this.layoutControl.Controls.Add(this.permissionLabelSix);
            this.layoutControl.Controls.Add(this.adminCheck2);
            this.layoutControl.Controls.Add(this.guestCheck);
            this.layoutControl.Controls.Add(this.permissionLabelOne);
            this.layoutControl.Controls.Add(this.permissionLabelTwo);
            this.layoutControl.Controls.Add(this.permissionLabelThree);
            this.layoutControl.Controls.Add(this.permissionLabelFour);
            this.layoutControl.Controls.Add(this.permissionLabelFive);
            this.layoutControl.Controls.Add(this.headerLabel);
            this.layoutControl.Controls.Add(this.subHeaderLabel);
            this.layoutControl.Controls.Add(this.permissionCheckOne);
            this.layoutControl.Controls.Add(this.permissionCheckTwo);
            this.layoutControl.Controls.Add(this.permissionCheckThree);
            this.layoutControl.Controls.Add(this.permissionCheckFour);
            this.layoutControl.Controls.Add(this.permissionCheckFive);
            this.layoutControl.Controls.Add(this.permissionCheckSix);
            this.layoutControl.Controls.Add(this.permissionCheckSeven);
            this.layoutControl.Controls.Add(this.permissionCheckEight);
            this.layoutControl.Controls.Add(this.permissionCheckNine);
            this.layoutControl.Controls.Add(this.permissionCheckTen);
            this.layoutControl.Controls.Add(this.closeButton2);
            this.layoutControl.Controls.Add(this.resetButton);
            this.layoutControl.Controls.Add(this.activeCheck);
            this.layoutControl.Controls.Add(this.progressBar);
            this.layoutControl.Controls.Add(this.domainEdit);
            this.layoutControl.Controls.Add(this.exportButton);
            this.layoutControl.Controls.Add(this.fileTree);
            this.layoutControl.Controls.Add(this.infoButton);
            this.layoutControl.Controls.Add(this.assignedDeviceGrid);
            this.layoutControl.Controls.Add(this.deviceGrid);
            this.layoutControl.Controls.Add(this.refreshButton);
            this.layoutControl.Controls.Add(this.loginEdit2);
            this.layoutControl.Controls.Add(this.passwordEdit);
            this.layoutControl.Controls.Add(this.browseButton);
            this.layoutControl.Controls.Add(this.userTree);
            this.layoutControl.Controls.Add(this.confirmPasswordEdit);
            this.layoutControl.Controls.Add(this.addButton);
            this.layoutControl.Controls.Add(this.removeButton);
            this.layoutControl.Controls.Add(this.addAllButton);
            this.layoutControl.Controls.Add(this.clearButton);
            this.layoutControl.Controls.Add(this.weekScheduleButton);
            this.layoutControl.Controls.Add(this.activeToTime);
            this.layoutControl.Controls.Add(this.activeToDate);
            this.layoutControl.Controls.Add(this.activeToCheck);
            this.layoutControl.Controls.Add(this.activeFromTime);
            this.layoutControl.Controls.Add(this.activeFromDate);
            this.layoutControl.Controls.Add(this.activeFromCheck);
            this.layoutControl.Controls.Add(this.loginEdit);
            this.layoutControl.Controls.Add(this.adminCheck);
            this.layoutControl.Controls.Add(this.rightCheckTwo);
            this.layoutControl.Controls.Add(this.rightCheckThree);
            this.layoutControl.Controls.Add(this.rightCheckFour);
            this.layoutControl.Controls.Add(this.noDeleteCheck);
            this.layoutControl.Controls.Add(this.deleteNameEdit);
            this.layoutControl.Controls.Add(this.hashEdit);
            this.layoutControl.Controls.Add(this.cancelButton);
            this.layoutControl.Controls.Add(this.closeButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = ResourceStrings.GetString(17055);
            this.layoutControl.Root = this.detailsGroup;
            this.layoutControl.Size = new System.Drawing.Size(802, 547);
            this.layoutControl.TabIndex = 2;
            // 
            // fileSourceLookUp
            // 
            this.fileSourceLookUp.Location = new System.Drawing.Point(417, 521);
            this.fileSourceLookUp.MenuManager = this.barManager;
            this.fileSourceLookUp.Name = ResourceStrings.GetString(17056);
            this.fileSourceLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fileSourceLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.GetString(17078), ResourceStrings.GetString(17086))});
            this.fileSourceLookUp.Properties.DisplayMember = ResourceStrings.GetString(17078);
            this.fileSourceLookUp.Properties.ShowFooter = false;
            this.fileSourceLookUp.Properties.ShowHeader = false;
            this.fileSourceLookUp.Properties.ShowLines = false;
            this.fileSourceLookUp.Properties.ValueMember = ResourceStrings.GetString(17080);
            this.fileSourceLookUp.Size = new System.Drawing.Size(101, 20);
            this.fileSourceLookUp.StyleController = this.layoutControl;
            this.fileSourceLookUp.TabIndex = 52;
            this.fileSourceLookUp.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnFileSourceChanging);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addBarItem,
            this.deleteBarItem,
            this.downloadBarItem,
            this.collapseBarItem,
            this.renameBarItem,
            this.deleteBarItem2,
            this.copyBarItem,
            this.pasteBarItem});
            this.barManager.MaxItemId = 8;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(802, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 547);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(802, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 547);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(802, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 547);
            // 
            // addBarItem
            // 
            this.addBarItem.Caption = ResourceStrings.GetString(22125);
            this.addBarItem.Id = 0;
            this.addBarItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(22129))));
            this.addBarItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21919))));
            this.addBarItem.Name = ResourceStrings.GetString(21944);
            this.addBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddBarItemClick);
            // 
            // deleteBarItem
            // 
            this.deleteBarItem.Caption = ResourceStrings.GetString(21961);
            this.deleteBarItem.Id = 1;
            this.deleteBarItem.Name = ResourceStrings.GetString(21976);
            this.deleteBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferBarItemClick);
            // 
            // downloadBarItem
            // 
            this.downloadBarItem.Caption = ResourceStrings.GetString(22004);
            this.downloadBarItem.Id = 2;
            this.downloadBarItem.Name = ResourceStrings.GetString(21771);
            this.downloadBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferBarItemClick);
            // 
            // collapseBarItem
            // 
            this.collapseBarItem.Caption = ResourceStrings.GetString(21786);
            this.collapseBarItem.Id = 3;
            this.collapseBarItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21795))));
            this.collapseBarItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21837))));
            this.collapseBarItem.Name = ResourceStrings.GetString(21874);
            this.collapseBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFileBarItemClick);
            // 
            // renameBarItem
            // 
            this.renameBarItem.Caption = ResourceStrings.GetString(21647);
            this.renameBarItem.Id = 4;
            this.renameBarItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21655))));
            this.renameBarItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21680))));
            this.renameBarItem.Name = ResourceStrings.GetString(21732);
            this.renameBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFileBarItemClick);
            // 
            // deleteBarItem2
            // 
            this.deleteBarItem2.Caption = ResourceStrings.GetString(21744);
            this.deleteBarItem2.Id = 5;
            this.deleteBarItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21519))));
            this.deleteBarItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(21545))));
            this.deleteBarItem2.Name = ResourceStrings.GetString(21598);
            this.deleteBarItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteFileBarItemClick);
            // 
            // copyBarItem
            // 
            this.copyBarItem.Caption = ResourceStrings.GetString(21961);
            this.copyBarItem.Id = 6;
            this.copyBarItem.Name = ResourceStrings.GetString(21611);
            this.copyBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferBarItemClick);
            // 
            // pasteBarItem
            // 
            this.pasteBarItem.Caption = ResourceStrings.GetString(22004);
            this.pasteBarItem.Id = 7;
            this.pasteBarItem.Name = ResourceStrings.GetString(23426);
            this.pasteBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTransferBarItemClick);
            // 
            // roleLabelTwo
            // 
            this.roleLabelTwo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.roleLabelTwo.Location = new System.Drawing.Point(493, 400);
            this.roleLabelTwo.Name = ResourceStrings.GetString(23452);
            this.roleLabelTwo.Size = new System.Drawing.Size(295, 13);
            this.roleLabelTwo.StyleController = this.layoutControl;
            this.roleLabelTwo.TabIndex = 51;
            // 
            // roleLabel
            // 
            this.roleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.roleLabel.Location = new System.Drawing.Point(500, 369);
            this.roleLabel.Name = ResourceStrings.GetString(23471);
            this.roleLabel.Size = new System.Drawing.Size(146, 13);
            this.roleLabel.StyleController = this.layoutControl;
            this.roleLabel.TabIndex = 50;
            this.roleLabel.Text = ResourceStrings.GetString(22728);
            // 
            // roleCheckOne
            // 
            this.roleCheckOne.Location = new System.Drawing.Point(720, 369);
            this.roleCheckOne.MenuManager = this.barManager;
            this.roleCheckOne.Name = ResourceStrings.GetString(22753);
            this.roleCheckOne.Properties.Caption = "";
            this.roleCheckOne.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.roleCheckOne.Size = new System.Drawing.Size(61, 20);
            this.roleCheckOne.StyleController = this.layoutControl;
            this.roleCheckOne.TabIndex = 49;
            this.roleCheckOne.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // roleCheckTwo
            // 
            this.roleCheckTwo.Location = new System.Drawing.Point(650, 369);
            this.roleCheckTwo.MenuManager = this.barManager;
            this.roleCheckTwo.Name = ResourceStrings.GetString(22770);
            this.roleCheckTwo.Properties.Caption = "";
            this.roleCheckTwo.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.roleCheckTwo.Size = new System.Drawing.Size(66, 20);
            this.roleCheckTwo.StyleController = this.layoutControl;
            this.roleCheckTwo.TabIndex = 48;
            this.roleCheckTwo.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionLabelSix
            // 
            this.permissionLabelSix.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelSix.Location = new System.Drawing.Point(500, 345);
            this.permissionLabelSix.Name = ResourceStrings.GetString(22531);
            this.permissionLabelSix.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelSix.StyleController = this.layoutControl;
            this.permissionLabelSix.TabIndex = 47;
            this.permissionLabelSix.Text = ResourceStrings.GetString(22536);
            this.permissionLabelSix.ToolTip = ResourceStrings.GetString(22565);
            // 
            // adminCheck2
            // 
            this.adminCheck2.Location = new System.Drawing.Point(720, 345);
            this.adminCheck2.MenuManager = this.barManager;
            this.adminCheck2.Name = ResourceStrings.GetString(22572);
            this.adminCheck2.Properties.Caption = "";
            this.adminCheck2.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.adminCheck2.Size = new System.Drawing.Size(61, 20);
            this.adminCheck2.StyleController = this.layoutControl;
            this.adminCheck2.TabIndex = 46;
            this.adminCheck2.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // guestCheck
            // 
            this.guestCheck.Location = new System.Drawing.Point(650, 345);
            this.guestCheck.MenuManager = this.barManager;
            this.guestCheck.Name = ResourceStrings.GetString(22591);
            this.guestCheck.Properties.Caption = "";
            this.guestCheck.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.guestCheck.Size = new System.Drawing.Size(66, 20);
            this.guestCheck.StyleController = this.layoutControl;
            this.guestCheck.TabIndex = 45;
            this.guestCheck.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionLabelOne
            // 
            this.permissionLabelOne.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelOne.Location = new System.Drawing.Point(500, 321);
            this.permissionLabelOne.Name = ResourceStrings.GetString(22594);
            this.permissionLabelOne.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelOne.StyleController = this.layoutControl;
            this.permissionLabelOne.TabIndex = 38;
            this.permissionLabelOne.Text = ResourceStrings.GetString(22614);
            this.permissionLabelOne.ToolTip = ResourceStrings.GetString(22636);
            // 
            // permissionLabelTwo
            // 
            this.permissionLabelTwo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelTwo.Location = new System.Drawing.Point(500, 297);
            this.permissionLabelTwo.Name = ResourceStrings.GetString(22647);
            this.permissionLabelTwo.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelTwo.StyleController = this.layoutControl;
            this.permissionLabelTwo.TabIndex = 35;
            this.permissionLabelTwo.Text = ResourceStrings.GetString(24455);
            this.permissionLabelTwo.ToolTip = ResourceStrings.GetString(24466);
            // 
            // permissionLabelThree
            // 
            this.permissionLabelThree.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelThree.Location = new System.Drawing.Point(500, 273);
            this.permissionLabelThree.Name = ResourceStrings.GetString(24473);
            this.permissionLabelThree.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelThree.StyleController = this.layoutControl;
            this.permissionLabelThree.TabIndex = 32;
            this.permissionLabelThree.Text = ResourceStrings.GetString(24491);
            this.permissionLabelThree.ToolTip = ResourceStrings.GetString(24527);
            // 
            // permissionLabelFour
            // 
            this.permissionLabelFour.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelFour.Location = new System.Drawing.Point(500, 249);
            this.permissionLabelFour.Name = ResourceStrings.GetString(24534);
            this.permissionLabelFour.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelFour.StyleController = this.layoutControl;
            this.permissionLabelFour.TabIndex = 29;
            this.permissionLabelFour.Text = ResourceStrings.GetString(24539);
            this.permissionLabelFour.ToolTip = ResourceStrings.GetString(24560);
            // 
            // permissionLabelFive
            // 
            this.permissionLabelFive.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.permissionLabelFive.Location = new System.Drawing.Point(500, 225);
            this.permissionLabelFive.Name = ResourceStrings.GetString(24323);
            this.permissionLabelFive.Size = new System.Drawing.Size(146, 13);
            this.permissionLabelFive.StyleController = this.layoutControl;
            this.permissionLabelFive.TabIndex = 26;
            this.permissionLabelFive.Text = ResourceStrings.GetString(24343);
            this.permissionLabelFive.ToolTip = ResourceStrings.GetString(22565);
            // 
            // headerLabel
            // 
            this.headerLabel.Appearance.Options.UseTextOptions = true;
            this.headerLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.headerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.headerLabel.Location = new System.Drawing.Point(650, 206);
            this.headerLabel.Name = ResourceStrings.GetString(24344);
            this.headerLabel.Size = new System.Drawing.Size(66, 15);
            this.headerLabel.StyleController = this.layoutControl;
            this.headerLabel.TabIndex = 24;
            this.headerLabel.Text = ResourceStrings.GetString(24362);
            // 
            // subHeaderLabel
            // 
            this.subHeaderLabel.Appearance.Options.UseTextOptions = true;
            this.subHeaderLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.subHeaderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.subHeaderLabel.Location = new System.Drawing.Point(720, 206);
            this.subHeaderLabel.Name = ResourceStrings.GetString(24369);
            this.subHeaderLabel.Size = new System.Drawing.Size(61, 15);
            this.subHeaderLabel.StyleController = this.layoutControl;
            this.subHeaderLabel.TabIndex = 25;
            this.subHeaderLabel.Text = ResourceStrings.GetString(24387);
            // 
            // permissionCheckOne
            // 
            this.permissionCheckOne.Location = new System.Drawing.Point(720, 273);
            this.permissionCheckOne.MenuManager = this.barManager;
            this.permissionCheckOne.Name = ResourceStrings.GetString(24396);
            this.permissionCheckOne.Properties.Caption = "";
            this.permissionCheckOne.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckOne.Size = new System.Drawing.Size(61, 20);
            this.permissionCheckOne.StyleController = this.layoutControl;
            this.permissionCheckOne.TabIndex = 34;
            this.permissionCheckOne.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckTwo
            // 
            this.permissionCheckTwo.Location = new System.Drawing.Point(720, 225);
            this.permissionCheckTwo.MenuManager = this.barManager;
            this.permissionCheckTwo.Name = ResourceStrings.GetString(24415);
            this.permissionCheckTwo.Properties.Caption = "";
            this.permissionCheckTwo.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckTwo.Size = new System.Drawing.Size(61, 20);
            this.permissionCheckTwo.StyleController = this.layoutControl;
            this.permissionCheckTwo.TabIndex = 28;
            this.permissionCheckTwo.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckThree
            // 
            this.permissionCheckThree.Location = new System.Drawing.Point(720, 297);
            this.permissionCheckThree.MenuManager = this.barManager;
            this.permissionCheckThree.Name = ResourceStrings.GetString(24417);
            this.permissionCheckThree.Properties.Caption = "";
            this.permissionCheckThree.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckThree.Size = new System.Drawing.Size(61, 20);
            this.permissionCheckThree.StyleController = this.layoutControl;
            this.permissionCheckThree.TabIndex = 37;
            this.permissionCheckThree.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckFour
            // 
            this.permissionCheckFour.Location = new System.Drawing.Point(720, 249);
            this.permissionCheckFour.MenuManager = this.barManager;
            this.permissionCheckFour.Name = ResourceStrings.GetString(24447);
            this.permissionCheckFour.Properties.Caption = "";
            this.permissionCheckFour.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckFour.Size = new System.Drawing.Size(61, 20);
            this.permissionCheckFour.StyleController = this.layoutControl;
            this.permissionCheckFour.TabIndex = 31;
            this.permissionCheckFour.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckFive
            // 
            this.permissionCheckFive.Location = new System.Drawing.Point(650, 249);
            this.permissionCheckFive.MenuManager = this.barManager;
            this.permissionCheckFive.Name = ResourceStrings.GetString(24206);
            this.permissionCheckFive.Properties.Caption = "";
            this.permissionCheckFive.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckFive.Size = new System.Drawing.Size(66, 20);
            this.permissionCheckFive.StyleController = this.layoutControl;
            this.permissionCheckFive.TabIndex = 30;
            this.permissionCheckFive.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckSix
            // 
            this.permissionCheckSix.Location = new System.Drawing.Point(720, 321);
            this.permissionCheckSix.MenuManager = this.barManager;
            this.permissionCheckSix.Name = ResourceStrings.GetString(24221);
            this.permissionCheckSix.Properties.Caption = "";
            this.permissionCheckSix.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckSix.Size = new System.Drawing.Size(61, 20);
            this.permissionCheckSix.StyleController = this.layoutControl;
            this.permissionCheckSix.TabIndex = 40;
            this.permissionCheckSix.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckSeven
            // 
            this.permissionCheckSeven.Location = new System.Drawing.Point(650, 321);
            this.permissionCheckSeven.MenuManager = this.barManager;
            this.permissionCheckSeven.Name = ResourceStrings.GetString(16563);
            this.permissionCheckSeven.Properties.Caption = "";
            this.permissionCheckSeven.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckSeven.Size = new System.Drawing.Size(66, 20);
            this.permissionCheckSeven.StyleController = this.layoutControl;
            this.permissionCheckSeven.TabIndex = 39;
            this.permissionCheckSeven.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckEight
            // 
            this.permissionCheckEight.Location = new System.Drawing.Point(650, 273);
            this.permissionCheckEight.MenuManager = this.barManager;
            this.permissionCheckEight.Name = ResourceStrings.GetString(16581);
            this.permissionCheckEight.Properties.Caption = "";
            this.permissionCheckEight.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckEight.Size = new System.Drawing.Size(66, 20);
            this.permissionCheckEight.StyleController = this.layoutControl;
            this.permissionCheckEight.TabIndex = 33;
            this.permissionCheckEight.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckNine
            // 
            this.permissionCheckNine.Location = new System.Drawing.Point(650, 297);
            this.permissionCheckNine.MenuManager = this.barManager;
            this.permissionCheckNine.Name = ResourceStrings.GetString(16584);
            this.permissionCheckNine.Properties.Caption = "";
            this.permissionCheckNine.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckNine.Size = new System.Drawing.Size(66, 20);
            this.permissionCheckNine.StyleController = this.layoutControl;
            this.permissionCheckNine.TabIndex = 36;
            this.permissionCheckNine.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // permissionCheckTen
            // 
            this.permissionCheckTen.Location = new System.Drawing.Point(650, 225);
            this.permissionCheckTen.MenuManager = this.barManager;
            this.permissionCheckTen.Name = ResourceStrings.GetString(16614);
            this.permissionCheckTen.Properties.Caption = "";
            this.permissionCheckTen.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.permissionCheckTen.Size = new System.Drawing.Size(66, 20);
            this.permissionCheckTen.StyleController = this.layoutControl;
            this.permissionCheckTen.TabIndex = 27;
            this.permissionCheckTen.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // closeButton2
            // 
            this.closeButton2.Enabled = false;
            this.closeButton2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(16616))));
            this.closeButton2.Location = new System.Drawing.Point(162, 416);
            this.closeButton2.Name = ResourceStrings.GetString(16397);
            this.closeButton2.Size = new System.Drawing.Size(26, 22);
            this.closeButton2.StyleController = this.layoutControl;
            this.closeButton2.TabIndex = 2;
            this.closeButton2.Click += new System.EventHandler(this.OnCloseButton2Click);
            // 
            // resetButton
            // 
            this.resetButton.Enabled = false;
            this.resetButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(16405))));
            this.resetButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.resetButton.Location = new System.Drawing.Point(192, 416);
            this.resetButton.Name = ResourceStrings.GetString(16424);
            this.resetButton.Size = new System.Drawing.Size(26, 22);
            this.resetButton.StyleController = this.layoutControl;
            this.resetButton.TabIndex = 3;
            this.resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
            // 
            // activeCheck
            // 
            this.activeCheck.Location = new System.Drawing.Point(232, 226);
            this.activeCheck.Name = ResourceStrings.GetString(16446);
            this.activeCheck.Properties.Caption = ResourceStrings.GetString(16460);
            this.activeCheck.Size = new System.Drawing.Size(257, 20);
            this.activeCheck.StyleController = this.layoutControl;
            this.activeCheck.TabIndex = 15;
            this.activeCheck.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(323, 490);
            this.progressBar.Name = ResourceStrings.GetString(16481);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(470, 18);
            this.progressBar.StyleController = this.layoutControl;
            this.progressBar.TabIndex = 41;
            this.progressBar.Visible = false;
            // 
            // domainEdit
            // 
            this.domainEdit.Location = new System.Drawing.Point(305, 58);
            this.domainEdit.Name = ResourceStrings.GetString(16489);
            this.domainEdit.Properties.ReadOnly = true;
            this.domainEdit.Size = new System.Drawing.Size(483, 20);
            this.domainEdit.StyleController = this.layoutControl;
            this.domainEdit.TabIndex = 7;
            // 
            // exportButton
            // 
            this.exportButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(16507))));
            this.exportButton.Location = new System.Drawing.Point(227, 490);
            this.exportButton.Name = ResourceStrings.GetString(18331);
            this.exportButton.Size = new System.Drawing.Size(92, 22);
            this.exportButton.StyleController = this.layoutControl;
            this.exportButton.TabIndex = 36;
            this.exportButton.Text = ResourceStrings.GetString(17952);
            this.exportButton.Click += new System.EventHandler(this.UploadFilesClick);
            // 
            // fileTree
            // 
            this.fileTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.rightsNameColumn,
            this.rightsValueColumn,
            this.rightsExtraColumn,
            this.nameColumn,
            this.importColumn,
            this.treeColumnOne,
            this.actionColumn});
            this.fileTree.ColumnsImageList = this.imageCollection;
            this.fileTree.ImageIndexFieldName = ResourceStrings.GetString(17961);
            this.fileTree.Location = new System.Drawing.Point(227, 32);
            this.fileTree.Name = ResourceStrings.GetString(17972);
            this.fileTree.OptionsBehavior.AutoChangeParent = false;
            this.fileTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.fileTree.OptionsView.ShowAutoFilterRow = true;
            this.fileTree.OptionsView.ShowIndicator = false;
            this.fileTree.OptionsView.ShowRoot = false;
            this.fileTree.OptionsView.ShowVertLines = false;
            this.fileTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rightsCheckRepository,
            this.browseEditRepository});
            this.fileTree.SelectImageList = this.imageCollection;
            this.fileTree.Size = new System.Drawing.Size(566, 454);
            this.fileTree.TabIndex = 35;
            this.fileTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.fileTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.PreventCollapse);
            this.fileTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.fileTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnFileTreeCustomDrawNodeCell);
            this.fileTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            // 
            // rightsNameColumn
            // 
            this.rightsNameColumn.Caption = ResourceStrings.GetString(18148);
            this.rightsNameColumn.FieldName = ResourceStrings.GetString(18148);
            this.rightsNameColumn.MinWidth = 33;
            this.rightsNameColumn.Name = ResourceStrings.GetString(17978);
            this.rightsNameColumn.OptionsColumn.AllowEdit = false;
            this.rightsNameColumn.OptionsColumn.AllowSort = false;
            this.rightsNameColumn.OptionsColumn.ReadOnly = true;
            this.rightsNameColumn.OptionsFilter.AllowAutoFilter = false;
            this.rightsNameColumn.OptionsFilter.AllowFilter = false;
            this.rightsNameColumn.Visible = true;
            this.rightsNameColumn.VisibleIndex = 0;
            this.rightsNameColumn.Width = 168;
            // 
            // rightsValueColumn
            // 
            this.rightsValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rightsValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.rightsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rightsValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rightsValueColumn.Caption = ResourceStrings.GetString(17996);
            this.rightsValueColumn.FieldName = ResourceStrings.GetString(17996);
            this.rightsValueColumn.Name = ResourceStrings.GetString(18005);
            this.rightsValueColumn.OptionsColumn.AllowEdit = false;
            this.rightsValueColumn.OptionsColumn.FixedWidth = true;
            this.rightsValueColumn.OptionsColumn.ReadOnly = true;
            this.rightsValueColumn.Visible = true;
            this.rightsValueColumn.VisibleIndex = 2;
            this.rightsValueColumn.Width = 100;
            // 
            // rightsExtraColumn
            // 
            this.rightsExtraColumn.AppearanceCell.Options.UseTextOptions = true;
            this.rightsExtraColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.rightsExtraColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rightsExtraColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rightsExtraColumn.Caption = ResourceStrings.GetString(18023);
            this.rightsExtraColumn.FieldName = ResourceStrings.GetString(18023);
            this.rightsExtraColumn.Format.FormatString = ResourceStrings.GetString(18030);
            this.rightsExtraColumn.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.rightsExtraColumn.Name = ResourceStrings.GetString(18045);
            this.rightsExtraColumn.OptionsColumn.AllowEdit = false;
            this.rightsExtraColumn.OptionsColumn.AllowFocus = false;
            this.rightsExtraColumn.OptionsColumn.FixedWidth = true;
            this.rightsExtraColumn.OptionsColumn.ReadOnly = true;
            this.rightsExtraColumn.Visible = true;
            this.rightsExtraColumn.VisibleIndex = 3;
            this.rightsExtraColumn.Width = 130;
            // 
            // treeColumnOne
            // 
            this.treeColumnOne.AppearanceHeader.Options.UseTextOptions = true;
            this.treeColumnOne.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeColumnOne.Caption = ResourceStrings.GetString(17803);
            this.treeColumnOne.FieldName = ResourceStrings.GetString(17814);
            this.treeColumnOne.Name = ResourceStrings.GetString(17821);
            this.treeColumnOne.OptionsColumn.AllowFocus = false;
            this.treeColumnOne.OptionsColumn.FixedWidth = true;
            this.treeColumnOne.Visible = true;
            this.treeColumnOne.VisibleIndex = 5;
            this.treeColumnOne.Width = 80;
            // 
            // actionColumn
            // 
            this.actionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.actionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.actionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.actionColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.actionColumn.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.actionColumn.ImageOptions.ImageIndex = 6;
            this.actionColumn.Name = ResourceStrings.GetString(23265);
            this.actionColumn.OptionsColumn.FixedWidth = true;
            this.actionColumn.OptionsColumn.ReadOnly = true;
            this.actionColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.actionColumn.Visible = true;
            this.actionColumn.VisibleIndex = 1;
            this.actionColumn.Width = 32;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.GetString(23145))));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(22822), ResourceStrings.GetString(22839), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(22839)), 0);
            this.imageCollection.Images.SetKeyName(0, ResourceStrings.GetString(22822));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(22858), ResourceStrings.GetString(22875), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(22875)), 1);
            this.imageCollection.Images.SetKeyName(1, ResourceStrings.GetString(22858));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(23048), ResourceStrings.GetString(23077), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(23077)), 2);
            this.imageCollection.Images.SetKeyName(2, ResourceStrings.GetString(23048));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(23108), ResourceStrings.GetString(23126), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(23126)), 3);
            this.imageCollection.Images.SetKeyName(3, ResourceStrings.GetString(23108));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(22924), ResourceStrings.GetString(22942), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(22942)), 4);
            this.imageCollection.Images.SetKeyName(4, ResourceStrings.GetString(22924));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(22961), ResourceStrings.GetString(22976), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(22976)), 5);
            this.imageCollection.Images.SetKeyName(5, ResourceStrings.GetString(22961));
            this.imageCollection.InsertGalleryImage(ResourceStrings.GetString(22909), ResourceStrings.GetString(22666), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.GetString(22666)), 6);
            this.imageCollection.Images.SetKeyName(6, ResourceStrings.GetString(22909));
            // 
            // browseEditRepository
            // 
            this.browseEditRepository.AutoHeight = false;
            editorButtonImageOptions1.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(22696))));
            this.browseEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStrings.GetString(23187), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.browseEditRepository.Name = ResourceStrings.GetString(23205);
            // 
            // infoButton
            // 
            this.infoButton.Location = new System.Drawing.Point(222, 521);
            this.infoButton.Name = ResourceStrings.GetString(23223);
            this.infoButton.Size = new System.Drawing.Size(146, 22);
            this.infoButton.StyleController = this.layoutControl;
            this.infoButton.TabIndex = 42;
            this.infoButton.Text = ResourceStrings.GetString(23044);
            this.infoButton.Click += new System.EventHandler(this.DeleteSelectedUser);
            // 
            // assignedDeviceGrid
            // 
            this.assignedDeviceGrid.Location = new System.Drawing.Point(500, 32);
            this.assignedDeviceGrid.MainView = this.userFilesView;
            this.assignedDeviceGrid.Name = ResourceStrings.GetString(23229);
            this.assignedDeviceGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.selectedCheckRepository});
            this.assignedDeviceGrid.Size = new System.Drawing.Size(293, 480);
            this.assignedDeviceGrid.TabIndex = 33;
            this.assignedDeviceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userFilesView});
            this.assignedDeviceGrid.DoubleClick += new System.EventHandler(this.HandleDownloadShortcut);
            this.assignedDeviceGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUserFilesMouseUp);
            // 
            // userFilesView
            // 
            this.userFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.commonFileColumn,
            this.selectedColumn,
            this.importGridColumn,
            this.deviceCountColumn,
            this.gridColumnFour,
            this.roleGridColumnOne});
            this.userFilesView.GridControl = this.assignedDeviceGrid;
            this.userFilesView.Name = ResourceStrings.GetString(23295);
            this.userFilesView.OptionsSelection.MultiSelect = true;
            this.userFilesView.OptionsView.ShowAutoFilterRow = true;
            this.userFilesView.OptionsView.ShowDetailButtons = false;
            this.userFilesView.OptionsView.ShowFooter = true;
            this.userFilesView.OptionsView.ShowGroupPanel = false;
            this.userFilesView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.userFilesView.OptionsView.ShowIndicator = false;
            this.userFilesView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.userFilesView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.UpdateSelectionSummaries);
            // 
            // commonFileColumn
            // 
            this.commonFileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.commonFileColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.commonFileColumn.Caption = ResourceStrings.GetString(23232);
            this.commonFileColumn.FieldName = ResourceStrings.GetString(23263);
            this.commonFileColumn.Name = ResourceStrings.GetString(23260);
            this.commonFileColumn.OptionsColumn.AllowEdit = false;
            this.commonFileColumn.OptionsColumn.AllowFocus = false;
            this.commonFileColumn.OptionsColumn.FixedWidth = true;
            this.commonFileColumn.OptionsColumn.ReadOnly = true;
            this.commonFileColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.GetString(23263), ResourceStrings.GetString(23036))});
            this.commonFileColumn.Visible = true;
            this.commonFileColumn.VisibleIndex = 0;
            // 
            // selectedColumn
            // 
            this.selectedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.selectedColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.selectedColumn.Caption = ResourceStrings.GetString(23032);
            this.selectedColumn.ColumnEdit = this.selectedCheckRepository;
            this.selectedColumn.FieldName = ResourceStrings.GetString(22799);
            this.selectedColumn.Name = ResourceStrings.GetString(22793);
            this.selectedColumn.OptionsColumn.FixedWidth = true;
            this.selectedColumn.ToolTip = ResourceStrings.GetString(23008);
            this.selectedColumn.Visible = true;
            this.selectedColumn.VisibleIndex = 1;
            this.selectedColumn.Width = 32;
            // 
            // selectedCheckRepository
            // 
            this.selectedCheckRepository.AutoHeight = false;
            this.selectedCheckRepository.Caption = ResourceStrings.GetString(18107);
            this.selectedCheckRepository.Name = ResourceStrings.GetString(17839);
            this.selectedCheckRepository.CheckedChanged += new System.EventHandler(this.EnableDeleteCheckedButton);
            // 
            // importGridColumn
            // 
            this.importGridColumn.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
            this.importGridColumn.AppearanceCell.Options.UseForeColor = true;
            this.importGridColumn.Caption = ResourceStrings.GetString(17853);
            this.importGridColumn.DisplayFormat.FormatString = ResourceStrings.GetString(18030);
            this.importGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.importGridColumn.FieldName = ResourceStrings.GetString(17857);
            this.importGridColumn.Name = ResourceStrings.GetString(17868);
            this.importGridColumn.OptionsColumn.AllowEdit = false;
            this.importGridColumn.OptionsColumn.AllowFocus = false;
            this.importGridColumn.OptionsColumn.FixedWidth = true;
            this.importGridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.importGridColumn.Visible = true;
            this.importGridColumn.VisibleIndex = 2;
            this.importGridColumn.Width = 120;
            // 
            // deviceCountColumn
            // 
            this.deviceCountColumn.Caption = ResourceStrings.GetString(18148);
            this.deviceCountColumn.FieldName = ResourceStrings.GetString(18148);
            this.deviceCountColumn.Name = ResourceStrings.GetString(17884);
            this.deviceCountColumn.OptionsColumn.AllowEdit = false;
            this.deviceCountColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.deviceCountColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.deviceCountColumn.Visible = true;
            this.deviceCountColumn.VisibleIndex = 3;
            this.deviceCountColumn.Width = 85;
            // 
            // gridColumnFour
            // 
            this.gridColumnFour.Caption = ResourceStrings.GetString(23923);
            this.gridColumnFour.FieldName = ResourceStrings.GetString(23923);
            this.gridColumnFour.Name = ResourceStrings.GetString(17900);
            this.gridColumnFour.OptionsColumn.AllowEdit = false;
            this.gridColumnFour.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumnFour.Visible = true;
            this.gridColumnFour.VisibleIndex = 4;
            // 
            // roleGridColumnOne
            // 
            this.roleGridColumnOne.Caption = ResourceStrings.GetString(23693);
            this.roleGridColumnOne.FieldName = ResourceStrings.GetString(23702);
            this.roleGridColumnOne.Name = ResourceStrings.GetString(17915);
            this.roleGridColumnOne.OptionsColumn.AllowEdit = false;
            this.roleGridColumnOne.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.roleGridColumnOne.Visible = true;
            this.roleGridColumnOne.VisibleIndex = 5;
            // 
            // deviceGrid
            // 
            this.deviceGrid.Location = new System.Drawing.Point(227, 32);
            this.deviceGrid.MainView = this.commonFilesView;
            this.deviceGrid.Name = ResourceStrings.GetString(17686);
            this.deviceGrid.Size = new System.Drawing.Size(227, 480);
            this.deviceGrid.TabIndex = 32;
            this.deviceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.commonFilesView});
            this.deviceGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFileListMouseUp);
            // 
            // commonFilesView
            // 
            this.commonFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.userFileColumn,
            this.gridColumnTwo,
            this.gridColumnThree,
            this.roleGridColumnTwo});
            this.commonFilesView.GridControl = this.deviceGrid;
            this.commonFilesView.Name = ResourceStrings.GetString(17690);
            this.commonFilesView.OptionsBehavior.Editable = false;
            this.commonFilesView.OptionsSelection.MultiSelect = true;
            this.commonFilesView.OptionsView.ShowAutoFilterRow = true;
            this.commonFilesView.OptionsView.ShowDetailButtons = false;
            this.commonFilesView.OptionsView.ShowFooter = true;
            this.commonFilesView.OptionsView.ShowGroupPanel = false;
            this.commonFilesView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.commonFilesView.OptionsView.ShowIndicator = false;
            this.commonFilesView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.commonFilesView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.UpdateSelectionSummaries);
            this.commonFilesView.DoubleClick += new System.EventHandler(this.HandleUploadShortcut);
            // 
            // userFileColumn
            // 
            this.userFileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.userFileColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.userFileColumn.Caption = ResourceStrings.GetString(17696);
            this.userFileColumn.FieldName = ResourceStrings.GetString(23263);
            this.userFileColumn.Name = ResourceStrings.GetString(17718);
            this.userFileColumn.OptionsColumn.FixedWidth = true;
            this.userFileColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.GetString(23263), ResourceStrings.GetString(23036))});
            this.userFileColumn.Visible = true;
            this.userFileColumn.VisibleIndex = 0;
            // 
            // gridColumnTwo
            // 
            this.gridColumnTwo.Caption = ResourceStrings.GetString(18148);
            this.gridColumnTwo.FieldName = ResourceStrings.GetString(18148);
            this.gridColumnTwo.Name = ResourceStrings.GetString(17724);
            this.gridColumnTwo.OptionsColumn.AllowEdit = false;
            this.gridColumnTwo.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumnTwo.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.gridColumnTwo.Visible = true;
            this.gridColumnTwo.VisibleIndex = 1;
            // 
            // gridColumnThree
            // 
            this.gridColumnThree.Caption = ResourceStrings.GetString(23923);
            this.gridColumnThree.FieldName = ResourceStrings.GetString(23923);
            this.gridColumnThree.Name = ResourceStrings.GetString(23933);
            this.gridColumnThree.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumnThree.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.gridColumnThree.Visible = true;
            this.gridColumnThree.VisibleIndex = 2;
            // 
            // roleGridColumnTwo
            // 
            this.roleGridColumnTwo.Caption = ResourceStrings.GetString(23693);
            this.roleGridColumnTwo.FieldName = ResourceStrings.GetString(23702);
            this.roleGridColumnTwo.Name = ResourceStrings.GetString(23708);
            this.roleGridColumnTwo.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.roleGridColumnTwo.Visible = true;
            this.roleGridColumnTwo.VisibleIndex = 3;
            // 
            // refreshButton
            // 
            this.refreshButton.Enabled = false;
            this.refreshButton.Location = new System.Drawing.Point(4, 416);
            this.refreshButton.Name = ResourceStrings.GetString(23720);
            this.refreshButton.Size = new System.Drawing.Size(141, 22);
            this.refreshButton.StyleController = this.layoutControl;
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = ResourceStrings.GetString(23737);
            this.refreshButton.Click += new System.EventHandler(this.UpdateEditorsForFocusedNode);
            // 
            // loginEdit2
            // 
            this.loginEdit2.EditValue = "";
            this.loginEdit2.Location = new System.Drawing.Point(67, 492);
            this.loginEdit2.Name = ResourceStrings.GetString(23744);
            this.loginEdit2.Properties.PasswordChar = '*';
            this.loginEdit2.Size = new System.Drawing.Size(146, 20);
            this.loginEdit2.StyleController = this.layoutControl;
            this.loginEdit2.TabIndex = 5;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = ResourceStrings.GetString(22247);
            this.validationProvider.SetValidationRule(this.loginEdit2, conditionValidationRule1);
            this.loginEdit2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnPasswordKeyDown);
            // 
            // passwordEdit
            // 
            this.passwordEdit.EditValue = "";
            this.passwordEdit.Location = new System.Drawing.Point(67, 468);
            this.passwordEdit.Name = ResourceStrings.GetString(23752);
            this.passwordEdit.Size = new System.Drawing.Size(146, 20);
            this.passwordEdit.StyleController = this.layoutControl;
            this.passwordEdit.TabIndex = 4;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = ResourceStrings.GetString(22247);
            this.validationProvider.SetValidationRule(this.passwordEdit, conditionValidationRule2);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(9, 516);
            this.browseButton.Name = ResourceStrings.GetString(23775);
            this.browseButton.Size = new System.Drawing.Size(204, 22);
            this.browseButton.StyleController = this.layoutControl;
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = ResourceStrings.GetString(23777);
            this.browseButton.Click += new System.EventHandler(this.ValidateAndSubmit);
            // 
            // confirmPasswordEdit
            // 
            this.confirmPasswordEdit.Location = new System.Drawing.Point(552, 106);
            this.confirmPasswordEdit.Name = ResourceStrings.GetString(23798);
            this.confirmPasswordEdit.Properties.PasswordChar = '*';
            this.confirmPasswordEdit.Size = new System.Drawing.Size(236, 20);
            this.confirmPasswordEdit.StyleController = this.layoutControl;
            this.confirmPasswordEdit.TabIndex = 10;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = ResourceStrings.GetString(22247);
            this.validationProvider.SetValidationRule(this.confirmPasswordEdit, conditionValidationRule3);
            this.confirmPasswordEdit.TextChanged += new System.EventHandler(this.ReenableCloseOnDismiss);
            // 
            // addButton
            // 
            this.addButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(23559))));
            this.addButton.Location = new System.Drawing.Point(458, 202);
            this.addButton.Name = ResourceStrings.GetString(23589);
            this.addButton.Size = new System.Drawing.Size(38, 36);
            this.addButton.StyleController = this.layoutControl;
            this.addButton.TabIndex = 25;
            this.addButton.Click += new System.EventHandler(this.MergeAndSortGrids);
            // 
            // removeButton
            // 
            this.removeButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(23606))));
            this.removeButton.Location = new System.Drawing.Point(458, 162);
            this.removeButton.Name = ResourceStrings.GetString(23624);
            this.removeButton.Size = new System.Drawing.Size(38, 36);
            this.removeButton.StyleController = this.layoutControl;
            this.removeButton.TabIndex = 24;
            this.removeButton.Click += new System.EventHandler(this.SaveSelectionAsync);
            // 
            // addAllButton
            // 
            this.addAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(23645))));
            this.addAllButton.Location = new System.Drawing.Point(458, 72);
            this.addAllButton.Name = ResourceStrings.GetString(23676);
            this.addAllButton.Size = new System.Drawing.Size(38, 36);
            this.addAllButton.StyleController = this.layoutControl;
            this.addAllButton.TabIndex = 23;
            this.addAllButton.Click += new System.EventHandler(this.ReloadGridsFromSelection);
            // 
            // clearButton
            // 
            this.clearButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(17294))));
            this.clearButton.Location = new System.Drawing.Point(458, 32);
            this.clearButton.Name = ResourceStrings.GetString(24239);
            this.clearButton.Size = new System.Drawing.Size(38, 36);
            this.clearButton.StyleController = this.layoutControl;
            this.clearButton.TabIndex = 22;
            this.clearButton.Click += new System.EventHandler(this.SortAndMoveSelectedDevices);
            // 
            // weekScheduleButton
            // 
            this.weekScheduleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(24253))));
            this.weekScheduleButton.Location = new System.Drawing.Point(333, 326);
            this.weekScheduleButton.Name = ResourceStrings.GetString(24273);
            this.weekScheduleButton.Size = new System.Drawing.Size(149, 22);
            this.weekScheduleButton.StyleController = this.layoutControl;
            this.weekScheduleButton.TabIndex = 22;
            this.weekScheduleButton.Text = ResourceStrings.GetString(24280);
            this.weekScheduleButton.Click += new System.EventHandler(this.OpenEditDialog);
            // 
            // activeToTime
            // 
            this.activeToTime.EditValue = null;
            this.activeToTime.Enabled = false;
            this.activeToTime.Location = new System.Drawing.Point(418, 302);
            this.activeToTime.Name = ResourceStrings.GetString(24296);
            this.activeToTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.activeToTime.Size = new System.Drawing.Size(64, 20);
            this.activeToTime.StyleController = this.layoutControl;
            this.activeToTime.TabIndex = 21;
            // 
            // activeToDate
            // 
            this.activeToDate.EditValue = null;
            this.activeToDate.Enabled = false;
            this.activeToDate.Location = new System.Drawing.Point(333, 302);
            this.activeToDate.Name = ResourceStrings.GetString(24318);
            this.activeToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.activeToDate.Size = new System.Drawing.Size(81, 20);
            this.activeToDate.StyleController = this.layoutControl;
            this.activeToDate.TabIndex = 20;
            // 
            // activeToCheck
            // 
            this.activeToCheck.Location = new System.Drawing.Point(239, 302);
            this.activeToCheck.Name = ResourceStrings.GetString(24068);
            this.activeToCheck.Properties.Caption = ResourceStrings.GetString(24079);
            this.activeToCheck.Size = new System.Drawing.Size(90, 20);
            this.activeToCheck.StyleController = this.layoutControl;
            this.activeToCheck.TabIndex = 19;
            this.activeToCheck.CheckedChanged += new System.EventHandler(this.SyncStartDateEditor);
            // 
            // activeFromTime
            // 
            this.activeFromTime.EditValue = null;
            this.activeFromTime.Enabled = false;
            this.activeFromTime.Location = new System.Drawing.Point(418, 278);
            this.activeFromTime.Name = ResourceStrings.GetString(24084);
            this.activeFromTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.activeFromTime.Size = new System.Drawing.Size(64, 20);
            this.activeFromTime.StyleController = this.layoutControl;
            this.activeFromTime.TabIndex = 18;
            // 
            // activeFromDate
            // 
            this.activeFromDate.EditValue = null;
            this.activeFromDate.Enabled = false;
            this.activeFromDate.Location = new System.Drawing.Point(333, 278);
            this.activeFromDate.Name = ResourceStrings.GetString(24088);
            this.activeFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.activeFromDate.Size = new System.Drawing.Size(81, 20);
            this.activeFromDate.StyleController = this.layoutControl;
            this.activeFromDate.TabIndex = 17;
            // 
            // activeFromCheck
            // 
            this.activeFromCheck.Location = new System.Drawing.Point(239, 278);
            this.activeFromCheck.Name = ResourceStrings.GetString(24108);
            this.activeFromCheck.Properties.Caption = ResourceStrings.GetString(24117);
            this.activeFromCheck.Size = new System.Drawing.Size(90, 20);
            this.activeFromCheck.StyleController = this.layoutControl;
            this.activeFromCheck.TabIndex = 16;
            this.activeFromCheck.CheckedChanged += new System.EventHandler(this.SyncEndDateEditor);
            // 
            // loginEdit
            // 
            this.loginEdit.Location = new System.Drawing.Point(305, 130);
            this.loginEdit.Name = ResourceStrings.GetString(24135);
            this.loginEdit.Size = new System.Drawing.Size(483, 20);
            this.loginEdit.StyleController = this.layoutControl;
            this.loginEdit.TabIndex = 11;
            this.loginEdit.TextChanged += new System.EventHandler(this.ReenableCloseOnShown);
            // 
            // adminCheck
            // 
            this.adminCheck.Location = new System.Drawing.Point(232, 154);
            this.adminCheck.Name = ResourceStrings.GetString(24128);
            this.adminCheck.Properties.Caption = ResourceStrings.GetString(24144);
            this.adminCheck.Size = new System.Drawing.Size(257, 20);
            this.adminCheck.StyleController = this.layoutControl;
            this.adminCheck.TabIndex = 12;
            this.adminCheck.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // rightCheckTwo
            // 
            this.rightCheckTwo.Location = new System.Drawing.Point(232, 178);
            this.rightCheckTwo.Name = ResourceStrings.GetString(24179);
            this.rightCheckTwo.Properties.Caption = ResourceStrings.GetString(23940);
            this.rightCheckTwo.Size = new System.Drawing.Size(257, 20);
            this.rightCheckTwo.StyleController = this.layoutControl;
            this.rightCheckTwo.TabIndex = 13;
            this.rightCheckTwo.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // rightCheckThree
            // 
            this.rightCheckThree.Location = new System.Drawing.Point(493, 154);
            this.rightCheckThree.Name = ResourceStrings.GetString(22396);
            this.rightCheckThree.Properties.Caption = ResourceStrings.GetString(22158);
            this.rightCheckThree.Size = new System.Drawing.Size(295, 20);
            this.rightCheckThree.StyleController = this.layoutControl;
            this.rightCheckThree.TabIndex = 23;
            this.rightCheckThree.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // rightCheckFour
            // 
            this.rightCheckFour.Location = new System.Drawing.Point(232, 202);
            this.rightCheckFour.Name = ResourceStrings.GetString(22168);
            this.rightCheckFour.Properties.Caption = ResourceStrings.GetString(22198);
            this.rightCheckFour.Size = new System.Drawing.Size(257, 20);
            this.rightCheckFour.StyleController = this.layoutControl;
            this.rightCheckFour.TabIndex = 14;
            this.rightCheckFour.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // noDeleteCheck
            // 
            this.noDeleteCheck.Location = new System.Drawing.Point(232, 359);
            this.noDeleteCheck.Name = ResourceStrings.GetString(22209);
            this.noDeleteCheck.Properties.Caption = ResourceStrings.GetString(22231);
            this.noDeleteCheck.Size = new System.Drawing.Size(257, 20);
            this.noDeleteCheck.StyleController = this.layoutControl;
            this.noDeleteCheck.TabIndex = 41;
            this.noDeleteCheck.CheckedChanged += new System.EventHandler(this.EnableCloseButton);
            // 
            // deleteNameEdit
            // 
            this.deleteNameEdit.Enabled = false;
            this.deleteNameEdit.Location = new System.Drawing.Point(305, 82);
            this.deleteNameEdit.Name = ResourceStrings.GetString(22239);
            this.deleteNameEdit.Size = new System.Drawing.Size(483, 20);
            this.deleteNameEdit.StyleController = this.layoutControl;
            this.deleteNameEdit.TabIndex = 8;
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule4.ErrorText = ResourceStrings.GetString(22247);
            this.validationProvider.SetValidationRule(this.deleteNameEdit, conditionValidationRule4);
            this.deleteNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnNameKeyPress);
            // 
            // hashEdit
            // 
            this.hashEdit.Location = new System.Drawing.Point(305, 106);
            this.hashEdit.Name = ResourceStrings.GetString(22271);
            this.hashEdit.Properties.PasswordChar = '*';
            this.hashEdit.Size = new System.Drawing.Size(170, 20);
            this.hashEdit.StyleController = this.layoutControl;
            this.hashEdit.TabIndex = 9;
            conditionValidationRule5.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule5.ErrorText = ResourceStrings.GetString(22247);
            this.validationProvider.SetValidationRule(this.hashEdit, conditionValidationRule5);
            this.hashEdit.EditValueChanged += new System.EventHandler(this.ReenableCloseOnShown);
            this.hashEdit.TextChanged += new System.EventHandler(this.ReenableCloseOnDismiss);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(662, 521);
            this.cancelButton.Name = ResourceStrings.GetString(22264);
            this.cancelButton.Size = new System.Drawing.Size(136, 22);
            this.cancelButton.StyleController = this.layoutControl;
            this.cancelButton.TabIndex = 44;
            this.cancelButton.Text = ResourceStrings.GetString(22030);
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString(22039), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.closeButton.Appearance.Options.UseFont = true;
            this.closeButton.Location = new System.Drawing.Point(522, 521);
            this.closeButton.Name = ResourceStrings.GetString(22032);
            this.closeButton.Size = new System.Drawing.Size(136, 22);
            this.closeButton.StyleController = this.layoutControl;
            this.closeButton.TabIndex = 43;
            this.closeButton.Text = ResourceStrings.GetString(22040);
            this.closeButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // detailsGroup
            // 
            this.detailsGroup.CustomizationFormText = ResourceStrings.GetString(22051);
            this.detailsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.detailsGroup.GroupBordersVisible = false;
            this.detailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.credentialsGroup,
            this.refreshItem,
            this.loginItem,
            this.tabGroup,
            this.infoItem,
            this.filesItemSix,
            this.filesItemSeven,
            this.resetItem,
            this.spacerItemThree,
            this.closeItem,
            this.roleLookUpItem});
            this.detailsGroup.Name = ResourceStrings.GetString(22051);
            this.detailsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.detailsGroup.Size = new System.Drawing.Size(802, 547);
            this.detailsGroup.TextVisible = false;
            // 
            // credentialsGroup
            // 
            this.credentialsGroup.CustomizationFormText = ResourceStrings.GetString(22079);
            this.credentialsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.userNameItem,
            this.confirmPasswordItem,
            this.passwordItem});
            this.credentialsGroup.Location = new System.Drawing.Point(0, 438);
            this.credentialsGroup.Name = ResourceStrings.GetString(22091);
            this.credentialsGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.credentialsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.credentialsGroup.Size = new System.Drawing.Size(218, 105);
            this.credentialsGroup.Text = ResourceStrings.GetString(22107);
            // 
            // userNameItem
            // 
            this.userNameItem.Control = this.passwordEdit;
            this.userNameItem.CustomizationFormText = ResourceStrings.GetString(16767);
            this.userNameItem.Location = new System.Drawing.Point(0, 0);
            this.userNameItem.Name = ResourceStrings.GetString(18350);
            this.userNameItem.Size = new System.Drawing.Size(208, 24);
            this.userNameItem.Text = ResourceStrings.GetString(22286);
            this.userNameItem.TextSize = new System.Drawing.Size(46, 13);
            // 
            // confirmPasswordItem
            // 
            this.confirmPasswordItem.Control = this.loginEdit2;
            this.confirmPasswordItem.CustomizationFormText = ResourceStrings.GetString(23382);
            this.confirmPasswordItem.Location = new System.Drawing.Point(0, 24);
            this.confirmPasswordItem.Name = ResourceStrings.GetString(18355);
            this.confirmPasswordItem.Size = new System.Drawing.Size(208, 24);
            this.confirmPasswordItem.Text = ResourceStrings.GetString(22353);
            this.confirmPasswordItem.TextSize = new System.Drawing.Size(46, 13);
            // 
            // passwordItem
            // 
            this.passwordItem.Control = this.browseButton;
            this.passwordItem.CustomizationFormText = ResourceStrings.GetString(18373);
            this.passwordItem.Location = new System.Drawing.Point(0, 48);
            this.passwordItem.Name = ResourceStrings.GetString(18373);
            this.passwordItem.Size = new System.Drawing.Size(208, 26);
            this.passwordItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordItem.TextVisible = false;
            // 
            // refreshItem
            // 
            this.refreshItem.Control = this.refreshButton;
            this.refreshItem.CustomizationFormText = ResourceStrings.GetString(18385);
            this.refreshItem.Location = new System.Drawing.Point(0, 412);
            this.refreshItem.Name = ResourceStrings.GetString(18385);
            this.refreshItem.Size = new System.Drawing.Size(145, 26);
            this.refreshItem.TextSize = new System.Drawing.Size(0, 0);
            this.refreshItem.TextVisible = false;
            // 
            // loginItem
            // 
            this.loginItem.Control = this.userTree;
            this.loginItem.CustomizationFormText = ResourceStrings.GetString(18413);
            this.loginItem.Location = new System.Drawing.Point(0, 0);
            this.loginItem.MaxSize = new System.Drawing.Size(218, 0);
            this.loginItem.MinSize = new System.Drawing.Size(218, 40);
            this.loginItem.Name = ResourceStrings.GetString(18180);
            this.loginItem.Size = new System.Drawing.Size(218, 412);
            this.loginItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginItem.Text = ResourceStrings.GetString(18195);
            this.loginItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.loginItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginItem.TextVisible = false;
            // 
            // tabGroup
            // 
            this.tabGroup.CustomizationFormText = ResourceStrings.GetString(18200);
            this.tabGroup.Location = new System.Drawing.Point(218, 0);
            this.tabGroup.Name = ResourceStrings.GetString(18228);
            this.tabGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.tabGroup.SelectedTabPage = this.searchGroup;
            this.tabGroup.Size = new System.Drawing.Size(580, 517);
            this.tabGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.generalTabGroup,
            this.searchGroup,
            this.detailsPage});
            // 
            // searchGroup
            // 
            this.searchGroup.CustomizationFormText = ResourceStrings.GetString(18239);
            this.searchGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.searchStatusItem,
            this.searchPagerItem,
            this.spacerItem,
            this.searchResultItem,
            this.searchFilterItem,
            this.searchSortItem,
            this.searchCountItem,
            this.spacerItemTwo});
            this.searchGroup.Location = new System.Drawing.Point(0, 0);
            this.searchGroup.Name = ResourceStrings.GetString(18247);
            this.searchGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.searchGroup.Size = new System.Drawing.Size(570, 484);
            this.searchGroup.Text = ResourceStrings.GetString(18239);
            // 
            // searchStatusItem
            // 
            this.searchStatusItem.Control = this.deviceGrid;
            this.searchStatusItem.CustomizationFormText = ResourceStrings.GetString(18252);
            this.searchStatusItem.Location = new System.Drawing.Point(0, 0);
            this.searchStatusItem.Name = ResourceStrings.GetString(18252);
            this.searchStatusItem.Size = new System.Drawing.Size(231, 484);
            this.searchStatusItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.searchStatusItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchStatusItem.TextVisible = false;
            // 
            // searchPagerItem
            // 
            this.searchPagerItem.Control = this.assignedDeviceGrid;
            this.searchPagerItem.CustomizationFormText = ResourceStrings.GetString(18277);
            this.searchPagerItem.Location = new System.Drawing.Point(273, 0);
            this.searchPagerItem.Name = ResourceStrings.GetString(18277);
            this.searchPagerItem.Size = new System.Drawing.Size(297, 484);
            this.searchPagerItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchPagerItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.CustomizationFormText = ResourceStrings.GetString(18290);
            this.spacerItem.Location = new System.Drawing.Point(231, 210);
            this.spacerItem.MaxSize = new System.Drawing.Size(33, 0);
            this.spacerItem.MinSize = new System.Drawing.Size(33, 10);
            this.spacerItem.Name = ResourceStrings.GetString(18290);
            this.spacerItem.Size = new System.Drawing.Size(42, 274);
            this.spacerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // searchResultItem
            // 
            this.searchResultItem.Control = this.clearButton;
            this.searchResultItem.CustomizationFormText = ResourceStrings.GetString(20568);
            this.searchResultItem.Location = new System.Drawing.Point(231, 0);
            this.searchResultItem.Name = ResourceStrings.GetString(20568);
            this.searchResultItem.Size = new System.Drawing.Size(42, 40);
            this.searchResultItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchResultItem.TextVisible = false;
            // 
            // searchFilterItem
            // 
            this.searchFilterItem.Control = this.addAllButton;
            this.searchFilterItem.CustomizationFormText = ResourceStrings.GetString(20596);
            this.searchFilterItem.Location = new System.Drawing.Point(231, 40);
            this.searchFilterItem.Name = ResourceStrings.GetString(20596);
            this.searchFilterItem.Size = new System.Drawing.Size(42, 40);
            this.searchFilterItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchFilterItem.TextVisible = false;
            // 
            // searchSortItem
            // 
            this.searchSortItem.Control = this.removeButton;
            this.searchSortItem.CustomizationFormText = ResourceStrings.GetString(22400);
            this.searchSortItem.Location = new System.Drawing.Point(231, 130);
            this.searchSortItem.Name = ResourceStrings.GetString(22400);
            this.searchSortItem.Size = new System.Drawing.Size(42, 40);
            this.searchSortItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchSortItem.TextVisible = false;
            // 
            // searchCountItem
            // 
            this.searchCountItem.Control = this.addButton;
            this.searchCountItem.CustomizationFormText = ResourceStrings.GetString(22428);
            this.searchCountItem.Location = new System.Drawing.Point(231, 170);
            this.searchCountItem.Name = ResourceStrings.GetString(22428);
            this.searchCountItem.Size = new System.Drawing.Size(42, 40);
            this.searchCountItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchCountItem.TextVisible = false;
            // 
            // spacerItemTwo
            // 
            this.spacerItemTwo.AllowHotTrack = false;
            this.spacerItemTwo.Location = new System.Drawing.Point(231, 80);
            this.spacerItemTwo.Name = ResourceStrings.GetString(22440);
            this.spacerItemTwo.Size = new System.Drawing.Size(42, 50);
            this.spacerItemTwo.TextSize = new System.Drawing.Size(0, 0);
            // 
            // generalTabGroup
            // 
            this.generalTabGroup.CustomizationFormText = ResourceStrings.GetString(22456);
            this.generalTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupINFO_CAPTION});
            this.generalTabGroup.Location = new System.Drawing.Point(0, 0);
            this.generalTabGroup.Name = ResourceStrings.GetString(22465);
            this.generalTabGroup.Size = new System.Drawing.Size(570, 484);
            this.generalTabGroup.Text = ResourceStrings.GetString(22456);
            // 
            // groupINFO_CAPTION
            // 
            this.groupINFO_CAPTION.CustomizationFormText = ResourceStrings.GetString(22484);
            this.groupINFO_CAPTION.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.commonFilesItem,
            this.userFilesItem,
            this.filesItemNine,
            this.filesItemSeventeen,
            this.filesItemEighteen,
            this.searchItem,
            this.filesButtonsItem,
            this.filesItemFive,
            this.activeItem,
            this.detailsLayoutGroup,
            this.filesGroup,
            this.filesItemFour,
            this.roleSpacer,
            this.roleSpacerTwo,
            this.filesItemEight,
            this.roleItemFour});
            this.groupINFO_CAPTION.Location = new System.Drawing.Point(0, 0);
            this.groupINFO_CAPTION.Name = ResourceStrings.GetString(22497);
            this.groupINFO_CAPTION.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.groupINFO_CAPTION.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupINFO_CAPTION.Size = new System.Drawing.Size(570, 484);
            this.groupINFO_CAPTION.Text = ResourceStrings.GetString(22527);
            // 
            // commonFilesItem
            // 
            this.commonFilesItem.Control = this.deleteNameEdit;
            this.commonFilesItem.CustomizationFormText = ResourceStrings.GetString(22286);
            this.commonFilesItem.Location = new System.Drawing.Point(0, 24);
            this.commonFilesItem.Name = ResourceStrings.GetString(22280);
            this.commonFilesItem.Size = new System.Drawing.Size(560, 24);
            this.commonFilesItem.Text = ResourceStrings.GetString(22286);
            this.commonFilesItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // userFilesItem
            // 
            this.userFilesItem.Control = this.adminCheck;
            this.userFilesItem.CustomizationFormText = ResourceStrings.GetString(22296);
            this.userFilesItem.Location = new System.Drawing.Point(0, 96);
            this.userFilesItem.Name = ResourceStrings.GetString(22296);
            this.userFilesItem.Size = new System.Drawing.Size(261, 24);
            this.userFilesItem.TextSize = new System.Drawing.Size(0, 0);
            this.userFilesItem.TextVisible = false;
            // 
            // filesItemNine
            // 
            this.filesItemNine.Control = this.loginEdit;
            this.filesItemNine.CustomizationFormText = ResourceStrings.GetString(22324);
            this.filesItemNine.Location = new System.Drawing.Point(0, 72);
            this.filesItemNine.Name = ResourceStrings.GetString(22330);
            this.filesItemNine.Size = new System.Drawing.Size(560, 24);
            this.filesItemNine.Text = ResourceStrings.GetString(22347);
            this.filesItemNine.TextSize = new System.Drawing.Size(61, 13);
            // 
            // filesItemSeventeen
            // 
            this.filesItemSeventeen.Control = this.hashEdit;
            this.filesItemSeventeen.CustomizationFormText = ResourceStrings.GetString(22353);
            this.filesItemSeventeen.Location = new System.Drawing.Point(0, 48);
            this.filesItemSeventeen.Name = ResourceStrings.GetString(22360);
            this.filesItemSeventeen.Size = new System.Drawing.Size(247, 24);
            this.filesItemSeventeen.Text = ResourceStrings.GetString(22353);
            this.filesItemSeventeen.TextSize = new System.Drawing.Size(61, 13);
            // 
            // filesItemEighteen
            // 
            this.filesItemEighteen.AppearanceItemCaption.Options.UseTextOptions = true;
            this.filesItemEighteen.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.filesItemEighteen.Control = this.confirmPasswordEdit;
            this.filesItemEighteen.CustomizationFormText = ResourceStrings.GetString(22377);
            this.filesItemEighteen.Location = new System.Drawing.Point(247, 48);
            this.filesItemEighteen.Name = ResourceStrings.GetString(16794);
            this.filesItemEighteen.Size = new System.Drawing.Size(313, 24);
            this.filesItemEighteen.Text = ResourceStrings.GetString(22377);
            this.filesItemEighteen.TextSize = new System.Drawing.Size(61, 13);
            // 
            // searchItem
            // 
            this.searchItem.Control = this.domainEdit;
            this.searchItem.CustomizationFormText = ResourceStrings.GetString(16860);
            this.searchItem.Location = new System.Drawing.Point(0, 0);
            this.searchItem.Name = ResourceStrings.GetString(16687);
            this.searchItem.Size = new System.Drawing.Size(560, 24);
            this.searchItem.Text = ResourceStrings.GetString(16860);
            this.searchItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // filesButtonsItem
            // 
            this.filesButtonsItem.Control = this.rightCheckTwo;
            this.filesButtonsItem.CustomizationFormText = ResourceStrings.GetString(16864);
            this.filesButtonsItem.Location = new System.Drawing.Point(0, 120);
            this.filesButtonsItem.Name = ResourceStrings.GetString(16864);
            this.filesButtonsItem.Size = new System.Drawing.Size(261, 24);
            this.filesButtonsItem.TextSize = new System.Drawing.Size(0, 0);
            this.filesButtonsItem.TextVisible = false;
            // 
            // filesItemFive
            // 
            this.filesItemFive.Control = this.rightCheckFour;
            this.filesItemFive.CustomizationFormText = ResourceStrings.GetString(16659);
            this.filesItemFive.Location = new System.Drawing.Point(0, 144);
            this.filesItemFive.Name = ResourceStrings.GetString(16659);
            this.filesItemFive.Size = new System.Drawing.Size(261, 24);
            this.filesItemFive.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemFive.TextVisible = false;
            // 
            // activeItem
            // 
            this.activeItem.Control = this.activeCheck;
            this.activeItem.CustomizationFormText = ResourceStrings.GetString(16767);
            this.activeItem.Location = new System.Drawing.Point(0, 168);
            this.activeItem.Name = ResourceStrings.GetString(16767);
            this.activeItem.Size = new System.Drawing.Size(261, 24);
            this.activeItem.TextSize = new System.Drawing.Size(0, 0);
            this.activeItem.TextVisible = false;
            // 
            // detailsLayoutGroup
            // 
            this.detailsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.permissionItemOne,
            this.permissionItemTwo,
            this.permissionItemThree,
            this.permissionItemFour,
            this.permissionItemFive,
            this.permissionItemSix,
            this.permissionItemSeven,
            this.permissionItemEight,
            this.permissionItemNine,
            this.permissionItemTen,
            this.permissionItemEleven,
            this.permissionItemTwelve,
            this.permissionSpacer,
            this.permissionItemThirteen,
            this.permissionItemFourteen,
            this.permissionItemFifteen,
            this.permissionItemSixteen,
            this.permissionItemSeventeen,
            this.adminItem,
            this.guestItem,
            this.roleItem,
            this.roleItemOne,
            this.roleItemTwo,
            this.roleItemThree});
            this.detailsLayoutGroup.Location = new System.Drawing.Point(261, 120);
            this.detailsLayoutGroup.Name = ResourceStrings.GetString(16892);
            this.detailsLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.detailsLayoutGroup.Size = new System.Drawing.Size(299, 222);
            this.detailsLayoutGroup.Text = ResourceStrings.GetString(16847);
            // 
            // permissionItemOne
            // 
            this.permissionItemOne.Control = this.permissionCheckTen;
            this.permissionItemOne.Location = new System.Drawing.Point(150, 19);
            this.permissionItemOne.MaxSize = new System.Drawing.Size(70, 23);
            this.permissionItemOne.MinSize = new System.Drawing.Size(70, 23);
            this.permissionItemOne.Name = ResourceStrings.GetString(16739);
            this.permissionItemOne.Size = new System.Drawing.Size(70, 24);
            this.permissionItemOne.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemOne.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemOne.TextVisible = false;
            // 
            // permissionItemTwo
            // 
            this.permissionItemTwo.Control = this.permissionCheckTwo;
            this.permissionItemTwo.Location = new System.Drawing.Point(220, 19);
            this.permissionItemTwo.Name = ResourceStrings.GetString(16819);
            this.permissionItemTwo.Size = new System.Drawing.Size(65, 24);
            this.permissionItemTwo.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemTwo.TextVisible = false;
            // 
            // permissionItemThree
            // 
            this.permissionItemThree.Control = this.permissionCheckFour;
            this.permissionItemThree.Location = new System.Drawing.Point(220, 43);
            this.permissionItemThree.Name = ResourceStrings.GetString(16727);
            this.permissionItemThree.Size = new System.Drawing.Size(65, 24);
            this.permissionItemThree.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemThree.TextVisible = false;
            // 
            // permissionItemFour
            // 
            this.permissionItemFour.Control = this.permissionCheckFive;
            this.permissionItemFour.Location = new System.Drawing.Point(150, 43);
            this.permissionItemFour.MaxSize = new System.Drawing.Size(70, 23);
            this.permissionItemFour.MinSize = new System.Drawing.Size(70, 23);
            this.permissionItemFour.Name = ResourceStrings.GetString(16523);
            this.permissionItemFour.Size = new System.Drawing.Size(70, 24);
            this.permissionItemFour.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemFour.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemFour.TextVisible = false;
            // 
            // permissionItemFive
            // 
            this.permissionItemFive.Control = this.permissionCheckOne;
            this.permissionItemFive.Location = new System.Drawing.Point(220, 67);
            this.permissionItemFive.Name = ResourceStrings.GetString(16699);
            this.permissionItemFive.Size = new System.Drawing.Size(65, 24);
            this.permissionItemFive.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemFive.TextVisible = false;
            // 
            // permissionItemSix
            // 
            this.permissionItemSix.Control = this.permissionCheckThree;
            this.permissionItemSix.Location = new System.Drawing.Point(220, 91);
            this.permissionItemSix.Name = ResourceStrings.GetString(16551);
            this.permissionItemSix.Size = new System.Drawing.Size(65, 24);
            this.permissionItemSix.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemSix.TextVisible = false;
            // 
            // permissionItemSeven
            // 
            this.permissionItemSeven.Control = this.permissionCheckEight;
            this.permissionItemSeven.Location = new System.Drawing.Point(150, 67);
            this.permissionItemSeven.MaxSize = new System.Drawing.Size(70, 23);
            this.permissionItemSeven.MinSize = new System.Drawing.Size(70, 23);
            this.permissionItemSeven.Name = ResourceStrings.GetString(17090);
            this.permissionItemSeven.Size = new System.Drawing.Size(70, 24);
            this.permissionItemSeven.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemSeven.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemSeven.TextVisible = false;
            // 
            // permissionItemEight
            // 
            this.permissionItemEight.Control = this.permissionCheckNine;
            this.permissionItemEight.Location = new System.Drawing.Point(150, 91);
            this.permissionItemEight.MaxSize = new System.Drawing.Size(70, 23);
            this.permissionItemEight.MinSize = new System.Drawing.Size(70, 23);
            this.permissionItemEight.Name = ResourceStrings.GetString(17118);
            this.permissionItemEight.Size = new System.Drawing.Size(70, 24);
            this.permissionItemEight.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemEight.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemEight.TextVisible = false;
            // 
            // permissionItemNine
            // 
            this.permissionItemNine.Control = this.permissionCheckSix;
            this.permissionItemNine.Location = new System.Drawing.Point(220, 115);
            this.permissionItemNine.Name = ResourceStrings.GetString(17130);
            this.permissionItemNine.Size = new System.Drawing.Size(65, 24);
            this.permissionItemNine.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemNine.TextVisible = false;
            // 
            // permissionItemTen
            // 
            this.permissionItemTen.Control = this.permissionCheckSeven;
            this.permissionItemTen.Location = new System.Drawing.Point(150, 115);
            this.permissionItemTen.MinSize = new System.Drawing.Size(23, 23);
            this.permissionItemTen.Name = ResourceStrings.GetString(16902);
            this.permissionItemTen.Size = new System.Drawing.Size(70, 24);
            this.permissionItemTen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemTen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemTen.TextVisible = false;
            // 
            // permissionItemEleven
            // 
            this.permissionItemEleven.Control = this.subHeaderLabel;
            this.permissionItemEleven.Location = new System.Drawing.Point(220, 0);
            this.permissionItemEleven.MaxSize = new System.Drawing.Size(65, 0);
            this.permissionItemEleven.MinSize = new System.Drawing.Size(65, 17);
            this.permissionItemEleven.Name = ResourceStrings.GetString(16914);
            this.permissionItemEleven.Size = new System.Drawing.Size(65, 19);
            this.permissionItemEleven.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemEleven.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemEleven.TextVisible = false;
            // 
            // permissionItemTwelve
            // 
            this.permissionItemTwelve.Control = this.headerLabel;
            this.permissionItemTwelve.Location = new System.Drawing.Point(150, 0);
            this.permissionItemTwelve.MaxSize = new System.Drawing.Size(70, 19);
            this.permissionItemTwelve.MinSize = new System.Drawing.Size(70, 19);
            this.permissionItemTwelve.Name = ResourceStrings.GetString(16942);
            this.permissionItemTwelve.Size = new System.Drawing.Size(70, 19);
            this.permissionItemTwelve.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.permissionItemTwelve.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemTwelve.TextVisible = false;
            // 
            // permissionSpacer
            // 
            this.permissionSpacer.AllowHotTrack = false;
            this.permissionSpacer.Location = new System.Drawing.Point(0, 0);
            this.permissionSpacer.Name = ResourceStrings.GetString(16954);
            this.permissionSpacer.Size = new System.Drawing.Size(150, 19);
            this.permissionSpacer.TextSize = new System.Drawing.Size(0, 0);
            // 
            // permissionItemThirteen
            // 
            this.permissionItemThirteen.Control = this.permissionLabelFive;
            this.permissionItemThirteen.Location = new System.Drawing.Point(0, 19);
            this.permissionItemThirteen.Name = ResourceStrings.GetString(16970);
            this.permissionItemThirteen.Size = new System.Drawing.Size(150, 24);
            this.permissionItemThirteen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemThirteen.TextVisible = false;
            // 
            // permissionItemFourteen
            // 
            this.permissionItemFourteen.Control = this.permissionLabelFour;
            this.permissionItemFourteen.Location = new System.Drawing.Point(0, 43);
            this.permissionItemFourteen.Name = ResourceStrings.GetString(16998);
            this.permissionItemFourteen.Size = new System.Drawing.Size(150, 24);
            this.permissionItemFourteen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemFourteen.TextVisible = false;
            // 
            // permissionItemFifteen
            // 
            this.permissionItemFifteen.Control = this.permissionLabelThree;
            this.permissionItemFifteen.Location = new System.Drawing.Point(0, 67);
            this.permissionItemFifteen.Name = ResourceStrings.GetString(17010);
            this.permissionItemFifteen.Size = new System.Drawing.Size(150, 24);
            this.permissionItemFifteen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemFifteen.TextVisible = false;
            // 
            // permissionItemSixteen
            // 
            this.permissionItemSixteen.Control = this.permissionLabelTwo;
            this.permissionItemSixteen.Location = new System.Drawing.Point(0, 91);
            this.permissionItemSixteen.Name = ResourceStrings.GetString(16782);
            this.permissionItemSixteen.Size = new System.Drawing.Size(150, 24);
            this.permissionItemSixteen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemSixteen.TextVisible = false;
            // 
            // permissionItemSeventeen
            // 
            this.permissionItemSeventeen.Control = this.permissionLabelOne;
            this.permissionItemSeventeen.Location = new System.Drawing.Point(0, 115);
            this.permissionItemSeventeen.Name = ResourceStrings.GetString(17321);
            this.permissionItemSeventeen.Size = new System.Drawing.Size(150, 24);
            this.permissionItemSeventeen.TextSize = new System.Drawing.Size(0, 0);
            this.permissionItemSeventeen.TextVisible = false;
            // 
            // adminItem
            // 
            this.adminItem.Control = this.guestCheck;
            this.adminItem.Location = new System.Drawing.Point(150, 139);
            this.adminItem.Name = ResourceStrings.GetString(17349);
            this.adminItem.Size = new System.Drawing.Size(70, 24);
            this.adminItem.TextSize = new System.Drawing.Size(0, 0);
            this.adminItem.TextVisible = false;
            // 
            // guestItem
            // 
            this.guestItem.Control = this.adminCheck2;
            this.guestItem.Location = new System.Drawing.Point(220, 139);
            this.guestItem.Name = ResourceStrings.GetString(17361);
            this.guestItem.Size = new System.Drawing.Size(65, 24);
            this.guestItem.TextSize = new System.Drawing.Size(0, 0);
            this.guestItem.TextVisible = false;
            // 
            // roleItem
            // 
            this.roleItem.Control = this.permissionLabelSix;
            this.roleItem.Location = new System.Drawing.Point(0, 139);
            this.roleItem.Name = ResourceStrings.GetString(17389);
            this.roleItem.Size = new System.Drawing.Size(150, 24);
            this.roleItem.TextSize = new System.Drawing.Size(0, 0);
            this.roleItem.TextVisible = false;
            // 
            // roleItemOne
            // 
            this.roleItemOne.Control = this.roleCheckTwo;
            this.roleItemOne.Location = new System.Drawing.Point(150, 163);
            this.roleItemOne.Name = ResourceStrings.GetString(17401);
            this.roleItemOne.Size = new System.Drawing.Size(70, 24);
            this.roleItemOne.TextSize = new System.Drawing.Size(0, 0);
            this.roleItemOne.TextVisible = false;
            // 
            // roleItemTwo
            // 
            this.roleItemTwo.Control = this.roleCheckOne;
            this.roleItemTwo.Location = new System.Drawing.Point(220, 163);
            this.roleItemTwo.Name = ResourceStrings.GetString(17173);
            this.roleItemTwo.Size = new System.Drawing.Size(65, 24);
            this.roleItemTwo.TextSize = new System.Drawing.Size(0, 0);
            this.roleItemTwo.TextVisible = false;
            // 
            // roleItemThree
            // 
            this.roleItemThree.Control = this.roleLabel;
            this.roleItemThree.Location = new System.Drawing.Point(0, 163);
            this.roleItemThree.Name = ResourceStrings.GetString(17185);
            this.roleItemThree.Size = new System.Drawing.Size(150, 24);
            this.roleItemThree.TextSize = new System.Drawing.Size(0, 0);
            this.roleItemThree.TextVisible = false;
            // 
            // filesGroup
            // 
            this.filesGroup.CustomizationFormText = ResourceStrings.GetString(17213);
            this.filesGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filesItemTen,
            this.filesItemEleven,
            this.filesItemTwelve,
            this.filesItemThirteen,
            this.filesItemFourteen,
            this.filesItemFifteen,
            this.filesItemSixteen});
            this.filesGroup.Location = new System.Drawing.Point(0, 192);
            this.filesGroup.Name = ResourceStrings.GetString(17228);
            this.filesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.filesGroup.Size = new System.Drawing.Size(261, 109);
            this.filesGroup.Text = ResourceStrings.GetString(17213);
            // 
            // filesItemTen
            // 
            this.filesItemTen.Control = this.activeFromCheck;
            this.filesItemTen.CustomizationFormText = ResourceStrings.GetString(17240);
            this.filesItemTen.Location = new System.Drawing.Point(0, 0);
            this.filesItemTen.MinSize = new System.Drawing.Size(94, 23);
            this.filesItemTen.Name = ResourceStrings.GetString(17240);
            this.filesItemTen.Size = new System.Drawing.Size(94, 24);
            this.filesItemTen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemTen.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemTen.TextVisible = false;
            // 
            // filesItemEleven
            // 
            this.filesItemEleven.Control = this.activeFromDate;
            this.filesItemEleven.CustomizationFormText = ResourceStrings.GetString(17269);
            this.filesItemEleven.Location = new System.Drawing.Point(94, 0);
            this.filesItemEleven.MaxSize = new System.Drawing.Size(85, 24);
            this.filesItemEleven.MinSize = new System.Drawing.Size(85, 24);
            this.filesItemEleven.Name = ResourceStrings.GetString(17269);
            this.filesItemEleven.Size = new System.Drawing.Size(85, 24);
            this.filesItemEleven.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemEleven.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemEleven.TextVisible = false;
            // 
            // filesItemTwelve
            // 
            this.filesItemTwelve.Control = this.activeFromTime;
            this.filesItemTwelve.CustomizationFormText = ResourceStrings.GetString(17026);
            this.filesItemTwelve.Location = new System.Drawing.Point(179, 0);
            this.filesItemTwelve.MaxSize = new System.Drawing.Size(68, 24);
            this.filesItemTwelve.MinSize = new System.Drawing.Size(68, 24);
            this.filesItemTwelve.Name = ResourceStrings.GetString(17026);
            this.filesItemTwelve.Size = new System.Drawing.Size(68, 24);
            this.filesItemTwelve.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemTwelve.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemTwelve.TextVisible = false;
            // 
            // filesItemThirteen
            // 
            this.filesItemThirteen.Control = this.activeToTime;
            this.filesItemThirteen.CustomizationFormText = ResourceStrings.GetString(23975);
            this.filesItemThirteen.Location = new System.Drawing.Point(179, 24);
            this.filesItemThirteen.Name = ResourceStrings.GetString(23975);
            this.filesItemThirteen.Size = new System.Drawing.Size(68, 24);
            this.filesItemThirteen.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemThirteen.TextVisible = false;
            // 
            // filesItemFourteen
            // 
            this.filesItemFourteen.Control = this.activeToDate;
            this.filesItemFourteen.CustomizationFormText = ResourceStrings.GetString(23987);
            this.filesItemFourteen.Location = new System.Drawing.Point(94, 24);
            this.filesItemFourteen.Name = ResourceStrings.GetString(23987);
            this.filesItemFourteen.Size = new System.Drawing.Size(85, 24);
            this.filesItemFourteen.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemFourteen.TextVisible = false;
            // 
            // filesItemFifteen
            // 
            this.filesItemFifteen.Control = this.activeToCheck;
            this.filesItemFifteen.CustomizationFormText = ResourceStrings.GetString(24015);
            this.filesItemFifteen.Location = new System.Drawing.Point(0, 24);
            this.filesItemFifteen.Name = ResourceStrings.GetString(24015);
            this.filesItemFifteen.Size = new System.Drawing.Size(94, 50);
            this.filesItemFifteen.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemFifteen.TextVisible = false;
            // 
            // filesItemSixteen
            // 
            this.filesItemSixteen.Control = this.weekScheduleButton;
            this.filesItemSixteen.CustomizationFormText = ResourceStrings.GetString(24028);
            this.filesItemSixteen.Location = new System.Drawing.Point(94, 48);
            this.filesItemSixteen.MaxSize = new System.Drawing.Size(153, 26);
            this.filesItemSixteen.MinSize = new System.Drawing.Size(153, 26);
            this.filesItemSixteen.Name = ResourceStrings.GetString(24028);
            this.filesItemSixteen.Size = new System.Drawing.Size(153, 26);
            this.filesItemSixteen.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemSixteen.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemSixteen.TextVisible = false;
            // 
            // filesItemFour
            // 
            this.filesItemFour.Control = this.rightCheckThree;
            this.filesItemFour.CustomizationFormText = ResourceStrings.GetString(24040);
            this.filesItemFour.Location = new System.Drawing.Point(261, 96);
            this.filesItemFour.Name = ResourceStrings.GetString(24040);
            this.filesItemFour.Size = new System.Drawing.Size(299, 24);
            this.filesItemFour.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemFour.TextVisible = false;
            // 
            // roleSpacer
            // 
            this.roleSpacer.AllowHotTrack = false;
            this.roleSpacer.Location = new System.Drawing.Point(0, 325);
            this.roleSpacer.Name = ResourceStrings.GetString(23812);
            this.roleSpacer.Size = new System.Drawing.Size(261, 34);
            this.roleSpacer.TextSize = new System.Drawing.Size(0, 0);
            // 
            // roleSpacerTwo
            // 
            this.roleSpacerTwo.AllowHotTrack = false;
            this.roleSpacerTwo.Location = new System.Drawing.Point(0, 359);
            this.roleSpacerTwo.Name = ResourceStrings.GetString(23828);
            this.roleSpacerTwo.Size = new System.Drawing.Size(560, 94);
            this.roleSpacerTwo.TextSize = new System.Drawing.Size(0, 0);
            // 
            // filesItemEight
            // 
            this.filesItemEight.Control = this.noDeleteCheck;
            this.filesItemEight.CustomizationFormText = ResourceStrings.GetString(23844);
            this.filesItemEight.Location = new System.Drawing.Point(0, 301);
            this.filesItemEight.Name = ResourceStrings.GetString(23844);
            this.filesItemEight.Size = new System.Drawing.Size(261, 24);
            this.filesItemEight.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemEight.TextVisible = false;
            // 
            // roleItemFour
            // 
            this.roleItemFour.Control = this.roleLabelTwo;
            this.roleItemFour.Location = new System.Drawing.Point(261, 342);
            this.roleItemFour.Name = ResourceStrings.GetString(23856);
            this.roleItemFour.Size = new System.Drawing.Size(299, 17);
            this.roleItemFour.TextSize = new System.Drawing.Size(0, 0);
            this.roleItemFour.TextVisible = false;
            // 
            // detailsPage
            // 
            this.detailsPage.CustomizationFormText = ResourceStrings.GetString(23884);
            this.detailsPage.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.rightsTreeItem,
            this.exportItem,
            this.progressItem});
            this.detailsPage.Location = new System.Drawing.Point(0, 0);
            this.detailsPage.Name = ResourceStrings.GetString(23894);
            this.detailsPage.Size = new System.Drawing.Size(570, 484);
            this.detailsPage.Text = ResourceStrings.GetString(23884);
            // 
            // rightsTreeItem
            // 
            this.rightsTreeItem.Control = this.fileTree;
            this.rightsTreeItem.CustomizationFormText = ResourceStrings.GetString(23896);
            this.rightsTreeItem.Location = new System.Drawing.Point(0, 0);
            this.rightsTreeItem.Name = ResourceStrings.GetString(23910);
            this.rightsTreeItem.Size = new System.Drawing.Size(570, 458);
            this.rightsTreeItem.Text = ResourceStrings.GetString(23896);
            this.rightsTreeItem.TextSize = new System.Drawing.Size(0, 0);
            this.rightsTreeItem.TextVisible = false;
            // 
            // exportItem
            // 
            this.exportItem.Control = this.exportButton;
            this.exportItem.CustomizationFormText = ResourceStrings.GetString(23507);
            this.exportItem.Location = new System.Drawing.Point(0, 458);
            this.exportItem.MaxSize = new System.Drawing.Size(96, 0);
            this.exportItem.MinSize = new System.Drawing.Size(96, 26);
            this.exportItem.Name = ResourceStrings.GetString(23507);
            this.exportItem.Size = new System.Drawing.Size(96, 26);
            this.exportItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.exportItem.TextSize = new System.Drawing.Size(0, 0);
            this.exportItem.TextVisible = false;
            // 
            // progressItem
            // 
            this.progressItem.Control = this.progressBar;
            this.progressItem.CustomizationFormText = ResourceStrings.GetString(23535);
            this.progressItem.Location = new System.Drawing.Point(96, 458);
            this.progressItem.Name = ResourceStrings.GetString(23535);
            this.progressItem.Size = new System.Drawing.Size(474, 26);
            this.progressItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressItem.TextVisible = false;
            // 
            // infoItem
            // 
            this.infoItem.Control = this.infoButton;
            this.infoItem.CustomizationFormText = ResourceStrings.GetString(23539);
            this.infoItem.Location = new System.Drawing.Point(218, 517);
            this.infoItem.MaxSize = new System.Drawing.Size(150, 0);
            this.infoItem.MinSize = new System.Drawing.Size(150, 26);
            this.infoItem.Name = ResourceStrings.GetString(23539);
            this.infoItem.Size = new System.Drawing.Size(150, 26);
            this.infoItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.infoItem.TextSize = new System.Drawing.Size(0, 0);
            this.infoItem.TextVisible = false;
            // 
            // filesItemSix
            // 
            this.filesItemSix.Control = this.cancelButton;
            this.filesItemSix.CustomizationFormText = ResourceStrings.GetString(23296);
            this.filesItemSix.Location = new System.Drawing.Point(658, 517);
            this.filesItemSix.MaxSize = new System.Drawing.Size(140, 0);
            this.filesItemSix.MinSize = new System.Drawing.Size(140, 26);
            this.filesItemSix.Name = ResourceStrings.GetString(23296);
            this.filesItemSix.Size = new System.Drawing.Size(140, 26);
            this.filesItemSix.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemSix.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemSix.TextVisible = false;
            // 
            // filesItemSeven
            // 
            this.filesItemSeven.Control = this.closeButton;
            this.filesItemSeven.CustomizationFormText = ResourceStrings.GetString(23325);
            this.filesItemSeven.Location = new System.Drawing.Point(518, 517);
            this.filesItemSeven.MaxSize = new System.Drawing.Size(140, 0);
            this.filesItemSeven.MinSize = new System.Drawing.Size(140, 26);
            this.filesItemSeven.Name = ResourceStrings.GetString(23325);
            this.filesItemSeven.Size = new System.Drawing.Size(140, 26);
            this.filesItemSeven.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filesItemSeven.TextSize = new System.Drawing.Size(0, 0);
            this.filesItemSeven.TextVisible = false;
            // 
            // resetItem
            // 
            this.resetItem.Control = this.resetButton;
            this.resetItem.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.resetItem.Location = new System.Drawing.Point(188, 412);
            this.resetItem.MaxSize = new System.Drawing.Size(30, 26);
            this.resetItem.MinSize = new System.Drawing.Size(30, 26);
            this.resetItem.Name = ResourceStrings.GetString(23338);
            this.resetItem.Size = new System.Drawing.Size(30, 26);
            this.resetItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.resetItem.TextSize = new System.Drawing.Size(0, 0);
            this.resetItem.TextVisible = false;
            // 
            // spacerItemThree
            // 
            this.spacerItemThree.AllowHotTrack = false;
            this.spacerItemThree.Location = new System.Drawing.Point(145, 412);
            this.spacerItemThree.Name = ResourceStrings.GetString(23366);
            this.spacerItemThree.Size = new System.Drawing.Size(13, 26);
            this.spacerItemThree.TextSize = new System.Drawing.Size(0, 0);
            // 
            // closeItem
            // 
            this.closeItem.Control = this.closeButton2;
            this.closeItem.Location = new System.Drawing.Point(158, 412);
            this.closeItem.MaxSize = new System.Drawing.Size(30, 26);
            this.closeItem.MinSize = new System.Drawing.Size(30, 26);
            this.closeItem.Name = ResourceStrings.GetString(23382);
            this.closeItem.Size = new System.Drawing.Size(30, 26);
            this.closeItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.closeItem.TextSize = new System.Drawing.Size(0, 0);
            this.closeItem.TextVisible = false;
            // 
            // roleLookUpItem
            // 
            this.roleLookUpItem.Control = this.fileSourceLookUp;
            this.roleLookUpItem.Location = new System.Drawing.Point(368, 517);
            this.roleLookUpItem.Name = ResourceStrings.GetString(23394);
            this.roleLookUpItem.Size = new System.Drawing.Size(150, 26);
            this.roleLookUpItem.Text = ResourceStrings.GetString(23422);
            this.roleLookUpItem.TextSize = new System.Drawing.Size(33, 13);
            // 
            // validationProvider
            // 
            this.validationProvider.ValidateHiddenControls = false;
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = ResourceStrings.GetString(23175);
            this.openFileDialog.Multiselect = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = ResourceStrings.GetString(23175);
            this.saveFileDialog.RestoreDirectory = true;
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBarItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadBarItem)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = ResourceStrings.GetString(23474);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.collapseBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBarItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyBarItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteBarItem)});
            this.gridContextMenu.Manager = this.barManager;
            this.gridContextMenu.Name = ResourceStrings.GetString(23484);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // UserManagerServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Name = ResourceStrings.GetString(23493);
            this.Size = new System.Drawing.Size(802, 547);
            this.Load += new System.EventHandler(this.UserManagerServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rightsCheckRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSourceLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleCheckOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleCheckTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminCheck2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guestCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckThree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckFour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckFive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckSix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckSeven.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckEight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckNine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionCheckTen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.domainEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedDeviceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedCheckRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeToCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeFromCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckThree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightCheckFour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDeleteCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hashEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.credentialsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchStatusItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPagerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchSortItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchCountItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupINFO_CAPTION)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonFilesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemNine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSeventeen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEighteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesButtonsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSeven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemEight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemNine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemEleven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemTwelve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemThirteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFourteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemFifteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSixteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionItemSeventeen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guestItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemTen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEleven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemTwelve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemThirteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFourteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFifteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSixteen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemFour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleSpacerTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemEight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleItemFour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightsTreeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesItemSeven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleLookUpItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
} // end if namesapce
