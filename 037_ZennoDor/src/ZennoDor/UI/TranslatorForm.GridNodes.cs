/*
 * Mirrors the visible text of list and grid controls into two parallel XML trees and a matching
 * TreeNode hierarchy. One tree gets the control's current text. The other, built in the same
 * shape, gets text copied from a matching element of an optional reference XML, so each TreeNode's
 * NodeTag pairs a current element with its reference counterpart plus a count of text-bearing
 * entries beneath it. ListView columns and groups find their reference by position, while
 * DataGridView columns, grid bands and grid columns find it by their Name attribute. Each builder
 * returns how many entries carried text, and BuildBandNodes recurses into child bands to fold
 * their counts into its own.
 */
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Xml;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.UI
{
    /// <summary>
    ///     翻译器窗口
    /// </summary>
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        #region 配置文件生成

        /// <summary>
        /// 遍历列表
        /// </summary>
        /// <param name="parentElement">当前xml节点</param>
        /// <param name="refereceParentElement">参考的xml节点</param>
        /// <param name="contorlsNode">当前桌面树节点</param>
        /// <param name="contorls">控件数组</param>
        private int BuildListViewNodes(XmlElement parentElement, XmlElement parentElementReferece,
            XmlElement refereceParentElement, TreeNode contorlsNode, ListView.ColumnHeaderCollection contorls, ListViewGroupCollection contorlg)
        {
            //子列表包含的元素
            XmlElement subParentElement = parentElement.OwnerDocument.CreateElement(contorls.GetType().Name);
            //参考的子列表包含的元素
            XmlElement subParentElementReferece = parentElementReferece.OwnerDocument.CreateElement(contorls.GetType().Name);
            //参考的xml节点
            XmlElement refereceXMlNode = refereceParentElement != null &&
                refereceParentElement.SelectSingleNode(contorls.GetType().Name + _cListControl) is XmlElement
                ? (refereceParentElement.SelectSingleNode(contorls.GetType().Name + _cListControl) as XmlElement)
                : null;
            //添加子列表节点
            TreeNode ParentTreeNode = new TreeNode(subParentElement.Name + _cListView, 0, 0);

            // Counts column headers whose Text is not blank; this count decides below whether the
            // column container is attached at all, and it is added to the group count in the
            // return value.
            int result = 0;

            //遍历列表中的列
            for (int i = 0, c = contorls.Count; i < c; i++)
            {
                // The index i is kept alongside the item because the reference column is looked up
                // by position, not by name.
                var item = contorls[i];

                //xml包含的节点
                XmlElement element = parentElement.OwnerDocument.CreateElement(item.GetType().Name);
                // Both elements are created even for a blank column, so the current and reference
                // lists stay the same length and index-aligned.
                XmlElement elementReferece = parentElementReferece.OwnerDocument.CreateElement(item.GetType().Name);

                //获取参考的节点
                XmlNodeList refereceXMlNodeSubNodeList = refereceXMlNode != null ? refereceXMlNode.SelectNodes("Item") : null;
                // An index past the end of the reference list yields null from XmlNodeList, so
                // extra columns get an empty reference element; the pairing depends entirely on
                // column order.
                XmlElement refereceXMlNodeSubNode = refereceXMlNodeSubNodeList != null ? refereceXMlNodeSubNodeList[i] as XmlElement : null;

                //根据xml节点创建这时树节点
                TreeNode subTreeNode = new TreeNode(element.Name, 6, 6);

                // A blank header still gets an empty element and a tree node, but neither text nor
                // a count.
                if (!string.IsNullOrWhiteSpace(item.Text))//列数据不为空
                {
                    //设置列值
                    element.SetAttribute(TNodeText, item.Text);

                    result++;

                    //参考的节点不为空
                    if (refereceXMlNodeSubNode != null)
                    {
                        //获取参考的列值
                        string aValue = refereceXMlNodeSubNode.GetAttribute(TNodeText);

                        // A blank reference value is not copied, leaving the attribute absent
                        // rather than set to whitespace.
                        if (!string.IsNullOrWhiteSpace(aValue))
                        {
                            elementReferece.SetAttribute(TNodeText, aValue);
                        }
                    }
                }

                //添加xml节点 
                subParentElement.AppendChild(element);
                //添加参考的xml节点
                subParentElementReferece.AppendChild(elementReferece);

                //设置树节点Tag
                subTreeNode.Tag = new NodeTag(element, elementReferece, 0);
                //添加作物属性到树节点
                this.ApplyImageIndexes(subTreeNode);

                //添加树节点
                ParentTreeNode.Nodes.Add(subTreeNode);
            }

            //添加列表节点属性
            if (result > 0)
            {
                // The container elements and the tree branch are attached only here, after the
                // loop, so a ListView whose columns are all blank leaves parentElement,
                // parentElementReferece and contorlsNode untouched, and the child elements built
                // above are discarded with the container.
                subParentElement.SetAttribute(TNodeText, contorls.GetType().FullName);
                parentElement.AppendChild(subParentElement);

                subParentElementReferece.SetAttribute(TNodeText, contorls.GetType().FullName);
                parentElementReferece.AppendChild(subParentElementReferece);

                // The container's NodeTag carries the number of text-bearing columns; three
                // headers of which one is blank give 2 here.
                ParentTreeNode.Tag = new NodeTag(subParentElement, subParentElementReferece, result);
                //添加列表节点属性到树节点
                this.ApplyImageIndexes(ParentTreeNode);


                contorlsNode.Nodes.Add(ParentTreeNode);
            }

            // A separate counter for the group pass; result keeps the column count so the two can
            // be summed at the end.
            int Result = 0;
            //表头

            XmlElement subParentElementH = parentElement.OwnerDocument.CreateElement(contorlg.GetType().Name);
            XmlElement subParentElementRefereceH = parentElementReferece.OwnerDocument.CreateElement(contorlg.GetType().Name);

            // The reference for groups is found under the type name plus _cListGroup, just as
            // columns used _cListControl, and individual groups are then taken by position from
            // its ListViewGroup children.
            XmlElement refereceXMlNodeH = refereceParentElement != null &&
                refereceParentElement.SelectSingleNode(contorlg.GetType().Name + _cListGroup) is XmlElement
                ? (refereceParentElement.SelectSingleNode(contorlg.GetType().Name + _cListGroup) as XmlElement)
                : null;

            //添加子列表节点
            TreeNode ParentTreeNodeH = new TreeNode(subParentElementH.Name + _cListGroup, 0, 0);

            //获取参考的节点
            XmlNodeList refereceXMlNodeSubNodeListH = refereceXMlNodeH != null ? refereceXMlNodeH.SelectNodes("ListViewGroup") : null;

            //遍历列表中的列
            for (int i = 0, c = contorlg.Count; i < c; i++)
            {
                var item = contorlg[i];

                //xml包含的节点
                XmlElement element = parentElement.OwnerDocument.CreateElement(item.GetType().Name);
                // As with columns, both elements exist for every group so the two lists stay
                // index-aligned.
                XmlElement elementReferece = parentElementReferece.OwnerDocument.CreateElement(item.GetType().Name);


                // The same positional pairing as the columns: the i-th group matches the i-th
                // reference group, and a missing one gives null.
                XmlElement refereceXMlNodeSubNodeH = refereceXMlNodeSubNodeListH != null ? refereceXMlNodeSubNodeListH[i] as XmlElement : null;

                //根据xml节点创建这时树节点
                TreeNode subTreeNode = new TreeNode(element.Name, 6, 6);

                // Groups are judged by Header rather than Text; a blank header still produces an
                // empty placeholder element.
                if (!string.IsNullOrWhiteSpace(item.Header))//列数据不为空
                {
                    //设置列值
                    element.SetAttribute(TNodeText, item.Header);

                    Result++;

                    //参考的节点不为空
                    if (refereceXMlNodeSubNodeH != null)
                    {
                        //获取参考的列值
                        string aValue = refereceXMlNodeSubNodeH.GetAttribute(TNodeText);

                        // The reference header is copied only when it is non-blank and the current
                        // group has a header too.
                        if (!string.IsNullOrWhiteSpace(aValue))
                        {
                            elementReferece.SetAttribute(TNodeText, aValue);
                        }
                    }
                }

                //添加xml节点 
                subParentElementH.AppendChild(element);
                //添加参考的xml节点
                subParentElementRefereceH.AppendChild(elementReferece);

                //设置树节点Tag
                subTreeNode.Tag = new NodeTag(element, elementReferece, 0);
                //添加作物属性到树节点
                this.ApplyImageIndexes(subTreeNode);

                //添加树节点
                ParentTreeNodeH.Nodes.Add(subTreeNode);
            }

            //添加列表节点属性
            if (Result > 0)
            {
                // As with the columns, the group container and its tree branch are attached only
                // when at least one header had text.
                subParentElementH.SetAttribute(TNodeText, contorlg.GetType().FullName);
                parentElement.AppendChild(subParentElementH);
                subParentElementRefereceH.SetAttribute(TNodeText, contorlg.GetType().FullName);
                parentElementReferece.AppendChild(subParentElementRefereceH);

                ParentTreeNodeH.Tag = new NodeTag(subParentElementH, subParentElementRefereceH, Result);
                //添加列表节点属性到树节点
                this.ApplyImageIndexes(ParentTreeNodeH);

                contorlsNode.Nodes.Add(ParentTreeNodeH);
            }

            // The sum of text-bearing columns and groups; two named columns out of three plus one
            // titled group return 3. A ListView with no text anywhere returns 0 and adds nothing.
            return result + Result;
        }

        /// <summary>
        /// 遍历列表列
        /// </summary>
        /// <param name="parentElement">当前xml节点</param>
        /// <param name="refereceParentElement">参考的xml节点</param>
        /// <param name="contorlsNode">当前桌面树节点</param>
        /// <param name="contorls">控件数组</param>
        private int BuildDataGridColumnNodes(XmlElement parentElement, XmlElement parentElementReferece,
            XmlElement refereceParentElement, TreeNode contorlsNode, DataGridViewColumnCollection contorls)
        {
            // Counts columns that produced an element; unlike the ListView builder there is no
            // container, so each column goes straight under parentElement.
            int result = 0;

            //添加子列表节点
            TreeNode ParentTreeNode = default;

            XmlElement element;
            XmlElement elementReferece;
            TreeNode subTreeNode;
            //遍历列表中的列
            foreach (DataGridViewColumn item in contorls)
            {
                // Columns without a Name are skipped entirely, since the Name is the key used to
                // find the reference element.
                if (!string.IsNullOrWhiteSpace(item.Name))
                {
                    // A column is kept when HeaderText or ToolTipText has text; only when both are
                    // blank is it left out, with no placeholder, so the resulting element list is
                    // not positional.
                    if (!(string.IsNullOrWhiteSpace(item.HeaderText) && string.IsNullOrWhiteSpace(item.ToolTipText)))
                    {
                        //xml包含的节点
                        element = parentElement.OwnerDocument.CreateElement(item.GetType().Name);
                        // The reference is looked up by the XPath TypeName[@Name='column name']
                        // under refereceParentElement, so a column whose Name changed finds no
                        // reference text.
                        elementReferece = parentElementReferece.OwnerDocument.CreateElement(item.GetType().Name);

                        //获取参考的节点
                        XmlElement refereceXMlNodeSubNode = refereceParentElement != null ? refereceParentElement.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;

                        //根据xml节点创建这时树节点
                        subTreeNode = new TreeNode(element.Name + "[" + item.Name, 6, 6);

                        //添加控件名属性
                        element.SetAttribute("Name", item.Name);
                        // Name is written to both elements so each carries the same key this
                        // method searches the reference by.
                        elementReferece.SetAttribute("Name", item.Name);
                        //设置树节点Tag
                        subTreeNode.Tag = new NodeTag(element, elementReferece, 0);

                        // Counted once per column, whether it has one or both of HeaderText and
                        // ToolTipText.
                        result++;

                        //添加列表节点属性
                        if (!string.IsNullOrWhiteSpace(item.HeaderText))
                        {
                            //添加列表节点属性
                            element.SetAttribute("HeaderText", item.HeaderText);

                            //参考的节点不为空
                            if (refereceXMlNodeSubNode != null)
                            {
                                //获取参考的列值
                                string aValue = refereceXMlNodeSubNode.GetAttribute("HeaderText");

                                // Reference text is copied only for attributes the current column
                                // also has; a reference HeaderText for a column whose HeaderText
                                // is now blank is dropped.
                                if (!string.IsNullOrWhiteSpace(aValue))
                                {
                                    elementReferece.SetAttribute("HeaderText", aValue);
                                }
                            }
                        }

                        //添加控件ToolTipText属性
                        if (!string.IsNullOrWhiteSpace(item.ToolTipText))
                        {
                            //添加控件ToolTipText属性
                            element.SetAttribute("ToolTipText", item.ToolTipText);

                            //参考的节点不为空
                            if (refereceXMlNodeSubNode != null)
                            {
                                //获取参考的列值
                                string aValue = refereceXMlNodeSubNode.GetAttribute("ToolTipText");

                                // The same rule for the tooltip: it is copied only when both the
                                // column and the reference have non-blank text.
                                if (!string.IsNullOrWhiteSpace(aValue))
                                {
                                    elementReferece.SetAttribute("ToolTipText", aValue);
                                }
                            }
                        }

                        //添加xml节点 
                        parentElement.AppendChild(element);
                        //添加参考的xml节点
                        parentElementReferece.AppendChild(elementReferece);

                        //添加树节点
                        ParentTreeNode = subTreeNode;

                        //添加控件作为属性到树节点
                        this.ApplyImageIndexes(subTreeNode);

                        // ParentTreeNode only holds the last node added; each column's node goes
                        // directly under contorlsNode with no grouping node.
                        contorlsNode.Nodes.Add(ParentTreeNode);
                    }
                }
            }

            // Columns a (HeaderText "Id"), b (both texts blank) and an unnamed c give 1.
            return result;
        }

        /// <summary>
        /// 遍历列表列
        /// </summary>
        /// <param name="parentElement">当前xml节点</param>
        /// <param name="refereceParentElement">参考的xml节点</param>
        /// <param name="contorlsNode">当前桌面树节点</param>
        /// <param name="contorls">控件数组</param>
        private int BuildBandNodes(XmlElement parentElement, XmlElement parentElementReferece,
            XmlElement refereceParentElement, TreeNode contorlsNode, GridBandCollection contorls)
        {
            // The total for this level and every level below: one per band with a Caption or
            // ToolTip, plus the totals returned by its child bands.
            int result = 0;

            //添加子列表节点
            TreeNode ParentTreeNode = default;

            //子列表中包含的孩子列表的项数量
            int iResult = 0;

            //子列表中包含的元素
            XmlElement element;
            //子列表中参考的元素
            XmlElement elementReferece;
            TreeNode subTreeNode;
            //遍历列表中的列
            foreach (GridBand item in contorls)
            {
                // Unnamed bands are skipped together with all their children, since the recursion
                // below only runs for named bands.
                if (!string.IsNullOrWhiteSpace(item.Name))
                {
                    //xml包含的节点
                    element = parentElement.OwnerDocument.CreateElement(item.GetType().Name);
                    // The band's reference element, found by type name and Name, is passed down as
                    // the reference parent for its children; when it is null the children get no
                    // reference text either.
                    elementReferece = parentElementReferece.OwnerDocument.CreateElement(item.GetType().Name);

                    //获取参考的节点
                    XmlElement refereceXMlNodeSubNode = refereceParentElement != null ? refereceParentElement.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;

                    //根据xml节点创建这时树节点
                    subTreeNode = new TreeNode(element.Name + "[" + item.Name, 6, 6);

                    //递归
                    iResult = this.BuildBandNodes(element, elementReferece, refereceXMlNodeSubNode, subTreeNode, item.Children);


                    // The children are built into element and subTreeNode first, because whether a
                    // blank band is kept depends on the count they return.
                    if (string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip))
                    {
                        // A band with neither Caption nor ToolTip is dropped only when none of its
                        // descendants carried text; otherwise it is kept as a structural node so
                        // its children still have a parent.
                        if (iResult == 0)
                        {
                            // Skipping discards element, elementReferece and subTreeNode together
                            // with everything the recursion built into them.
                            continue;
                        }
                    }

                    //此节点可用
                    if (!string.IsNullOrWhiteSpace(item.Caption) || !string.IsNullOrWhiteSpace(item.ToolTip))
                    {
                        // A kept but blank band does not count itself, only its descendants
                        // through iResult.
                        result++;
                    }

                    //添加控件名属性
                    element.SetAttribute("Name", item.Name);

                    elementReferece.SetAttribute("Name", item.Name);

                    //添加控件标题属性
                    if (!string.IsNullOrWhiteSpace(item.Caption))
                    {
                        //添加控件标题属性
                        element.SetAttribute("Caption", item.Caption);

                        //参考的节点不为空
                        if (refereceXMlNodeSubNode != null)
                        {
                            //获取参考的列值
                            string aValue = refereceXMlNodeSubNode.GetAttribute("Caption");

                            // As elsewhere, the reference Caption is copied only when both the
                            // band and the reference have a non-blank value.
                            if (!string.IsNullOrWhiteSpace(aValue))
                            {
                                elementReferece.SetAttribute("Caption", aValue);
                            }
                        }
                    }

                    //添加控件ToolTipText属性
                    if (!string.IsNullOrWhiteSpace(item.ToolTip))
                    {
                        //添加控件ToolTipText属性
                        element.SetAttribute("ToolTip", item.ToolTip);

                        //参考的节点不为空
                        if (refereceXMlNodeSubNode != null)
                        {
                            //获取参考的列值
                            string aValue = refereceXMlNodeSubNode.GetAttribute("ToolTip");

                            // The same rule applies to the ToolTip.
                            if (!string.IsNullOrWhiteSpace(aValue))
                            {
                                elementReferece.SetAttribute("ToolTip", aValue);
                            }
                        }
                    }

                    //添加xml节点 
                    parentElement.AppendChild(element);
                    //添加参考的xml节点
                    parentElementReferece.AppendChild(elementReferece);

                    //设置树节点Tag
                    subTreeNode.Tag = new NodeTag(element, elementReferece, iResult);

                    //添加树节点
                    ParentTreeNode = subTreeNode;

                    //添加控件作为树节点属性
                    this.ApplyImageIndexes(subTreeNode);

                    //添加树节点
                    contorlsNode.Nodes.Add(ParentTreeNode);

                    // Band A with a Caption has a child B with a ToolTip and a child C that is
                    // blank and childless. C is skipped, B returns 1 to A through the recursion,
                    // A's NodeTag gets 1, and A's level adds 1 + 1 = 2.
                    result += iResult;
                }
            }

            // Returns 0 for an empty collection or when no band at any depth has text; in that
            // case the caller's element receives no band children.
            return result;
        }

        /// <summary>
        /// 遍历列表列
        /// </summary>
        /// <param name="parentElement">当前xml节点</param>
        /// <param name="refereceParentElement">参考的xml节点</param>
        /// <param name="contorlsNode">当前桌面树节点</param>
        /// <param name="contorls">控件数组</param>
        private int BuildGridColumnNodes(XmlElement parentElement, XmlElement parentElementReferece,
            XmlElement refereceParentElement, TreeNode contorlsNode, GridColumnCollection contorls)
        {
            // Counts named grid columns that have a Caption or ToolTip; each becomes a flat child
            // of parentElement with no container.
            int result = 0;

            //添加子列表节点
            TreeNode ParentTreeNode = default;

            XmlElement element;
            XmlElement elementReferece;
            TreeNode subTreeNode;
            //遍历列表中的列
            foreach (GridColumn item in contorls)
            {
                // Unnamed columns are skipped because Name is the lookup key for the reference
                // element.
                if (!string.IsNullOrWhiteSpace(item.Name))
                {
                    // Only columns with both Caption and ToolTip blank are left out, and they
                    // leave no placeholder.
                    if (!(string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip)))
                    {
                        //xml包含的节点
                        element = parentElement.OwnerDocument.CreateElement(item.GetType().Name);
                        // The reference lookup and the tree label are built from _c列名开始 and _c标签结束
                        // around the column Name, so together with the Name those constants must
                        // form a valid XPath expression for SelectSingleNode.
                        elementReferece = parentElementReferece.OwnerDocument.CreateElement(item.GetType().Name);

                        //获取参考的节点
                        XmlElement refereceXMlNodeSubNode = refereceParentElement != null ? refereceParentElement.SelectSingleNode(item.GetType().Name + _c列名开始 + item.Name + _c标签结束) as XmlElement : null;

                        //根据xml节点创建这时树节点
                        subTreeNode = new TreeNode(element.Name + _c列名开始 + item.Name, 6, 6);

                        //添加控件名属性
                        element.SetAttribute("Name", item.Name);
                        // Name goes on both elements so each carries the key used for the lookup.
                        elementReferece.SetAttribute("Name", item.Name);
                        //添加树节点属性
                        subTreeNode.Tag = new NodeTag(element, elementReferece, 0);

                        // One count per kept column, however many of Caption and ToolTip it has.
                        result++;

                        //添加列表节点属性
                        if (!string.IsNullOrWhiteSpace(item.Caption))
                        {
                            //添加列表节点属性
                            element.SetAttribute("Caption", item.Caption);

                            //参考的节点不为空
                            if (refereceXMlNodeSubNode != null)
                            {
                                //获取参考的列值
                                string aValue = refereceXMlNodeSubNode.GetAttribute("Caption");

                                // The reference Caption is copied only when both it and the
                                // column's Caption are non-blank.
                                if (!string.IsNullOrWhiteSpace(aValue))
                                {
                                    elementReferece.SetAttribute("Caption", aValue);
                                }
                            }
                        }

                        //添加控件ToolTipText属性
                        if (!string.IsNullOrWhiteSpace(item.ToolTip))
                        {
                            //添加控件ToolTipText属性
                            element.SetAttribute("ToolTip", item.ToolTip);

                            //参考的节点不为空
                            if (refereceXMlNodeSubNode != null)
                            {
                                //获取参考的列值
                                string aValue = refereceXMlNodeSubNode.GetAttribute("ToolTip");

                                // The tooltip follows the same rule: it is copied only when both
                                // values are non-blank.
                                if (!string.IsNullOrWhiteSpace(aValue))
                                {
                                    elementReferece.SetAttribute("ToolTip", aValue);
                                }
                            }
                        }

                        //添加xml节点 
                        parentElement.AppendChild(element);
                        //添加参考的xml节点
                        parentElementReferece.AppendChild(elementReferece);

                        //添加树节点
                        ParentTreeNode = subTreeNode;

                        //添加控件作为属性到树节点
                        this.ApplyImageIndexes(subTreeNode);

                        // Each column's tree node is attached directly to contorlsNode;
                        // ParentTreeNode only ever holds the last one.
                        contorlsNode.Nodes.Add(ParentTreeNode);
                    }
                }
            }

            // Zero means no column contributed, and nothing was appended to parentElement,
            // parentElementReferece or contorlsNode.
            return result;
        }
        #endregion
    }
}
