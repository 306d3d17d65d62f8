/*
 * Mirrors the text-bearing bands and columns of DevExpress banded grids and tree lists into two
 * parallel XML trees and a WinForms TreeNode hierarchy. Each method walks one collection and, for
 * every qualifying item, creates a same-named element in each tree. The item's own Caption and
 * ToolTip go into the first tree, while matching non-empty values from an optional earlier element
 * tree, found by XPath on Name or FieldName, are copied into the second. Band methods recurse into
 * nested bands before deciding whether to keep a band. All four return how many text-bearing items
 * they added, which is what lets a textless band be dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Text;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Blending;
using DevExpress.XtraTreeList.Columns;

using ZennoDor.UI.StartForm;
using ZennoDor.UI.Modules.DeviceDataHandler;
using System.Security.Cryptography;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Recursively walks grid bands, appending one element per kept band under rootElement (the
        /// band's own text) and under currentElement (text copied from parentElement), and one
        /// TreeNode under parentNode. Returns the number of bands with text in this subtree.
        /// Example: a captioned band whose nested bands yield 2 returns 1 + 2 = 3; a textless band
        /// whose nested bands yield 2 returns 2.
        /// </summary>
        private int BuildBandedGridBands(XmlElement rootElement, XmlElement currentElement, XmlElement parentElement, TreeNode parentNode, GridBandCollection bc)
        {
            TreeNode newNode;
            int countNodes = 0;
            foreach (GridBand childGridBand in bc)
            {
                if (!String.IsNullOrWhiteSpace(childGridBand.Name))
                {
                    // Each element is created by the document that owns the tree it will be
                    // appended to, because XmlNode.AppendChild rejects a node created by a
                    // different XmlDocument, and the two trees may belong to separate documents.
                    XmlElement currentChildElement = rootElement.OwnerDocument.CreateElement(childGridBand.GetType().Name);
                    XmlElement currentChildElementParent = currentElement.OwnerDocument.CreateElement(childGridBand.GetType().Name);
                    // The lookup matches a same-type child of parentElement by its Name attribute;
                    // with no parentElement, or no match, nothing is copied for this band or for
                    // any band nested under it.
                    XmlElement parentChildElement = parentElement != null ? parentElement.SelectSingleNode(childGridBand.GetType().Name + "[@Name='" + childGridBand.Name + "']") as XmlElement : null;

                    newNode = new TreeNode(currentChildElement.Name + ": " + childGridBand.Name, 6, 6);

                    currentChildElement.SetAttribute("Name", childGridBand.Name);
                    currentChildElementParent.SetAttribute("Name", childGridBand.Name);

                    // Recursion runs before the keep-or-skip test, because whether a textless band
                    // is kept depends on whether anything beneath it was counted. Nested elements
                    // and nodes are attached to this band's new element and node during the call.
                    int bandNodesCounter = BuildBandedGridBands(currentChildElement, currentChildElementParent, parentChildElement, newNode, childGridBand.Children);

                    bool isBandWithoutText = (String.IsNullOrWhiteSpace(childGridBand.Caption) && String.IsNullOrWhiteSpace(childGridBand.ToolTip));
                    // Skipping here discards the elements and node built above, including any
                    // nested elements, so a band with no text and no counted descendants leaves no
                    // trace in either tree.
                    if (isBandWithoutText && bandNodesCounter == 0) continue;

                    // A textless band that survives is kept only as a container: it is appended
                    // without Text or ToolTip attributes and adds nothing to the count for itself.
                    if (!isBandWithoutText)
                    {
                        countNodes++;
                        if (!String.IsNullOrWhiteSpace(childGridBand.Caption))
                        {
                            // A band's Caption is stored under the attribute name "Text", unlike
                            // columns, which use "Caption".
                            currentChildElement.SetAttribute("Text", childGridBand.Caption);
                            // The earlier value is copied only when this band currently has the
                            // same property, so the second tree never gains an attribute the first
                            // tree lacks.
                            if (parentChildElement != null)
                            {
                                string value = parentChildElement.GetAttribute("Text");
                                if (!String.IsNullOrWhiteSpace(value))
                                    currentChildElementParent.SetAttribute("Text", value);
                            }
                        }

                        if (!String.IsNullOrWhiteSpace(childGridBand.ToolTip))
                        {
                            currentChildElement.SetAttribute("ToolTip", childGridBand.ToolTip);
                            if (parentChildElement != null)
                            {
                                string value = parentChildElement.GetAttribute("ToolTip");
                                if (!String.IsNullOrWhiteSpace(value))
                                    currentChildElementParent.SetAttribute("ToolTip", value);
                            }
                        }
                    }

                    rootElement.AppendChild(currentChildElement);
                    currentElement.AppendChild(currentChildElementParent);
                    // The tag holds both elements and the descendant count, so the node gives
                    // access to the band's entry in each tree.
                    newNode.Tag = new NodeTag(currentChildElement, currentChildElementParent, bandNodesCounter);
                    AssignNodeImages(newNode);
                    parentNode.Nodes.Add(newNode);

                    // Adds the descendants' count on top of this band's own count of 1 or 0.
                    countNodes += bandNodesCounter;
                }
            }
            return countNodes;
        }

        /// <summary>
        /// Adds one element per qualifying grid column to each tree and one leaf TreeNode under
        /// parentNode, then returns how many were added. Columns have no nested items, so every
        /// added column counts exactly 1.
        /// </summary>
        private int BuildGridColumns(XmlElement rootElement, XmlElement currentElement, XmlElement parentElement, TreeNode parentNode, GridColumnCollection cc)
        {
            TreeNode newNode;
            int countNodes = 0;
            foreach (GridColumn childGridColumn in cc)
            {
                // A column qualifies only when it has a Name and at least one of Caption or
                // ToolTip. A column failing this test produces nothing and counts 0.
                if (!String.IsNullOrWhiteSpace(childGridColumn.Name) && (!String.IsNullOrWhiteSpace(childGridColumn.Caption) || !String.IsNullOrWhiteSpace(childGridColumn.ToolTip)))
                {
                    XmlElement currentChildElement = rootElement.OwnerDocument.CreateElement(childGridColumn.GetType().Name);
                    XmlElement currentChildElementParent = currentElement.OwnerDocument.CreateElement(childGridColumn.GetType().Name);
                    // The column's Name is written and matched under the attribute "FieldName", so
                    // an earlier tree must use that same attribute for a match to be found.
                    XmlElement parentChildElement = parentElement != null ? parentElement.SelectSingleNode(childGridColumn.GetType().Name + "[@FieldName='" + childGridColumn.Name + "']") as XmlElement : null;

                    currentChildElement.SetAttribute("FieldName", childGridColumn.Name);
                    currentChildElementParent.SetAttribute("FieldName", childGridColumn.Name);

                    newNode = new TreeNode(currentChildElement.Name + ": " + childGridColumn.Name, 6, 6);

                    // Caption and ToolTip are handled independently. A column with only a ToolTip
                    // gets no Caption attribute in either tree, even if the earlier element had
                    // one.
                    if (!String.IsNullOrWhiteSpace(childGridColumn.Caption))
                    {
                        currentChildElement.SetAttribute("Caption", childGridColumn.Caption);
                        if (parentChildElement != null)
                        {
                            string value = parentChildElement.GetAttribute("Caption");
                            if (!String.IsNullOrWhiteSpace(value))
                                currentChildElementParent.SetAttribute("Caption", value);
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(childGridColumn.ToolTip))
                    {
                        currentChildElement.SetAttribute("ToolTip", childGridColumn.ToolTip);
                        if (parentChildElement != null)
                        {
                            string value = parentChildElement.GetAttribute("ToolTip");
                            if (!String.IsNullOrWhiteSpace(value))
                                currentChildElementParent.SetAttribute("ToolTip", value);
                        }
                    }

                    rootElement.AppendChild(currentChildElement);
                    currentElement.AppendChild(currentChildElementParent);
                    // The descendant count in the tag is 0 because a column node never has child
                    // nodes.
                    newNode.Tag = new NodeTag(currentChildElement, currentChildElementParent, 0);
                    AssignNodeImages(newNode);
                    countNodes += 1;
                    parentNode.Nodes.Add(newNode);
                }
            }
            return countNodes;
        }

        /// <summary>
        /// Same algorithm as BuildBandedGridBands, applied to tree list bands: it recurses through
        /// each band's Bands collection, keeps textless bands only when a descendant was counted,
        /// and stores Caption as "Text". It returns the number of bands with text in the subtree.
        /// </summary>
        private int BuildTreeListBands(XmlElement rootElement, XmlElement currentElement, XmlElement parentElement, TreeNode parentNode, TreeListBandCollection bc)
        {
            TreeNode newNode;
            int countNodes = 0;
            foreach (TreeListBand childGridBand in bc)
            {
                if (!String.IsNullOrWhiteSpace(childGridBand.Name))
                {
                    XmlElement currentChildElement = rootElement.OwnerDocument.CreateElement(childGridBand.GetType().Name);
                    XmlElement currentChildElementParent = currentElement.OwnerDocument.CreateElement(childGridBand.GetType().Name);
                    // Bands are matched in the earlier tree by their Name attribute; a missing
                    // parentElement disables copying for the whole subtree below.
                    XmlElement parentChildElement = parentElement != null ? parentElement.SelectSingleNode(childGridBand.GetType().Name + "[@Name='" + childGridBand.Name + "']") as XmlElement : null;

                    newNode = new TreeNode(currentChildElement.Name + ": " + childGridBand.Name, 6, 6);

                    currentChildElement.SetAttribute("Name", childGridBand.Name);
                    currentChildElementParent.SetAttribute("Name", childGridBand.Name);

                    // The recursive count decides whether a band without Caption and ToolTip is
                    // kept as a container or dropped entirely.
                    int bandNodesCounter = BuildTreeListBands(currentChildElement, currentChildElementParent, parentChildElement, newNode, childGridBand.Bands);

                    bool isBandWithoutText = (String.IsNullOrWhiteSpace(childGridBand.Caption) && String.IsNullOrWhiteSpace(childGridBand.ToolTip));
                    if (isBandWithoutText && bandNodesCounter == 0) continue;

                    if (!isBandWithoutText)
                    {
                        countNodes++;
                        if (!String.IsNullOrWhiteSpace(childGridBand.Caption))
                        {
                            // The attribute name "Text" matches the one used for grid bands.
                            currentChildElement.SetAttribute("Text", childGridBand.Caption);
                            if (parentChildElement != null)
                            {
                                string value = parentChildElement.GetAttribute("Text");
                                if (!String.IsNullOrWhiteSpace(value))
                                    currentChildElementParent.SetAttribute("Text", value);
                            }
                        }

                        if (!String.IsNullOrWhiteSpace(childGridBand.ToolTip))
                        {
                            currentChildElement.SetAttribute("ToolTip", childGridBand.ToolTip);
                            if (parentChildElement != null)
                            {
                                string value = parentChildElement.GetAttribute("ToolTip");
                                if (!String.IsNullOrWhiteSpace(value))
                                    currentChildElementParent.SetAttribute("ToolTip", value);
                            }
                        }
                    }

                    rootElement.AppendChild(currentChildElement);
                    currentElement.AppendChild(currentChildElementParent);
                    // The tag stores the counted descendants so the node keeps that number
                    // alongside both elements.
                    newNode.Tag = new NodeTag(currentChildElement, currentChildElementParent, bandNodesCounter);
                    AssignNodeImages(newNode);
                    parentNode.Nodes.Add(newNode);

                    countNodes += bandNodesCounter;
                }
            }
            return countNodes;
        }

        /// <summary>
        /// Same algorithm as BuildGridColumns, applied to tree list columns. The difference is that
        /// the column's Name is written and matched under the attribute "Name" rather than
        /// "FieldName".
        /// </summary>
        private int BuildTreeListColumns(XmlElement rootElement, XmlElement currentElement, XmlElement parentElement, TreeNode parentNode, TreeListColumnCollection cc)
        {
            TreeNode newNode;
            int countNodes = 0;
            foreach (TreeListColumn childGridColumn in cc)
            {
                // Columns without a Name, or with neither Caption nor ToolTip, are skipped and
                // contribute 0 to the returned count.
                if (!String.IsNullOrWhiteSpace(childGridColumn.Name) && (!String.IsNullOrWhiteSpace(childGridColumn.Caption) || !String.IsNullOrWhiteSpace(childGridColumn.ToolTip)))
                {
                    XmlElement currentChildElement = rootElement.OwnerDocument.CreateElement(childGridColumn.GetType().Name);
                    XmlElement currentChildElementParent = currentElement.OwnerDocument.CreateElement(childGridColumn.GetType().Name);
                    // A match in the earlier tree requires the same element type and the same Name
                    // attribute value.
                    XmlElement parentChildElement = parentElement != null ? parentElement.SelectSingleNode(childGridColumn.GetType().Name + "[@Name='" + childGridColumn.Name + "']") as XmlElement : null;

                    currentChildElement.SetAttribute("Name", childGridColumn.Name);
                    currentChildElementParent.SetAttribute("Name", childGridColumn.Name);

                    newNode = new TreeNode(currentChildElement.Name + ": " + childGridColumn.Name, 6, 6);

                    if (!String.IsNullOrWhiteSpace(childGridColumn.Caption))
                    {
                        currentChildElement.SetAttribute("Caption", childGridColumn.Caption);
                        if (parentChildElement != null)
                        {
                            string value = parentChildElement.GetAttribute("Caption");
                            if (!String.IsNullOrWhiteSpace(value))
                                currentChildElementParent.SetAttribute("Caption", value);
                        }
                    }

                    // A ToolTip is copied from the earlier element only when this column has a
                    // ToolTip of its own and the earlier value is non-empty.
                    if (!String.IsNullOrWhiteSpace(childGridColumn.ToolTip))
                    {
                        currentChildElement.SetAttribute("ToolTip", childGridColumn.ToolTip);
                        if (parentChildElement != null)
                        {
                            string value = parentChildElement.GetAttribute("ToolTip");
                            if (!String.IsNullOrWhiteSpace(value))
                                currentChildElementParent.SetAttribute("ToolTip", value);
                        }
                    }

                    rootElement.AppendChild(currentChildElement);
                    currentElement.AppendChild(currentChildElementParent);
                    newNode.Tag = new NodeTag(currentChildElement, currentChildElementParent, 0);
                    AssignNodeImages(newNode);
                    // Every appended column adds exactly 1, so the result equals the number of
                    // leaf nodes added under parentNode.
                    countNodes += 1;
                    parentNode.Nodes.Add(newNode);
                }
            }
            return countNodes;
        }
    }
}
