/*
 * Event handlers for the element tree: they show the context menu, draw the drag markers and node
 * icons, build the footer text, apply cell edits, sort nodes, validate names and accept drops.
 * Three of them call SaveNodeSettings on the focused node before letting the user move on: opening
 * the context menu, changing focus, and collapsing a branch that holds the focused node. If that
 * save fails, the action is blocked. The drag marker drawing and the drag-over check share
 * DraggedNode, the focused node and GetElementNode with the rest of the form.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.UI.Modules;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace ZennoDor.UI
{
    /// <summary>
    /// Окно элементов конфигурации.
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        #region Event bubbles 
        /// <summary>
        /// Opens the menu only for a right-click while the tree is idle, and only when the click
        /// hits one of four hit kinds. The focused node's settings are saved first; if saving
        /// fails, no menu appears.
        /// </summary>
        void ShowNodeContextMenu(object sender, MouseEventArgs e)
        {
            TreeList tl = (TreeList)sender;
            if (e.Button != MouseButtons.Right || tl.State != TreeListState.Regular)
                return;

            TreeListHitInfo hi = tl.CalcHitInfo(e.Location);
            if (hi.HitInfoType != (HitInfoType)12 && hi.HitInfoType != (HitInfoType)13 &&
                hi.HitInfoType != (HitInfoType)15 && hi.HitInfoType != (HitInfoType)1)
                return;

            if (!SaveNodeSettings(elementTree.FocusedNode, false, false))
                return;

            // A right-click on a node that is already selected leaves the focus where it is.
            if (hi.Node != null && !hi.Node.Selected)
                tl.FocusedNode = hi.Node;

            ContextMenu.ShowPopup(tl.PointToScreen(e.Location));
        }

        /// <summary>
        /// Draws drag markers in ImageColumn by comparing the visible indices of the drawn node,
        /// the focused node and DraggedNode. Example: DraggedNode at 2 and focus at 5 gives
        /// DropTargetIcon on 2, InsertBetweenIcon on 3 and 4, InsertAfterIcon on 5, and nothing on
        /// the others. When all three indices match, DefaultIcon is drawn.
        /// </summary>
        void DrawNodeCellIcon(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList tl = (TreeList)sender;
            TreeListNode node = e.Node;
            if (node == null || tl.FocusedNode == null || DraggedNode == null)
                return;

            if (e.Column == ImageColumn)
            {
                Image img;

                int visibleIndex = elementTree.GetVisibleIndexByNode(node);
                int visibleIndexFocused = elementTree.GetVisibleIndexByNode(tl.FocusedNode);
                int visibleIndexRoot = elementTree.GetVisibleIndexByNode(DraggedNode);

                if (visibleIndexRoot == visibleIndex && visibleIndex == visibleIndexFocused)
                    img = DefaultIcon;
                else if (visibleIndexRoot == visibleIndex)
                    img = DropTargetIcon;
                else if (visibleIndexRoot < visibleIndex && visibleIndex < visibleIndexFocused)
                    img = InsertBetweenIcon;
                else if (visibleIndex == visibleIndexFocused)
                    img = InsertAfterIcon;
                else
                    img = null;

                if (img == null)
                    return;

                // The lock is on the image object itself, so any other code that locks the same
                // image waits while it is drawn.
                lock (img)
                {
                    // Centres the image across the cell and takes a strip of cell height from the
                    // image's vertical middle. Example: a 20×18 cell with a 16×32 image draws at
                    // Left+2, 16 wide and 18 high, from source rows 7 to 24.
                    e.Graphics.DrawImage(img, new Rectangle(e.Bounds.Left + (e.Bounds.Width - img.Width) / 2, e.Bounds.Top, img.Width, e.Bounds.Height), new Rectangle(0, (img.Height - e.Bounds.Height) / 2, img.Width, e.Bounds.Height), GraphicsUnit.Pixel);
                }
            }
        }

        void UpdateFooterText(object sender, CustomDrawFooterCellEventArgs e)
        {
            TreeList tl = (TreeList)sender;

            // One counter per node Type, indexed by (int)Type, so every selected node's Type must
            // convert to 0, 1 or 2. Only counters 0 and 1 reach the text.
            int[] ListOfSelectedNodes = new int[3];

            foreach (TreeListNode tn in tl.Selection)
            {
                ElementTreeViewNode td = (ElementTreeViewNode)tl.GetDataRecordByNode(tn);
                ListOfSelectedNodes[(int)td.Type]++;
            }

            string ResultString = string.Empty;
            // Counter 0 is labelled with str_Groups and counter 1 with DevicesCaption. The
            // separator is added only when text already exists, and with neither counted the
            // footer is empty.
            if (ListOfSelectedNodes[0] > 0)
                ResultString = String.Format(ResourceStrings.DecryptString("", 60011), str_Groups, ListOfSelectedNodes[0]);
            if (ListOfSelectedNodes[1] > 0)
            {
                if (!String.IsNullOrWhiteSpace(ResultString))
                    ResultString += ResourceStrings.DecryptString("", 63557);
                ResultString += String.Format(ResourceStrings.DecryptString("", 60011), DevicesCaption, ListOfSelectedNodes[1]);
            }
            e.Text = ResultString;
        }

        void HandleMenuItemClick(object sender, ItemClickEventArgs e)
        {
            this.ProxyButton.PerformClick();
        }

        void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // имя >> изменить
            if (e.Column == this.nameColumn)
                SetModified(true, false);
            // метка >> сохранить
            else if (e.Column == this.LabelColumn)
                SetRegistryPropertyValue(ResourceStrings.DecryptString("", 59646), e.Value, e.Node);
            // описание >> сохранить
            else if (e.Column == this.DescriptionColumn)
                SetRegistryPropertyValue(ResourceStrings.DecryptString("", 59878), e.Value, e.Node);
            // сериал >> выбор оборудования
            else if (e.Column == this.SerialNoColumn)
            {
                // Only a decimal value becomes a serial number. Decimal.ToInt32 truncates, so 12.9
                // becomes 12, and it throws outside the int range. Any other value leaves snp
                // null.
                var n = e.Value;
                int? snp = null;
                if (n is decimal)
                    snp = Decimal.ToInt32((decimal)n);

                // Проверка доступности устройства для редактирования
                if (snp == null || this.administration.CanEditDevice(snp.Value))
                    SetSerialNumberSetting(snp, e.Node);
                else
                {
                    // Editing is denied, so the serial stored in the data node is written back to
                    // both the node and the cell value. Refreshing the node then shows the old
                    // serial again.
                    var dt = GetElementNode(e.Node);
                    var snpr = GetSerialNumber(dt);
                    dt.SerialNo = snpr;

                    e.Value = snpr;
                    elementTree.RefreshNode(e.Node);
                }
            }
        }

        void HandleBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Focus moves only if the current node's settings were saved.
            e.CanFocus = SaveNodeSettings(elementTree.FocusedNode, false, false);
        }

        void HandleBeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // The save is required only when the focused node lies inside the collapsing branch
            // and would be hidden; collapsing other branches never saves.
            if (elementTree.FocusedNode != null && elementTree.FocusedNode.HasAsParent(e.Node))
                e.CanCollapse = SaveNodeSettings(elementTree.FocusedNode, false, false);
        }

        /// <summary>
        /// Nodes are ordered by Type first, and that difference is negated for a descending sort.
        /// On equal Type, the comparer at the sorted column's AbsoluteIndex decides. If that still
        /// ties, every other comparer is tried in array order until one differs; for example,
        /// sorting by column 1 with a tie tries 0, then 2, 3 and so on. CompareNodes therefore
        /// needs an entry for each column's AbsoluteIndex.
        /// </summary>
        void CompareTreeNodes(object sender, CompareNodeValuesEventArgs e)
        {
            var tl = (TreeList)sender;
            var n1 = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node1);
            var n2 = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node2);

            var b = n1.Type.CompareTo(n2.Type);
            if (b != 0)
            {
                if (e.SortOrder == SortOrder.Descending)
                    b = -b;
            }
            else if ((b = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex](n1, n2)) == 0)
            {
                for (int i = 0; i < ElementTreeViewNode.CompareNodes.Length; i++)
                    if (i != e.Column.AbsoluteIndex && (b = ElementTreeViewNode.CompareNodes[i](n1, n2)) != 0)
                        break;
            }

            e.Result = b;
        }

        /// <summary>
        /// Индивидуальная перерисовка узла.
        /// </summary>
        /// <param name="sender">Дерево, в котором рисуется узел.</param>
        /// <param name="e">Параметры события.</param>
        /// <remarks>
        /// Иконка прописывается здесь в связи
        /// с её дополнительными свойствами (цветовыделение и/или пиктограмма состояния).
        /// </remarks>
        void DrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            if (!this.ImagesEnabled)
                return;

            // Disabled images, records that are not ElementTreeViewNode, and State nodes return
            // before e.Handled is set, so the tree draws their default images.
            var n = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
            if (n == null)
                return;

            var treeNode = n is ElementTreeViewNode ? n : null;
            if (treeNode == null ||
                treeNode.Type == GroupNodeType.State)
                return;
            e.Handled = true;

            // SelectImageList must be an ImageCollection for this cast to succeed.
            var iList = (ImageCollection)elementTree.SelectImageList;

            #region Узел {устройства/папки} + цветовой тон
            if (iList != null)
            {
                /* узел {устройства+цветовой тон/папки}: */
                var iOrg = e.SelectImageIndex >= 0 ? iList.Images[e.SelectImageIndex] : null;

                var opacity = 0f;

                switch (treeNode.Type)
                {
                    case GroupNodeType.Group:
                        // The group background image is looked up by key in the same collection.
                        var iGrp = iList.Images[ResourceStrings.DecryptString("", 61112)];
                        if (iGrp != null)
                        {
                            lock (iGrp)
                            {
                                e.Graphics.DrawImage(iGrp, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, iGrp.Width, iGrp.Height, GraphicsUnit.Pixel);

                                if (iOrg != null)
                                {
                                    lock (iOrg)
                                    {
                                        #region Иконотык с эффектами:
                                        //alphable& scaleable):
                                        opacity = .5f;
                                        // The same ImageColorAttributes object is reused for every
                                        // node, so its matrix is reset from this node's hue before
                                        // each tinted draw.
                                        ImageColorAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(treeNode.hue));
                                        // With opacity 0.5 the node's own image is shrunk into the
                                        // group image: the offset is (int)(X+1.5) and
                                        // (int)(Y+2.5), and the size is 13×13 (16−3).
                                        e.Graphics.DrawImage(iOrg, new Rectangle ((int)(e.SelectImageLocation.X+3*opacity), (int)(e.SelectImageLocation.Y+5*opacity), (int)(16-6*opacity), (int)(16-6*opacity)), 0, 0, iOrg.Width, iOrg.Height, GraphicsUnit.Pixel, this.ImageColorAttributes);
                                        #endregion
                                    }
                                }
                            }
                        }
                        break;
                    case GroupNodeType.Device:
                        if (iOrg != null)
                        {
                            lock (iOrg)
                            {
                                #region Иконотык с эффектами:
                                ImageColorAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(treeNode.hue));
                                // A device shows only its own image, tinted by its hue, at the
                                // full 16×16 size.
                                e.Graphics.DrawImage(iOrg, new Rectangle (e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, iOrg.Width, iOrg.Height, GraphicsUnit.Pixel, this.ImageColorAttributes);
                                #endregion
                            }
                        }
                        break;
                }
            }
            #endregion <</Узел {устройства/папки}>>

            #region Пиктограмма (состояния)
            // The state image is drawn untinted at its own location, after the main icon so it
            // lies on top.
            var iSta = (ImageCollection)elementTree.StateImageList;
            if (iSta != null)
            {
                var iOrg = e.StateImageIndex >= 0 ? iSta.Images[e.StateImageIndex] : null;
                if (iOrg != null)
                {
                    if (iOrg != null)
                    {
                        lock (iOrg)
                        {
                            e.Graphics.DrawImage(iOrg, e.StateImageLocation);
                        }
                    }
                }
            }
            #endregion
        }

        void DrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }
        #endregion

        #region DragMethods
        /// <summary>
        /// Applies only to the name column. A value that is blank, whitespace or not a string is
        /// rejected with str_EmptyNameError, so the edit cannot be committed.
        /// </summary>
        void ValidateNameEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (((TreeList)sender).FocusedColumn != this.nameColumn)
                return;

            var b1 = string.IsNullOrWhiteSpace(e.Value as string);
            if (b1 == false)
                return;

            e.Valid = false;
            e.ErrorText = this.str_EmptyNameError;
        }

        void RefreshTreeState(object sender, EventArgs e)
        {
            // Re-applies the filter to whichever tree raised the event.
            ApplyTreeFilter((TreeList)sender);
        }

        /// <summary>
        /// The drop effect starts as None and changes only for a group node found under the cursor,
        /// or its parent, by GetHitNodeOrParent with the current key state. Dragged tree nodes are
        /// moved and dropped files are copied; any other data is refused. e2 refers to the same
        /// event object as e.
        /// </summary>
        void HandleDragOver(object sender, DragEventArgs e)
        {
            var e2 = e;
            e2.Effect = DragDropEffects.None;

            var node = GetHitNodeOrParent((TreeList)sender, e.KeyState);
            if (node == null)
                return;

            var data = GetElementNode(node);
            if (data.Type != GroupNodeType.Group)
                return;

            if (e.Data.GetDataPresent(typeof(TreeListNode)))
                e2.Effect = DragDropEffects.Move;
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e2.Effect = DragDropEffects.Copy;
        }
        #endregion
    }
}
