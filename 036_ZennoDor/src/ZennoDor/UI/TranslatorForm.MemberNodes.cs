/*
 * Builds the translation tree for a form. Each Append method creates two parallel XML fragments:
 * one holds the current source texts, and one holds translations copied from an earlier document.
 * The same structure is mirrored in a WinForms TreeNode hierarchy. Earlier entries are found with
 * SelectSingleNode under a parent element passed in, and a translation is copied into the locals
 * fragment only when it is non-blank. Each Append method returns how many translatable entries it
 * added, and group elements and their tree nodes are attached only when that count is non-zero;
 * every node's Tag pairs its source and locals elements through NodeTag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using GarraTix.Localization;
using GarraTix.Extenders;
using DevExpress.Data.Filtering.Helpers;
using System.Linq;
using System.Reflection;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : XtraForm
	{
        #region Построение дерева

        /// <summary>
        /// Adds one group element named createTag under propEntry and propEntryLocals, with one
        /// child per member in infA and, for methods, one child per parameter. The result counts
        /// each member plus each method parameter. For example, a method with three parameters
        /// followed by one property gives count 1, then 4 after the parameters, then 5.
        /// </summary>
        private int AppendMemberNodes(XmlElement propEntry, XmlElement propEntryLocals, XmlElement parentElement, System.Windows.Forms.TreeNode rootNode, IEnumerable<MemberClassInfo> infA, string createTag)
        {
            int count = 0;
            int existCount;
            // The loop body runs once and ends at the break; when infA is empty nothing is created
            // and 0 is returned.
            for(; ; )
            {
                existCount = infA.Count();
                if (existCount > 0)
                {
                    XmlElement element = propEntry.OwnerDocument.CreateElement(createTag);
                    XmlElement elementLocals = propEntryLocals.OwnerDocument.CreateElement(createTag);
                    // The earlier translation's group with the same tag, if any; a null
                    // parentElement means there are no earlier texts to copy.
                    XmlElement foundElement = parentElement != null ? parentElement.SelectSingleNode(createTag) as XmlElement : null;
                    System.Windows.Forms.TreeNode startItem = new System.Windows.Forms.TreeNode(element.Name, 0, 0);
                    foreach (var info in infA)
                    {
                        bool isMethod = (info.memberType).HasFlag(System.Reflection.MemberTypes.Method);
                        XmlElement member = element.OwnerDocument.CreateElement(info.memberType.ToString());
                        XmlElement memberLocals = elementLocals.OwnerDocument.CreateElement(info.memberType.ToString());

                        // Methods are matched through findRightParametersMethod, which receives
                        // the whole info rather than only the name. Other members are matched by
                        // an XPath built from the member type and the member name.
                        XmlElement? foundMember = foundElement != null
                            ? (isMethod
                                ? Extenders.TranslateExtendersUi.findRightParametersMethod(foundElement, info)
                                : foundElement.SelectSingleNode(info.memberType.ToString() + global::ResourceStrings.DecryptString("", 62644) + info.Name + global::ResourceStrings.DecryptString("", 57714)) as XmlElement)
                            : null;

                        // Image index 2 marks methods and 4 marks every other member kind.
                        System.Windows.Forms.TreeNode grandItem = new System.Windows.Forms.TreeNode(member.Name + global::ResourceStrings.DecryptString("", 57439) + info.Name,
                            isMethod ? 2 : 4, isMethod ? 2 : 4);

                        member.SetAttribute(global::ResourceStrings.DecryptString("", 58068), info.Name);
                        memberLocals.SetAttribute(global::ResourceStrings.DecryptString("", 58068), info.Name);
                        // The source element always gets the title from the attribute. The locals
                        // element gets a title only from a matched earlier member and only when it
                        // is non-blank, so unmatched members leave it unset.
                        member.SetAttribute(global::ResourceStrings.DecryptString("", 62824), info.attribute.Title);
                        // Each member counts once, whether or not it has a description or an
                        // earlier match.
                        ++count;
                        if (foundMember != null)
                        {
                            string title = foundMember.GetAttribute(global::ResourceStrings.DecryptString("", 62824));
                            if (!String.IsNullOrWhiteSpace(title))
                                memberLocals.SetAttribute(global::ResourceStrings.DecryptString("", 62824), title);
                        }
                        // The description pair is written only when the attribute supplies a
                        // non-blank description, so an earlier translated description alone is not
                        // carried over.
                        if (!String.IsNullOrWhiteSpace(info.attribute.Description))
                        {
                            member.SetAttribute(global::ResourceStrings.DecryptString("", 59670), info.attribute.Description);
                            if (foundMember != null)
                            {
                                string descr = foundMember.GetAttribute(global::ResourceStrings.DecryptString("", 59670));
                                if (!String.IsNullOrWhiteSpace(descr))
                                    memberLocals.SetAttribute(global::ResourceStrings.DecryptString("", 59670), descr);
                            }
                        }

                        int paramCount = 0;
                        if (isMethod)
                        {
                            foreach (var prmInfo in info.prms)
                            {
                                XmlElement param = member.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 62927));
                                XmlElement paramLocals = memberLocals.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 62927));

                                // Parameters are looked up by name inside the matched member, so
                                // without a member match no parameter translation is copied.
                                XmlElement? foundParameter = foundMember != null ? foundMember.SelectSingleNode(global::ResourceStrings.DecryptString("", 58649) + prmInfo.Name + global::ResourceStrings.DecryptString("", 57714)) as XmlElement : null;

                                param.SetAttribute(global::ResourceStrings.DecryptString("", 58068), prmInfo.Name);
                                TreeNode paramRoot = new System.Windows.Forms.TreeNode(param.Name + global::ResourceStrings.DecryptString("", 57439) + prmInfo.Name, 1, 1);

                                param.SetAttribute(global::ResourceStrings.DecryptString("", 62824), prmInfo.Attribute.Title);
                                paramLocals.SetAttribute(global::ResourceStrings.DecryptString("", 58068), prmInfo.Name);
                                if (foundParameter != null)
                                {
                                    string title = foundParameter.GetAttribute(global::ResourceStrings.DecryptString("", 62824));
                                    if (!String.IsNullOrWhiteSpace(title))
                                        paramLocals.SetAttribute(global::ResourceStrings.DecryptString("", 62824), title);
                                }

                                member.AppendChild(param);
                                memberLocals.AppendChild(paramLocals);

                                // Parameter nodes are leaves and carry a child count of 0.
                                paramRoot.Tag = new NodeTag(param, paramLocals, 0);
                                AssignNodeImages(paramRoot);
                                grandItem.Nodes.Add(paramRoot);
                                ++paramCount;
                            }
                        }
                        element.AppendChild(member);
                        elementLocals.AppendChild(memberLocals);

                        // The member's tag records only its paramCount; the group total adds that
                        // same number to count just below.
                        grandItem.Tag = new NodeTag(member, memberLocals, paramCount);
                        AssignNodeImages(grandItem);
                        startItem.Nodes.Add(grandItem);
                        count += paramCount;
                    }
                    // Since each member adds at least one, this holds whenever infA was non-empty.
                    if (count > 0)
                    {
                        propEntry.AppendChild(element);
                        propEntryLocals.AppendChild(elementLocals);
                        startItem.Tag = new NodeTag(element, elementLocals, count);
                        AssignNodeImages(startItem);
                        rootNode.Nodes.Add(startItem);
                    }
                }
                break;
            }
            return count;
        }

        /// <summary>
        /// Adds one font entry keyed by createTag. The source element gets the application's
        /// default font string, and the locals element copies the font from the matching entry
        /// under parentFontEntry when that value is non-blank. The pair is always attached and the
        /// method always returns 1.
        /// </summary>
        private int AppendNamedNode(XmlElement fontEntry, XmlElement fontLocalsEntry, XmlElement parentFontEntry, System.Windows.Forms.TreeNode rootNode, string createTag)
        {
            XmlElement element = fontEntry.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 59578));
            XmlElement elementLocals = fontLocalsEntry.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 59578));
            // The earlier entry is selected by an XPath built around createTag, so only an entry
            // with the same key supplies a translated font.
            XmlElement foundNode = parentFontEntry != null ? parentFontEntry.SelectSingleNode(global::ResourceStrings.DecryptString("", 61611) + createTag + global::ResourceStrings.DecryptString("", 58201)) as XmlElement : null;


            // Image index 1 is shared with parameter nodes.
            TreeNode startItem = new System.Windows.Forms.TreeNode(element.Name + global::ResourceStrings.DecryptString("", 62952) + createTag, 1, 1);
            element.SetAttribute(global::ResourceStrings.DecryptString("", 57634), createTag);
            elementLocals.SetAttribute(global::ResourceStrings.DecryptString("", 57634), createTag);

            element.SetAttribute(global::ResourceStrings.DecryptString("", 59578), global::AppBootstrap.AppSettings.default_font_str);
            if (foundNode != null)
            {
                string title = foundNode.GetAttribute(global::ResourceStrings.DecryptString("", 59578));
                if (!String.IsNullOrWhiteSpace(title))
                    elementLocals.SetAttribute(global::ResourceStrings.DecryptString("", 59578), title);
            }
            fontEntry.AppendChild(element);
            fontLocalsEntry.AppendChild(elementLocals);
            startItem.Tag = new NodeTag(element, elementLocals, 0);
            AssignNodeImages(startItem);
            rootNode.Nodes.Add(startItem);
            return 1;
        }

        /// <summary>
        /// Adds an element named after the control's runtime type, filled by the child-control pass
        /// and the object pass, plus the control's Text. The result is the children's count plus
        /// one for non-blank Text. For example, two translatable children and a caption give 3,
        /// while the node's tag stores only innerCount, 2.
        /// </summary>
        private int AppendControlNodes(XmlElement prefix, XmlElement prefixLocals, XmlElement parentElement, System.Windows.Forms.TreeNode rootNode, ContainerControl baseControl, XmlElement parentContainerControl)
        {
            int fullCount = 0;
            int innerCount = 0;
            bool noInnerName;
            for (; ; )
            {
                // A control without a Name is skipped together with all its children and
                // contributes 0.
                noInnerName = String.IsNullOrWhiteSpace(baseControl.Name);
                bool goInnerRun=false;
                if (!noInnerName)
                    goInnerRun = true;
                if (goInnerRun == false)
                    return 0;
                XmlElement countableElement = prefix.OwnerDocument.CreateElement(baseControl.GetType().Name);
                XmlElement countableElementLocals = prefixLocals.OwnerDocument.CreateElement(baseControl.GetType().Name);
                // The earlier element is sought under parentElement first and then under
                // parentContainerControl, both by type name. SelectSingleNode returns the first
                // match, so sibling controls of the same type all match the same earlier element.
                XmlElement foundElement = (parentElement != null ? parentElement.SelectSingleNode(baseControl.GetType().Name) as XmlElement : null);
                if (foundElement == null)
                    foundElement = parentContainerControl != null ? parentContainerControl.SelectSingleNode(baseControl.GetType().Name) as XmlElement : null;

                // Image index 3 marks control nodes.
                var tnode = new TreeNode(countableElement.Name, 3, 3);

                for (; ; )
                {
                    // Both passes append into countableElement before it is known whether it will
                    // be kept; their output is dropped along with it when the total stays 0.
                    innerCount = AppendControlNodes(countableElement, countableElementLocals, foundElement, tnode, baseControl);
                    innerCount += AppendObjectNodes(countableElement, countableElementLocals, foundElement, tnode, baseControl, global::ResourceStrings.DecryptString("", 58495), global::ResourceStrings.DecryptString("", 58495), 0);
                    fullCount = innerCount;
                    if (!String.IsNullOrWhiteSpace(baseControl.Text))
                    {
                        // The source Text is written on every build; the translated Text comes
                        // only from a non-blank value on the earlier element.
                        countableElement.SetAttribute(global::ResourceStrings.DecryptString("", 62864), baseControl.Text);
                        ++fullCount;

                        if(foundElement != null)
                        {
                            string title= foundElement.GetAttribute(global::ResourceStrings.DecryptString("", 62864));
                            if (!String.IsNullOrWhiteSpace(title))
                                countableElementLocals.SetAttribute(global::ResourceStrings.DecryptString("", 62864), title);
                        }
                    }
                    break;
                }

                if (fullCount > 0)
                {
                    prefix.AppendChild(countableElement);
                    prefixLocals.AppendChild(countableElementLocals);
                    tnode.Tag = new NodeTag(countableElement, countableElementLocals, innerCount);
                    AssignNodeImages(tnode);
                    rootNode.Nodes.Add(tnode);
                }
                break;
            }
            return fullCount;
        }

        /// <summary>
        /// Mirrors refNode as a group element of the same name and walks its children recursively.
        /// Each child with the menu or command name and the required attributes becomes a leaf
        /// entry. Non-element nodes and elements without children return 0 at once.
        /// </summary>
        private int AppendXmlNodes(XmlNode prefix, XmlNode prefixLocals, TreeNode rootNode, XmlNode refNode)
        {
            int fullCount = 0;
            XmlElement refElement = refNode as XmlElement;
            if (refElement == null || !refNode.HasChildNodes)
                return fullCount;

            XmlElement groupElement = prefix.OwnerDocument.CreateElement(refNode.Name);
            XmlElement groupElementLocals = prefixLocals.OwnerDocument.CreateElement(refNode.Name);
            TreeNode groupNode = new System.Windows.Forms.TreeNode(groupElement.Name, 0, 0);

            foreach (XmlNode childNode in refNode.ChildNodes)
            {
                // Every child is recursed into first, whatever its name, so nested groups are
                // collected before the menu or command test.
                fullCount += AppendXmlNodes(groupElement, groupElementLocals, groupNode, childNode);

                bool isMenu = childNode.Name == global::ResourceStrings.DecryptString("", 59753);
                bool isCommand = childNode.Name == global::ResourceStrings.DecryptString("", 58666);
                if (!isMenu && !isCommand)
                    continue;

                XmlElement refEmt = childNode as XmlElement;
                // A child lacking the attribute read into txt is skipped and adds nothing beyond
                // what its recursion returned.
                if (refEmt == null || !refEmt.HasAttribute(global::ResourceStrings.DecryptString("", 57902)))
                    continue;

                string txt = refEmt.GetAttribute(global::ResourceStrings.DecryptString("", 57902));
                XmlElement newMenu = null, newCommand = null;
                TreeNode tnode = null;
                if (isMenu)
                {
                    // A menu also needs its second attribute; without it the child is skipped even
                    // though it has txt.
                    if (!refEmt.HasAttribute(global::ResourceStrings.DecryptString("", 59904)))
                        continue;
                    string extra = refEmt.GetAttribute(global::ResourceStrings.DecryptString("", 59904));
                    newMenu = groupElement.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 59753));
                    newCommand = groupElementLocals.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 59753));
                    tnode = new System.Windows.Forms.TreeNode(global::ResourceStrings.DecryptString("", 57808) + txt, 6, 6);
                    newMenu.SetAttribute(global::ResourceStrings.DecryptString("", 57902), txt);
                    // The source element keeps the second attribute as an empty string, and only
                    // the locals element receives its existing non-blank value. Here newMenu and
                    // newCommand are the source and locals elements, not a menu and a command.
                    newMenu.SetAttribute(global::ResourceStrings.DecryptString("", 59904), String.Empty);
                    newCommand.SetAttribute(global::ResourceStrings.DecryptString("", 57902), txt);
                    if (!String.IsNullOrWhiteSpace(extra))
                        newCommand.SetAttribute(global::ResourceStrings.DecryptString("", 59904), extra);
                }
                else
                {
                    // Commands follow the same pattern with a different second attribute and a
                    // different label prefix.
                    if (!refEmt.HasAttribute(global::ResourceStrings.DecryptString("", 61395)))
                        continue;
                    string extra = refEmt.GetAttribute(global::ResourceStrings.DecryptString("", 61395));
                    newMenu = groupElement.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 58666));
                    newCommand = groupElementLocals.OwnerDocument.CreateElement(global::ResourceStrings.DecryptString("", 58666));
                    tnode = new System.Windows.Forms.TreeNode(global::ResourceStrings.DecryptString("", 61676) + txt, 6, 6);
                    newMenu.SetAttribute(global::ResourceStrings.DecryptString("", 57902), txt);
                    newMenu.SetAttribute(global::ResourceStrings.DecryptString("", 61395), String.Empty);
                    newCommand.SetAttribute(global::ResourceStrings.DecryptString("", 57902), txt);
                    if (!String.IsNullOrWhiteSpace(extra))
                        newCommand.SetAttribute(global::ResourceStrings.DecryptString("", 61395), extra);
                }
                // Each accepted child adds one to the count, on top of whatever its recursion
                // returned.
                ++fullCount;
                groupElement.AppendChild(newMenu);
                groupElementLocals.AppendChild(newCommand);
                tnode.Tag = new NodeTag(newMenu, newCommand, 0);
                AssignNodeImages(tnode);
                groupNode.Nodes.Add(tnode);
            }

            // A group with no accepted entries anywhere below it is dropped, along with its tree
            // node.
            if (fullCount != 0)
            {
                prefix.AppendChild(groupElement);
                prefixLocals.AppendChild(groupElementLocals);
                groupNode.Tag = new NodeTag(groupElement, groupElementLocals, fullCount);
                AssignNodeImages(groupNode);
                rootNode.Nodes.Add(groupNode);
            }
            return fullCount;
        }

        /// <summary>
        /// Runs whenever the tree reports a selection and passes e.Node on unchanged.
        /// </summary>
        private void OnTreeNodeSelected(object sender, TreeViewEventArgs e)
        {
            ShowNodeDetails(e.Node);
        }
        #endregion
    }
}
