using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace AlnoVik
{
    partial class UserManagerServer
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagerServer));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule5 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn21 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditMemgerId = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListRoles = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn22 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.MyLayoutControlAllX = new DevExpress.XtraLayout.LayoutControl();
            this.cboxUserType = new DevExpress.XtraEditors.LookUpEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.chExAddGroup = new DevExpress.XtraEditors.LabelControl();
            this.chExGroupPermission = new DevExpress.XtraEditors.LabelControl();
            this.chEdAddGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chEdGroupPermission = new DevExpress.XtraEditors.CheckEdit();
            this.chExRead = new DevExpress.XtraEditors.LabelControl();
            this.chEdRead = new DevExpress.XtraEditors.CheckEdit();
            this.chEdWrite = new DevExpress.XtraEditors.CheckEdit();
            this.chExWrite = new DevExpress.XtraEditors.LabelControl();
            this.chExChange = new DevExpress.XtraEditors.LabelControl();
            this.chExColHeadAdd = new DevExpress.XtraEditors.LabelControl();
            this.chExColHeadEdit = new DevExpress.XtraEditors.LabelControl();
            this.chExColHeadDel = new DevExpress.XtraEditors.LabelControl();
            this.chExDelGroup = new DevExpress.XtraEditors.LabelControl();
            this.chExUnDelGroup = new DevExpress.XtraEditors.LabelControl();
            this.chEdColHeadAdd = new DevExpress.XtraEditors.CheckEdit();
            this.chEdColHeadDel = new DevExpress.XtraEditors.CheckEdit();
            this.chEdUserPermission = new DevExpress.XtraEditors.CheckEdit();
            this.chEdColHeadEdit = new DevExpress.XtraEditors.CheckEdit();
            this.chEdUnDelGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chEdChange = new DevExpress.XtraEditors.CheckEdit();
            this.chEdMemGrouping = new DevExpress.XtraEditors.CheckEdit();
            this.chEdViewPerm = new DevExpress.XtraEditors.CheckEdit();
            this.chEdMemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chEdDelGroup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleBtnL2R = new DevExpress.XtraEditors.SimpleButton();
            this.simpleBtnR2L = new DevExpress.XtraEditors.SimpleButton();
            this.chkUserOption = new DevExpress.XtraEditors.CheckEdit();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.textRegistersCount = new DevExpress.XtraEditors.TextEdit();
            this.butAddMember = new DevExpress.XtraEditors.SimpleButton();
            this.treeUsers = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imgIcons = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.butCreateGroup = new DevExpress.XtraEditors.SimpleButton();
            this.gridEndpoints = new DevExpress.XtraGrid.GridControl();
            this.gridViewEndpoints = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEndpointNAme = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditEndpoint = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndpointId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndpointType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridEndpointGroup = new DevExpress.XtraGrid.GridControl();
            this.gridViewGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupNames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupChoice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.butAddGroup = new DevExpress.XtraEditors.SimpleButton();
            this.TextPass = new DevExpress.XtraEditors.TextEdit();
            this.TextUser = new DevExpress.XtraEditors.TextEdit();
            this.TextLogin = new DevExpress.XtraEditors.SimpleButton();
            this.TextServPoint = new DevExpress.XtraEditors.TextEdit();
            this.TextDB = new DevExpress.XtraEditors.SimpleButton();
            this.TextAdres = new DevExpress.XtraEditors.SimpleButton();
            this.butGroupMembers = new DevExpress.XtraEditors.SimpleButton();
            this.butOpenPermissions = new DevExpress.XtraEditors.SimpleButton();
            this.butApplyPeriod = new DevExpress.XtraEditors.SimpleButton();
            this.timeEditIdTill = new DevExpress.XtraEditors.TimeEdit();
            this.dateEditIdTill = new DevExpress.XtraEditors.DateEdit();
            this.IdLastCalcTill = new DevExpress.XtraEditors.CheckEdit();
            this.timeEditIdFrom = new DevExpress.XtraEditors.TimeEdit();
            this.dateEditIdFrom = new DevExpress.XtraEditors.DateEdit();
            this.IdLastCalcFrom = new DevExpress.XtraEditors.CheckEdit();
            this.textRegistersServerPoint = new DevExpress.XtraEditors.TextEdit();
            this.chkUseNetworLogin = new DevExpress.XtraEditors.CheckEdit();
            this.changePass = new DevExpress.XtraEditors.CheckEdit();
            this.isAutoGRAPHOnly = new DevExpress.XtraEditors.CheckEdit();
            this.isModifyDate = new DevExpress.XtraEditors.CheckEdit();
            this.isEndpointONLYLogin = new DevExpress.XtraEditors.CheckEdit();
            this.textUserGroupId = new DevExpress.XtraEditors.TextEdit();
            this.textUserPassword = new DevExpress.XtraEditors.TextEdit();
            this.butClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupsCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupLogin = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemAddGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgroupServerUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.UserPelrimexTab = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupINFO_CAPTION = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemUserGroupId = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkUseNetworLoginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemServerPoint = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemUserPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lctextServPoint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcchtextRegistersCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.changePassItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.isModifyDateItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemUserOption = new DevExpress.XtraLayout.LayoutControlItem();
            this.PermissionsBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciDelGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciColHeadDel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciColHeadEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUnDelGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciColHeadAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUserPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciViewPerm = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMemGrouping = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUnDelGroupCaption = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDelGroupCaption = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpacePermissions = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciExColHeadDel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExColHeadEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExColHeadAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExChange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExWrite = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWrite = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRead = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExRead = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGroupPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAddGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExGroupPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupPeriod = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLastCalcFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTimeFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTimeTill = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateTill = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLastCalcTill = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciApplyPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.isAutoGRAPHOnlyItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.isEndpointONLYLoginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExAddGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.GroupsDirectoryTab = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridEndpointGroupX = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridEndpointsX = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceGroupButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciOpenPermissions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGroupMembers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTextEndpoint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTextDB = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemGroups = new DevExpress.XtraLayout.EmptySpaceItem();
            this.GroupsListTab = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciUserList = new DevExpress.XtraLayout.LayoutControlItem();
            this.butCreateGroupX = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutCIcounter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem54 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem55 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem53 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.folderBrowserDialogX = new System.Windows.Forms.FolderBrowserDialog();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMemgerId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MyLayoutControlAllX)).BeginInit();
            this.MyLayoutControlAllX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxUserType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdAddGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdGroupPermission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdRead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdWrite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadDel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdUserPermission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdUnDelGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdMemGrouping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdViewPerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdMemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdDelGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRegistersCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEndpoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEndpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextPass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextServPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditIdTill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdTill.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdTill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdLastCalcTill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditIdFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdLastCalcFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRegistersServerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNetworLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.changePass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isAutoGRAPHOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isModifyDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isEndpointONLYLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserGroupId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgroupServerUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserPelrimexTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupINFO_CAPTION)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserGroupId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNetworLoginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemServerPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lctextServPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcchtextRegistersCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.changePassItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isModifyDateItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDelGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUnDelGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViewPerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUnDelGroupCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDelGroupCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpacePermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExWrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGroupPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExGroupPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLastCalcFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeTill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLastCalcTill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplyPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isAutoGRAPHOnlyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isEndpointONLYLoginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExAddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsDirectoryTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointGroupX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointsX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceGroupButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenPermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGroupMembers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextEndpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsListTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCreateGroupX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCIcounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListColumn20
            // 
            this.treeListColumn20.Caption = "Name";
            this.treeListColumn20.FieldName = "USER_NAME";
            this.treeListColumn20.Name = "treeListColumn20";
            // 
            // treeListColumn21
            // 
            this.treeListColumn21.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn21.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn21.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeListColumn21.Caption = "Member";
            this.treeListColumn21.ColumnEdit = this.repositoryItemCheckEditMemgerId;
            this.treeListColumn21.FieldName = "MemberId";
            this.treeListColumn21.Name = "treeListColumn21";
            this.treeListColumn21.OptionsColumn.FixedWidth = true;
            this.treeListColumn21.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn21.OptionsFilter.AllowFilter = false;
            this.treeListColumn21.Visible = true;
            this.treeListColumn21.VisibleIndex = 4;
            this.treeListColumn21.Width = 50;
            // 
            // repositoryItemCheckEditMemgerId
            // 
            this.repositoryItemCheckEditMemgerId.AutoHeight = false;
            this.repositoryItemCheckEditMemgerId.Caption = "";
            this.repositoryItemCheckEditMemgerId.Name = "repositoryItemCheckEditMemgerId";
            // 
            // treeListRoles
            // 
            this.treeListRoles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListRoles.Appearance.SelectedRow.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.treeListRoles.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListRoles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn22});
            this.treeListRoles.DataSource = null;
            this.treeListRoles.KeyFieldName = "USER_ID";
            this.treeListRoles.Location = new System.Drawing.Point(4, 4);
            this.treeListRoles.Name = "treeListRoles";
            this.treeListRoles.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.treeListRoles.OptionsView.ShowAutoFilterRow = true;
            this.treeListRoles.OptionsView.ShowHorzLines = false;
            this.treeListRoles.OptionsView.ShowIndicator = false;
            this.treeListRoles.OptionsView.ShowRoot = false;
            this.treeListRoles.OptionsView.ShowVertLines = false;
            this.treeListRoles.ParentFieldName = "ENDPOINT_ID";
            this.treeListRoles.Size = new System.Drawing.Size(214, 411);
            this.treeListRoles.TabIndex = 0;
            this.treeListRoles.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.treeListRoles_GetNodeDisplayValue);
            this.treeListRoles.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeListRoles_BeforeCollapse);
            this.treeListRoles.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeListRoles_BeforeFocusNode);
            this.treeListRoles.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListRoles_FocusedNodeChanged);
            this.treeListRoles.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeListRoles_CustomDrawNodeCell);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Group";
            this.treeListColumn1.FieldName = "ENDPOINT_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Name";
            this.treeListColumn2.FieldName = "USER_IDENTITY";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn22
            // 
            this.treeListColumn22.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn22.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn22.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn22.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeListColumn22.Caption = "GroupsDirectoryTab";
            this.treeListColumn22.FieldName = "USER_ID";
            this.treeListColumn22.Name = "treeListColumn22";
            this.treeListColumn22.OptionsColumn.AllowEdit = false;
            this.treeListColumn22.OptionsColumn.FixedWidth = true;
            this.treeListColumn22.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn22.OptionsFilter.AllowFilter = false;
            this.treeListColumn22.Visible = true;
            this.treeListColumn22.VisibleIndex = 1;
            this.treeListColumn22.Width = 45;
            // 
            // MyLayoutControlAllX
            // 
            this.MyLayoutControlAllX.AllowCustomization = false;
            this.MyLayoutControlAllX.Controls.Add(this.cboxUserType);
            this.MyLayoutControlAllX.Controls.Add(this.chExAddGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chExGroupPermission);
            this.MyLayoutControlAllX.Controls.Add(this.chEdAddGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chEdGroupPermission);
            this.MyLayoutControlAllX.Controls.Add(this.chExRead);
            this.MyLayoutControlAllX.Controls.Add(this.chEdRead);
            this.MyLayoutControlAllX.Controls.Add(this.chEdWrite);
            this.MyLayoutControlAllX.Controls.Add(this.chExWrite);
            this.MyLayoutControlAllX.Controls.Add(this.chExChange);
            this.MyLayoutControlAllX.Controls.Add(this.chExColHeadAdd);
            this.MyLayoutControlAllX.Controls.Add(this.chExColHeadEdit);
            this.MyLayoutControlAllX.Controls.Add(this.chExColHeadDel);
            this.MyLayoutControlAllX.Controls.Add(this.chExDelGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chExUnDelGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chEdColHeadAdd);
            this.MyLayoutControlAllX.Controls.Add(this.chEdColHeadDel);
            this.MyLayoutControlAllX.Controls.Add(this.chEdUserPermission);
            this.MyLayoutControlAllX.Controls.Add(this.chEdColHeadEdit);
            this.MyLayoutControlAllX.Controls.Add(this.chEdUnDelGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chEdChange);
            this.MyLayoutControlAllX.Controls.Add(this.chEdMemGrouping);
            this.MyLayoutControlAllX.Controls.Add(this.chEdViewPerm);
            this.MyLayoutControlAllX.Controls.Add(this.chEdMemGroup);
            this.MyLayoutControlAllX.Controls.Add(this.chEdDelGroup);
            this.MyLayoutControlAllX.Controls.Add(this.simpleBtnL2R);
            this.MyLayoutControlAllX.Controls.Add(this.simpleBtnR2L);
            this.MyLayoutControlAllX.Controls.Add(this.chkUserOption);
            this.MyLayoutControlAllX.Controls.Add(this.progressBar);
            this.MyLayoutControlAllX.Controls.Add(this.textRegistersCount);
            this.MyLayoutControlAllX.Controls.Add(this.butAddMember);
            this.MyLayoutControlAllX.Controls.Add(this.treeUsers);
            this.MyLayoutControlAllX.Controls.Add(this.butCreateGroup);
            this.MyLayoutControlAllX.Controls.Add(this.gridEndpoints);
            this.MyLayoutControlAllX.Controls.Add(this.gridEndpointGroup);
            this.MyLayoutControlAllX.Controls.Add(this.butAddGroup);
            this.MyLayoutControlAllX.Controls.Add(this.TextPass);
            this.MyLayoutControlAllX.Controls.Add(this.TextUser);
            this.MyLayoutControlAllX.Controls.Add(this.TextLogin);
            this.MyLayoutControlAllX.Controls.Add(this.treeListRoles);
            this.MyLayoutControlAllX.Controls.Add(this.TextServPoint);
            this.MyLayoutControlAllX.Controls.Add(this.TextDB);
            this.MyLayoutControlAllX.Controls.Add(this.TextAdres);
            this.MyLayoutControlAllX.Controls.Add(this.butGroupMembers);
            this.MyLayoutControlAllX.Controls.Add(this.butOpenPermissions);
            this.MyLayoutControlAllX.Controls.Add(this.butApplyPeriod);
            this.MyLayoutControlAllX.Controls.Add(this.timeEditIdTill);
            this.MyLayoutControlAllX.Controls.Add(this.dateEditIdTill);
            this.MyLayoutControlAllX.Controls.Add(this.IdLastCalcTill);
            this.MyLayoutControlAllX.Controls.Add(this.timeEditIdFrom);
            this.MyLayoutControlAllX.Controls.Add(this.dateEditIdFrom);
            this.MyLayoutControlAllX.Controls.Add(this.IdLastCalcFrom);
            this.MyLayoutControlAllX.Controls.Add(this.textRegistersServerPoint);
            this.MyLayoutControlAllX.Controls.Add(this.chkUseNetworLogin);
            this.MyLayoutControlAllX.Controls.Add(this.changePass);
            this.MyLayoutControlAllX.Controls.Add(this.isAutoGRAPHOnly);
            this.MyLayoutControlAllX.Controls.Add(this.isModifyDate);
            this.MyLayoutControlAllX.Controls.Add(this.isEndpointONLYLogin);
            this.MyLayoutControlAllX.Controls.Add(this.textUserGroupId);
            this.MyLayoutControlAllX.Controls.Add(this.textUserPassword);
            this.MyLayoutControlAllX.Controls.Add(this.butClose);
            this.MyLayoutControlAllX.Controls.Add(this.groupsCancel);
            this.MyLayoutControlAllX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MyLayoutControlAllX.Location = new System.Drawing.Point(0, 0);
            this.MyLayoutControlAllX.Name = "MyLayoutControlAllX";
            this.MyLayoutControlAllX.Root = this.layoutControlGroup1;
            this.MyLayoutControlAllX.Size = new System.Drawing.Size(802, 547);
            this.MyLayoutControlAllX.TabIndex = 2;
            // 
            // cboxUserType
            // 
            this.cboxUserType.Location = new System.Drawing.Point(408, 521);
            this.cboxUserType.MenuManager = this.barManager1;
            this.cboxUserType.Name = "cboxUserType";
            this.cboxUserType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxUserType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Question", "Name")});
            this.cboxUserType.Properties.DisplayMember = "Question";
            this.cboxUserType.Properties.ShowFooter = false;
            this.cboxUserType.Properties.ShowHeader = false;
            this.cboxUserType.Properties.ShowLines = false;
            this.cboxUserType.Properties.ValueMember = "Code";
            this.cboxUserType.Size = new System.Drawing.Size(110, 20);
            this.cboxUserType.StyleController = this.MyLayoutControlAllX;
            this.cboxUserType.TabIndex = 52;
            this.cboxUserType.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cboxUserType_EditValueChanging);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8});
            this.barManager1.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(802, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 547);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(802, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 547);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(802, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 547);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Open permissions";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Find In Table ";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Find next in Table";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Copy Id ";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Past Right";
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Close permissions";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
            this.barButtonItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.LargeImage")));
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Find In Table ";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Find next in Table";
            this.barButtonItem8.Id = 7;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // chExAddGroup
            // 
            this.chExAddGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExAddGroup.Location = new System.Drawing.Point(493, 385);
            this.chExAddGroup.Name = "chExAddGroup";
            this.chExAddGroup.Size = new System.Drawing.Size(295, 13);
            this.chExAddGroup.StyleController = this.MyLayoutControlAllX;
            this.chExAddGroup.TabIndex = 51;
            // 
            // chExGroupPermission
            // 
            this.chExGroupPermission.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExGroupPermission.Location = new System.Drawing.Point(500, 355);
            this.chExGroupPermission.Name = "chExGroupPermission";
            this.chExGroupPermission.Size = new System.Drawing.Size(146, 13);
            this.chExGroupPermission.StyleController = this.MyLayoutControlAllX;
            this.chExGroupPermission.TabIndex = 50;
            this.chExGroupPermission.Text = "Edit Group Permission";
            // 
            // chEdAddGroup
            // 
            this.chEdAddGroup.Location = new System.Drawing.Point(720, 355);
            this.chEdAddGroup.MenuManager = this.barManager1;
            this.chEdAddGroup.Name = "chEdAddGroup";
            this.chEdAddGroup.Properties.Caption = "";
            this.chEdAddGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdAddGroup.Size = new System.Drawing.Size(61, 19);
            this.chEdAddGroup.StyleController = this.MyLayoutControlAllX;
            this.chEdAddGroup.TabIndex = 49;
            this.chEdAddGroup.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdGroupPermission
            // 
            this.chEdGroupPermission.Location = new System.Drawing.Point(650, 355);
            this.chEdGroupPermission.MenuManager = this.barManager1;
            this.chEdGroupPermission.Name = "chEdGroupPermission";
            this.chEdGroupPermission.Properties.Caption = "";
            this.chEdGroupPermission.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdGroupPermission.Size = new System.Drawing.Size(66, 19);
            this.chEdGroupPermission.StyleController = this.MyLayoutControlAllX;
            this.chEdGroupPermission.TabIndex = 48;
            this.chEdGroupPermission.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chExRead
            // 
            this.chExRead.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExRead.Location = new System.Drawing.Point(500, 332);
            this.chExRead.Name = "chExRead";
            this.chExRead.Size = new System.Drawing.Size(146, 13);
            this.chExRead.StyleController = this.MyLayoutControlAllX;
            this.chExRead.TabIndex = 47;
            this.chExRead.Text = "Get Users Info";
            this.chExRead.ToolTip = "Read Only";
            // 
            // chEdRead
            // 
            this.chEdRead.Location = new System.Drawing.Point(720, 332);
            this.chEdRead.MenuManager = this.barManager1;
            this.chEdRead.Name = "chEdRead";
            this.chEdRead.Properties.Caption = "";
            this.chEdRead.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdRead.Size = new System.Drawing.Size(61, 19);
            this.chEdRead.StyleController = this.MyLayoutControlAllX;
            this.chEdRead.TabIndex = 46;
            this.chEdRead.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdWrite
            // 
            this.chEdWrite.Location = new System.Drawing.Point(650, 332);
            this.chEdWrite.MenuManager = this.barManager1;
            this.chEdWrite.Name = "chEdWrite";
            this.chEdWrite.Properties.Caption = "";
            this.chEdWrite.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdWrite.Size = new System.Drawing.Size(66, 19);
            this.chEdWrite.StyleController = this.MyLayoutControlAllX;
            this.chEdWrite.TabIndex = 45;
            this.chEdWrite.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chExWrite
            // 
            this.chExWrite.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExWrite.Location = new System.Drawing.Point(500, 309);
            this.chExWrite.Name = "chExWrite";
            this.chExWrite.Size = new System.Drawing.Size(146, 13);
            this.chExWrite.StyleController = this.MyLayoutControlAllX;
            this.chExWrite.TabIndex = 38;
            this.chExWrite.Text = "Edit Data";
            this.chExWrite.ToolTip = "Web - Server \r\ndatabase must have an API function \"DBEditField(context, table, o" +
                "bjectKey, fieldName, fieldValue)\".";
            // 
            // chExChange
            // 
            this.chExChange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExChange.Location = new System.Drawing.Point(500, 286);
            this.chExChange.Name = "chExChange";
            this.chExChange.Size = new System.Drawing.Size(146, 13);
            this.chExChange.StyleController = this.MyLayoutControlAllX;
            this.chExChange.TabIndex = 35;
            this.chExChange.Text = "Change Icon";
            this.chExChange.ToolTip = "Web - Server \r\ndatabase must have an API function \"DBProductIconSet(context, produ" +
                "ctKey, fieldName, fieldType, blobValue)\".";
            // 
            // chExColHeadAdd
            // 
            this.chExColHeadAdd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExColHeadAdd.Location = new System.Drawing.Point(500, 263);
            this.chExColHeadAdd.Name = "chExColHeadAdd";
            this.chExColHeadAdd.Size = new System.Drawing.Size(146, 13);
            this.chExColHeadAdd.StyleController = this.MyLayoutControlAllX;
            this.chExColHeadAdd.TabIndex = 32;
            this.chExColHeadAdd.Text = "Add Column";
            this.chExColHeadAdd.ToolTip = "Web - Server \r\ndatabase must have an API function \"DBProductColumnNew(context, pr" +
                "oductKey, columnName, attributeName, dataType)\".";
            // 
            // chExColHeadEdit
            // 
            this.chExColHeadEdit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExColHeadEdit.Location = new System.Drawing.Point(500, 240);
            this.chExColHeadEdit.Name = "chExColHeadEdit";
            this.chExColHeadEdit.Size = new System.Drawing.Size(146, 13);
            this.chExColHeadEdit.StyleController = this.MyLayoutControlAllX;
            this.chExColHeadEdit.TabIndex = 29;
            this.chExColHeadEdit.Text = "Edit Column";
            this.chExColHeadEdit.ToolTip = "Web - Server \r\ndatabase must have an API function \"DBProductColumnNew(context, pr" +
                "oductKey, columnName, attributeName, dataType)\".";
            // 
            // chExColHeadDel
            // 
            this.chExColHeadDel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExColHeadDel.Location = new System.Drawing.Point(500, 217);
            this.chExColHeadDel.Name = "chExColHeadDel";
            this.chExColHeadDel.Size = new System.Drawing.Size(146, 13);
            this.chExColHeadDel.StyleController = this.MyLayoutControlAllX;
            this.chExColHeadDel.TabIndex = 26;
            this.chExColHeadDel.Text = "Delete Column";
            this.chExColHeadDel.ToolTip = "Read Only";
            // 
            // chExDelGroup
            // 
            this.chExDelGroup.Appearance.Options.UseTextOptions = true;
            this.chExDelGroup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chExDelGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExDelGroup.Location = new System.Drawing.Point(650, 198);
            this.chExDelGroup.Name = "chExDelGroup";
            this.chExDelGroup.Size = new System.Drawing.Size(66, 15);
            this.chExDelGroup.StyleController = this.MyLayoutControlAllX;
            this.chExDelGroup.TabIndex = 24;
            this.chExDelGroup.Text = "DelUserGroup";
            // 
            // chExUnDelGroup
            // 
            this.chExUnDelGroup.Appearance.Options.UseTextOptions = true;
            this.chExUnDelGroup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chExUnDelGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chExUnDelGroup.Location = new System.Drawing.Point(720, 198);
            this.chExUnDelGroup.Name = "chExUnDelGroup";
            this.chExUnDelGroup.Size = new System.Drawing.Size(61, 15);
            this.chExUnDelGroup.StyleController = this.MyLayoutControlAllX;
            this.chExUnDelGroup.TabIndex = 25;
            this.chExUnDelGroup.Text = "UnDelGroup";
            // 
            // chEdColHeadAdd
            // 
            this.chEdColHeadAdd.Location = new System.Drawing.Point(720, 263);
            this.chEdColHeadAdd.MenuManager = this.barManager1;
            this.chEdColHeadAdd.Name = "chEdColHeadAdd";
            this.chEdColHeadAdd.Properties.Caption = "";
            this.chEdColHeadAdd.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdColHeadAdd.Size = new System.Drawing.Size(61, 19);
            this.chEdColHeadAdd.StyleController = this.MyLayoutControlAllX;
            this.chEdColHeadAdd.TabIndex = 34;
            this.chEdColHeadAdd.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdColHeadDel
            // 
            this.chEdColHeadDel.Location = new System.Drawing.Point(720, 217);
            this.chEdColHeadDel.MenuManager = this.barManager1;
            this.chEdColHeadDel.Name = "chEdColHeadDel";
            this.chEdColHeadDel.Properties.Caption = "";
            this.chEdColHeadDel.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdColHeadDel.Size = new System.Drawing.Size(61, 19);
            this.chEdColHeadDel.StyleController = this.MyLayoutControlAllX;
            this.chEdColHeadDel.TabIndex = 28;
            this.chEdColHeadDel.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdUserPermission
            // 
            this.chEdUserPermission.Location = new System.Drawing.Point(720, 286);
            this.chEdUserPermission.MenuManager = this.barManager1;
            this.chEdUserPermission.Name = "chEdUserPermission";
            this.chEdUserPermission.Properties.Caption = "";
            this.chEdUserPermission.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdUserPermission.Size = new System.Drawing.Size(61, 19);
            this.chEdUserPermission.StyleController = this.MyLayoutControlAllX;
            this.chEdUserPermission.TabIndex = 37;
            this.chEdUserPermission.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdColHeadEdit
            // 
            this.chEdColHeadEdit.Location = new System.Drawing.Point(720, 240);
            this.chEdColHeadEdit.MenuManager = this.barManager1;
            this.chEdColHeadEdit.Name = "chEdColHeadEdit";
            this.chEdColHeadEdit.Properties.Caption = "";
            this.chEdColHeadEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdColHeadEdit.Size = new System.Drawing.Size(61, 19);
            this.chEdColHeadEdit.StyleController = this.MyLayoutControlAllX;
            this.chEdColHeadEdit.TabIndex = 31;
            this.chEdColHeadEdit.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdUnDelGroup
            // 
            this.chEdUnDelGroup.Location = new System.Drawing.Point(650, 240);
            this.chEdUnDelGroup.MenuManager = this.barManager1;
            this.chEdUnDelGroup.Name = "chEdUnDelGroup";
            this.chEdUnDelGroup.Properties.Caption = "";
            this.chEdUnDelGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdUnDelGroup.Size = new System.Drawing.Size(66, 19);
            this.chEdUnDelGroup.StyleController = this.MyLayoutControlAllX;
            this.chEdUnDelGroup.TabIndex = 30;
            this.chEdUnDelGroup.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdChange
            // 
            this.chEdChange.Location = new System.Drawing.Point(720, 309);
            this.chEdChange.MenuManager = this.barManager1;
            this.chEdChange.Name = "chEdChange";
            this.chEdChange.Properties.Caption = "";
            this.chEdChange.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdChange.Size = new System.Drawing.Size(61, 19);
            this.chEdChange.StyleController = this.MyLayoutControlAllX;
            this.chEdChange.TabIndex = 40;
            this.chEdChange.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdMemGrouping
            // 
            this.chEdMemGrouping.Location = new System.Drawing.Point(650, 309);
            this.chEdMemGrouping.MenuManager = this.barManager1;
            this.chEdMemGrouping.Name = "chEdMemGrouping";
            this.chEdMemGrouping.Properties.Caption = "";
            this.chEdMemGrouping.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdMemGrouping.Size = new System.Drawing.Size(66, 19);
            this.chEdMemGrouping.StyleController = this.MyLayoutControlAllX;
            this.chEdMemGrouping.TabIndex = 39;
            this.chEdMemGrouping.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdViewPerm
            // 
            this.chEdViewPerm.Location = new System.Drawing.Point(650, 263);
            this.chEdViewPerm.MenuManager = this.barManager1;
            this.chEdViewPerm.Name = "chEdViewPerm";
            this.chEdViewPerm.Properties.Caption = "";
            this.chEdViewPerm.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdViewPerm.Size = new System.Drawing.Size(66, 19);
            this.chEdViewPerm.StyleController = this.MyLayoutControlAllX;
            this.chEdViewPerm.TabIndex = 33;
            this.chEdViewPerm.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdMemGroup
            // 
            this.chEdMemGroup.Location = new System.Drawing.Point(650, 286);
            this.chEdMemGroup.MenuManager = this.barManager1;
            this.chEdMemGroup.Name = "chEdMemGroup";
            this.chEdMemGroup.Properties.Caption = "";
            this.chEdMemGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdMemGroup.Size = new System.Drawing.Size(66, 19);
            this.chEdMemGroup.StyleController = this.MyLayoutControlAllX;
            this.chEdMemGroup.TabIndex = 36;
            this.chEdMemGroup.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // chEdDelGroup
            // 
            this.chEdDelGroup.Location = new System.Drawing.Point(650, 217);
            this.chEdDelGroup.MenuManager = this.barManager1;
            this.chEdDelGroup.Name = "chEdDelGroup";
            this.chEdDelGroup.Properties.Caption = "";
            this.chEdDelGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chEdDelGroup.Size = new System.Drawing.Size(66, 19);
            this.chEdDelGroup.StyleController = this.MyLayoutControlAllX;
            this.chEdDelGroup.TabIndex = 27;
            this.chEdDelGroup.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // simpleBtnL2R
            // 
            this.simpleBtnL2R.Enabled = false;
            this.simpleBtnL2R.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleBtnL2R.ImageOptions.Image")));
            this.simpleBtnL2R.Location = new System.Drawing.Point(162, 419);
            this.simpleBtnL2R.Name = "simpleBtnL2R";
            this.simpleBtnL2R.Size = new System.Drawing.Size(26, 22);
            this.simpleBtnL2R.StyleController = this.MyLayoutControlAllX;
            this.simpleBtnL2R.TabIndex = 2;
            this.simpleBtnL2R.Click += new System.EventHandler(this.simpleBtnL2R_Click);
            // 
            // simpleBtnR2L
            // 
            this.simpleBtnR2L.Enabled = false;
            this.simpleBtnR2L.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleBtnR2L.ImageOptions.Image")));
            this.simpleBtnR2L.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleBtnR2L.Location = new System.Drawing.Point(192, 419);
            this.simpleBtnR2L.Name = "simpleBtnR2L";
            this.simpleBtnR2L.Size = new System.Drawing.Size(26, 22);
            this.simpleBtnR2L.StyleController = this.MyLayoutControlAllX;
            this.simpleBtnR2L.TabIndex = 3;
            this.simpleBtnR2L.Click += new System.EventHandler(this.simpleBtnR2L_Click);
            // 
            // chkUserOption
            // 
            this.chkUserOption.Location = new System.Drawing.Point(232, 219);
            this.chkUserOption.Name = "chkUserOption";
            this.chkUserOption.Properties.Caption = "UserOption";
            this.chkUserOption.Size = new System.Drawing.Size(257, 19);
            this.chkUserOption.StyleController = this.MyLayoutControlAllX;
            this.chkUserOption.TabIndex = 15;
            this.chkUserOption.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(323, 490);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(470, 18);
            this.progressBar.StyleController = this.MyLayoutControlAllX;
            this.progressBar.TabIndex = 41;
            this.progressBar.Visible = false;
            // 
            // textRegistersCount
            // 
            this.textRegistersCount.Location = new System.Drawing.Point(296, 54);
            this.textRegistersCount.Name = "textRegistersCount";
            this.textRegistersCount.Properties.ReadOnly = true;
            this.textRegistersCount.Size = new System.Drawing.Size(492, 20);
            this.textRegistersCount.StyleController = this.MyLayoutControlAllX;
            this.textRegistersCount.TabIndex = 7;
            // 
            // butAddMember
            // 
            this.butAddMember.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butAddMember.ImageOptions.Image")));
            this.butAddMember.Location = new System.Drawing.Point(227, 490);
            this.butAddMember.Name = "butAddMember";
            this.butAddMember.Size = new System.Drawing.Size(92, 22);
            this.butAddMember.StyleController = this.MyLayoutControlAllX;
            this.butAddMember.TabIndex = 36;
            this.butAddMember.Text = "Add User";
            this.butAddMember.Click += new System.EventHandler(this.btnAddMember_Clicked);
            // 
            // treeUsers
            // 
            this.treeUsers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn21,
            this.treeListColumn20,
            this.treeListColumn15,
            this.treeListColumn6});
            this.treeUsers.ColumnsImageList = this.imgIcons;
            this.treeUsers.DataSource = null;
            this.treeUsers.ImageIndexFieldName = "Indicador";
            this.treeUsers.Location = new System.Drawing.Point(227, 31);
            this.treeUsers.Name = "treeUsers";
            this.treeUsers.OptionsBehavior.AutoChangeParent = false;
            this.treeUsers.OptionsView.ShowAutoFilterRow = true;
            this.treeUsers.OptionsView.ShowIndicator = false;
            this.treeUsers.OptionsView.ShowRoot = false;
            this.treeUsers.OptionsView.ShowVertLines = false;
            this.treeUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditMemgerId,
            this.repositoryItemButtonEdit1});
            this.treeUsers.SelectImageList = this.imgIcons;
            this.treeUsers.Size = new System.Drawing.Size(566, 455);
            this.treeUsers.TabIndex = 35;
            this.treeUsers.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeUsers_CustomNodeCellEdit);
            this.treeUsers.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeUsers_BeforeCollapse);
            this.treeUsers.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeUsers_FocusedNodeChanged);
            this.treeUsers.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeUsers_CustomDrawNodeCell);
            this.treeUsers.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeUsers_CellValueChanging);
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "ENDPOINT_ID";
            this.treeListColumn3.FieldName = "ENDPOINT_ID";
            this.treeListColumn3.MinWidth = 33;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.OptionsColumn.ReadOnly = true;
            this.treeListColumn3.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn3.OptionsFilter.AllowFilter = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            this.treeListColumn3.Width = 168;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn4.Caption = "ET";
            this.treeListColumn4.FieldName = "ET";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.FixedWidth = true;
            this.treeListColumn4.OptionsColumn.ReadOnly = true;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 100;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn5.Caption = "BT";
            this.treeListColumn5.FieldName = "BT";
            this.treeListColumn5.Format.FormatString = "G";
            this.treeListColumn5.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowFocus = false;
            this.treeListColumn5.OptionsColumn.FixedWidth = true;
            this.treeListColumn5.OptionsColumn.ReadOnly = true;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 130;
            // 
            // treeListColumn15
            // 
            this.treeListColumn15.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn15.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeListColumn15.Caption = "Ic";
            this.treeListColumn15.FieldName = "Indicador";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.OptionsColumn.AllowFocus = false;
            this.treeListColumn15.OptionsColumn.FixedWidth = true;
            this.treeListColumn15.Visible = true;
            this.treeListColumn15.VisibleIndex = 5;
            this.treeListColumn15.Width = 80;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn6.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeListColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn6.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeListColumn6.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.treeListColumn6.ImageOptions.ImageIndex = 6;
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.FixedWidth = true;
            this.treeListColumn6.OptionsColumn.ReadOnly = true;
            this.treeListColumn6.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 1;
            this.treeListColumn6.Width = 32;
            // 
            // imgIcons
            // 
            this.imgIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgIcons.ImageStream")));
            this.imgIcons.InsertGalleryImage("del_16x16.png", "images/actions/del_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/del_16x16.png"), 0);
            this.imgIcons.Images.SetKeyName(0, "del_16x16.png");
            this.imgIcons.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 1);
            this.imgIcons.Images.SetKeyName(1, "add_16x16.png");
            this.imgIcons.InsertGalleryImage("edit_16x16.png", "images/actions/edit_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/edit_16x16.png"), 2);
            this.imgIcons.Images.SetKeyName(2, "edit_16x16.png");
            this.imgIcons.InsertGalleryImage("unlocked.png", "images/security/unlocked.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/security/unlocked.png"), 3);
            this.imgIcons.Images.SetKeyName(3, "unlocked.png");
            this.imgIcons.InsertGalleryImage("lockunlocked.png", "images/security/lockunlocked.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/security/lockunlocked.png"), 4);
            this.imgIcons.Images.SetKeyName(4, "lockunlocked.png");
            this.imgIcons.InsertGalleryImage("unlocked_blue_32x32.png", "user/attributes/support/unlocked_blue_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("user/attributes/support/unlocked_blue_32x32.png"), 5);
            this.imgIcons.Images.SetKeyName(5, "unlocked_blue_32x32.png");
            this.imgIcons.InsertGalleryImage("favorites2_16x16.png", "images/reports/favorites2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/favorites2_16x16.png"), 6);
            this.imgIcons.Images.SetKeyName(6, "favorites2_16x16.png");
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            editorButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions.Image")));
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // butCreateGroup
            // 
            this.butCreateGroup.Location = new System.Drawing.Point(222, 521);
            this.butCreateGroup.Name = "butCreateGroup";
            this.butCreateGroup.Size = new System.Drawing.Size(146, 22);
            this.butCreateGroup.StyleController = this.MyLayoutControlAllX;
            this.butCreateGroup.TabIndex = 42;
            this.butCreateGroup.Text = "Create Group";
            this.butCreateGroup.Click += new System.EventHandler(this.simpleBtnGroupApply_Click);
            // 
            // gridEndpoints
            // 
            this.gridEndpoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridEndpoints.Location = new System.Drawing.Point(502, 31);
            this.gridEndpoints.MainView = this.gridViewEndpoints;
            this.gridEndpoints.Name = "gridEndpoints";
            this.gridEndpoints.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditEndpoint});
            this.gridEndpoints.Size = new System.Drawing.Size(291, 481);
            this.gridEndpoints.TabIndex = 33;
            this.gridEndpoints.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEndpoints});
            this.gridEndpoints.DoubleClick += new System.EventHandler(this.treeENN_gridEndpoints_DoubleClick_1);
            this.gridEndpoints.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridEndpoints_MouseUp);
            // 
            // gridViewEndpoints
            // 
            this.gridViewEndpoints.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEndpointNAme,
            this.gridColumn1,
            this.colLastUpdate,
            this.colEndpointId,
            this.colEndpointType,
            this.gridColumn3});
            this.gridViewEndpoints.GridControl = this.gridEndpoints;
            this.gridViewEndpoints.Name = "gridViewEndpoints";
            this.gridViewEndpoints.OptionsSelection.MultiSelect = true;
            this.gridViewEndpoints.OptionsView.ShowAutoFilterRow = true;
            this.gridViewEndpoints.OptionsView.ShowDetailButtons = false;
            this.gridViewEndpoints.OptionsView.ShowFooter = true;
            this.gridViewEndpoints.OptionsView.ShowGroupPanel = false;
            this.gridViewEndpoints.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewEndpoints.OptionsView.ShowIndicator = false;
            this.gridViewEndpoints.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridViewEndpoints.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
            // 
            // colEndpointNAme
            // 
            this.colEndpointNAme.AppearanceHeader.Options.UseTextOptions = true;
            this.colEndpointNAme.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colEndpointNAme.Caption = "Endpoint Name";
            this.colEndpointNAme.FieldName = "Name";
            this.colEndpointNAme.Name = "colEndpointNAme";
            this.colEndpointNAme.OptionsColumn.AllowEdit = false;
            this.colEndpointNAme.OptionsColumn.AllowFocus = false;
            this.colEndpointNAme.OptionsColumn.FixedWidth = true;
            this.colEndpointNAme.OptionsColumn.ReadOnly = true;
            this.colEndpointNAme.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "{0:0}")});
            this.colEndpointNAme.Visible = true;
            this.colEndpointNAme.VisibleIndex = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridColumn1.Caption = "Register";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEditEndpoint;
            this.gridColumn1.FieldName = "MemId";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.ToolTip = "Will this Endpoint constitute an access group for registers Summon";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 32;
            // 
            // repositoryItemCheckEditEndpoint
            // 
            this.repositoryItemCheckEditEndpoint.AutoHeight = false;
            this.repositoryItemCheckEditEndpoint.Caption = "";
            this.repositoryItemCheckEditEndpoint.Name = "repositoryItemCheckEditEndpoint";
            this.repositoryItemCheckEditEndpoint.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditEndpoint_CheckedChanged);
            // 
            // colLastUpdate
            // 
            this.colLastUpdate.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
            this.colLastUpdate.AppearanceCell.Options.UseForeColor = true;
            this.colLastUpdate.Caption = "Last Update";
            this.colLastUpdate.DisplayFormat.FormatString = "G";
            this.colLastUpdate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            this.colLastUpdate.OptionsColumn.AllowFocus = false;
            this.colLastUpdate.OptionsColumn.FixedWidth = true;
            this.colLastUpdate.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.colLastUpdate.Visible = true;
            this.colLastUpdate.VisibleIndex = 2;
            this.colLastUpdate.Width = 120;
            // 
            // colEndpointId
            // 
            this.colEndpointId.Caption = "ENDPOINT_ID";
            this.colEndpointId.FieldName = "ENDPOINT_ID";
            this.colEndpointId.Name = "colEndpointId";
            this.colEndpointId.OptionsColumn.AllowEdit = false;
            this.colEndpointId.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colEndpointId.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.colEndpointId.Visible = true;
            this.colEndpointId.VisibleIndex = 3;
            this.colEndpointId.Width = 85;
            // 
            // colEndpointType
            // 
            this.colEndpointType.Caption = "ENDPOINT_TYPE";
            this.colEndpointType.FieldName = "ENDPOINT_TYPE";
            this.colEndpointType.Name = "colEndpointType";
            this.colEndpointType.OptionsColumn.AllowEdit = false;
            this.colEndpointType.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colEndpointType.Visible = true;
            this.colEndpointType.VisibleIndex = 4;
            // 
            // gridEndpointGroup
            // 
            this.gridEndpointGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridEndpointGroup.Location = new System.Drawing.Point(227, 31);
            this.gridEndpointGroup.MainView = this.gridViewGroup;
            this.gridEndpointGroup.Name = "gridEndpointGroup";
            this.gridEndpointGroup.Size = new System.Drawing.Size(227, 481);
            this.gridEndpointGroup.TabIndex = 32;
            this.gridEndpointGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGroup});
            this.gridEndpointGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridEndpointGroup_MouseUp);
            // 
            // gridViewGroup
            // 
            this.gridViewGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupNames,
            this.colGroupChoice,
            this.colGroupType,
            this.gridColumn4});
            this.gridViewGroup.GridControl = this.gridEndpointGroup;
            this.gridViewGroup.Name = "gridViewGroup";
            this.gridViewGroup.OptionsBehavior.Editable = false;
            this.gridViewGroup.OptionsSelection.MultiSelect = true;
            this.gridViewGroup.OptionsView.ShowAutoFilterRow = true;
            this.gridViewGroup.OptionsView.ShowDetailButtons = false;
            this.gridViewGroup.OptionsView.ShowFooter = true;
            this.gridViewGroup.OptionsView.ShowGroupPanel = false;
            this.gridViewGroup.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewGroup.OptionsView.ShowIndicator = false;
            this.gridViewGroup.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridViewGroup.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
            this.gridViewGroup.DoubleClick += new System.EventHandler(this.gridViewGroup_DoubleClick);
            // 
            // colGroupNames
            // 
            this.colGroupNames.AppearanceHeader.Options.UseTextOptions = true;
            this.colGroupNames.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colGroupNames.Caption = "Endpoint Name";
            this.colGroupNames.FieldName = "Name";
            this.colGroupNames.Name = "colGroupNames";
            this.colGroupNames.OptionsColumn.FixedWidth = true;
            this.colGroupNames.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "{0:0}")});
            this.colGroupNames.Visible = true;
            this.colGroupNames.VisibleIndex = 0;
            // 
            // colGroupChoice
            // 
            this.colGroupChoice.Caption = "ENDPOINT_ID";
            this.colGroupChoice.FieldName = "ENDPOINT_ID";
            this.colGroupChoice.Name = "colGroupChoice";
            this.colGroupChoice.OptionsColumn.AllowEdit = false;
            this.colGroupChoice.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colGroupChoice.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.colGroupChoice.Visible = true;
            this.colGroupChoice.VisibleIndex = 1;
            // 
            // colGroupType
            // 
            this.colGroupType.Caption = "ENDPOINT_TYPE";
            this.colGroupType.FieldName = "ENDPOINT_TYPE";
            this.colGroupType.Name = "colGroupType";
            this.colGroupType.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colGroupType.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.colGroupType.Visible = true;
            this.colGroupType.VisibleIndex = 2;
            // 
            // butAddGroup
            // 
            this.butAddGroup.Enabled = false;
            this.butAddGroup.Location = new System.Drawing.Point(4, 419);
            this.butAddGroup.Name = "butAddGroup";
            this.butAddGroup.Size = new System.Drawing.Size(141, 22);
            this.butAddGroup.StyleController = this.MyLayoutControlAllX;
            this.butAddGroup.TabIndex = 1;
            this.butAddGroup.Text = "Add Group";
            this.butAddGroup.Click += new System.EventHandler(this.butAddGroup_Click);
            // 
            // TextPass
            // 
            this.TextPass.EditValue = "";
            this.TextPass.Location = new System.Drawing.Point(58, 492);
            this.TextPass.Name = "TextPass";
            this.TextPass.Properties.PasswordChar = '*';
            this.TextPass.Size = new System.Drawing.Size(155, 20);
            this.TextPass.StyleController = this.MyLayoutControlAllX;
            this.TextPass.TabIndex = 5;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "Value is required";
            this.dxValidationProvider1.SetValidationRule(this.TextPass, conditionValidationRule1);
            this.TextPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextPass_KeyDown);
            // 
            // TextUser
            // 
            this.TextUser.EditValue = "";
            this.TextUser.Location = new System.Drawing.Point(58, 468);
            this.TextUser.Name = "TextUser";
            this.TextUser.Size = new System.Drawing.Size(155, 20);
            this.TextUser.StyleController = this.MyLayoutControlAllX;
            this.TextUser.TabIndex = 4;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = "Value is required";
            this.dxValidationProvider1.SetValidationRule(this.TextUser, conditionValidationRule2);
            // 
            // TextLogin
            // 
            this.TextLogin.Location = new System.Drawing.Point(9, 516);
            this.TextLogin.Name = "TextLogin";
            this.TextLogin.Size = new System.Drawing.Size(204, 22);
            this.TextLogin.StyleController = this.MyLayoutControlAllX;
            this.TextLogin.TabIndex = 6;
            this.TextLogin.Text = "Login";
            this.TextLogin.Click += new System.EventHandler(this.butSettingsApply_Click);
            // 
            // TextServPoint
            // 
            this.TextServPoint.Location = new System.Drawing.Point(543, 102);
            this.TextServPoint.Name = "TextServPoint";
            this.TextServPoint.Properties.PasswordChar = '*';
            this.TextServPoint.Size = new System.Drawing.Size(245, 20);
            this.TextServPoint.StyleController = this.MyLayoutControlAllX;
            this.TextServPoint.TabIndex = 10;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = "Value is required";
            this.dxValidationProvider1.SetValidationRule(this.TextServPoint, conditionValidationRule3);
            this.TextServPoint.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
            // 
            // TextDB
            // 
            this.TextDB.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("TextDB.ImageOptions.Image")));
            this.TextDB.Location = new System.Drawing.Point(458, 207);
            this.TextDB.Name = "TextDB";
            this.TextDB.Size = new System.Drawing.Size(40, 38);
            this.TextDB.StyleController = this.MyLayoutControlAllX;
            this.TextDB.TabIndex = 25;
            this.TextDB.Click += new System.EventHandler(this.simpleButtonOpenUserPelrimex_Click);
            // 
            // TextAdres
            // 
            this.TextAdres.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("TextAdres.ImageOptions.Image")));
            this.TextAdres.Location = new System.Drawing.Point(458, 165);
            this.TextAdres.Name = "TextAdres";
            this.TextAdres.Size = new System.Drawing.Size(40, 38);
            this.TextAdres.StyleController = this.MyLayoutControlAllX;
            this.TextAdres.TabIndex = 24;
            this.TextAdres.Click += new System.EventHandler(this.simpleButtonBrowse_Click);
            // 
            // butGroupMembers
            // 
            this.butGroupMembers.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butGroupMembers.ImageOptions.Image")));
            this.butGroupMembers.Location = new System.Drawing.Point(458, 73);
            this.butGroupMembers.Name = "butGroupMembers";
            this.butGroupMembers.Size = new System.Drawing.Size(40, 38);
            this.butGroupMembers.StyleController = this.MyLayoutControlAllX;
            this.butGroupMembers.TabIndex = 23;
            this.butGroupMembers.Click += new System.EventHandler(this.butGroupMembers_Click);
            // 
            // butOpenPermissions
            // 
            this.butOpenPermissions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butOpenPermissions.ImageOptions.Image")));
            this.butOpenPermissions.Location = new System.Drawing.Point(458, 31);
            this.butOpenPermissions.Name = "butOpenPermissions";
            this.butOpenPermissions.Size = new System.Drawing.Size(40, 38);
            this.butOpenPermissions.StyleController = this.MyLayoutControlAllX;
            this.butOpenPermissions.TabIndex = 22;
            this.butOpenPermissions.Click += new System.EventHandler(this.butOpenPermissions_Click);
            // 
            // butApplyPeriod
            // 
            this.butApplyPeriod.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("butApplyPeriod.ImageOptions.Image")));
            this.butApplyPeriod.Location = new System.Drawing.Point(333, 315);
            this.butApplyPeriod.Name = "butApplyPeriod";
            this.butApplyPeriod.Size = new System.Drawing.Size(149, 22);
            this.butApplyPeriod.StyleController = this.MyLayoutControlAllX;
            this.butApplyPeriod.TabIndex = 22;
            this.butApplyPeriod.Text = "Apply";
            this.butApplyPeriod.Click += new System.EventHandler(this.butApplyPeriod_Click);
            // 
            // timeEditIdTill
            // 
            this.timeEditIdTill.EditValue = null;
            this.timeEditIdTill.Enabled = false;
            this.timeEditIdTill.Location = new System.Drawing.Point(418, 291);
            this.timeEditIdTill.Name = "timeEditIdTill";
            this.timeEditIdTill.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditIdTill.Size = new System.Drawing.Size(64, 20);
            this.timeEditIdTill.StyleController = this.MyLayoutControlAllX;
            this.timeEditIdTill.TabIndex = 21;
            // 
            // dateEditIdTill
            // 
            this.dateEditIdTill.EditValue = null;
            this.dateEditIdTill.Enabled = false;
            this.dateEditIdTill.Location = new System.Drawing.Point(333, 291);
            this.dateEditIdTill.Name = "dateEditIdTill";
            this.dateEditIdTill.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditIdTill.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditIdTill.Size = new System.Drawing.Size(81, 20);
            this.dateEditIdTill.StyleController = this.MyLayoutControlAllX;
            this.dateEditIdTill.TabIndex = 20;
            // 
            // IdLastCalcTill
            // 
            this.IdLastCalcTill.Location = new System.Drawing.Point(239, 291);
            this.IdLastCalcTill.Name = "IdLastCalcTill";
            this.IdLastCalcTill.Properties.Caption = "LastCalcTill";
            this.IdLastCalcTill.Size = new System.Drawing.Size(90, 19);
            this.IdLastCalcTill.StyleController = this.MyLayoutControlAllX;
            this.IdLastCalcTill.TabIndex = 19;
            this.IdLastCalcTill.CheckedChanged += new System.EventHandler(this.isEndUserCheckEdit_CheckedChanged);
            // 
            // timeEditIdFrom
            // 
            this.timeEditIdFrom.EditValue = null;
            this.timeEditIdFrom.Enabled = false;
            this.timeEditIdFrom.Location = new System.Drawing.Point(418, 267);
            this.timeEditIdFrom.Name = "timeEditIdFrom";
            this.timeEditIdFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditIdFrom.Size = new System.Drawing.Size(64, 20);
            this.timeEditIdFrom.StyleController = this.MyLayoutControlAllX;
            this.timeEditIdFrom.TabIndex = 18;
            // 
            // dateEditIdFrom
            // 
            this.dateEditIdFrom.EditValue = null;
            this.dateEditIdFrom.Enabled = false;
            this.dateEditIdFrom.Location = new System.Drawing.Point(333, 267);
            this.dateEditIdFrom.Name = "dateEditIdFrom";
            this.dateEditIdFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditIdFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditIdFrom.Size = new System.Drawing.Size(81, 20);
            this.dateEditIdFrom.StyleController = this.MyLayoutControlAllX;
            this.dateEditIdFrom.TabIndex = 17;
            // 
            // IdLastCalcFrom
            // 
            this.IdLastCalcFrom.Location = new System.Drawing.Point(239, 267);
            this.IdLastCalcFrom.Name = "IdLastCalcFrom";
            this.IdLastCalcFrom.Properties.Caption = "LastCalcFrom";
            this.IdLastCalcFrom.Size = new System.Drawing.Size(90, 19);
            this.IdLastCalcFrom.StyleController = this.MyLayoutControlAllX;
            this.IdLastCalcFrom.TabIndex = 16;
            this.IdLastCalcFrom.CheckedChanged += new System.EventHandler(this.isCounterCheckEdit_CheckedChanged);
            // 
            // textRegistersServerPoint
            // 
            this.textRegistersServerPoint.Location = new System.Drawing.Point(296, 126);
            this.textRegistersServerPoint.Name = "textRegistersServerPoint";
            this.textRegistersServerPoint.Size = new System.Drawing.Size(492, 20);
            this.textRegistersServerPoint.StyleController = this.MyLayoutControlAllX;
            this.textRegistersServerPoint.TabIndex = 11;
            this.textRegistersServerPoint.TextChanged += new System.EventHandler(this.textUserData_Changed);
            // 
            // chkUseNetworLogin
            // 
            this.chkUseNetworLogin.Location = new System.Drawing.Point(232, 150);
            this.chkUseNetworLogin.Name = "chkUseNetworLogin";
            this.chkUseNetworLogin.Properties.Caption = "UseNetworkLogin";
            this.chkUseNetworLogin.Size = new System.Drawing.Size(257, 19);
            this.chkUseNetworLogin.StyleController = this.MyLayoutControlAllX;
            this.chkUseNetworLogin.TabIndex = 12;
            this.chkUseNetworLogin.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // changePass
            // 
            this.changePass.Location = new System.Drawing.Point(232, 173);
            this.changePass.Name = "changePass";
            this.changePass.Properties.Caption = "PasswordNeverExpires";
            this.changePass.Size = new System.Drawing.Size(257, 19);
            this.changePass.StyleController = this.MyLayoutControlAllX;
            this.changePass.TabIndex = 13;
            this.changePass.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // isAutoGRAPHOnly
            // 
            this.isAutoGRAPHOnly.Location = new System.Drawing.Point(493, 150);
            this.isAutoGRAPHOnly.Name = "isAutoGRAPHOnly";
            this.isAutoGRAPHOnly.Properties.Caption = "LoginToAutoGRAPHonly";
            this.isAutoGRAPHOnly.Size = new System.Drawing.Size(295, 19);
            this.isAutoGRAPHOnly.StyleController = this.MyLayoutControlAllX;
            this.isAutoGRAPHOnly.TabIndex = 23;
            this.isAutoGRAPHOnly.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // isModifyDate
            // 
            this.isModifyDate.Location = new System.Drawing.Point(232, 196);
            this.isModifyDate.Name = "isModifyDate";
            this.isModifyDate.Properties.Caption = "ChangeDatePasswordNeverExpires";
            this.isModifyDate.Size = new System.Drawing.Size(257, 19);
            this.isModifyDate.StyleController = this.MyLayoutControlAllX;
            this.isModifyDate.TabIndex = 14;
            this.isModifyDate.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // isEndpointONLYLogin
            // 
            this.isEndpointONLYLogin.Location = new System.Drawing.Point(232, 348);
            this.isEndpointONLYLogin.Name = "isEndpointONLYLogin";
            this.isEndpointONLYLogin.Properties.Caption = "NetworkONLYLogin";
            this.isEndpointONLYLogin.Size = new System.Drawing.Size(257, 19);
            this.isEndpointONLYLogin.StyleController = this.MyLayoutControlAllX;
            this.isEndpointONLYLogin.TabIndex = 41;
            this.isEndpointONLYLogin.CheckedChanged += new System.EventHandler(this.UserInfoCheckEdit);
            // 
            // textUserGroupId
            // 
            this.textUserGroupId.Enabled = false;
            this.textUserGroupId.Location = new System.Drawing.Point(296, 78);
            this.textUserGroupId.Name = "textUserGroupId";
            this.textUserGroupId.Size = new System.Drawing.Size(492, 20);
            this.textUserGroupId.StyleController = this.MyLayoutControlAllX;
            this.textUserGroupId.TabIndex = 8;
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule4.ErrorText = "Value is required";
            this.dxValidationProvider1.SetValidationRule(this.textUserGroupId, conditionValidationRule4);
            this.textUserGroupId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textUserGroupId_KeyPress);
            // 
            // textUserPassword
            // 
            this.textUserPassword.Location = new System.Drawing.Point(296, 102);
            this.textUserPassword.Name = "textUserPassword";
            this.textUserPassword.Properties.PasswordChar = '*';
            this.textUserPassword.Size = new System.Drawing.Size(179, 20);
            this.textUserPassword.StyleController = this.MyLayoutControlAllX;
            this.textUserPassword.TabIndex = 9;
            conditionValidationRule5.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule5.ErrorText = "Value is required";
            this.dxValidationProvider1.SetValidationRule(this.textUserPassword, conditionValidationRule5);
            this.textUserPassword.EditValueChanged += new System.EventHandler(this.textUserData_Changed);
            this.textUserPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.Location = new System.Drawing.Point(662, 521);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(136, 22);
            this.butClose.StyleController = this.MyLayoutControlAllX;
            this.butClose.TabIndex = 44;
            this.butClose.Text = "Close";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // groupsCancel
            // 
            this.groupsCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupsCancel.Appearance.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupsCancel.Appearance.Options.UseFont = true;
            this.groupsCancel.Location = new System.Drawing.Point(522, 521);
            this.groupsCancel.Name = "groupsCancel";
            this.groupsCancel.Size = new System.Drawing.Size(136, 22);
            this.groupsCancel.StyleController = this.MyLayoutControlAllX;
            this.groupsCancel.TabIndex = 43;
            this.groupsCancel.Text = "Cancel";
            this.groupsCancel.Click += new System.EventHandler(this.buttonCancelGroup_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupLogin,
            this.layoutItemAddGroup,
            this.lcgroupServerUser,
            this.tabbedControlGroup1,
            this.layoutControlItem54,
            this.layoutControlItem55,
            this.layoutControlItem53,
            this.layoutControlItem52,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem37});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(802, 547);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupLogin
            // 
            this.groupLogin.CustomizationFormText = "groupLogin";
            this.groupLogin.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemUser,
            this.layoutItemPassword,
            this.layoutItemLogin});
            this.groupLogin.Location = new System.Drawing.Point(0, 441);
            this.groupLogin.Name = "groupLogin";
            this.groupLogin.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.groupLogin.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupLogin.Size = new System.Drawing.Size(218, 102);
            this.groupLogin.Text = "Login Settings";
            // 
            // layoutItemUser
            // 
            this.layoutItemUser.Control = this.TextUser;
            this.layoutItemUser.CustomizationFormText = "layoutItemUserOption";
            this.layoutItemUser.Location = new System.Drawing.Point(0, 0);
            this.layoutItemUser.Name = "layoutItemUser";
            this.layoutItemUser.Size = new System.Drawing.Size(208, 24);
            this.layoutItemUser.Text = "USER_ID";
            this.layoutItemUser.TextSize = new System.Drawing.Size(46, 13);
            // 
            // layoutItemPassword
            // 
            this.layoutItemPassword.Control = this.TextPass;
            this.layoutItemPassword.CustomizationFormText = "layoutControlItem2";
            this.layoutItemPassword.Location = new System.Drawing.Point(0, 24);
            this.layoutItemPassword.Name = "layoutItemPassword";
            this.layoutItemPassword.Size = new System.Drawing.Size(208, 24);
            this.layoutItemPassword.Text = "Password";
            this.layoutItemPassword.TextSize = new System.Drawing.Size(46, 13);
            // 
            // layoutItemLogin
            // 
            this.layoutItemLogin.Control = this.TextLogin;
            this.layoutItemLogin.CustomizationFormText = "layoutItemLogin";
            this.layoutItemLogin.Location = new System.Drawing.Point(0, 48);
            this.layoutItemLogin.Name = "layoutItemLogin";
            this.layoutItemLogin.Size = new System.Drawing.Size(208, 26);
            this.layoutItemLogin.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemLogin.TextVisible = false;
            // 
            // layoutItemAddGroup
            // 
            this.layoutItemAddGroup.Control = this.butAddGroup;
            this.layoutItemAddGroup.CustomizationFormText = "layoutItemAddGroup";
            this.layoutItemAddGroup.Location = new System.Drawing.Point(0, 415);
            this.layoutItemAddGroup.Name = "layoutItemAddGroup";
            this.layoutItemAddGroup.Size = new System.Drawing.Size(145, 26);
            this.layoutItemAddGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemAddGroup.TextVisible = false;
            // 
            // lcgroupServerUser
            // 
            this.lcgroupServerUser.Control = this.treeListRoles;
            this.lcgroupServerUser.CustomizationFormText = "lcgroupServerUser";
            this.lcgroupServerUser.Location = new System.Drawing.Point(0, 0);
            this.lcgroupServerUser.MaxSize = new System.Drawing.Size(218, 0);
            this.lcgroupServerUser.MinSize = new System.Drawing.Size(218, 40);
            this.lcgroupServerUser.Name = "lcgroupServerUser";
            this.lcgroupServerUser.Size = new System.Drawing.Size(218, 415);
            this.lcgroupServerUser.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcgroupServerUser.Text = "Group";
            this.lcgroupServerUser.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcgroupServerUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcgroupServerUser.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(218, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.tabbedControlGroup1.SelectedTabPage = this.GroupsDirectoryTab;
            this.tabbedControlGroup1.SelectedTabPageIndex = 1;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(580, 517);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.UserPelrimexTab,
            this.GroupsDirectoryTab,
            this.GroupsListTab});
            // 
            // UserPelrimexTab
            // 
            this.UserPelrimexTab.CustomizationFormText = "UserPelrimexTab";
            this.UserPelrimexTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupINFO_CAPTION});
            this.UserPelrimexTab.Location = new System.Drawing.Point(0, 0);
            this.UserPelrimexTab.Name = "UserPelrimexTab";
            this.UserPelrimexTab.Size = new System.Drawing.Size(570, 485);
            this.UserPelrimexTab.Text = "UserPelrimexTab";
            // 
            // groupINFO_CAPTION
            // 
            this.groupINFO_CAPTION.CustomizationFormText = "groupINFO_CAPTION";
            this.groupINFO_CAPTION.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemUserGroupId,
            this.chkUseNetworLoginItem,
            this.layoutItemServerPoint,
            this.layoutItemUserPassword,
            this.lctextServPoint,
            this.lcchtextRegistersCount,
            this.changePassItem,
            this.isModifyDateItem,
            this.layoutItemUserOption,
            this.PermissionsBar,
            this.groupPeriod,
            this.isAutoGRAPHOnlyItem,
            this.emptySpaceItem5,
            this.emptySpaceItem7,
            this.isEndpointONLYLoginItem,
            this.lciExAddGroup});
            this.groupINFO_CAPTION.Location = new System.Drawing.Point(0, 0);
            this.groupINFO_CAPTION.Name = "groupINFO_CAPTION";
            this.groupINFO_CAPTION.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.groupINFO_CAPTION.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupINFO_CAPTION.Size = new System.Drawing.Size(570, 485);
            this.groupINFO_CAPTION.Text = "User Information";
            // 
            // layoutItemUserGroupId
            // 
            this.layoutItemUserGroupId.Control = this.textUserGroupId;
            this.layoutItemUserGroupId.CustomizationFormText = "USER_ID";
            this.layoutItemUserGroupId.Location = new System.Drawing.Point(0, 24);
            this.layoutItemUserGroupId.Name = "layoutItemUserGroupId";
            this.layoutItemUserGroupId.Size = new System.Drawing.Size(560, 24);
            this.layoutItemUserGroupId.Text = "USER_ID";
            this.layoutItemUserGroupId.TextSize = new System.Drawing.Size(61, 13);
            // 
            // chkUseNetworLoginItem
            // 
            this.chkUseNetworLoginItem.Control = this.chkUseNetworLogin;
            this.chkUseNetworLoginItem.CustomizationFormText = "chkUseNetworLoginItem";
            this.chkUseNetworLoginItem.Location = new System.Drawing.Point(0, 96);
            this.chkUseNetworLoginItem.Name = "chkUseNetworLoginItem";
            this.chkUseNetworLoginItem.Size = new System.Drawing.Size(261, 23);
            this.chkUseNetworLoginItem.TextSize = new System.Drawing.Size(0, 0);
            this.chkUseNetworLoginItem.TextVisible = false;
            // 
            // layoutItemServerPoint
            // 
            this.layoutItemServerPoint.Control = this.textRegistersServerPoint;
            this.layoutItemServerPoint.CustomizationFormText = "layoutItemServerPoint";
            this.layoutItemServerPoint.Location = new System.Drawing.Point(0, 72);
            this.layoutItemServerPoint.Name = "layoutItemServerPoint";
            this.layoutItemServerPoint.Size = new System.Drawing.Size(560, 24);
            this.layoutItemServerPoint.Text = "ServerPoint";
            this.layoutItemServerPoint.TextSize = new System.Drawing.Size(61, 13);
            // 
            // layoutItemUserPassword
            // 
            this.layoutItemUserPassword.Control = this.textUserPassword;
            this.layoutItemUserPassword.CustomizationFormText = "Password";
            this.layoutItemUserPassword.Location = new System.Drawing.Point(0, 48);
            this.layoutItemUserPassword.Name = "layoutItemUserPassword";
            this.layoutItemUserPassword.Size = new System.Drawing.Size(247, 24);
            this.layoutItemUserPassword.Text = "Password";
            this.layoutItemUserPassword.TextSize = new System.Drawing.Size(61, 13);
            // 
            // lctextServPoint
            // 
            this.lctextServPoint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lctextServPoint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lctextServPoint.Control = this.TextServPoint;
            this.lctextServPoint.CustomizationFormText = "Confirm";
            this.lctextServPoint.Location = new System.Drawing.Point(247, 48);
            this.lctextServPoint.Name = "lctextServPoint";
            this.lctextServPoint.Size = new System.Drawing.Size(313, 24);
            this.lctextServPoint.Text = "Confirm";
            this.lctextServPoint.TextSize = new System.Drawing.Size(61, 13);
            // 
            // lcchtextRegistersCount
            // 
            this.lcchtextRegistersCount.Control = this.textRegistersCount;
            this.lcchtextRegistersCount.CustomizationFormText = "Registers";
            this.lcchtextRegistersCount.Location = new System.Drawing.Point(0, 0);
            this.lcchtextRegistersCount.Name = "lcchtextRegistersCount";
            this.lcchtextRegistersCount.Size = new System.Drawing.Size(560, 24);
            this.lcchtextRegistersCount.Text = "Registers";
            this.lcchtextRegistersCount.TextSize = new System.Drawing.Size(61, 13);
            // 
            // changePassItem
            // 
            this.changePassItem.Control = this.changePass;
            this.changePassItem.CustomizationFormText = "changePassItem";
            this.changePassItem.Location = new System.Drawing.Point(0, 119);
            this.changePassItem.Name = "changePassItem";
            this.changePassItem.Size = new System.Drawing.Size(261, 23);
            this.changePassItem.TextSize = new System.Drawing.Size(0, 0);
            this.changePassItem.TextVisible = false;
            // 
            // isModifyDateItem
            // 
            this.isModifyDateItem.Control = this.isModifyDate;
            this.isModifyDateItem.CustomizationFormText = "isModifyDateItem";
            this.isModifyDateItem.Location = new System.Drawing.Point(0, 142);
            this.isModifyDateItem.Name = "isModifyDateItem";
            this.isModifyDateItem.Size = new System.Drawing.Size(261, 23);
            this.isModifyDateItem.TextSize = new System.Drawing.Size(0, 0);
            this.isModifyDateItem.TextVisible = false;
            // 
            // layoutItemUserOption
            // 
            this.layoutItemUserOption.Control = this.chkUserOption;
            this.layoutItemUserOption.CustomizationFormText = "layoutItemUserOption";
            this.layoutItemUserOption.Location = new System.Drawing.Point(0, 165);
            this.layoutItemUserOption.Name = "layoutItemUserOption";
            this.layoutItemUserOption.Size = new System.Drawing.Size(261, 23);
            this.layoutItemUserOption.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemUserOption.TextVisible = false;
            // 
            // PermissionsBar
            // 
            this.PermissionsBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciDelGroup,
            this.lciColHeadDel,
            this.lciColHeadEdit,
            this.lciUnDelGroup,
            this.lciColHeadAdd,
            this.lciUserPermission,
            this.lciViewPerm,
            this.lciMemGroup,
            this.lciChange,
            this.lciMemGrouping,
            this.lciUnDelGroupCaption,
            this.lciDelGroupCaption,
            this.emptySpacePermissions,
            this.lciExColHeadDel,
            this.lciExColHeadEdit,
            this.lciExColHeadAdd,
            this.lciExChange,
            this.lciExWrite,
            this.lciWrite,
            this.lciRead,
            this.lciExRead,
            this.lciGroupPermission,
            this.lciAddGroup,
            this.lciExGroupPermission});
            this.PermissionsBar.Location = new System.Drawing.Point(261, 119);
            this.PermissionsBar.Name = "PermissionsBar";
            this.PermissionsBar.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.PermissionsBar.Size = new System.Drawing.Size(299, 212);
            this.PermissionsBar.Text = "  User Indicator";
            // 
            // lciDelGroup
            // 
            this.lciDelGroup.Control = this.chEdDelGroup;
            this.lciDelGroup.Location = new System.Drawing.Point(150, 19);
            this.lciDelGroup.MaxSize = new System.Drawing.Size(70, 23);
            this.lciDelGroup.MinSize = new System.Drawing.Size(70, 23);
            this.lciDelGroup.Name = "lciDelGroup";
            this.lciDelGroup.Size = new System.Drawing.Size(70, 23);
            this.lciDelGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDelGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lciDelGroup.TextVisible = false;
            // 
            // lciColHeadDel
            // 
            this.lciColHeadDel.Control = this.chEdColHeadDel;
            this.lciColHeadDel.Location = new System.Drawing.Point(220, 19);
            this.lciColHeadDel.Name = "lciColHeadDel";
            this.lciColHeadDel.Size = new System.Drawing.Size(65, 23);
            this.lciColHeadDel.TextSize = new System.Drawing.Size(0, 0);
            this.lciColHeadDel.TextVisible = false;
            // 
            // lciColHeadEdit
            // 
            this.lciColHeadEdit.Control = this.chEdColHeadEdit;
            this.lciColHeadEdit.Location = new System.Drawing.Point(220, 42);
            this.lciColHeadEdit.Name = "lciColHeadEdit";
            this.lciColHeadEdit.Size = new System.Drawing.Size(65, 23);
            this.lciColHeadEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciColHeadEdit.TextVisible = false;
            // 
            // lciUnDelGroup
            // 
            this.lciUnDelGroup.Control = this.chEdUnDelGroup;
            this.lciUnDelGroup.Location = new System.Drawing.Point(150, 42);
            this.lciUnDelGroup.MaxSize = new System.Drawing.Size(70, 23);
            this.lciUnDelGroup.MinSize = new System.Drawing.Size(70, 23);
            this.lciUnDelGroup.Name = "lciUnDelGroup";
            this.lciUnDelGroup.Size = new System.Drawing.Size(70, 23);
            this.lciUnDelGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciUnDelGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lciUnDelGroup.TextVisible = false;
            // 
            // lciColHeadAdd
            // 
            this.lciColHeadAdd.Control = this.chEdColHeadAdd;
            this.lciColHeadAdd.Location = new System.Drawing.Point(220, 65);
            this.lciColHeadAdd.Name = "lciColHeadAdd";
            this.lciColHeadAdd.Size = new System.Drawing.Size(65, 23);
            this.lciColHeadAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lciColHeadAdd.TextVisible = false;
            // 
            // lciUserPermission
            // 
            this.lciUserPermission.Control = this.chEdUserPermission;
            this.lciUserPermission.Location = new System.Drawing.Point(220, 88);
            this.lciUserPermission.Name = "lciUserPermission";
            this.lciUserPermission.Size = new System.Drawing.Size(65, 23);
            this.lciUserPermission.TextSize = new System.Drawing.Size(0, 0);
            this.lciUserPermission.TextVisible = false;
            // 
            // lciViewPerm
            // 
            this.lciViewPerm.Control = this.chEdViewPerm;
            this.lciViewPerm.Location = new System.Drawing.Point(150, 65);
            this.lciViewPerm.MaxSize = new System.Drawing.Size(70, 23);
            this.lciViewPerm.MinSize = new System.Drawing.Size(70, 23);
            this.lciViewPerm.Name = "lciViewPerm";
            this.lciViewPerm.Size = new System.Drawing.Size(70, 23);
            this.lciViewPerm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciViewPerm.TextSize = new System.Drawing.Size(0, 0);
            this.lciViewPerm.TextVisible = false;
            // 
            // lciMemGroup
            // 
            this.lciMemGroup.Control = this.chEdMemGroup;
            this.lciMemGroup.Location = new System.Drawing.Point(150, 88);
            this.lciMemGroup.MaxSize = new System.Drawing.Size(70, 23);
            this.lciMemGroup.MinSize = new System.Drawing.Size(70, 23);
            this.lciMemGroup.Name = "lciMemGroup";
            this.lciMemGroup.Size = new System.Drawing.Size(70, 23);
            this.lciMemGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMemGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lciMemGroup.TextVisible = false;
            // 
            // lciChange
            // 
            this.lciChange.Control = this.chEdChange;
            this.lciChange.Location = new System.Drawing.Point(220, 111);
            this.lciChange.Name = "lciChange";
            this.lciChange.Size = new System.Drawing.Size(65, 23);
            this.lciChange.TextSize = new System.Drawing.Size(0, 0);
            this.lciChange.TextVisible = false;
            // 
            // lciMemGrouping
            // 
            this.lciMemGrouping.Control = this.chEdMemGrouping;
            this.lciMemGrouping.Location = new System.Drawing.Point(150, 111);
            this.lciMemGrouping.MinSize = new System.Drawing.Size(23, 23);
            this.lciMemGrouping.Name = "lciMemGrouping";
            this.lciMemGrouping.Size = new System.Drawing.Size(70, 23);
            this.lciMemGrouping.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMemGrouping.TextSize = new System.Drawing.Size(0, 0);
            this.lciMemGrouping.TextVisible = false;
            // 
            // lciUnDelGroupCaption
            // 
            this.lciUnDelGroupCaption.Control = this.chExUnDelGroup;
            this.lciUnDelGroupCaption.Location = new System.Drawing.Point(220, 0);
            this.lciUnDelGroupCaption.MaxSize = new System.Drawing.Size(65, 0);
            this.lciUnDelGroupCaption.MinSize = new System.Drawing.Size(65, 17);
            this.lciUnDelGroupCaption.Name = "lciUnDelGroupCaption";
            this.lciUnDelGroupCaption.Size = new System.Drawing.Size(65, 19);
            this.lciUnDelGroupCaption.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciUnDelGroupCaption.TextSize = new System.Drawing.Size(0, 0);
            this.lciUnDelGroupCaption.TextVisible = false;
            // 
            // lciDelGroupCaption
            // 
            this.lciDelGroupCaption.Control = this.chExDelGroup;
            this.lciDelGroupCaption.Location = new System.Drawing.Point(150, 0);
            this.lciDelGroupCaption.MaxSize = new System.Drawing.Size(70, 19);
            this.lciDelGroupCaption.MinSize = new System.Drawing.Size(70, 19);
            this.lciDelGroupCaption.Name = "lciDelGroupCaption";
            this.lciDelGroupCaption.Size = new System.Drawing.Size(70, 19);
            this.lciDelGroupCaption.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDelGroupCaption.TextSize = new System.Drawing.Size(0, 0);
            this.lciDelGroupCaption.TextVisible = false;
            // 
            // emptySpacePermissions
            // 
            this.emptySpacePermissions.AllowHotTrack = false;
            this.emptySpacePermissions.Location = new System.Drawing.Point(0, 0);
            this.emptySpacePermissions.Name = "emptySpacePermissions";
            this.emptySpacePermissions.Size = new System.Drawing.Size(150, 19);
            this.emptySpacePermissions.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciExColHeadDel
            // 
            this.lciExColHeadDel.Control = this.chExColHeadDel;
            this.lciExColHeadDel.Location = new System.Drawing.Point(0, 19);
            this.lciExColHeadDel.Name = "lciExColHeadDel";
            this.lciExColHeadDel.Size = new System.Drawing.Size(150, 23);
            this.lciExColHeadDel.TextSize = new System.Drawing.Size(0, 0);
            this.lciExColHeadDel.TextVisible = false;
            // 
            // lciExColHeadEdit
            // 
            this.lciExColHeadEdit.Control = this.chExColHeadEdit;
            this.lciExColHeadEdit.Location = new System.Drawing.Point(0, 42);
            this.lciExColHeadEdit.Name = "lciExColHeadEdit";
            this.lciExColHeadEdit.Size = new System.Drawing.Size(150, 23);
            this.lciExColHeadEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciExColHeadEdit.TextVisible = false;
            // 
            // lciExColHeadAdd
            // 
            this.lciExColHeadAdd.Control = this.chExColHeadAdd;
            this.lciExColHeadAdd.Location = new System.Drawing.Point(0, 65);
            this.lciExColHeadAdd.Name = "lciExColHeadAdd";
            this.lciExColHeadAdd.Size = new System.Drawing.Size(150, 23);
            this.lciExColHeadAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lciExColHeadAdd.TextVisible = false;
            // 
            // lciExChange
            // 
            this.lciExChange.Control = this.chExChange;
            this.lciExChange.Location = new System.Drawing.Point(0, 88);
            this.lciExChange.Name = "lciExChange";
            this.lciExChange.Size = new System.Drawing.Size(150, 23);
            this.lciExChange.TextSize = new System.Drawing.Size(0, 0);
            this.lciExChange.TextVisible = false;
            // 
            // lciExWrite
            // 
            this.lciExWrite.Control = this.chExWrite;
            this.lciExWrite.Location = new System.Drawing.Point(0, 111);
            this.lciExWrite.Name = "lciExWrite";
            this.lciExWrite.Size = new System.Drawing.Size(150, 23);
            this.lciExWrite.TextSize = new System.Drawing.Size(0, 0);
            this.lciExWrite.TextVisible = false;
            // 
            // lciWrite
            // 
            this.lciWrite.Control = this.chEdWrite;
            this.lciWrite.Location = new System.Drawing.Point(150, 134);
            this.lciWrite.Name = "lciWrite";
            this.lciWrite.Size = new System.Drawing.Size(70, 23);
            this.lciWrite.TextSize = new System.Drawing.Size(0, 0);
            this.lciWrite.TextVisible = false;
            // 
            // lciRead
            // 
            this.lciRead.Control = this.chEdRead;
            this.lciRead.Location = new System.Drawing.Point(220, 134);
            this.lciRead.Name = "lciRead";
            this.lciRead.Size = new System.Drawing.Size(65, 23);
            this.lciRead.TextSize = new System.Drawing.Size(0, 0);
            this.lciRead.TextVisible = false;
            // 
            // lciExRead
            // 
            this.lciExRead.Control = this.chExRead;
            this.lciExRead.Location = new System.Drawing.Point(0, 134);
            this.lciExRead.Name = "lciExRead";
            this.lciExRead.Size = new System.Drawing.Size(150, 23);
            this.lciExRead.TextSize = new System.Drawing.Size(0, 0);
            this.lciExRead.TextVisible = false;
            // 
            // lciGroupPermission
            // 
            this.lciGroupPermission.Control = this.chEdGroupPermission;
            this.lciGroupPermission.Location = new System.Drawing.Point(150, 157);
            this.lciGroupPermission.Name = "lciGroupPermission";
            this.lciGroupPermission.Size = new System.Drawing.Size(70, 23);
            this.lciGroupPermission.TextSize = new System.Drawing.Size(0, 0);
            this.lciGroupPermission.TextVisible = false;
            // 
            // lciAddGroup
            // 
            this.lciAddGroup.Control = this.chEdAddGroup;
            this.lciAddGroup.Location = new System.Drawing.Point(220, 157);
            this.lciAddGroup.Name = "lciAddGroup";
            this.lciAddGroup.Size = new System.Drawing.Size(65, 23);
            this.lciAddGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lciAddGroup.TextVisible = false;
            // 
            // lciExGroupPermission
            // 
            this.lciExGroupPermission.Control = this.chExGroupPermission;
            this.lciExGroupPermission.Location = new System.Drawing.Point(0, 157);
            this.lciExGroupPermission.Name = "lciExGroupPermission";
            this.lciExGroupPermission.Size = new System.Drawing.Size(150, 23);
            this.lciExGroupPermission.TextSize = new System.Drawing.Size(0, 0);
            this.lciExGroupPermission.TextVisible = false;
            // 
            // groupPeriod
            // 
            this.groupPeriod.CustomizationFormText = "Period";
            this.groupPeriod.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLastCalcFrom,
            this.lciDateFrom,
            this.lciTimeFrom,
            this.lciTimeTill,
            this.lciDateTill,
            this.lciLastCalcTill,
            this.lciApplyPeriod});
            this.groupPeriod.Location = new System.Drawing.Point(0, 188);
            this.groupPeriod.Name = "groupPeriod";
            this.groupPeriod.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.groupPeriod.Size = new System.Drawing.Size(261, 106);
            this.groupPeriod.Text = "Period";
            // 
            // lciLastCalcFrom
            // 
            this.lciLastCalcFrom.Control = this.IdLastCalcFrom;
            this.lciLastCalcFrom.CustomizationFormText = "lciLastCalcFrom";
            this.lciLastCalcFrom.Location = new System.Drawing.Point(0, 0);
            this.lciLastCalcFrom.MinSize = new System.Drawing.Size(94, 23);
            this.lciLastCalcFrom.Name = "lciLastCalcFrom";
            this.lciLastCalcFrom.Size = new System.Drawing.Size(94, 24);
            this.lciLastCalcFrom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLastCalcFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciLastCalcFrom.TextVisible = false;
            // 
            // lciDateFrom
            // 
            this.lciDateFrom.Control = this.dateEditIdFrom;
            this.lciDateFrom.CustomizationFormText = "lciDateFrom";
            this.lciDateFrom.Location = new System.Drawing.Point(94, 0);
            this.lciDateFrom.MaxSize = new System.Drawing.Size(85, 24);
            this.lciDateFrom.MinSize = new System.Drawing.Size(85, 24);
            this.lciDateFrom.Name = "lciDateFrom";
            this.lciDateFrom.Size = new System.Drawing.Size(85, 24);
            this.lciDateFrom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDateFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciDateFrom.TextVisible = false;
            // 
            // lciTimeFrom
            // 
            this.lciTimeFrom.Control = this.timeEditIdFrom;
            this.lciTimeFrom.CustomizationFormText = "lciTimeFrom";
            this.lciTimeFrom.Location = new System.Drawing.Point(179, 0);
            this.lciTimeFrom.MaxSize = new System.Drawing.Size(68, 24);
            this.lciTimeFrom.MinSize = new System.Drawing.Size(68, 24);
            this.lciTimeFrom.Name = "lciTimeFrom";
            this.lciTimeFrom.Size = new System.Drawing.Size(68, 24);
            this.lciTimeFrom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTimeFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciTimeFrom.TextVisible = false;
            // 
            // lciTimeTill
            // 
            this.lciTimeTill.Control = this.timeEditIdTill;
            this.lciTimeTill.CustomizationFormText = "lciTimeTill";
            this.lciTimeTill.Location = new System.Drawing.Point(179, 24);
            this.lciTimeTill.Name = "lciTimeTill";
            this.lciTimeTill.Size = new System.Drawing.Size(68, 24);
            this.lciTimeTill.TextSize = new System.Drawing.Size(0, 0);
            this.lciTimeTill.TextVisible = false;
            // 
            // lciDateTill
            // 
            this.lciDateTill.Control = this.dateEditIdTill;
            this.lciDateTill.CustomizationFormText = "lciDateTill";
            this.lciDateTill.Location = new System.Drawing.Point(94, 24);
            this.lciDateTill.Name = "lciDateTill";
            this.lciDateTill.Size = new System.Drawing.Size(85, 24);
            this.lciDateTill.TextSize = new System.Drawing.Size(0, 0);
            this.lciDateTill.TextVisible = false;
            // 
            // lciLastCalcTill
            // 
            this.lciLastCalcTill.Control = this.IdLastCalcTill;
            this.lciLastCalcTill.CustomizationFormText = "lciLastCalcTill";
            this.lciLastCalcTill.Location = new System.Drawing.Point(0, 24);
            this.lciLastCalcTill.Name = "lciLastCalcTill";
            this.lciLastCalcTill.Size = new System.Drawing.Size(94, 50);
            this.lciLastCalcTill.TextSize = new System.Drawing.Size(0, 0);
            this.lciLastCalcTill.TextVisible = false;
            // 
            // lciApplyPeriod
            // 
            this.lciApplyPeriod.Control = this.butApplyPeriod;
            this.lciApplyPeriod.CustomizationFormText = "lciApplyPeriod";
            this.lciApplyPeriod.Location = new System.Drawing.Point(94, 48);
            this.lciApplyPeriod.MaxSize = new System.Drawing.Size(153, 26);
            this.lciApplyPeriod.MinSize = new System.Drawing.Size(153, 26);
            this.lciApplyPeriod.Name = "lciApplyPeriod";
            this.lciApplyPeriod.Size = new System.Drawing.Size(153, 26);
            this.lciApplyPeriod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciApplyPeriod.TextSize = new System.Drawing.Size(0, 0);
            this.lciApplyPeriod.TextVisible = false;
            // 
            // isAutoGRAPHOnlyItem
            // 
            this.isAutoGRAPHOnlyItem.Control = this.isAutoGRAPHOnly;
            this.isAutoGRAPHOnlyItem.CustomizationFormText = "isAutoGRAPHOnlyItem";
            this.isAutoGRAPHOnlyItem.Location = new System.Drawing.Point(261, 96);
            this.isAutoGRAPHOnlyItem.Name = "isAutoGRAPHOnlyItem";
            this.isAutoGRAPHOnlyItem.Size = new System.Drawing.Size(299, 23);
            this.isAutoGRAPHOnlyItem.TextSize = new System.Drawing.Size(0, 0);
            this.isAutoGRAPHOnlyItem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 317);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(261, 31);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 348);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(560, 109);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // isEndpointONLYLoginItem
            // 
            this.isEndpointONLYLoginItem.Control = this.isEndpointONLYLogin;
            this.isEndpointONLYLoginItem.CustomizationFormText = "isEndpointONLYLoginItem";
            this.isEndpointONLYLoginItem.Location = new System.Drawing.Point(0, 294);
            this.isEndpointONLYLoginItem.Name = "isEndpointONLYLoginItem";
            this.isEndpointONLYLoginItem.Size = new System.Drawing.Size(261, 23);
            this.isEndpointONLYLoginItem.TextSize = new System.Drawing.Size(0, 0);
            this.isEndpointONLYLoginItem.TextVisible = false;
            // 
            // lciExAddGroup
            // 
            this.lciExAddGroup.Control = this.chExAddGroup;
            this.lciExAddGroup.Location = new System.Drawing.Point(261, 331);
            this.lciExAddGroup.Name = "lciExAddGroup";
            this.lciExAddGroup.Size = new System.Drawing.Size(299, 17);
            this.lciExAddGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lciExAddGroup.TextVisible = false;
            // 
            // GroupsDirectoryTab
            // 
            this.GroupsDirectoryTab.CustomizationFormText = "GroupsDirectoryTab";
            this.GroupsDirectoryTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridEndpointGroupX,
            this.gridEndpointsX,
            this.emptySpaceGroupButtons,
            this.lciOpenPermissions,
            this.lciGroupMembers,
            this.lciTextEndpoint,
            this.lciTextDB,
            this.emptySpaceItemGroups});
            this.GroupsDirectoryTab.Location = new System.Drawing.Point(0, 0);
            this.GroupsDirectoryTab.Name = "GroupsDirectoryTab";
            this.GroupsDirectoryTab.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.GroupsDirectoryTab.Size = new System.Drawing.Size(570, 485);
            this.GroupsDirectoryTab.Text = "GroupsDirectoryTab";
            // 
            // gridEndpointGroupX
            // 
            this.gridEndpointGroupX.Control = this.gridEndpointGroup;
            this.gridEndpointGroupX.CustomizationFormText = "gridEndpointGroupX";
            this.gridEndpointGroupX.Location = new System.Drawing.Point(0, 0);
            this.gridEndpointGroupX.Name = "gridEndpointGroupX";
            this.gridEndpointGroupX.Size = new System.Drawing.Size(231, 485);
            this.gridEndpointGroupX.TextLocation = DevExpress.Utils.Locations.Right;
            this.gridEndpointGroupX.TextSize = new System.Drawing.Size(0, 0);
            this.gridEndpointGroupX.TextVisible = false;
            // 
            // gridEndpointsX
            // 
            this.gridEndpointsX.Control = this.gridEndpoints;
            this.gridEndpointsX.CustomizationFormText = "gridEndpointsX";
            this.gridEndpointsX.Location = new System.Drawing.Point(275, 0);
            this.gridEndpointsX.Name = "gridEndpointsX";
            this.gridEndpointsX.Size = new System.Drawing.Size(295, 485);
            this.gridEndpointsX.TextSize = new System.Drawing.Size(0, 0);
            this.gridEndpointsX.TextVisible = false;
            // 
            // emptySpaceGroupButtons
            // 
            this.emptySpaceGroupButtons.AllowHotTrack = false;
            this.emptySpaceGroupButtons.CustomizationFormText = "emptySpaceGroupButtons";
            this.emptySpaceGroupButtons.Location = new System.Drawing.Point(231, 218);
            this.emptySpaceGroupButtons.MaxSize = new System.Drawing.Size(33, 0);
            this.emptySpaceGroupButtons.MinSize = new System.Drawing.Size(33, 10);
            this.emptySpaceGroupButtons.Name = "emptySpaceGroupButtons";
            this.emptySpaceGroupButtons.Size = new System.Drawing.Size(44, 267);
            this.emptySpaceGroupButtons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceGroupButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciOpenPermissions
            // 
            this.lciOpenPermissions.Control = this.butOpenPermissions;
            this.lciOpenPermissions.CustomizationFormText = "lciOpenPermissions";
            this.lciOpenPermissions.Location = new System.Drawing.Point(231, 0);
            this.lciOpenPermissions.Name = "lciOpenPermissions";
            this.lciOpenPermissions.Size = new System.Drawing.Size(44, 42);
            this.lciOpenPermissions.TextSize = new System.Drawing.Size(0, 0);
            this.lciOpenPermissions.TextVisible = false;
            // 
            // lciGroupMembers
            // 
            this.lciGroupMembers.Control = this.butGroupMembers;
            this.lciGroupMembers.CustomizationFormText = "lciGroupMembers";
            this.lciGroupMembers.Location = new System.Drawing.Point(231, 42);
            this.lciGroupMembers.Name = "lciGroupMembers";
            this.lciGroupMembers.Size = new System.Drawing.Size(44, 42);
            this.lciGroupMembers.TextSize = new System.Drawing.Size(0, 0);
            this.lciGroupMembers.TextVisible = false;
            // 
            // lciTextEndpoint
            // 
            this.lciTextEndpoint.Control = this.TextAdres;
            this.lciTextEndpoint.CustomizationFormText = "lciTextEndpoint";
            this.lciTextEndpoint.Location = new System.Drawing.Point(231, 134);
            this.lciTextEndpoint.Name = "lciTextEndpoint";
            this.lciTextEndpoint.Size = new System.Drawing.Size(44, 42);
            this.lciTextEndpoint.TextSize = new System.Drawing.Size(0, 0);
            this.lciTextEndpoint.TextVisible = false;
            // 
            // lciTextDB
            // 
            this.lciTextDB.Control = this.TextDB;
            this.lciTextDB.CustomizationFormText = "lciTextDB";
            this.lciTextDB.Location = new System.Drawing.Point(231, 176);
            this.lciTextDB.Name = "lciTextDB";
            this.lciTextDB.Size = new System.Drawing.Size(44, 42);
            this.lciTextDB.TextSize = new System.Drawing.Size(0, 0);
            this.lciTextDB.TextVisible = false;
            // 
            // emptySpaceItemGroups
            // 
            this.emptySpaceItemGroups.AllowHotTrack = false;
            this.emptySpaceItemGroups.Location = new System.Drawing.Point(231, 84);
            this.emptySpaceItemGroups.Name = "emptySpaceItemGroups";
            this.emptySpaceItemGroups.Size = new System.Drawing.Size(44, 50);
            this.emptySpaceItemGroups.TextSize = new System.Drawing.Size(0, 0);
            // 
            // GroupsListTab
            // 
            this.GroupsListTab.CustomizationFormText = "GroupsListTab";
            this.GroupsListTab.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciUserList,
            this.butCreateGroupX,
            this.layoutCIcounter});
            this.GroupsListTab.Location = new System.Drawing.Point(0, 0);
            this.GroupsListTab.Name = "GroupsListTab";
            this.GroupsListTab.Size = new System.Drawing.Size(570, 485);
            this.GroupsListTab.Text = "GroupsListTab";
            // 
            // lciUserList
            // 
            this.lciUserList.Control = this.treeUsers;
            this.lciUserList.CustomizationFormText = "Name";
            this.lciUserList.Location = new System.Drawing.Point(0, 0);
            this.lciUserList.Name = "lciUserList";
            this.lciUserList.Size = new System.Drawing.Size(570, 459);
            this.lciUserList.Text = "Name";
            this.lciUserList.TextSize = new System.Drawing.Size(0, 0);
            this.lciUserList.TextVisible = false;
            // 
            // butCreateGroupX
            // 
            this.butCreateGroupX.Control = this.butAddMember;
            this.butCreateGroupX.CustomizationFormText = "butCreateGroupX";
            this.butCreateGroupX.Location = new System.Drawing.Point(0, 459);
            this.butCreateGroupX.MaxSize = new System.Drawing.Size(96, 0);
            this.butCreateGroupX.MinSize = new System.Drawing.Size(96, 26);
            this.butCreateGroupX.Name = "butCreateGroupX";
            this.butCreateGroupX.Size = new System.Drawing.Size(96, 26);
            this.butCreateGroupX.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.butCreateGroupX.TextSize = new System.Drawing.Size(0, 0);
            this.butCreateGroupX.TextVisible = false;
            // 
            // layoutCIcounter
            // 
            this.layoutCIcounter.Control = this.progressBar;
            this.layoutCIcounter.CustomizationFormText = "layoutCIcounter";
            this.layoutCIcounter.Location = new System.Drawing.Point(96, 459);
            this.layoutCIcounter.Name = "layoutCIcounter";
            this.layoutCIcounter.Size = new System.Drawing.Size(474, 26);
            this.layoutCIcounter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutCIcounter.TextVisible = false;
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.butCreateGroup;
            this.layoutControlItem54.CustomizationFormText = "layoutControlItem54";
            this.layoutControlItem54.Location = new System.Drawing.Point(218, 517);
            this.layoutControlItem54.MaxSize = new System.Drawing.Size(150, 0);
            this.layoutControlItem54.MinSize = new System.Drawing.Size(150, 26);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(150, 26);
            this.layoutControlItem54.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem54.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem54.TextVisible = false;
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.Control = this.butClose;
            this.layoutControlItem55.CustomizationFormText = "layoutControlItem55";
            this.layoutControlItem55.Location = new System.Drawing.Point(658, 517);
            this.layoutControlItem55.MaxSize = new System.Drawing.Size(140, 0);
            this.layoutControlItem55.MinSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem55.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem55.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem55.TextVisible = false;
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.groupsCancel;
            this.layoutControlItem53.CustomizationFormText = "layoutControlItem53";
            this.layoutControlItem53.Location = new System.Drawing.Point(518, 517);
            this.layoutControlItem53.MaxSize = new System.Drawing.Size(140, 0);
            this.layoutControlItem53.MinSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem53.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.simpleBtnR2L;
            this.layoutControlItem52.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem52.Location = new System.Drawing.Point(188, 415);
            this.layoutControlItem52.MaxSize = new System.Drawing.Size(30, 26);
            this.layoutControlItem52.MinSize = new System.Drawing.Size(30, 26);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(30, 26);
            this.layoutControlItem52.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(145, 415);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(13, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleBtnL2R;
            this.layoutControlItem2.Location = new System.Drawing.Point(158, 415);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(30, 26);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(30, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(30, 26);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.cboxUserType;
            this.layoutControlItem37.Location = new System.Drawing.Point(368, 517);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(150, 26);
            this.layoutControlItem37.Text = "ACCESS:";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(33, 13);
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidateHiddenControls = false;
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Custom;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "AutoGRAPH DATABASE (*.ag4sql)|*.ag4sql";
            this.openFileDialog1.Multiselect = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "AutoGRAPH DATABASE (*.ag4sql)|*.ag4sql";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // popupMenu2
            // 
            this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8)});
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // folderBrowserDialogX
            // 
            this.folderBrowserDialogX.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Ic";
            this.gridColumn4.FieldName = "Indicador";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Ic";
            this.gridColumn3.FieldName = "Indicador";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 5;
            // 
            // UserManagerServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MyLayoutControlAllX);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UserManagerServer";
            this.Size = new System.Drawing.Size(802, 547);
            this.Load += new System.EventHandler(this.UserManagerServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMemgerId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MyLayoutControlAllX)).EndInit();
            this.MyLayoutControlAllX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboxUserType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdAddGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdGroupPermission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdRead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdWrite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadDel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdUserPermission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdColHeadEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdUnDelGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdMemGrouping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdViewPerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdMemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdDelGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRegistersCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEndpoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEndpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextPass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextServPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditIdTill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdTill.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdTill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdLastCalcTill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditIdFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditIdFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdLastCalcFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRegistersServerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNetworLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.changePass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isAutoGRAPHOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isModifyDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isEndpointONLYLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserGroupId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgroupServerUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserPelrimexTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupINFO_CAPTION)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserGroupId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNetworLoginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemServerPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lctextServPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcchtextRegistersCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.changePassItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isModifyDateItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUserOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionsBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDelGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUnDelGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColHeadAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciViewPerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMemGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUnDelGroupCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDelGroupCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpacePermissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExColHeadAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExWrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGroupPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExGroupPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLastCalcFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeTill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLastCalcTill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciApplyPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isAutoGRAPHOnlyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isEndpointONLYLoginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExAddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsDirectoryTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointGroupX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEndpointsX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceGroupButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenPermissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGroupMembers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextEndpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTextDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsListTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCreateGroupX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCIcounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
