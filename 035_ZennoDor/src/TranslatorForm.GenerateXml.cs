/*
 * Builds two parallel XML trees and a matching WinForms tree of nodes from the texts of grid
 * columns, tree list bands and columns, radio group items, lookup columns, layout items,
 * repository items, grid views, bar items and tool strip items. Each overload writes the current
 * caption or tooltip into an element of the source document and creates a same-named element in
 * the translation document. It fills that element from a previously stored translation element
 * under xmlTrans, found by type name and Name attribute, or by position where items have no name.
 * Container overloads build their children first and keep the container only if it has its own
 * text or its children returned a nonzero count, so that branch's elements and tree node are
 * otherwise discarded. Each kept tree node gets both elements and a descendant count in its Tag,
 * and then GenerateFolder is called on it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using GarraTix;
using System.Windows.Forms;

namespace ZennoDor
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Emits one leaf element per grid column that has a name plus a caption or tooltip, and
        /// returns how many were emitted. For example, columns A (caption "Qty"), an unnamed one,
        /// and C (tooltip only) give two elements and a result of 2.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, GridColumnCollection columns)
        {
            int res = 0;

            foreach (GridColumn column in columns)
            {
                // An unnamed column cannot be matched to a stored translation by the Name lookup
                // below, so it is skipped entirely.
                if (string.IsNullOrEmpty(column.Name)) continue;
                if (string.IsNullOrEmpty(column.Caption) && string.IsNullOrEmpty(column.ToolTip)) continue;

                // The element name is the runtime type name, so a column subclass produces a
                // differently named element and only matches stored translations saved under that
                // same type name.
                XmlElement xmlColumn = xmlForm.OwnerDocument.CreateElement(column.GetType().Name);
                XmlElement xmlColumnTrans = xmlFormTrans.OwnerDocument.CreateElement(column.GetType().Name);
                // A relative XPath with no axis searches only the direct children of the stored
                // parent element, so matches are scoped per parent. The result is null when there
                // is no stored document or no matching child, and then the translation element
                // gets no Caption or ToolTip.
                XmlElement xmlRefTrans = (xmlTrans != null) ? xmlTrans.SelectSingleNode(column.GetType().Name + "[@Name='" + column.Name + "']") as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlColumn.Name + ": " + column.Name, 6, 6);

                // Name is written to both documents so the lookup above can pair them on a later
                // run; the count rises once per column, not once per attribute.
                xmlColumn.SetAttribute("Name", column.Name);
                xmlColumnTrans.SetAttribute("Name", column.Name);
                res++;

                // The source text is always recorded, but a translation is copied only when the
                // stored value is non-empty, so untranslated texts leave the attribute absent
                // rather than empty.
                if (!string.IsNullOrEmpty(column.Caption))
                {
                    xmlColumn.SetAttribute("Caption", column.Caption);
                    if (xmlRefTrans != null)
                    {
                        string refTranslation = xmlRefTrans.GetAttribute("Caption");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("Caption", refTranslation);
                    }
                }

                if (!string.IsNullOrEmpty(column.ToolTip))
                {
                    xmlColumn.SetAttribute("ToolTip", column.ToolTip);
                    if (xmlRefTrans != null)
                    {
                        string refTranslation = xmlRefTrans.GetAttribute("ToolTip");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("ToolTip", refTranslation);
                    }
                }

                // Both documents are appended in the same step, which keeps their child order
                // identical; positional matching elsewhere depends on that.
                XmlNode dd = xmlForm.AppendChild(xmlColumn);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlColumnTrans);

                // A leaf has no translatable descendants, hence the zero count.
                childNode.Tag = new XmlNodeBag(xmlColumn, xmlColumnTrans, 0);
                GenerateFolder(childNode);

                int subRes = parentNode.Nodes.Add(childNode);
            }

            return res;
        }

        /// <summary>
        /// Handles tree list bands, recursing into each band's columns before deciding whether to
        /// keep the band. Examples: a band captioned "Totals" with two captioned columns returns 3;
        /// a band without text but with those columns returns 2 and is written with only a Name; a
        /// band without text or counted columns returns 0 and nothing is appended.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, TreeListBandCollection bands)
        {
            int res = 0;

            foreach (TreeListBand band in bands)
            {
                if (string.IsNullOrEmpty(band.Name)) continue;

                XmlElement xmlColumn = xmlForm.OwnerDocument.CreateElement(band.GetType().Name);
                XmlElement xmlColumnTrans = xmlFormTrans.OwnerDocument.CreateElement(band.GetType().Name);
                // The stored band element found here is passed down, so the stored translations of
                // its columns are searched only inside it.
                XmlElement xmlRefTrans = (xmlTrans != null) ? xmlTrans.SelectSingleNode(band.GetType().Name + "[@Name='" + band.Name + "']") as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlColumn.Name + ": " + band.Name, 6, 6);

                // Children are attached to the band's detached elements first, and if the band is
                // dropped below, those children are dropped with it.
                int sub = GenerateXMLFromColumns(xmlColumn, xmlColumnTrans, xmlRefTrans, childNode, band.Columns);

                bool isEmpty = string.IsNullOrEmpty(band.Caption) && string.IsNullOrEmpty(band.ToolTip);
                // A band that has no text of its own is still kept when it carries counted
                // columns, so their translations stay reachable under it.
                if (!isEmpty || sub != 0)
                {
                    xmlColumn.SetAttribute("Name", band.Name);
                    xmlColumnTrans.SetAttribute("Name", band.Name);

                    // The band's own text counts as one entry, and only when it has a caption or
                    // tooltip.
                    if (!isEmpty)
                    {
                        res++;

                        if (!string.IsNullOrEmpty(band.Caption))
                        {
                            xmlColumn.SetAttribute("Caption", band.Caption);
                            if (xmlRefTrans != null)
                            {
                                string refTranslation = xmlRefTrans.GetAttribute("Caption");
                                if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("Caption", refTranslation);
                            }
                        }

                        if (!string.IsNullOrEmpty(band.ToolTip))
                        {
                            xmlColumn.SetAttribute("ToolTip", band.ToolTip);
                            if (xmlRefTrans != null)
                            {
                                string refTranslation = xmlRefTrans.GetAttribute("ToolTip");
                                if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("ToolTip", refTranslation);
                            }
                        }
                    }

                    XmlNode dd = xmlForm.AppendChild(xmlColumn);
                    XmlNode ddLng = xmlFormTrans.AppendChild(xmlColumnTrans);

                    // The Tag holds the children's count only; the band's own entry is added to
                    // res separately.
                    childNode.Tag = new XmlNodeBag(xmlColumn, xmlColumnTrans, sub);
                    GenerateFolder(childNode);

                    int subRes = parentNode.Nodes.Add(childNode);

                    res += sub;
                }
            }

            return res;
        }

        /// <summary>
        /// Handles tree list columns with the same rules as grid columns: named columns with a
        /// caption or tooltip become leaves counted once each.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, TreeListColumnCollection columns)
        {
            int res = 0;

            foreach (TreeListColumn column in columns)
            {
                if (string.IsNullOrEmpty(column.Name)) continue;
                if (string.IsNullOrEmpty(column.Caption) && string.IsNullOrEmpty(column.ToolTip)) continue;

                XmlElement xmlColumn = xmlForm.OwnerDocument.CreateElement(column.GetType().Name);
                XmlElement xmlColumnTrans = xmlFormTrans.OwnerDocument.CreateElement(column.GetType().Name);
                XmlElement xmlRefTrans = (xmlTrans != null) ? xmlTrans.SelectSingleNode(column.GetType().Name + "[@Name='" + column.Name + "']") as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlColumn.Name + ": " + column.Name, 6, 6);

                xmlColumn.SetAttribute("Name", column.Name);
                xmlColumnTrans.SetAttribute("Name", column.Name);
                res++;

                if (!string.IsNullOrEmpty(column.Caption))
                {
                    xmlColumn.SetAttribute("Caption", column.Caption);
                    if (xmlRefTrans != null)
                    {
                        string refTranslation = xmlRefTrans.GetAttribute("Caption");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("Caption", refTranslation);
                    }
                }

                if (!string.IsNullOrEmpty(column.ToolTip))
                {
                    xmlColumn.SetAttribute("ToolTip", column.ToolTip);
                    if (xmlRefTrans != null)
                    {
                        string refTranslation = xmlRefTrans.GetAttribute("ToolTip");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlColumnTrans.SetAttribute("ToolTip", refTranslation);
                    }
                }

                XmlNode dd = xmlForm.AppendChild(xmlColumn);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlColumnTrans);

                childNode.Tag = new XmlNodeBag(xmlColumn, xmlColumnTrans, 0);
                GenerateFolder(childNode);

                int subRes = parentNode.Nodes.Add(childNode);
            }

            return res;
        }

        /// <summary>
        /// Groups all radio items under a single element named "Items". Items have no names, so
        /// stored translations are paired by index i within the stored RadioGroupItem list. For
        /// example, the descriptions "Yes", "" and "No" give three child elements, a result of 2,
        /// and use of the stored translations at positions 0 and 2.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, RadioGroupItemCollection items)
        {
            int res = 0;

            XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(items.GetType().Name);
            XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(items.GetType().Name);
            // The group is looked up under the fixed Name "Items", which matches the Name
            // attribute written below.
            XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(items.GetType().Name + "[@Name='Items']") as XmlElement : null;

            TreeNode node = new TreeNode(xmlControl.Name + ": Items", 0, 0);

            XmlNodeList refItems = (xmlRef != null) ? xmlRef.SelectNodes("RadioGroupItem") : null;

            for (int i = 0; i < items.Count; i++)
            {
                RadioGroupItem item = items[i];

                XmlElement xmlItem = xmlForm.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlItemTrans = xmlFormTrans.OwnerDocument.CreateElement(item.GetType().Name);
                // The XmlNodeList indexer returns null past its end, so extra current items simply
                // get no stored translation.
                XmlElement xmlRefItem = (refItems != null) ? refItems[i] as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlItem.Name, 6, 6);

                // The item's Description is what is translated, and it is stored under the Caption
                // attribute.
                if (!string.IsNullOrEmpty(item.Description))
                {
                    xmlItem.SetAttribute("Caption", item.Description);
                    res++;

                    if (xmlRefItem != null)
                    {
                        string refTranslation = xmlRefItem.GetAttribute("Caption");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlItemTrans.SetAttribute("Caption", refTranslation);
                    }
                }

                // Each item is appended even without a description, which keeps positions aligned
                // with the stored list on later runs.
                XmlNode dd = xmlControl.AppendChild(xmlItem);
                XmlNode ddLng = xmlControlTrans.AppendChild(xmlItemTrans);

                childNode.Tag = new XmlNodeBag(xmlItem, xmlItemTrans, 0);
                GenerateFolder(childNode);

                int subRes = node.Nodes.Add(childNode);
            }

            // The group survives only if at least one item had a description; otherwise all the
            // elements built in the loop are discarded.
            if (res > 0)
            {
                xmlControl.SetAttribute("Name", "Items");
                xmlControlTrans.SetAttribute("Name", "Items");

                XmlNode dd = xmlForm.AppendChild(xmlControl);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                // The group's Tag count equals the number of described items.
                node.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, res);
                GenerateFolder(node);

                int subRes = parentNode.Nodes.Add(node);
            }

            return res;
        }

        /// <summary>
        /// Groups lookup columns under a single element named "Columns", using the same index-based
        /// pairing and keep-if-counted rule as the radio group overload, but taking each column's
        /// Caption.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, LookUpColumnInfoCollection columns)
        {
            int res = 0;

            XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(columns.GetType().Name);
            XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(columns.GetType().Name + "[@Name='Columns']") as XmlElement : null;

            TreeNode node = new TreeNode(xmlControl.Name + ": Columns", 0, 0);

            XmlNodeList refItems = (xmlRef != null) ? xmlRef.SelectNodes("LookUpColumnInfo") : null;

            for (int i = 0; i < columns.Count; i++)
            {
                LookUpColumnInfo item = columns[i];

                XmlElement xmlItem = xmlForm.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlItemTrans = xmlFormTrans.OwnerDocument.CreateElement(item.GetType().Name);
                // Pairing is by position, so reordering the columns makes stored translations
                // attach to different columns.
                XmlElement xmlRefItem = (refItems != null) ? refItems[i] as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlItem.Name, 6, 6);

                if (!string.IsNullOrEmpty(item.Caption))
                {
                    xmlItem.SetAttribute("Caption", item.Caption);
                    res++;

                    if (xmlRefItem != null)
                    {
                        string refTranslation = xmlRefItem.GetAttribute("Caption");
                        if (!string.IsNullOrEmpty(refTranslation)) xmlItemTrans.SetAttribute("Caption", refTranslation);
                    }
                }

                // Columns without a caption are still appended, which keeps later indexes in step
                // with the stored list.
                XmlNode dd = xmlControl.AppendChild(xmlItem);
                XmlNode ddLng = xmlControlTrans.AppendChild(xmlItemTrans);

                childNode.Tag = new XmlNodeBag(xmlItem, xmlItemTrans, 0);
                GenerateFolder(childNode);

                int subRes = node.Nodes.Add(childNode);
            }

            if (res > 0)
            {
                xmlControl.SetAttribute("Name", "Columns");
                xmlControlTrans.SetAttribute("Name", "Columns");

                XmlNode dd = xmlForm.AppendChild(xmlControl);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                node.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, res);
                GenerateFolder(node);

                int subRes = parentNode.Nodes.Add(node);
            }

            return res;
        }

        /// <summary>
        /// Emits every named layout item found in the collection; entries that are not
        /// BaseLayoutItem instances, or that have empty names, are filtered out by the query.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, ReadOnlyItemCollection items)
        {
            int res = 0;

            foreach (BaseLayoutItem item in items.OfType<BaseLayoutItem>().Where(o => !string.IsNullOrEmpty(o.Name)))
            {
                XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlControl.Name + ": " + item.Name, 4, 4);

                xmlControl.SetAttribute("Name", item.Name);
                xmlControlTrans.SetAttribute("Name", item.Name);
                // No emptiness check applies to the text here, so each named layout item is
                // counted and emitted even when its Text is empty.
                res++;

                // The item's Text is written as Caption without the non-empty test used for other
                // controls.
                xmlControl.SetAttribute("Caption", item.Text);

                if (xmlRef != null)
                {
                    string refTranslation = xmlRef.GetAttribute("Caption");
                    if (!string.IsNullOrEmpty(refTranslation)) xmlControlTrans.SetAttribute("Caption", refTranslation);
                }

                XmlNode dd = xmlForm.AppendChild(xmlControl);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                childNode.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, 0);
                GenerateFolder(childNode);

                int subRes = parentNode.Nodes.Add(childNode);
            }

            return res;
        }

        /// <summary>
        /// Considers only lookup edit repository items, which contribute solely through their
        /// lookup columns. The result is the sum of those column counts, and the repository item's
        /// own text is never counted.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, RepositoryItemCollection items)
        {
            int res = 0;

            foreach (var item in items)
            {
                if (item is RepositoryItemLookUpEdit)
                {
                    RepositoryItemLookUpEdit item2 = ((RepositoryItemLookUpEdit)item);
                    if (string.IsNullOrEmpty(item2.Name)) continue;

                    XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(item2.GetType().Name);
                    XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(item2.GetType().Name);
                    XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(item2.GetType().Name + "[@Name='" + item2.Name + "']") as XmlElement : null;

                    TreeNode childNode = new TreeNode(xmlControl.Name + ": " + item2.Name, 0, 0);

                    // This recursion creates the "Columns" group inside the edit's element and
                    // searches the stored edit element for the stored group.
                    int sub = GenerateXMLFromColumns(xmlControl, xmlControlTrans, xmlRef, childNode, item2.Columns);

                    // An edit whose columns have no captions is dropped, along with the elements
                    // and tree node built for it.
                    if (sub != 0)
                    {
                        xmlControl.SetAttribute("Name", item2.Name);
                        xmlControlTrans.SetAttribute("Name", item2.Name);

                        XmlNode dd = xmlForm.AppendChild(xmlControl);
                        XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                        childNode.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, sub);
                        GenerateFolder(childNode);

                        int subRes = parentNode.Nodes.Add(childNode);

                        res += sub;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Considers only column views. A banded view contributes its bands first and then its
        /// columns, so band elements precede column elements in both documents. For example, a view
        /// captioned "Orders" with three captioned columns returns 4, while its Tag records 3.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, ViewRepositoryCollection items)
        {
            int res = 0;

            foreach (var item in items)
            {
                if (item is ColumnView)
                {
                    ColumnView item2 = ((ColumnView)item);
                    if (string.IsNullOrEmpty(item2.Name)) continue;

                    XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(item2.GetType().Name);
                    XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(item2.GetType().Name);
                    XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(item2.GetType().Name + "[@Name='" + item2.Name + "']") as XmlElement : null;

                    TreeNode childNode = new TreeNode(xmlControl.Name + ": " + item2.Name, 0, 0);

                    int sub = 0;
                    // Band and column counts are added together into sub, which decides whether a
                    // view without a caption is still kept.
                    if (item is BandedGridView) sub += this.GenerateXMLFromColumns(xmlControl, xmlControlTrans, xmlRef, childNode, (item as BandedGridView).Bands);
                    sub += GenerateXMLFromColumns(xmlControl, xmlControlTrans, xmlRef, childNode, item2.Columns);

                    // Views take only Caption into account; no tooltip is read here.
                    if (!string.IsNullOrEmpty(item2.Caption) || sub != 0)
                    {
                        xmlControl.SetAttribute("Name", item2.Name);
                        xmlControlTrans.SetAttribute("Name", item2.Name);

                        if (!string.IsNullOrEmpty(item2.Caption))
                        {
                            xmlControl.SetAttribute("Caption", item2.Caption);
                            res++;

                            if (xmlRef != null)
                            {
                                string refTranslation = xmlRef.GetAttribute("Caption");
                                if (!string.IsNullOrEmpty(refTranslation)) xmlControlTrans.SetAttribute("Caption", refTranslation);
                            }
                        }

                        XmlNode dd = xmlForm.AppendChild(xmlControl);
                        XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                        childNode.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, sub);
                        GenerateFolder(childNode);

                        int subRes = parentNode.Nodes.Add(childNode);

                        res += sub;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Wraps bar items in a fixed "BarItems" element. The stored counterpart is the first
        /// direct BarItems child of xmlTrans, and the wrapper is appended only when at least one
        /// item or nested item had a caption.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, AGBarItem[] barItems)
        {
            int res = 0;

            XmlElement xmlChild = xmlForm.OwnerDocument.CreateElement("BarItems");
            XmlElement xmlChildTrans = xmlFormTrans.OwnerDocument.CreateElement("BarItems");
            XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode("BarItems") as XmlElement : null;

            TreeNode childNode = new TreeNode(xmlChild.Name, 5, 5);

            res += GenerateXMLFromArray(xmlChild, xmlChildTrans, xmlRef, childNode, barItems);

            if (res > 0)
            {
                XmlNode dd = xmlForm.AppendChild(xmlChild);
                XmlNode ddLng = xmlFormTrans.AppendChild(xmlChildTrans);

                childNode.Tag = new XmlNodeBag(xmlChild, xmlChildTrans, res);
                GenerateFolder(childNode);

                int subRes = parentNode.Nodes.Add(childNode);
            }

            return res;
        }

        /// <summary>
        /// Walks bar items recursively. There are no names, so each item is paired with the stored
        /// child at the same output position, and menus recurse into their own items under their
        /// own element. For example, in [Open, empty item, Save], Save reads stored child 1.
        /// </summary>
        private int GenerateXMLFromArray(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, AGBarItem[] barItems)
        {
            int res = 0;

            for (int i = 0; i < barItems.Length; i++)
            {
                AGBarItem barItem = barItems[i];

                XmlElement xmlChild = xmlForm.OwnerDocument.CreateElement(barItem.GetType().Name);
                XmlElement xmlChildTrans = xmlFormTrans.OwnerDocument.CreateElement(barItem.GetType().Name);
                // This is the number of items already appended at this level, read before the
                // current item is appended.
                int refIndex = xmlForm.ChildNodes.Count;
                // A missing stored child, or a stored node at that position that is not an
                // element, yields null and leaves the translation empty.
                XmlElement xmlRefChild = (xmlTrans != null && refIndex < xmlTrans.ChildNodes.Count) ? xmlTrans.ChildNodes[refIndex] as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlChild.Name, 5, 5);

                int sub = 0;

                // A menu's subitems are paired positionally inside the stored element for that
                // menu, not across the whole list.
                if (barItem is AGBarMenu && ((AGBarMenu)barItem).Items != null)
                {
                    sub += GenerateXMLFromArray(xmlChild, xmlChildTrans, xmlRefChild, childNode, ((AGBarMenu)barItem).Items);
                }

                // Bar items are judged by Caption alone; no tooltip is read.
                bool isEmpty = string.IsNullOrEmpty(barItem.Caption);

                // Items that are skipped are not appended. Later items then sit at a lower index
                // in the output than in the source array, so stored translations are paired by
                // that output index rather than the source index.
                if (!isEmpty || sub != 0)
                {
                    if (!isEmpty)
                    {
                        res++;

                        if (!string.IsNullOrEmpty(barItem.Caption))
                        {
                            xmlChild.SetAttribute("Caption", barItem.Caption);
                            if (xmlRefChild != null)
                            {
                                string refTranslation1 = xmlRefChild.GetAttribute("Caption");
                                if (!string.IsNullOrEmpty(refTranslation1)) xmlChildTrans.SetAttribute("Caption", refTranslation1);
                            }
                        }
                    }

                    // No Name attribute is written for bar items, and a menu without a caption but
                    // with captioned subitems is appended carrying only its children.
                    XmlNode dd = xmlForm.AppendChild(xmlChild);
                    XmlNode ddLng = xmlFormTrans.AppendChild(xmlChildTrans);

                    childNode.Tag = new XmlNodeBag(xmlChild, xmlChildTrans, sub);
                    GenerateFolder(childNode);

                    int subRes = parentNode.Nodes.Add(childNode);
                    res += sub;
                }
            }

            return res;
        }

        /// <summary>
        /// Handles tool strip items, skipping unnamed items and separators. Drop-down items recurse
        /// into their drop-down lists, and combo boxes pass their Items list on. For example, a
        /// "File" menu holding "Open" and a tooltip-only "Exit" returns 3, and its Tag records 2.
        /// </summary>
        private int GenerateXMLFromColumns(XmlElement xmlForm, XmlElement xmlFormTrans, XmlElement xmlTrans, TreeNode parentNode, ToolStripItemCollection items)
        {
            int res = 0;

            foreach (ToolStripItem item in items)
            {
                if (string.IsNullOrEmpty(item.Name)) continue;
                if (item is ToolStripSeparator) continue;

                XmlElement xmlControl = xmlForm.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlControlTrans = xmlFormTrans.OwnerDocument.CreateElement(item.GetType().Name);
                // Nested lookups receive this stored element, so equal Names under different menus
                // do not collide.
                XmlElement xmlRef = (xmlTrans != null) ? xmlTrans.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;

                TreeNode childNode = new TreeNode(xmlControl.Name + ": " + item.Name, 5, 5);

                int sub = 0;
                if (item is ToolStripDropDownItem) sub += GenerateXMLFromColumns(xmlControl, xmlControlTrans, xmlRef, childNode, ((ToolStripDropDownItem)item).DropDownItems);
                if (item is ToolStripComboBox) sub += GenerateXMLFromColumns(xmlControl, xmlControlTrans, xmlRef, childNode, (IList)((ToolStripComboBox)item).Items);

                // Text and ToolTipText together decide emptiness; an item with only a tooltip
                // still counts as one entry.
                bool isEmpty = string.IsNullOrEmpty(item.Text) && string.IsNullOrEmpty(item.ToolTipText);

                if (!isEmpty || sub != 0)
                {
                    xmlControl.SetAttribute("Name", item.Name);
                    xmlControlTrans.SetAttribute("Name", item.Name);

                    if (!isEmpty)
                    {
                        res++;

                        if (!string.IsNullOrEmpty(item.Text))
                        {
                            // Text is stored under the Caption attribute so that the attribute
                            // names stay the same across every control kind.
                            xmlControl.SetAttribute("Caption", item.Text);
                            if (xmlRef != null)
                            {
                                string refTranslation = xmlRef.GetAttribute("Caption");
                                if (!string.IsNullOrEmpty(refTranslation)) xmlControlTrans.SetAttribute("Caption", refTranslation);
                            }
                        }

                        if (!string.IsNullOrEmpty(item.ToolTipText))
                        {
                            xmlControl.SetAttribute("ToolTip", item.ToolTipText);
                            if (xmlRef != null)
                            {
                                string refTranslation = xmlRef.GetAttribute("ToolTip");
                                if (!string.IsNullOrEmpty(refTranslation)) xmlControlTrans.SetAttribute("ToolTip", refTranslation);
                            }
                        }
                    }

                    XmlNode dd = xmlForm.AppendChild(xmlControl);
                    XmlNode ddLng = xmlFormTrans.AppendChild(xmlControlTrans);

                    // The Tag count covers the nested items only, and the item's own entry is
                    // already included in res.
                    childNode.Tag = new XmlNodeBag(xmlControl, xmlControlTrans, sub);
                    GenerateFolder(childNode);

                    int subRes = parentNode.Nodes.Add(childNode);
                    res += sub;
                }
            }

            return res;
        }
    }
}
