/*
 * Builds the parameter tree's right-click menu, copies selected designer expressions with their
 * matching device parameters to the clipboard, and hands move-up and move-down clicks to
 * PasteDesignerItems. A right mouse press hit-tests the tree and resets the copy, paste and add
 * items. It then sets edit, delete, move and add items by the group type of the clicked parameter
 * and shows the popup. Copying saves the focused node's settings, builds a CopyDesignerItem for
 * each selected expression, sorts them and stores them with the full expression list.
 * GetDeviceParametersByDesignerParam is static and reads only the synchronizer passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.Common;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        #region ItemsAllocate

        private void OnTreeMouseDown(object sender, MouseEventArgs e)
        {
            // Only right-button presses are handled; any other button returns before the menu
            // state is touched.
            if (e.Button != MouseButtons.Right)
                return;

            TreeListHitInfo hitInfo = paramTree.CalcHitInfo(e.Location);

            // These are reset before hit-testing, so a press outside a cell leaves copy disabled
            // and the add submenu hidden; paste is set again from the clipboard further down.
            CopyItem.Enabled = false;
            PasteItem.Enabled = false;
            PasteMenuItem.Enabled = false;
            AddMenu.Visibility = BarItemVisibility.Never;

            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                CopyItem.Enabled = true;
                // Focusing the clicked node makes actions that read paramTree.FocusedNode, such as
                // the settings save in the copy handler, use the right-clicked row.
                paramTree.FocusedNode = hitInfo.Node;
                // A node that does not resolve to a DesignerParamExpression leaves copy disabled
                // and skips the switch, so the other items keep the visibility they had at the
                // previous popup.
                DesignerParamExpression param = GetParamByNode(hitInfo.Node) as DesignerParamExpression;
                CopyItem.Enabled = param != null;
                if (param != null)
                {
                    // Each case sets the visibility of every item for that group type; for
                    // example, Analysis hides move-up but shows move-down, and Event does the
                    // reverse. Group types with no case here, such as GF or Sensor, change
                    // nothing.
                    switch (param.ParamGroupType)
                    {
                        case ParamGroupType.Level:
                            EditItem.Visibility = BarItemVisibility.Never;
                            DeleteItem.Visibility = MoveUpItem.Visibility = MoveDownItem.Visibility = BarItemVisibility.Always;
                            ExpandItem.Visibility = AddGroupItem.Visibility = AddParamItem.Visibility = BarItemVisibility.Never;
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Expression:
                            EditItem.Visibility = BarItemVisibility.Always;
                            DeleteItem.Visibility = BarItemVisibility.Never;
                            MoveUpItem.Visibility = MoveDownItem.Visibility = BarItemVisibility.Always;
                            ExpandItem.Visibility = AddGroupItem.Visibility = AddParamItem.Visibility = BarItemVisibility.Never;
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Analysis:
                            EditItem.Visibility = DeleteItem.Visibility = BarItemVisibility.Always;
                            MoveUpItem.Visibility = BarItemVisibility.Never;
                            MoveDownItem.Visibility = BarItemVisibility.Always;
                            ExpandItem.Visibility = AddGroupItem.Visibility = AddParamItem.Visibility = BarItemVisibility.Never;
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Event:
                            EditItem.Visibility = DeleteItem.Visibility = MoveUpItem.Visibility = BarItemVisibility.Always;
                            MoveDownItem.Visibility = BarItemVisibility.Never;
                            ExpandItem.Visibility = AddGroupItem.Visibility = AddParamItem.Visibility = BarItemVisibility.Never;
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Integer:
                            EditItem.Visibility = BarItemVisibility.Never;
                            DeleteItem.Visibility = MoveUpItem.Visibility = MoveDownItem.Visibility = BarItemVisibility.Always;
                            ExpandItem.Visibility = AddGroupItem.Visibility = AddParamItem.Visibility = BarItemVisibility.Always;
                            // Add group stays enabled only while no String expressions exist, and
                            // add parameter only while no DateRemote expressions exist; the String
                            // and DateRemote cases repeat the same two checks.
                            AddGroupItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.String).Any();
                            AddParamItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.DateRemote).Any();
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.String:
                            EditItem.Visibility = BarItemVisibility.Never;
                            DeleteItem.Visibility = MoveUpItem.Visibility = MoveDownItem.Visibility = BarItemVisibility.Never;
                            ExpandItem.Visibility = BarItemVisibility.Always;
                            AddGroupItem.Visibility = BarItemVisibility.Never;
                            AddParamItem.Visibility = BarItemVisibility.Always;
                            AddGroupItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.String).Any();
                            AddParamItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.DateRemote).Any();
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.DateRemote:
                            EditItem.Visibility = BarItemVisibility.Never;
                            DeleteItem.Visibility = MoveUpItem.Visibility = MoveDownItem.Visibility = BarItemVisibility.Never;
                            ExpandItem.Visibility = BarItemVisibility.Always;
                            AddGroupItem.Visibility = BarItemVisibility.Always;
                            AddParamItem.Visibility = BarItemVisibility.Never;
                            AddGroupItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.String).Any();
                            AddParamItem.Enabled = !DesignerParams.GetExpressionListByType(ParamGroupType.DateRemote).Any();
                            AddMenu.Visibility = BarItemVisibility.Always;
                            break;
                        default:
                            break;
                    }
                }
            }

            // Paste depends only on whether the clipboard holds data in this format, not on the
            // hit result, so it can be enabled even for a click on empty space.
            PasteItem.Enabled = CopyPaste<List<CopyDesignerItem>>.CheckDataFormat(ResourceStrings.Decrypt("", 57484));
            PasteMenuItem.Enabled = CopyPaste<List<CopyDesignerItem>>.CheckDataFormat(ResourceStrings.Decrypt("", 57484));
            // The press point is in tree client coordinates and is converted to screen coordinates
            // for the popup.
            ContextMenu.ShowPopup(paramTree.PointToScreen(e.Location));
        }
        #endregion

        #region Copy / Paste (Ctrl + C / Ctrl + V)

        private void OnCopyItemClick(object sender, ItemClickEventArgs e)
        {
            // The focused node's settings are saved before any parameter is read from the
            // selection.
            SaveParamSettings(paramTree.FocusedNode);
            List<CopyDesignerItem> copyItems = new ();
            // Each selected node is looked up by the Guid in guidColumn; nodes whose parameter is
            // not a DesignerParamExpression are skipped.
            foreach (TreeListNode item in paramTree.Selection)
                if (DesignerParams.GetParamByGuid((Guid)item.GetValue(guidColumn)) is DesignerParamExpression param)
                    copyItems.Add(new (param, GetDeviceParametersByDesignerParam(param, Synchronizer)));

            // With nothing to copy, the clipboard is left as it was.
            if (copyItems.Count > 0)
            {
                // The items are sorted by GetCopyItemSortKey, so the stored order follows that key
                // rather than the order of the selection.
                copyItems = copyItems.OrderBy(GetCopyItemSortKey).ToList();
                // The payload carries every DesignerParamExpression in DesignerParams together
                // with the copied items.
                CopyPaste<CopyItem>.Copy(new(DesignerParams.OfType<DesignerParamExpression>().ToList(), copyItems),
                    ResourceStrings.Decrypt("", 57643));
            }
        }

        /// <summary>
        /// Метод разбора за сколько что нужно пробежаться, чтобы получить настройку 
        /// </summary>
        public static List<DeviceParameter> GetDeviceParametersByDesignerParam(DesignerParamExpression param, DeviceDataHandlerSynchronizer synchronizer)
        {
            // The list stays empty when neither the direct lookup nor the reserved postfixes
            // match.
            List<DeviceParameter> result = new();
            LookUpEditItem[] reservedPostfixes = null;
            // The parameter is cast to DesignerParam to read its group type.
            ParamGroupType paramGroupType = ((DesignerParam)param).ParamGroupType;

            // This picks the reserved postfix list for the group type. Level, Expression,
            // CorrectionBlock, Analysis and Event share the level list. Any other type leaves it
            // null, so only the direct match below is collected.
            switch (paramGroupType)
            {
                case ParamGroupType.GF:
                    reservedPostfixes = synchronizer.gfReservedPostfixes;
                    break;
                case ParamGroupType.Sensor:
                    reservedPostfixes = synchronizer.sensorReservedPostfixes;
                    break;
                case ParamGroupType.Level:
                case ParamGroupType.Expression:
                case ParamGroupType.CorrectionBlock:
                case ParamGroupType.Analysis:
                case ParamGroupType.Event:
                    reservedPostfixes = synchronizer.levelReservedPostfixes;
                    break;
                case ParamGroupType.Tank:
                    reservedPostfixes = synchronizer.tankReservedPostfixes;
                    break;
                case ParamGroupType.Engine:
                    reservedPostfixes = synchronizer.engineReservedPostfixes;
                    break;
                default:
                    break;
            }
            // This takes the first DeviceParameter in grpsAndPrms whose id equals GetNewId(param);
            // when one is found it becomes the first entry of the result.
            var tar = synchronizer.grpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(x => x.id == FastUniqueIdGeneratorExpression.GetNewId(param));
            if (tar != null)
                result.Add(tar);

            if (reservedPostfixes != null)
            {
                // Entries with a null id are skipped. The rest are kept when GetId of their id
                // equals GetOldId(param). Their id values are taken, and only those that are
                // DeviceParameter instances whose own id equals GetNewId(param) are appended after
                // the direct match.
                result.AddRange(reservedPostfixes.Where(x => x.id != null && FastUniqueIdGeneratorExpression.GetId(x.id) == FastUniqueIdGeneratorExpression.GetOldId(param)).Select(x => x.id)
                    .OfType<DeviceParameter>().Where(x => x.id == FastUniqueIdGeneratorExpression.GetNewId(param)));
            }

            return result;
        }

        #endregion

        #region Paste / Delete

        /// <summary>
        /// Move up and move down both call PasteDesignerItems and differ only in the flag: false
        /// for up and true for down.
        /// </summary>
        private void OnMoveUpClick(object sender, ItemClickEventArgs e) => PasteDesignerItems(false);
        private void OnMoveDownClick(object sender, ItemClickEventArgs e) => PasteDesignerItems(true);
        #endregion
    }
}
