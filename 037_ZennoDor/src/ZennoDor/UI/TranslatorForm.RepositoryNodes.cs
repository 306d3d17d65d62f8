/*
 * Builds the translation tree for DevExpress repository items, grid views, bar items and WinForms
 * tool strip items. Each method walks a collection and creates a pair of XML elements for each
 * item, named after its runtime type, one in the source document and one in the target document.
 * It then adds a TreeNode tagged with that pair. Text from the live control goes into the source
 * element, while the target element only receives the non-blank matching attribute found under
 * existingParent, a previously saved translation. Items with no text and no translatable children
 * are dropped before anything is appended, and each method returns the number of translatable
 * strings below it so that nested calls add these counts up through the tree.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using System.Xml;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Adds one element pair per named look-up editor in items and ignores every other
        /// repository item type. A look-up editor carries no caption of its own, so it is kept only
        /// when AddLookUpColumns reports at least one translatable column, and the returned total
        /// is just the sum of those column counts.
        /// </summary>
        private int AppendRepositoryItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, RepositoryItemCollection items)
        {
            int count = 0;
            foreach (RepositoryItem repositoryItem in items)
            {
                RepositoryItemLookUpEdit lookUpEdit = repositoryItem as RepositoryItemLookUpEdit;
                if (lookUpEdit == null)
                    continue;
                if (string.IsNullOrWhiteSpace(lookUpEdit.Name))
                    continue;
                XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(lookUpEdit.GetType().Name);
                XmlElement targetElement = targetParent.OwnerDocument.CreateElement(lookUpEdit.GetType().Name);
                // A saved translation is matched by element type and Name, so renaming an editor
                // loses its earlier translation; with no existing parent the columns are built
                // without saved text.
                XmlElement existingElement = existingParent != null ? existingParent.SelectSingleNode(lookUpEdit.GetType().Name + "[@Name='" + lookUpEdit.Name + "']") as XmlElement : null;
                TreeNode node = new TreeNode(sourceElement.Name + " " + lookUpEdit.Name, 0, 0);
                int childCount = this.AddLookUpColumns(sourceElement, targetElement, existingElement, node, lookUpEdit.Columns);
                // Skipped elements were created but never appended, so nothing of them reaches
                // either document or the tree.
                if (childCount == 0)
                    continue;
                sourceElement.SetAttribute("Name", lookUpEdit.Name);
                targetElement.SetAttribute("Name", lookUpEdit.Name);
                sourceParent.AppendChild(sourceElement);
                targetParent.AppendChild(targetElement);
                // NodeTag ties the tree node to both elements and records how many strings lie
                // below it.
                node.Tag = new TranslatorForm.NodeTag(sourceElement, targetElement, childCount);
                this.ApplyImageIndexes(node);
                parentNode.Nodes.Add(node);
                count += childCount;
            }
            return count;
        }
        /// <summary>
        /// Handles each named column view and ignores other view types. A view is kept if it has a
        /// caption or any translatable child.
        /// </summary>
        private int AppendGridViews(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, ViewRepositoryCollection views)
        {
            int count = 0;
            foreach (BaseView baseView in views)
            {
                ColumnView view = baseView as ColumnView;
                if (view == null)
                    continue;
                if (string.IsNullOrWhiteSpace(view.Name))
                    continue;
                XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(view.GetType().Name);
                XmlElement targetElement = targetParent.OwnerDocument.CreateElement(view.GetType().Name);
                XmlElement existingElement = existingParent != null ? existingParent.SelectSingleNode(view.GetType().Name + "[@Name='" + view.Name + "']") as XmlElement : null;
                TreeNode node = new TreeNode(sourceElement.Name + " " + view.Name, 0, 0);
                int childCount = 0;
                // Banded views contribute their bands before the columns, so band elements precede
                // column elements in both documents.
                if (view is BandedGridView)
                {
                    childCount += this.BuildBandNodes(sourceElement, targetElement, existingElement, node, ((BandedGridView)view).Bands);
                }
                childCount += this.BuildGridColumnNodes(sourceElement, targetElement, existingElement, node, view.Columns);
                if (string.IsNullOrWhiteSpace(view.ViewCaption) && childCount == 0)
                {
                    continue;
                }
                sourceElement.SetAttribute("Name", view.Name);
                targetElement.SetAttribute("Name", view.Name);
                if (!string.IsNullOrWhiteSpace(view.ViewCaption))
                {
                    sourceElement.SetAttribute("Caption", view.ViewCaption);
                    // The caption counts as one string of its own, but the tag holds only
                    // childCount, so a view with a caption and three translatable columns tags 3
                    // and returns 4.
                    count++;
                    // The target receives the saved caption only when it is non-blank; otherwise
                    // the target element has just its Name and the caption stays untranslated.
                    if (existingElement != null)
                    {
                        string attribute = existingElement.GetAttribute("Caption");
                        if (!string.IsNullOrWhiteSpace(attribute))
                        {
                            targetElement.SetAttribute("Caption", attribute);
                        }
                    }
                }
                sourceParent.AppendChild(sourceElement);
                targetParent.AppendChild(targetElement);
                node.Tag = new TranslatorForm.NodeTag(sourceElement, targetElement, childCount);
                this.ApplyImageIndexes(node);
                parentNode.Nodes.Add(node);
                count += childCount;
            }
            return count;
        }
        /// <summary>
        /// Groups all bar items under a single AGBarStaticItem element and node, matched against
        /// the first such element in the saved translation. The group is appended only when its
        /// items hold at least one string, and here the tag records the full count rather than a
        /// children-only count.
        /// </summary>
        private int AppendBarItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, GarraTix.UI.AGBarItem[] items)
        {
            int count = 0;
            XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement("AGBarStaticItem");
            XmlElement targetElement = targetParent.OwnerDocument.CreateElement("AGBarStaticItem");
            XmlElement existingElement = existingParent != null ? existingParent.SelectSingleNode("AGBarStaticItem") as XmlElement : null;
            TreeNode node = new TreeNode(sourceElement.Name, 5, 5);
            count += this.AppendBarMenuItems(sourceElement, targetElement, existingElement, node, items);
            if (count <= 0)
                return count;
            sourceParent.AppendChild(sourceElement);
            targetParent.AppendChild(targetElement);
            node.Tag = new TranslatorForm.NodeTag(sourceElement, targetElement, count);
            this.ApplyImageIndexes(node);
            parentNode.Nodes.Add(node);
            return count;
        }
        private int AppendBarMenuItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, GarraTix.UI.AGBarItem[] items)
        {
            int count = 0;
            for (int index = 0; index < items.Length; index++)
            {
                GarraTix.UI.AGBarItem item = items[index];
                XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement targetElement = targetParent.OwnerDocument.CreateElement(item.GetType().Name);
                // Bar items are matched to the saved translation by position among the saved
                // children rather than by name, so inserting, removing or reordering items shifts
                // saved captions onto other items; an index past the saved children gives no
                // match.
                XmlElement existingElement = (existingParent != null && index < existingParent.ChildNodes.Count) ? (existingParent.ChildNodes[index] as XmlElement) : null;
                TreeNode node = new TreeNode(sourceElement.Name, 5, 5);
                int childCount = 0;
                // Submenus recurse with the matched saved element as their parent, so positional
                // matching repeats at each level. A menu whose Items is null is treated as having
                // no children.
                if (item is GarraTix.UI.AGBarMenu && ((GarraTix.UI.AGBarMenu)item).Items != null)
                {
                    childCount += this.AppendBarMenuItems(sourceElement, targetElement, existingElement, node, ((GarraTix.UI.AGBarMenu)item).Items);
                }
                bool noCaption = string.IsNullOrWhiteSpace(item.Caption);
                // An item without a caption survives only as a container for captioned
                // descendants, and then adds nothing itself to the count.
                if (noCaption && childCount == 0)
                {
                    continue;
                }
                if (!noCaption)
                {
                    count++;
                    if (!string.IsNullOrWhiteSpace(item.Caption))
                    {
                        sourceElement.SetAttribute("Caption", item.Caption);
                        if (existingElement != null)
                        {
                            string attribute = existingElement.GetAttribute("Caption");
                            if (!string.IsNullOrWhiteSpace(attribute))
                            {
                                targetElement.SetAttribute("Caption", attribute);
                            }
                        }
                    }
                }
                sourceParent.AppendChild(sourceElement);
                targetParent.AppendChild(targetElement);
                // As with grid views, the tag holds only the children's count while the returned
                // total also includes this item's caption.
                node.Tag = new TranslatorForm.NodeTag(sourceElement, targetElement, childCount);
                this.ApplyImageIndexes(node);
                parentNode.Nodes.Add(node);
                count += childCount;
            }
            return count;
        }
        /// <summary>
        /// Walks a tool strip collection recursively, skipping unnamed items and separators.
        /// Drop-down items recurse into their DropDownItems, and combo boxes hand their list
        /// entries to BuildCollectionNodes.
        /// </summary>
        private int AppendToolStripItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, ToolStripItemCollection items)
        {
            int count = 0;
            foreach (ToolStripItem item in items)
            {
                if (!string.IsNullOrWhiteSpace(item.Name))
                {
                    if (!(item is ToolStripSeparator))
                    {
                        XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
                        XmlElement targetElement = targetParent.OwnerDocument.CreateElement(item.GetType().Name);
                        // The saved element is found by type and Name, so matching here survives
                        // reordering, unlike the positional matching used for bar items.
                        XmlElement existingElement = (existingParent != null) ? (existingParent.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement) : null;
                        TreeNode node = new TreeNode(sourceElement.Name + " " + item.Name, 5, 5);
                        int childCount = 0;
                        if (item is ToolStripDropDownItem)
                        {
                            childCount += this.AppendToolStripItems(sourceElement, targetElement, existingElement, node, ((ToolStripDropDownItem)item).DropDownItems);
                        }
                        if (item is ToolStripComboBox)
                        {
                            childCount += this.BuildCollectionNodes(sourceElement, targetElement, existingElement, node, ((ToolStripComboBox)item).Items);
                        }
                        // Text and ToolTipText are both translatable, so an item is kept when
                        // either is non-blank or when it has translatable children.
                        bool noText = string.IsNullOrWhiteSpace(item.Text) && string.IsNullOrWhiteSpace(item.ToolTipText);
                        if (!noText || childCount != 0)
                        {
                            sourceElement.SetAttribute("Name", item.Name);
                            targetElement.SetAttribute("Name", item.Name);
                            if (!noText)
                            {
                                // An item counts once even when it has both a text and a tooltip;
                                // for example, a menu item with text and tooltip plus two
                                // captioned sub-items returns 1 + 2 = 3.
                                count++;
                                if (!string.IsNullOrWhiteSpace(item.Text))
                                {
                                    sourceElement.SetAttribute("Text", item.Text);
                                    if (existingElement != null)
                                    {
                                        // Each attribute is copied from the saved element
                                        // separately, so a saved text without a saved tooltip
                                        // leaves only the tooltip untranslated.
                                        string attribute = existingElement.GetAttribute("Text");
                                        if (!string.IsNullOrWhiteSpace(attribute))
                                        {
                                            targetElement.SetAttribute("Text", attribute);
                                        }
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(item.ToolTipText))
                                {
                                    sourceElement.SetAttribute("ToolTipText", item.ToolTipText);
                                    if (existingElement != null)
                                    {
                                        string attribute2 = existingElement.GetAttribute("ToolTipText");
                                        if (!string.IsNullOrWhiteSpace(attribute2))
                                        {
                                            targetElement.SetAttribute("ToolTipText", attribute2);
                                        }
                                    }
                                }
                            }
                            // Children were already appended into these elements by the recursive
                            // calls, so attaching them now adds the whole subtree at once.
                            sourceParent.AppendChild(sourceElement);
                            targetParent.AppendChild(targetElement);
                            node.Tag = new TranslatorForm.NodeTag(sourceElement, targetElement, childCount);
                            this.ApplyImageIndexes(node);
                            parentNode.Nodes.Add(node);
                            count += childCount;
                        }
                    }
                }
            }
            return count;
        }
    }
}
