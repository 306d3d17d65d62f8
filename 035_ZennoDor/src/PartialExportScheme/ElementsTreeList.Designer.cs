using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.PartialExportScheme
{
    partial class ElementsTreeList
    {
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            treeList = new TreeList();
            cName = new TreeListColumn();
            cServerId = new TreeListColumn();
            cServerDeviceId = new TreeListColumn();
            cPersistentId = new TreeListColumn();
            repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            repositoryItemImagePopupEdit1 = new RepositoryItemTextEdit();
            ((ISupportInitialize)treeList).BeginInit();
            ((ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemImagePopupEdit1).BeginInit();
            SuspendLayout();
            // 
            // treeList
            // 
            treeList.AllowDrop = true;
            treeList.Columns.AddRange(new TreeListColumn[] { cName, cServerId, cServerDeviceId, cPersistentId });
            treeList.Cursor = Cursors.Default;
            treeList.DataSource = null;
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 0);
            treeList.Margin = new Padding(0);
            treeList.Name = "treeList";
            treeList.OptionsFilter.FilterMode = FilterMode.Extended;
            treeList.OptionsFind.FindDelay = 100;
            treeList.OptionsFind.FindMode = FindMode.Always;
            treeList.OptionsFind.HighlightFindResults = false;
            treeList.OptionsMenu.EnableColumnMenu = false;
            treeList.OptionsMenu.EnableFooterMenu = false;
            treeList.OptionsSelection.EnableAppearanceFocusedRow = false;
            treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeList.OptionsView.ShowCheckBoxes = true;
            treeList.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowVertLines = false;
            treeList.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemSpinEdit1, repositoryItemImagePopupEdit1 });
            treeList.Size = new Size(400, 512);
            treeList.TabIndex = 1;
            treeList.BeforeCheckNode += TreeListCheckChange;
            treeList.AfterCheckNode += TreeListAfterCheckNode;
            treeList.CustomColumnSort += TreeList_CustomColumnSort;
            treeList.CustomDrawFooterCell += TreeList_CustomDrawFooterCell;
            treeList.CustomDrawNodeImages += EventList_CustomDrawNodeImages;
            // 
            // cName
            // 
            cName.AppearanceHeader.Options.UseTextOptions = true;
            cName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            cName.Caption = "lcDeviceName";
            cName.FieldName = "Name";
            cName.MinWidth = 34;
            cName.Name = "cName";
            cName.OptionsColumn.AllowEdit = false;
            cName.OptionsColumn.AllowMove = false;
            cName.SortMode = ColumnSortMode.Custom;
            cName.SortOrder = SortOrder.Ascending;
            cName.SummaryFooter = SummaryItemType.Custom;
            cName.Visible = true;
            cName.VisibleIndex = 0;
            cName.Width = 134;
            // 
            // cServerId
            // 
            cServerId.AppearanceCell.Options.UseTextOptions = true;
            cServerId.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            cServerId.AppearanceHeader.Options.UseTextOptions = true;
            cServerId.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            cServerId.Caption = "_ID";
            cServerId.FieldName = "ElementServerID";
            cServerId.Name = "cServerId";
            cServerId.OptionsColumn.AllowEdit = false;
            cServerId.OptionsColumn.AllowMove = false;
            cServerId.OptionsColumn.AllowSize = false;
            cServerId.SortMode = ColumnSortMode.Custom;
            cServerId.Visible = true;
            cServerId.VisibleIndex = 1;
            cServerId.Width = 97;
            // 
            // cServerDeviceId
            // 
            cServerDeviceId.AppearanceCell.Options.UseTextOptions = true;
            cServerDeviceId.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            cServerDeviceId.AppearanceHeader.Options.UseTextOptions = true;
            cServerDeviceId.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            cServerDeviceId.Caption = "lcDeviceServerID";
            cServerDeviceId.FieldName = "DeviceServerID";
            cServerDeviceId.Name = "cServerDeviceId";
            cServerDeviceId.OptionsColumn.AllowEdit = false;
            cServerDeviceId.OptionsColumn.AllowMove = false;
            cServerDeviceId.OptionsColumn.AllowSize = false;
            cServerDeviceId.SortMode = ColumnSortMode.Custom;
            cServerDeviceId.Visible = true;
            cServerDeviceId.VisibleIndex = 2;
            cServerDeviceId.Width = 99;
            // 
            // cPersistentId
            // 
            cPersistentId.AppearanceHeader.Options.UseTextOptions = true;
            cPersistentId.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            cPersistentId.Caption = "GUID";
            cPersistentId.FieldName = "PersistentID";
            cPersistentId.MaxWidth = 68;
            cPersistentId.MinWidth = 68;
            cPersistentId.Name = "cPersistentId";
            cPersistentId.OptionsColumn.AllowEdit = false;
            cPersistentId.OptionsColumn.AllowMove = false;
            cPersistentId.OptionsColumn.AllowSize = false;
            cPersistentId.OptionsColumn.FixedWidth = true;
            cPersistentId.SortMode = ColumnSortMode.Custom;
            cPersistentId.Visible = true;
            cPersistentId.VisibleIndex = 3;
            cPersistentId.Width = 68;
            // 
            // repositoryItemSpinEdit1
            // 
            repositoryItemSpinEdit1.AllowNullInput = DefaultBoolean.True;
            repositoryItemSpinEdit1.AutoHeight = false;
            repositoryItemSpinEdit1.DisplayFormat.FormatString = "d";
            repositoryItemSpinEdit1.DisplayFormat.FormatType = FormatType.Numeric;
            repositoryItemSpinEdit1.EditFormat.FormatString = "d";
            repositoryItemSpinEdit1.EditFormat.FormatType = FormatType.Numeric;
            repositoryItemSpinEdit1.IsFloatValue = false;
            repositoryItemSpinEdit1.Mask.EditMask = "d";
            repositoryItemSpinEdit1.MaxLength = 7;
            repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            repositoryItemSpinEdit1.NullText = "0";
            // 
            // repositoryItemImagePopupEdit1
            // 
            repositoryItemImagePopupEdit1.AutoHeight = false;
            repositoryItemImagePopupEdit1.Name = "repositoryItemImagePopupEdit1";
            // 
            // ElementsTreeList
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeList);
            Name = "ElementsTreeList";
            Size = new Size(400, 512);
            ((ISupportInitialize)treeList).EndInit();
            ((ISupportInitialize)repositoryItemSpinEdit1).EndInit();
            ((ISupportInitialize)repositoryItemImagePopupEdit1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private TreeList treeList;
        private TreeListColumn cName;
        private TreeListColumn cServerId;
        private TreeListColumn cServerDeviceId;
        private TreeListColumn cPersistentId;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemTextEdit repositoryItemImagePopupEdit1;
    }
}
