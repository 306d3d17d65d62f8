/*
 * Builds the translator's tree view together with two parallel XML documents: a source document
 * holding the original strings and a translation document holding translated values, which are
 * carried over from an earlier translation where one exists. Each method creates matching elements
 * in both documents and looks up the matching element in the previous translation. It copies only
 * non-blank previous values into the translation element, and builds a TreeNode whose NodeTag
 * pairs the two elements with a count. Children are built before their parent, and a parent's
 * elements and node are attached only when the children produced a nonzero count, so empty
 * branches appear in neither document nor tree. BuildLocalizationNodes drives AppendMemberNodes
 * over the locale's member collections, while AppendFontNode and AppendControlNodes cover font
 * entries and named containers.
 */
namespace ZennoDor.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Windows.Forms;
    using GarraTix;
    using GarraTix.Extenders;
    using GarraTix.Localization;
    using DryIoc;
    using ZennoDor.Classes;

    public partial class TranslatorForm
    {
        private int BuildLocalizationNodes(XmlElement xmlSource, XmlElement xmlTranslation, XmlElement xmlPrevTranslations, TreeNode parentNode)
        {
            int count = 0;
            // The element is created now but attached only after the groups report a nonzero
            // count. Otherwise it is simply dropped.
            XmlElement xmlLocalization = xmlSource.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 63494));
            XmlElement xmlLocalizationTranslation = xmlTranslation.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 63494));
            // A null previous-translation root gives null lookups all the way down, so no earlier
            // values are copied anywhere.
            XmlElement xmlLocalizationPrevTranslation = xmlPrevTranslations == null ? null : xmlPrevTranslations.SelectSingleNode(ResourceStrings.Decrypt("", 63494)) as XmlElement;
            TreeNode localizationNode = new TreeNode(xmlLocalization.Name, 0, 0);
            // With IfUnresolved.Throw, a missing ILocale registration raises an exception here
            // instead of yielding null.
            ILocalizationStorage localizationStorage = GlobalSettings.Container
                .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>(IfUnresolved.Throw).LocalizationStorage;

            // Each of the six member collections becomes its own group under the localization
            // node, in this order. The total is the sum of the group counts.
            count += AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.BaseMemberClassInfo, ResourceStrings.Decrypt("", 61348))
                + AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.CrdIndMemberClassInfo, ResourceStrings.Decrypt("", 60133))
                + AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.CrdDepMemberClassInfo, ResourceStrings.Decrypt("", 61493))
                + AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.TskDepMemberClassInfo, ResourceStrings.Decrypt("", 60276))
                + AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.TripMemberClassInfo, ResourceStrings.Decrypt("", 61583))
                + AppendMemberNodes(xmlLocalization, xmlLocalizationTranslation, xmlLocalizationPrevTranslation, localizationNode, localizationStorage.FinalMemberClassInfo, ResourceStrings.Decrypt("", 58673));

            if (count > 0)
            {
                xmlSource.AppendChild(xmlLocalization);
                xmlTranslation.AppendChild(xmlLocalizationTranslation);
                // The tag stores the total for the whole localization branch, for example 4 + 0 +
                // 3 = 7 if two groups are non-empty.
                localizationNode.Tag = new NodeTag(xmlLocalization, xmlLocalizationTranslation, count);
                ApplyImageIndexes(localizationNode);
                parentNode.Nodes.Add(localizationNode);
            }
            return count;
        }

        /// <summary>
        /// Returns the group's count: one per member plus one per method parameter. An empty
        /// collection returns 0 without creating anything.
        /// </summary>
        private int AppendMemberNodes(XmlElement xmlSource, XmlElement xmlTranslation, XmlElement xmlPrevTranslations, TreeNode parentNode, IEnumerable<MemberClassInfo> myMemberClassInfo, string groupName)
        {
            int count = 0;
            // Count() enumerates the sequence once just to detect the empty case; the foreach
            // enumerates it again.
            int allCnt = myMemberClassInfo.Count();
            if (allCnt <= 0)
                return count;

            XmlElement xmlGroup = xmlSource.OwnerDocument.CreateElement(groupName);
            XmlElement xmlGroupTranslation = xmlTranslation.OwnerDocument.CreateElement(groupName);
            XmlElement xmlGroupPrevTranslation = xmlPrevTranslations == null ? null : xmlPrevTranslations.SelectSingleNode(groupName) as XmlElement;
            TreeNode groupNode = new TreeNode(xmlGroup.Name, 0, 0);

            foreach (MemberClassInfo myMem in myMemberClassInfo)
            {
                // IsMethod selects the previous-value lookup, the tree image and whether
                // parameters are emitted.
                bool IsMethod = myMem.memberType.HasFlag(MemberTypes.Method);
                // The element name is the MemberTypes name, such as Property or Method. The same
                // name is used in both documents.
                XmlElement xmlMemTranslation = xmlGroup.OwnerDocument.CreateElement(myMem.memberType.ToString());
                XmlElement xmlCntrlsTranslation = xmlGroupTranslation.OwnerDocument.CreateElement(myMem.memberType.ToString());
                // Non-methods are matched by element name plus Name attribute. Methods are matched
                // through findRightParametersMethod, which receives the whole member rather than
                // just its name.
                XmlElement xmlMemPrevTranslation = xmlGroupPrevTranslation == null ? null : !IsMethod ?
                    xmlGroupPrevTranslation.SelectSingleNode(myMem.memberType.ToString() + "[@Name='" + myMem.Name + "']") as XmlElement :
                    TranslateExtenders.findRightParametersMethod(xmlGroupPrevTranslation, myMem);
                // Image 2 marks methods and 4 marks every other member kind.
                TreeNode memNode = new TreeNode(xmlMemTranslation.Name + ": " + myMem.Name, IsMethod ? 2 : 4, IsMethod ? 2 : 4);
                xmlMemTranslation.SetAttribute("Name", myMem.Name);
                xmlCntrlsTranslation.SetAttribute("Name", myMem.Name);
                int memCount = 0;

                // The source always gets the title, and the member itself adds one to the group
                // count whether or not a translation exists.
                xmlMemTranslation.SetAttribute("Title", myMem.attribute.Title);
                count++;
                if (xmlMemPrevTranslation != null)
                {
                    string title = xmlMemPrevTranslation.GetAttribute("Title");
                    if (!string.IsNullOrWhiteSpace(title))
                        xmlCntrlsTranslation.SetAttribute("Title", title);
                }
                // A description is written only when the source has a non-blank one, so a previous
                // description is ignored for members without one.
                if (!string.IsNullOrWhiteSpace(myMem.attribute.Description))
                {
                    xmlMemTranslation.SetAttribute("Description", myMem.attribute.Description);
                    if (xmlMemPrevTranslation != null)
                    {
                        string descr = xmlMemPrevTranslation.GetAttribute("Description");
                        if (!string.IsNullOrWhiteSpace(descr))
                            xmlCntrlsTranslation.SetAttribute("Description", descr);
                    }
                }

                if (IsMethod)
                {
                    foreach (var prm in myMem.prms)
                    {
                        XmlElement xmlOneTermTranslation = xmlMemTranslation.OwnerDocument.CreateElement("TermsOfRef");
                        XmlElement xmlOneTermPrevTranslation = xmlCntrlsTranslation.OwnerDocument.CreateElement("TermsOfRef");
                        // The earlier parameter value is looked up as a Param child with a
                        // matching Name, under the earlier member element.
                        XmlElement xmlPrevPrm = xmlMemPrevTranslation == null ? null : xmlMemPrevTranslation.SelectSingleNode(@"Param[@Name='" + prm.Name + "']") as XmlElement;
                        TreeNode oneTermNode = new TreeNode(xmlOneTermTranslation.Name + ": " + prm.Name, 1, 1);
                        xmlOneTermTranslation.SetAttribute("Name", prm.Name);
                        xmlOneTermPrevTranslation.SetAttribute("Name", prm.Name);
                        xmlOneTermTranslation.SetAttribute("Title", prm.Attribute.Title);
                        // memCount counts parameters only; the member itself was already counted
                        // in count.
                        memCount++;
                        if (xmlPrevPrm != null)
                        {
                            string oneTitle = xmlPrevPrm.GetAttribute("Title");
                            if (!string.IsNullOrWhiteSpace(oneTitle))
                                xmlOneTermPrevTranslation.SetAttribute("Title", oneTitle);
                        }
                        xmlMemTranslation.AppendChild(xmlOneTermTranslation);
                        xmlCntrlsTranslation.AppendChild(xmlOneTermPrevTranslation);
                        // Parameter nodes are leaves, so their tag count is 0.
                        oneTermNode.Tag = new NodeTag(xmlOneTermTranslation, xmlOneTermPrevTranslation, 0);
                        ApplyImageIndexes(oneTermNode);
                        memNode.Nodes.Add(oneTermNode);
                    }
                }

                xmlGroup.AppendChild(xmlMemTranslation);
                xmlGroupTranslation.AppendChild(xmlCntrlsTranslation);
                // The member's tag holds only its parameter count. For a method with two
                // parameters the tag gets 2, while the group count grows by 3.
                memNode.Tag = new NodeTag(xmlMemTranslation, xmlCntrlsTranslation, memCount);
                ApplyImageIndexes(memNode);
                groupNode.Nodes.Add(memNode);
                // Example: one property plus one two-parameter method gives 1 + (1 + 2) = 4 for
                // the group tag and the return value.
                count += memCount;
            }

            if (count > 0)
            {
                xmlSource.AppendChild(xmlGroup);
                xmlTranslation.AppendChild(xmlGroupTranslation);
                groupNode.Tag = new NodeTag(xmlGroup, xmlGroupTranslation, count);
                ApplyImageIndexes(groupNode);
                parentNode.Nodes.Add(groupNode);
            }
            return count;
        }

        /// <summary>
        /// Adds one font entry keyed by fontKey and always returns 1, because the entry is attached
        /// unconditionally.
        /// </summary>
        private int AppendFontNode(XmlElement xmlSource, XmlElement xmlTranslation, XmlElement xmlPrevTranslations, TreeNode parentNode, string fontKey)
        {
            XmlElement xmlFont = xmlSource.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 60482));
            XmlElement xmlFontTranslation = xmlTranslation.OwnerDocument.CreateElement(ResourceStrings.Decrypt("", 60482));
            // The previous entry is found with an XPath assembled from two ResourceStrings pieces
            // around fontKey.
            XmlElement xmlFontPrevTranslation = xmlPrevTranslations == null ? null : xmlPrevTranslations.SelectSingleNode(ResourceStrings.Decrypt("", 61914) + fontKey + ResourceStrings.Decrypt("", 63204)) as XmlElement;
            // The tree label is the element name, a ResourceStrings separator and the key.
            TreeNode fontNode = new TreeNode(xmlFont.Name + ResourceStrings.Decrypt("", 59315) + fontKey, 1, 1);
            xmlFont.SetAttribute(ResourceStrings.Decrypt("", 61407), fontKey);
            xmlFontTranslation.SetAttribute(ResourceStrings.Decrypt("", 61407), fontKey);
            // The source records the application's default font string. The translation element
            // gets a font attribute only when a non-blank previous value exists.
            xmlFont.SetAttribute(ResourceStrings.Decrypt("", 60482), AppBootstrap.Settings.default_font_str);
            if (xmlFontPrevTranslation != null)
            {
                string font = xmlFontPrevTranslation.GetAttribute(ResourceStrings.Decrypt("", 60482));
                if (!string.IsNullOrWhiteSpace(font))
                    xmlFontTranslation.SetAttribute(ResourceStrings.Decrypt("", 60482), font);
            }

            xmlSource.AppendChild(xmlFont);
            xmlTranslation.AppendChild(xmlFontTranslation);
            // Font nodes have no children, so their tag count is 0.
            fontNode.Tag = new NodeTag(xmlFont, xmlFontTranslation, 0);
            ApplyImageIndexes(fontNode);
            parentNode.Nodes.Add(fontNode);
            return 1;
        }

        /// <summary>
        /// Returns the container's own count: its child controls, its fields, plus one if it has
        /// Text. Unnamed containers return 0.
        /// </summary>
        private int AppendControlNodes(XmlElement xmlFormOrCntrls, XmlElement xmlFormOrCntrlsTranslation, XmlElement xmlPrevTranslation, TreeNode formOrCntrlsNode, ContainerControl formOrCntrls, XmlElement xmlAltPrevTranslation)
        {
            if (string.IsNullOrWhiteSpace(formOrCntrls.Name))
                return 0;

            // Elements are named by the runtime type name. SelectSingleNode therefore picks the
            // first earlier element of that type name.
            XmlElement xmlCntrls = xmlFormOrCntrls.OwnerDocument.CreateElement(formOrCntrls.GetType().Name);
            XmlElement xmlCntrlsTranslation = xmlFormOrCntrlsTranslation.OwnerDocument.CreateElement(formOrCntrls.GetType().Name);
            XmlElement xmlFormOrCntrlPrevTranslation = xmlPrevTranslation == null ? null : xmlPrevTranslation.SelectSingleNode(formOrCntrls.GetType().Name) as XmlElement;
            // If the primary previous translation has no element for this type, the alternate
            // previous translation is tried.
            if (xmlFormOrCntrlPrevTranslation == null)
                xmlFormOrCntrlPrevTranslation = xmlAltPrevTranslation == null ? null : xmlAltPrevTranslation.SelectSingleNode(formOrCntrls.GetType().Name) as XmlElement;

            TreeNode formOrCntrl = new TreeNode(xmlCntrls.Name, 3, 3);

            // Controls and fields are appended into the detached element first; their counts
            // decide whether it is attached at all.
            int cnti = AppendControls(xmlCntrls, xmlCntrlsTranslation, xmlFormOrCntrlPrevTranslation, formOrCntrl, formOrCntrls);
            cnti += AppendFieldNodes(xmlCntrls, xmlCntrlsTranslation, xmlFormOrCntrlPrevTranslation, formOrCntrl, formOrCntrls, ResourceStrings.Decrypt("", 59878), ResourceStrings.Decrypt("", 59878), 0);
            // cnti is kept apart from cntr because the tag excludes the container's own Text,
            // while the return value includes it.
            int cntr = cnti;

            if (!string.IsNullOrWhiteSpace(formOrCntrls.Text))
            {
                // The container's Text goes on its own element as an attribute and counts as one
                // more entry.
                xmlCntrls.SetAttribute(ResourceStrings.Decrypt("", 63620), formOrCntrls.Text);
                cntr++;
                if (xmlFormOrCntrlPrevTranslation != null)
                {
                    string text = xmlFormOrCntrlPrevTranslation.GetAttribute(ResourceStrings.Decrypt("", 63620));
                    if (!string.IsNullOrWhiteSpace(text))
                        xmlCntrlsTranslation.SetAttribute(ResourceStrings.Decrypt("", 63620), text);
                }
            }

            if (cntr > 0)
            {
                xmlFormOrCntrls.AppendChild(xmlCntrls);
                xmlFormOrCntrlsTranslation.AppendChild(xmlCntrlsTranslation);
                // Example: three controls, two fields and a non-blank Text give a tag count of 5
                // and a return value of 6.
                formOrCntrl.Tag = new NodeTag(xmlCntrls, xmlCntrlsTranslation, cnti);
                ApplyImageIndexes(formOrCntrl);
                formOrCntrlsNode.Nodes.Add(formOrCntrl);
            }

            return cntr;
        }
    }

}
