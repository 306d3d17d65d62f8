using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;
using GarraTix.UI;
#if ZENNODOR037 // GlobalSettings is a class (CS0138), used only by the members above
using ZennoDor.Classes.GlobalSettings;
#endif
using System;
using ZennoDor.Modules.ElementSelector;
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using ZennoDor.Classes;
using DevExpress.Utils.Menu;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
#if ZENNODOR037 // a namespace in no part, used only by the members above
using ZennoDor.Modules.KeyEdit;
#endif

namespace ZennoDor.UI.Classes
{
    public partial class RegistryMultiValuePersistentRepository:RegistryValuePersistentRepository
    {
        private static class CheckEventHandlers
        {
            public static CheckNodeEventHandler BeforeCheckNodeHandler;

            public static NodeEventHandler AfterCheckNodeHandler;
        }

#if ZENNODOR037 // 037's members of this repository item: the program builds 036's (RegistryMultiValuePersistentRepository.cs)
        [Obsolete("Use constructor with parameters", true)]
        public RegistryMultiValuePersistentRepository(){}

        public RegistryMultiValuePersistentRepository(IZennoDor shellProvider, UserLookAndFeel lookAndFeel, PropType[] types, Action<object, ButtonPressedEventArgs> valueColumnButtonClick, bool createTableButton = false, bool createDeleteButton = false, bool showTypeImages = true)
            : base(shellProvider, lookAndFeel, types, true, valueColumnButtonClick, createTableButton, createDeleteButton, showTypeImages)
        {
        }

        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            DeviceRepositoryItem.TreeList.BeforeCheckNode += (CheckEventHandlers.BeforeCheckNodeHandler ??= new CheckNodeEventHandler(repositoryItemTreeListLookUp_TreeList_BeforeCheckNode));
            DeviceRepositoryItem.TreeList.AfterCheckNode += (CheckEventHandlers.AfterCheckNodeHandler ??= new NodeEventHandler(repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback));
            DeviceRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;

            GeofenceRepositoryItem.TreeList.BeforeCheckNode += (CheckEventHandlers.BeforeCheckNodeHandler ??= new CheckNodeEventHandler(repositoryItemTreeListLookUp_TreeList_BeforeCheckNode));
            GeofenceRepositoryItem.TreeList.AfterCheckNode += (CheckEventHandlers.AfterCheckNodeHandler ??= new NodeEventHandler(repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback));
            GeofenceRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;

            DriverRepositoryItem.TreeList.BeforeCheckNode += (CheckEventHandlers.BeforeCheckNodeHandler ??= new CheckNodeEventHandler(repositoryItemTreeListLookUp_TreeList_BeforeCheckNode));
            DriverRepositoryItem.TreeList.AfterCheckNode += (CheckEventHandlers.AfterCheckNodeHandler ??= new NodeEventHandler(repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback));
            DriverRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;

            ImplementRepositoryItem.TreeList.BeforeCheckNode += (CheckEventHandlers.BeforeCheckNodeHandler ??= new CheckNodeEventHandler(repositoryItemTreeListLookUp_TreeList_BeforeCheckNode));
            ImplementRepositoryItem.TreeList.AfterCheckNode += (CheckEventHandlers.AfterCheckNodeHandler ??= new NodeEventHandler(repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback));
            ImplementRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;

            TaskRepositoryItem.TreeList.BeforeFocusNode += TaskTreeList_BeforeFocusNode;
            TaskRepositoryItem.TreeList.FocusedNodeChanged += TaskTreeList_FocusedNodeChanged;
        }

        protected override void repositoryItemTreeListLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            if (e.AcceptValue)
                treeListLookUpEdit.SelectedText = string.Empty;
            else if (!treeListLookUpEdit.Properties.TreeList.OptionsView.ShowCheckBoxes)
                return;

            e.AcceptValue = !Keyboard.IsKeyDown(Key.Escape);
            if (!e.AcceptValue)
                return;
            treeListLookUpEdit.SelectedText = string.Empty;

            List<Guid> currentValues;
            if (treeListLookUpEdit.Properties.TreeList.OptionsView.ShowCheckBoxes)
                currentValues = GetCheckedGuids(treeListLookUpEdit.Properties.TreeList);
            else
            {
                ElementTreeListNode cn = treeListLookUpEdit.Properties.TreeList.GetFocusedRow() as ElementTreeListNode;
                currentValues = new List<Guid>();
                if (cn != null)
                    currentValues.Add(cn.GUID);
            }

            List<Guid> selectedValues =   e.Value as List<Guid>;
            if (selectedValues == null)
                e.Value = currentValues;
            else
            {
                selectedValues.Clear();
                selectedValues.AddRange(currentValues);
            }

            treeListLookUpEdit.RefreshEditValue();

        }

        protected override string GetName(PropType type, object value)
        {
            if (value == null)
                return string.Empty;

            switch (type)
            {
                case PropType.Device_Collection:
                    return GetCheckedDisplayValue(value as List<Guid>, _devicesTreeViewNodes);
                case PropType.GeoFence_Collection:
                    return GetCheckedDisplayValue(value as List<Guid>, _geoFencesTreeViewNodes);
                case PropType.Driver_Collection:
                    return GetCheckedDisplayValue(value as List<Guid>, _driversTreeViewNodes);
                case PropType.Implement_Collection:
                    return GetCheckedDisplayValue(value as List<Guid>, _implementTreeViewNodes);
                case PropType.Task_Collection:
                    return GetCheckedDisplayValue(value as List<Guid>, _taskTreeViewNodes);
                case PropType.DateOfYear:                
                    return ((DateTime)value).ToString(@"M/d/yyyy");
                case PropType.DateTime:
                    DateTime dt = (DateTime)value;                    
                    return dt.ToString(@"M/d/yyyy h:mm:ss tt");
                case PropType.Color:  
                    Color c = Color.FromArgb((int)value);
                    return $"{c.R} G{c.G} B{c.B}";
                case PropType.Bool:
                    bool? b = value as bool?;
                    if(!(b ?? false))
                        return CommonFields.str_false;
                    return CommonFields.str_true;
                case PropType.DayOfWeek:
                    int dayOfWeek = (int)value;
                    return getAbbreviatedDayNames(dayOfWeek);
            }            
            return value.ToString();
        }

       


        #region TreeList       

        protected override void repositoryItemTreeListLookUpEdit_Popup(object sender, EventArgs e)
        {
            TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
            if (!string.IsNullOrEmpty(treeListLookUpEdit.AutoSearchText))
                return;

            var data = treeListLookUpEdit.EditValue;
            if (data == null)
                return;
            List<Guid> selections = treeListLookUpEdit.EditValue as List<Guid>;
            if (selections == null)
                return;

            var treeList = treeListLookUpEdit.Properties.TreeList;
            if (treeList.OptionsView.ShowCheckBoxes)
            {
                SetCheckedNodes(treeList, selections);
                return;
            }

            if (selections.Any())
            {
                var nodeToFocus = GetNodeByGuid(selections.First(), (IEnumerable<ElementTreeListNode>)treeListLookUpEdit.Properties.DataSource);
                if (nodeToFocus == null)
                    return;

                treeListLookUpEdit.Properties.TreeList.SetFocusedNode(treeListLookUpEdit.Properties.TreeList.FindNodeByKeyID(nodeToFocus.ID));
                treeListLookUpEdit.Properties.TreeList.MakeNodeVisible(treeListLookUpEdit.Properties.TreeList.FocusedNode);
            }
        }

        public static void SetCheckedNodes([NotNull] TreeList treeList, List<Guid> guidsList)
        {
            if (guidsList == null)
                return;

            bool focused = false;
            var nodeList = treeList.GetNodeList();
            foreach (var guid in guidsList)
            {
                foreach (var node in nodeList)
                {
                    var d = treeList.GetDataRecordByNode(node) as ElementTreeListNode;
                    if (d == null)
                        continue;
                    if (d.GUID != guid)
                        continue;

                    node.Checked = true;
                    if(!focused)
                    {
                        treeList.MakeNodeVisible(node);
                        focused = true;
                    }                   

                    repositoryItemTreeListLookUp_TreeList_BeforeCheckNode(treeList, new CheckNodeEventArgs(node, CheckState.Unchecked, CheckState.Checked));
                    repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback(treeList, new NodeEventArgs(node));
                }
            }
        }


        private static void repositoryItemTreeListLookUp_TreeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {           
            //Whenever a check state is about to be changed, it will be inverted
            e.State = (e.PrevState == CheckState.Checked) ? CheckState.Unchecked : CheckState.Checked;
        }

        private static void repositoryItemTreeListLookUp_NodeCheckStateParentSyncCallback(object sender, NodeEventArgs e)
        {
            SyncChildCheckState(e.Node, e.Node.CheckState);
            SyncCheckState(e.Node, e.Node.CheckState);
        }

        private static void SyncCheckState(TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                bool isMixedChecked = false;

                int i = 0;
                CheckState n = default;
                while (i < node.ParentNode.Nodes.Count)
                {
                    n = node.ParentNode.Nodes[i].CheckState;
                    if (!check.Equals(n)) 
                    {
                        isMixedChecked = true;
                        break;
                    }
                    i++;
                }

                node.ParentNode.CheckState = isMixedChecked ? CheckState.Indeterminate : check;
                SyncCheckState(node.ParentNode, check);
            }
        }

        #endregion       
#endif
    }
}
