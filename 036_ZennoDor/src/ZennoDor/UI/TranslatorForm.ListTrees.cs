/*
 * Builds paired source and translation XML elements and matching TreeView nodes for list-like UI
 * content, and sets each node's image by how complete its translation is. For each entry the
 * builders create one source and one translation element, copy non-blank text into the source, and
 * reuse a non-blank earlier translation from the existing tree when one matches. Lists, ListView
 * columns and groups match earlier entries by position; grid columns match by column name. Each
 * leaf gets its NodeTag and image before its container does, because AssignNodeImages on the
 * container sums counts already stored on the children's tags. Containers without text are left
 * out of both documents and the tree.
 */
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

namespace ZennoDor.UI;

/// <summary>
///     Редактор перевода пользовательского интерфейса.
/// </summary>
public partial class TranslatorForm : XtraForm
{
    /// <summary>
    /// Recomputes a node's missing and empty totals from its direct children, then picks the node's
    /// image from those totals and from its own attribute counts.
    /// </summary>
    private void AssignNodeImages(TreeNode node)
    {
        var tag = (NodeTag)node.Tag;
        // Totals are reset rather than added to, so calling this again on the same node does not
        // double them.
        tag.EmptyCount = 0;
        tag.MissingCount = 0;

        foreach (TreeNode child in node.Nodes)
        {
            var childTag = (NodeTag)child.Tag;
            // Children's own totals are added first, so counts from deeper levels roll up,
            // provided each child was assigned before its parent.
            tag.MissingCount += childTag.MissingCount;
            tag.EmptyCount += childTag.EmptyCount;

            int translatedCount = childTag.TranslationElement.Attributes.Count;
            // A child counts as complete when its translation has at least as many attributes as
            // its source; for example, 2 and 2 is skipped here.
            if (childTag.SourceElement.Attributes.Count <= translatedCount)
            {
                continue;
            }

            tag.MissingCount++;
            // A short child with two or more translated attributes is counted as missing but not
            // as empty.
            if (translatedCount > 1)
            {
                continue;
            }

            // Here the child has zero or one translated attribute; it also counts as empty when it
            // has none, or when its source carries this particular attribute.
            if (translatedCount == 0 || childTag.SourceElement.HasAttribute(ResourceStrings.DecryptString("", 62678)))
            {
                tag.EmptyCount++;
            }
        }

        int currentIndex = node.ImageIndex;
        // The remainder keeps a base image in 0..6. A leaf created with image 6 becomes 13 when
        // its source has more attributes. A container created with 0 becomes 14 when only its
        // children are short.
        int imageIndex = currentIndex % 7;
        // The node's own shortfall takes priority over its children's missing count.
        if (tag.SourceElement.Attributes.Count > tag.TranslationElement.Attributes.Count)
        {
            imageIndex += 7;
        }
        else if (tag.MissingCount > 0)
        {
            imageIndex += 14;
        }

        // Both indexes are written together so the icon does not change when the node is selected,
        // and only when the value changed.
        if (imageIndex != currentIndex)
        {
            node.SelectedImageIndex = imageIndex;
            node.ImageIndex = imageIndex;
        }
    }

    /// <summary>
    /// Wraps the list in one container element named after the collection type. Returns how many
    /// items have non-blank text; zero means nothing was attached.
    /// </summary>
    private int BuildListXmlTree(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, IList items)
    {
        int textCount = 0;
        XmlElement sourceList = sourceParent.OwnerDocument.CreateElement(items.GetType().Name);
        XmlElement translationList = translationParent.OwnerDocument.CreateElement(items.GetType().Name);
        // With no existing tree, or no matching container in it, no earlier translations are
        // reused.
        XmlElement existingList = existingParent != null
            ? existingParent.SelectSingleNode(items.GetType().Name + ResourceStrings.DecryptString("", 63305)) as XmlElement
            : null;
        var listNode = new TreeNode(sourceList.Name + ResourceStrings.DecryptString("", 62618), 0, 0);
        XmlNodeList existingItems = existingList != null ? existingList.SelectNodes(ResourceStrings.DecryptString("", 62650)) : null;

        for (int index = 0, count = items.Count; index < count; index++)
        {
            object item = items[index];
            XmlElement sourceItem = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
            XmlElement translationItem = translationParent.OwnerDocument.CreateElement(item.GetType().Name);
            // Earlier items are matched by position; the XmlNodeList indexer returns null past the
            // end, so items added since then get no translation.
            XmlElement existingItem = existingItems != null ? existingItems[index] as XmlElement : null;
            var itemNode = new TreeNode(sourceItem.Name, 6, 6);

            // Blank items still get an element and a node, so later items keep their positions
            // aligned with the existing list.
            if (!string.IsNullOrWhiteSpace(item.ToString()))
            {
                sourceItem.SetAttribute(ResourceStrings.DecryptString("", 63062), item.ToString());
                textCount++;
                if (existingItem != null)
                {
                    string existingText = existingItem.GetAttribute(ResourceStrings.DecryptString("", 63062));
                    // A blank earlier translation is not copied, so the attribute stays absent and
                    // the node reports it as missing.
                    if (!string.IsNullOrWhiteSpace(existingText))
                    {
                        translationItem.SetAttribute(ResourceStrings.DecryptString("", 63062), existingText);
                    }
                }
            }

            sourceList.AppendChild(sourceItem);
            translationList.AppendChild(translationItem);
            itemNode.Tag = new NodeTag(sourceItem, translationItem, 0);
            // The item's image is set before the list node sums the item tags.
            AssignNodeImages(itemNode);
            listNode.Nodes.Add(itemNode);
        }

        // The item elements and nodes built above are dropped, because the container is never
        // attached.
        if (textCount <= 0)
        {
            return textCount;
        }

        // Both sides get the same attribute, so the container's own attribute counts are equal and
        // its image depends only on its items.
        sourceList.SetAttribute(ResourceStrings.DecryptString("", 59311), ResourceStrings.DecryptString("", 60325));
        translationList.SetAttribute(ResourceStrings.DecryptString("", 59311), ResourceStrings.DecryptString("", 60325));
        sourceParent.AppendChild(sourceList);
        translationParent.AppendChild(translationList);
        listNode.Tag = new NodeTag(sourceList, translationList, textCount);
        AssignNodeImages(listNode);
        parentNode.Nodes.Add(listNode);
        return textCount;
    }

    /// <summary>
    /// Forwards unchanged to BuildListXmlTree.
    /// </summary>
    private int BuildListXmlTreeEntry(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, IList items)
    {
        return BuildListXmlTree(sourceParent, translationParent, existingParent, parentNode, items);
    }

    /// <summary>
    /// Handles columns and groups as two independent containers, each attached only if it has text;
    /// returns the sum of both text counts.
    /// </summary>
    private int BuildListViewXmlTree(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, ListView.ColumnHeaderCollection columns, ListViewGroupCollection groups)
    {
        int columnTextCount = 0;
        XmlElement sourceColumns = sourceParent.OwnerDocument.CreateElement(columns.GetType().Name);
        XmlElement translationColumns = translationParent.OwnerDocument.CreateElement(columns.GetType().Name);
        XmlElement existingColumns = existingParent != null
            ? existingParent.SelectSingleNode(columns.GetType().Name + ResourceStrings.DecryptString("", 59646)) as XmlElement
            : null;
        var columnsNode = new TreeNode(sourceColumns.Name + ResourceStrings.DecryptString("", 59974), 0, 0);
        // Earlier columns are matched by position, the same way as list items.
        XmlNodeList existingColumnItems = existingColumns != null ? existingColumns.SelectNodes(ResourceStrings.DecryptString("", 63071)) : null;

        for (int index = 0, count = columns.Count; index < count; index++)
        {
            ColumnHeader column = columns[index];
            XmlElement sourceColumn = sourceParent.OwnerDocument.CreateElement(column.GetType().Name);
            XmlElement translationColumn = translationParent.OwnerDocument.CreateElement(column.GetType().Name);
            XmlElement existingColumn = existingColumnItems != null ? existingColumnItems[index] as XmlElement : null;
            var columnNode = new TreeNode(sourceColumn.Name, 6, 6);

            if (!string.IsNullOrWhiteSpace(column.Text))
            {
                sourceColumn.SetAttribute(ResourceStrings.DecryptString("", 59635), column.Text);
                columnTextCount++;
                if (existingColumn != null)
                {
                    string existingText = existingColumn.GetAttribute(ResourceStrings.DecryptString("", 59635));
                    if (!string.IsNullOrWhiteSpace(existingText))
                    {
                        translationColumn.SetAttribute(ResourceStrings.DecryptString("", 59635), existingText);
                    }
                }
            }

            sourceColumns.AppendChild(sourceColumn);
            translationColumns.AppendChild(translationColumn);
            columnNode.Tag = new NodeTag(sourceColumn, translationColumn, 0);
            AssignNodeImages(columnNode);
            columnsNode.Nodes.Add(columnNode);
        }

        // Columns are attached on their own, even if no group turns out to have text.
        if (columnTextCount > 0)
        {
            sourceColumns.SetAttribute(ResourceStrings.DecryptString("", 63293), ResourceStrings.DecryptString("", 60755));
            translationColumns.SetAttribute(ResourceStrings.DecryptString("", 63293), ResourceStrings.DecryptString("", 60755));
            sourceParent.AppendChild(sourceColumns);
            translationParent.AppendChild(translationColumns);
            columnsNode.Tag = new NodeTag(sourceColumns, translationColumns, columnTextCount);
            AssignNodeImages(columnsNode);
            parentNode.Nodes.Add(columnsNode);
        }

        int groupTextCount = 0;
        XmlElement sourceGroups = sourceParent.OwnerDocument.CreateElement(groups.GetType().Name);
        XmlElement translationGroups = translationParent.OwnerDocument.CreateElement(groups.GetType().Name);
        XmlElement existingGroups = existingParent != null
            ? existingParent.SelectSingleNode(groups.GetType().Name + ResourceStrings.DecryptString("", 61801)) as XmlElement
            : null;
        var groupsNode = new TreeNode(sourceGroups.Name + ResourceStrings.DecryptString("", 60652), 0, 0);
        // Earlier groups are also matched by position, within their own container.
        XmlNodeList existingGroupItems = existingGroups != null ? existingGroups.SelectNodes(ResourceStrings.DecryptString("", 60566)) : null;

        for (int index = 0, count = groups.Count; index < count; index++)
        {
            ListViewGroup group = groups[index];
            XmlElement sourceGroup = sourceParent.OwnerDocument.CreateElement(group.GetType().Name);
            XmlElement translationGroup = translationParent.OwnerDocument.CreateElement(group.GetType().Name);
            XmlElement existingGroup = existingGroupItems != null ? existingGroupItems[index] as XmlElement : null;
            var groupNode = new TreeNode(sourceGroup.Name, 6, 6);

            // For groups, the translatable text is the header, stored under the same attribute
            // name as column text.
            if (!string.IsNullOrWhiteSpace(group.Header))
            {
                sourceGroup.SetAttribute(ResourceStrings.DecryptString("", 59635), group.Header);
                groupTextCount++;
                if (existingGroup != null)
                {
                    string existingText = existingGroup.GetAttribute(ResourceStrings.DecryptString("", 59635));
                    if (!string.IsNullOrWhiteSpace(existingText))
                    {
                        translationGroup.SetAttribute(ResourceStrings.DecryptString("", 59635), existingText);
                    }
                }
            }

            sourceGroups.AppendChild(sourceGroup);
            translationGroups.AppendChild(translationGroup);
            groupNode.Tag = new NodeTag(sourceGroup, translationGroup, 0);
            AssignNodeImages(groupNode);
            groupsNode.Nodes.Add(groupNode);
        }

        // The columns container may already be attached at this point; only the groups container
        // is dropped.
        if (groupTextCount <= 0)
        {
            return columnTextCount + groupTextCount;
        }

        sourceGroups.SetAttribute(ResourceStrings.DecryptString("", 63293), ResourceStrings.DecryptString("", 63216));
        translationGroups.SetAttribute(ResourceStrings.DecryptString("", 63293), ResourceStrings.DecryptString("", 63216));
        sourceParent.AppendChild(sourceGroups);
        translationParent.AppendChild(translationGroups);
        groupsNode.Tag = new NodeTag(sourceGroups, translationGroups, groupTextCount);
        AssignNodeImages(groupsNode);
        parentNode.Nodes.Add(groupsNode);
        return columnTextCount + groupTextCount;
    }

    /// <summary>
    /// Adds each qualifying grid column directly under the given parent, with no container element.
    /// Returns the number of columns added, not the number of texts.
    /// </summary>
    private int BuildGridColumnsXmlTree(XmlElement sourceParent, XmlElement translationParent, XmlElement existingParent, TreeNode parentNode, DataGridViewColumnCollection columns)
    {
        int columnCount = 0;
        foreach (DataGridViewColumn column in columns)
        {
            // Unnamed columns are skipped, because the name is the key used to find their earlier
            // translation.
            if (string.IsNullOrWhiteSpace(column.Name))
            {
                continue;
            }

            // A column needs a header or a tooltip to be worth translating.
            if (string.IsNullOrWhiteSpace(column.HeaderText) && string.IsNullOrWhiteSpace(column.ToolTipText))
            {
                continue;
            }

            XmlElement sourceColumn = sourceParent.OwnerDocument.CreateElement(column.GetType().Name);
            XmlElement translationColumn = translationParent.OwnerDocument.CreateElement(column.GetType().Name);
            // The lookup is by type name and column name, so reordering columns does not break
            // reuse.
            XmlElement existingColumn = existingParent != null
                ? existingParent.SelectSingleNode(column.GetType().Name + ResourceStrings.DecryptString("", 61978) + column.Name +
                                                  ResourceStrings.DecryptString("", 59131)) as XmlElement
                : null;

            var columnNode = new TreeNode(sourceColumn.Name + ResourceStrings.DecryptString("", 62453) + column.Name, 6, 6);
            // The name is written on both sides, so a translation always has at least one
            // attribute. For example, a source with name, header and tooltip (3 attributes) and a
            // translation with only the header reused (2) is reported as short.
            sourceColumn.SetAttribute(ResourceStrings.DecryptString("", 57412), column.Name);
            translationColumn.SetAttribute(ResourceStrings.DecryptString("", 57412), column.Name);
            // A column with both header and tooltip still adds one to the count.
            columnCount++;

            if (!string.IsNullOrWhiteSpace(column.HeaderText))
            {
                sourceColumn.SetAttribute(ResourceStrings.DecryptString("", 57898), column.HeaderText);
                if (existingColumn != null)
                {
                    string existingHeader = existingColumn.GetAttribute(ResourceStrings.DecryptString("", 57898));
                    if (!string.IsNullOrWhiteSpace(existingHeader))
                    {
                        translationColumn.SetAttribute(ResourceStrings.DecryptString("", 57898), existingHeader);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(column.ToolTipText))
            {
                sourceColumn.SetAttribute(ResourceStrings.DecryptString("", 61419), column.ToolTipText);
                if (existingColumn != null)
                {
                    string existingToolTip = existingColumn.GetAttribute(ResourceStrings.DecryptString("", 61419));
                    if (!string.IsNullOrWhiteSpace(existingToolTip))
                    {
                        translationColumn.SetAttribute(ResourceStrings.DecryptString("", 61419), existingToolTip);
                    }
                }
            }

            // Column elements go straight into the caller's parent, so the caller's own node image
            // reflects them through its child tags.
            sourceParent.AppendChild(sourceColumn);
            translationParent.AppendChild(translationColumn);
            columnNode.Tag = new NodeTag(sourceColumn, translationColumn, 0);
            AssignNodeImages(columnNode);
            parentNode.Nodes.Add(columnNode);
        }

        return columnCount;
    }
}
