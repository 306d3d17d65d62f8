/*
 * Mirrors a form's menus and bars as two parallel XML trees plus a matching TreeNode hierarchy.
 * Each builder walks a set of items and creates an element named after the item's runtime type
 * under both the original parent and the translations parent. It records the item's current texts
 * on the original element and copies any non-blank text that the matching ModifiedNode element
 * already holds onto the translations element. Bar arrays recurse into submenus, tool strips into
 * drop-downs and combo box lists, and bar collections into lookup columns. Each builder returns
 * how many texted items it and its descendants contributed, and it leaves out items that have no
 * text and no counted descendants.
 */
using System.Windows.Forms;
using System.Xml;
using GarraTix.UI;
using AGBarItem = GarraTix.AGBarItem;
using AGBarMenu = GarraTix.AGBarMenu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Wraps a whole bar item array in a new MI element pair and one tree node. It attaches all
        /// three only when the array yielded at least one texted item, so an empty or caption-less
        /// menu leaves both documents and the tree unchanged. The modified side is taken from the
        /// first MI child of ModifiedNode; when ModifiedNode is null, no existing translations are
        /// copied.
        /// </summary>
        private int BuildMenuTree(XmlElement OriginalMenuItem, XmlElement OriginalMenuItems,
            XmlElement ModifiedNode, TreeNode TNode, AGBarItem[] MIT)
        {
            XmlElement NewMenuNode = OriginalMenuItem
                .OwnerDocument
                .CreateElement(MenuTranslateConsts.MI);

            XmlElement NewItems = OriginalMenuItems
                .OwnerDocument
                .CreateElement(MenuTranslateConsts.MI);

            XmlElement SubMenuItem = (ModifiedNode != null)
                ? ModifiedNode.SelectSingleNode(MenuTranslateConsts.MI) as XmlElement
                : null;

            // The node starts with image index 5 for both the normal and the selected state;
            // AssignNodeImages is applied only after the tag is set.
            TreeNode SubTNode = new TreeNode(NewMenuNode.Name, 5, 5);

            int nResult = 0;

            nResult += BuildBarItemArray(NewMenuNode, NewItems, SubMenuItem, SubTNode, MIT);

            // When the count is zero, the freshly created elements are simply dropped without
            // being appended.
            if (nResult > 0)
            {
                OriginalMenuItem.AppendChild(NewMenuNode);

                OriginalMenuItems.AppendChild(NewItems);

                SubTNode.Tag = new NodeTag(NewMenuNode, NewItems, nResult);

                AssignNodeImages(SubTNode);

                TNode.Nodes.Add(SubTNode);
            }

            return nResult;
        }

        /// <summary>
        /// Unlike the tool strip and bar collection builders, this one matches the modified side by
        /// position rather than by name, so the modified tree must have been built with the same
        /// items kept and skipped.
        /// </summary>
        private int BuildBarItemArray(XmlElement OriginalMenuItem, XmlElement OriginalMenuItems,
            XmlElement ModifiedNode, TreeNode TNode, AGBarItem[] MIT)
        {
            int nResult = 0;

            for (int i = 0; i < MIT.Length; i++)
            {
                XmlElement NewMenuNode = OriginalMenuItem
                    .OwnerDocument
                    .CreateElement(MIT[i].GetType().Name);

                XmlElement NewItems = OriginalMenuItems
                    .OwnerDocument
                    .CreateElement(MIT[i].GetType().Name);

                // The index is the number of children already appended to OriginalMenuItem, which
                // counts only kept items. Example: for items A (captioned), B (blank, no children)
                // and C (captioned), A reads modified child 0, B is skipped without appending, and
                // C reads modified child 1. If the modified node has too few children, no
                // translation is copied.
                XmlElement SubMenuItem = ((ModifiedNode != null) && (OriginalMenuItem.ChildNodes.Count < ModifiedNode.ChildNodes.Count))
                    ? ModifiedNode.ChildNodes[OriginalMenuItem.ChildNodes.Count] as XmlElement
                    : null;

                TreeNode SubTNode = new TreeNode(NewMenuNode.Name, 5, 5);

                int Sub_Count = 0;

                // A submenu recurses with the new element pair as parents, so its own positional
                // matching starts at zero inside NewMenuNode.
                if (MIT[i] is AGBarMenu)
                {
                    if (((AGBarMenu)MIT[i]).Items != null)
                    {
                        Sub_Count += BuildBarItemArray(NewMenuNode, NewItems, SubMenuItem,
                            SubTNode, ((AGBarMenu)MIT[i]).Items);
                    }
                }

                bool NoText = string.IsNullOrWhiteSpace(MIT[i].Caption);

                // A caption-less item survives only if it has counted descendants. Otherwise its
                // elements are never appended, which keeps the positional index in step.
                if (NoText)
                {
                    if (Sub_Count == 0)
                    {
                        continue;
                    }
                }

                if (!NoText)
                {
                    // Each captioned item counts once, on top of whatever its submenu returned.
                    ++nResult;

                    if (!string.IsNullOrWhiteSpace(MIT[i].Caption))
                    {
                        // The source caption always goes under ME on the original element. The
                        // translations element gets ME only when the matched modified element
                        // holds a non-blank value, so a missing or blank translation leaves no
                        // attribute.
                        NewMenuNode.SetAttribute(MenuTranslateConsts.ME, MIT[i].Caption);

                        string ModifiedText;

                        if (SubMenuItem != null)
                        {
                            ModifiedText = SubMenuItem.GetAttribute(MenuTranslateConsts.ME);

                            if (!string.IsNullOrWhiteSpace(ModifiedText))
                            {
                                NewItems.SetAttribute(MenuTranslateConsts.ME, ModifiedText);
                            }
                        }
                    }
                }

                OriginalMenuItem.AppendChild(NewMenuNode);

                OriginalMenuItems.AppendChild(NewItems);

                // The tag stores only the descendants' count, not including this item itself.
                SubTNode.Tag = new NodeTag(NewMenuNode, NewItems, Sub_Count);

                AssignNodeImages(SubTNode);

                TNode.Nodes.Add(SubTNode);

                // Example: a captioned submenu with two captioned children gets Sub_Count 2 and
                // adds 1 + 2 = 3 to the total.
                nResult += Sub_Count;
            }

            return nResult;
        }

        /// <summary>
        /// Skips unnamed items and separators before creating anything. The modified side is
        /// matched by type name and Name through an XPath built from the filter constants, so
        /// matching does not depend on order. When several elements match, SelectSingleNode returns
        /// the first.
        /// </summary>
        private int BuildToolStripItems(XmlElement OriginalMenuItem, XmlElement OriginalMenuItems,
            XmlElement ModifiedNode, TreeNode TNode, ToolStripItemCollection TSIC)
        {
            int nResult = 0;

            foreach (ToolStripItem MI in TSIC)
            {
                if (!string.IsNullOrWhiteSpace(MI.Name))
                {
                    if (!(MI is ToolStripSeparator))
                    {
                        XmlElement NewMenuNode = OriginalMenuItem
                            .OwnerDocument
                            .CreateElement(MI.GetType().Name);

                        XmlElement NewItems = OriginalMenuItems
                            .OwnerDocument
                            .CreateElement(MI.GetType().Name);

                        XmlElement SubMenuItem = (ModifiedNode != null)
                            ? ModifiedNode.SelectSingleNode(MI.GetType().Name + MenuTranslateConsts.NameFilterStart +
                                MI.Name + MenuTranslateConsts.NameFilterEnd) as XmlElement
                            : null;

                        // The tree node text is the type name followed by NameFilterStart and the
                        // item name, without NameFilterEnd.
                        TreeNode SubTNode = new TreeNode(NewMenuNode.Name + MenuTranslateConsts.NameFilterStart +
                                MI.Name, 5, 5);

                        int Sub_Count = 0;

                        // Drop-down children recurse with the new element pair as parents, and
                        // their counts accumulate in Sub_Count.
                        if (MI is ToolStripDropDownItem)
                        {
                            Sub_Count += BuildToolStripItems(NewMenuNode, NewItems, SubMenuItem,
                                SubTNode, ((ToolStripDropDownItem)MI).DropDownItems);
                        }

                        // Combo box list entries are delegated to BuildListXmlTree, and their
                        // count is added the same way as drop-down children.
                        if (MI is ToolStripComboBox)
                        {
                            Sub_Count += BuildListXmlTree(NewMenuNode, NewItems, SubMenuItem,
                                SubTNode, ((ToolStripComboBox)MI).Items);
                        }

                        // An item counts as texted if either its Text or its ToolTipText is
                        // non-blank, so a tooltip-only item is kept and counted.
                        bool NoText = (string.IsNullOrWhiteSpace(MI.Text)) &&
                            (string.IsNullOrWhiteSpace(MI.ToolTipText));

                        // Without any text and without counted children, the item is skipped, and
                        // its created elements are never appended.
                        if (NoText)
                        {
                            if (Sub_Count == 0)
                            {
                                continue;
                            }
                        }

                        // Name is written to both elements even for items kept only for their
                        // children.
                        NewMenuNode.SetAttribute(MenuTranslateConsts.NM, MI.Name);
                        NewItems.SetAttribute(MenuTranslateConsts.NM, MI.Name);

                        if (!NoText)
                        {
                            // The item counts once even when it has both a text and a tooltip.
                            ++nResult;

                            if ((string.IsNullOrWhiteSpace(MI.Text)) == false)
                            {
                                NewMenuNode.SetAttribute(MenuTranslateConsts.TX, MI.Text);

                                if (SubMenuItem != null)
                                {
                                    // Text and tooltip translations are looked up independently,
                                    // so either one can be present without the other.
                                    var resut = SubMenuItem.GetAttribute(MenuTranslateConsts.TX);

                                    if (!string.IsNullOrWhiteSpace(resut))
                                    {
                                        NewItems.SetAttribute(MenuTranslateConsts.TX, resut);
                                    }
                                }
                            }

                            if ((string.IsNullOrWhiteSpace(MI.ToolTipText)) == false)
                            {
                                NewMenuNode.SetAttribute(MenuTranslateConsts.TT, MI.ToolTipText);

                                if (SubMenuItem != null)
                                {
                                    var resut = SubMenuItem.GetAttribute(MenuTranslateConsts.TT);

                                    if (!string.IsNullOrWhiteSpace(resut))
                                    {
                                        NewItems.SetAttribute(MenuTranslateConsts.TT, resut);
                                    }
                                }
                            }
                        }

                        // Both elements are appended at the same point, so the original and
                        // translations trees keep the same shape.
                        OriginalMenuItem.AppendChild(NewMenuNode);

                        OriginalMenuItems.AppendChild(NewItems);

                        SubTNode.Tag = new NodeTag(NewMenuNode, NewItems, Sub_Count);

                        AssignNodeImages(SubTNode);

                        TNode.Nodes.Add(SubTNode);

                        nResult += Sub_Count;
                    }
                }
            }

            return nResult;
        }

        /// <summary>
        /// Applies the same name-matched scheme to DevExpress BarItems, using Caption and Hint in
        /// place of Text and ToolTipText. Unnamed items are skipped.
        /// </summary>
        private int BuildBarItemCollection(XmlElement OriginalMenuItem, XmlElement OriginalMenuItems,
            XmlElement ModifiedNode, TreeNode TNode, BarItems MenuItems)
        {
            int nResult = 0;

            foreach (BarItem MI in MenuItems)
            {
                if (!string.IsNullOrWhiteSpace(MI.Name))
                {
                    XmlElement NewMenuNode = OriginalMenuItem
                        .OwnerDocument
                        .CreateElement(MI.GetType().Name);

                    XmlElement NewItems = OriginalMenuItems
                        .OwnerDocument
                        .CreateElement(MI.GetType().Name);

                    XmlElement SubMenuItem = (ModifiedNode != null)
                        ? ModifiedNode.SelectSingleNode(MI.GetType().Name + MenuTranslateConsts.NameFilterStart +
                            MI.Name + MenuTranslateConsts.NameFilterEnd) as XmlElement
                        : null;

                    TreeNode SubTNode = new TreeNode(NewMenuNode.Name + MenuTranslateConsts.NameFilterStart +
                            MI.Name, 5, 5);

                    int Sub_Count = 0;

                    // Only a BarEditItem whose editor is a RepositoryItemLookUpEdit has children.
                    // Its columns go through BuildLookUpColumnTree, and every other bar item
                    // contributes only its own count.
                    if ((MI is BarEditItem)
                        && (((BarEditItem)MI).Edit is RepositoryItemLookUpEdit))
                    {
                        Sub_Count += BuildLookUpColumnTree(NewMenuNode, NewItems, SubMenuItem,
                            SubTNode, ((RepositoryItemLookUpEdit)((BarEditItem)MI).Edit).Columns);
                    }

                    // The item is texted when either Caption or Hint is non-blank. Without either,
                    // it survives only if lookup columns were counted.
                    bool NoText = (string.IsNullOrWhiteSpace(MI.Caption)) &&
                        (string.IsNullOrWhiteSpace(MI.Hint));

                    if (NoText)
                    {
                        if (Sub_Count == 0)
                        {
                            continue;
                        }
                    }

                    NewMenuNode.SetAttribute(MenuTranslateConsts.NM, MI.Name);
                    NewItems.SetAttribute(MenuTranslateConsts.NM, MI.Name);

                    if (!NoText)
                    {
                        // Counted once for the item itself, no matter whether it has a caption, a
                        // hint or both.
                        ++nResult;

                        if ((string.IsNullOrWhiteSpace(MI.Caption)) == false)
                        {
                            NewMenuNode.SetAttribute(MenuTranslateConsts.CH, MI.Caption);

                            if (SubMenuItem != null)
                            {
                                var resut = SubMenuItem.GetAttribute(MenuTranslateConsts.CH);

                                if (!string.IsNullOrWhiteSpace(resut))
                                {
                                    // A caption translation is copied only when it is non-blank,
                                    // and the same rule applies to the hint below.
                                    NewItems.SetAttribute(MenuTranslateConsts.CH, resut);
                                }
                            }
                        }

                        if ((string.IsNullOrWhiteSpace(MI.Hint)) == false)
                        {
                            NewMenuNode.SetAttribute(MenuTranslateConsts.HT, MI.Hint);

                            if (SubMenuItem != null)
                            {
                                var resut = SubMenuItem.GetAttribute(MenuTranslateConsts.HT);

                                if (!string.IsNullOrWhiteSpace(resut))
                                {
                                    NewItems.SetAttribute(MenuTranslateConsts.HT, resut);
                                }
                            }
                        }
                    }

                    OriginalMenuItem.AppendChild(NewMenuNode);

                    OriginalMenuItems.AppendChild(NewItems);

                    SubTNode.Tag = new NodeTag(NewMenuNode, NewItems, Sub_Count);

                    AssignNodeImages(SubTNode);

                    TNode.Nodes.Add(SubTNode);

                    // The total adds the lookup column count, so a captioned edit item with two
                    // counted columns contributes 3.
                    nResult += Sub_Count;
                }
            }

            return nResult;
        }
    }
}
