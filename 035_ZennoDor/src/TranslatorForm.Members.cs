/*
 * Builds two parallel XML trees, one with the strings to translate and one with their
 * translations, from object fields, member metadata, controls and XML, and mirrors the same
 * structure in a TreeView. Most Add methods take a source parent, a target parent, an optional
 * element from a previously loaded translation and a parent tree node. Each creates its own
 * element pair and node, copies a non-empty translation from the matching existing element into
 * the target, and attaches the pair and node only when it added at least one string. The returned
 * counts are summed by callers and stored, with the element pair, in an abf on each node's Tag.
 * ShowNode reads that Tag back to show the editors for the selected node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using GarraTix;
using MsgPack;
using System.Xml;

namespace ZennoDor
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Walks the public fields of obj that carry TranslatableAttribute (not inherited) and
        /// returns how many non-empty strings were added. A string field becomes one item. A
        /// string[] field becomes an array element with one child per entry. Any other array
        /// becomes an array element whose items list their string properties. Any other type
        /// recurses with the field name as the group name. For example, a non-empty string field, a
        /// string[] holding "a", "" and "b", and a null nested object give 1 + 2 + 0 = 3.
        /// </summary>
        private int AddFields(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent, object obj, string elementName = "Fields", string text = "Fields", int imageIndex = 0)
        {
            // Running total for this group, including any nested recursive groups; it decides at
            // the end whether the group is attached at all.
            int count = 0;
            // GetFields() with no binding flags returns public fields only, static ones included,
            // so a private field is never offered for translation even if it carries the
            // attribute.
            FieldInfo[] fields = obj.GetType().GetFields();
            if (fields != null)
            {
                // A type with no public fields returns 0 without creating anything.
                if (fields.Length != 0)
                {
                    XmlElement sourceGroup = source.OwnerDocument.CreateElement(elementName);
                    XmlElement targetGroup = target.OwnerDocument.CreateElement(elementName);
                    // The existing group is found by element name alone, so it matches the first
                    // child with that name under the existing parent.
                    XmlElement existingGroup = existing != null ? existing.SelectSingleNode(elementName) as XmlElement : null;
                    TreeNode groupNode = new TreeNode(text, imageIndex, imageIndex);
                    // The attribute filter is applied at every recursion level, so a nested
                    // object's fields must carry TranslatableAttribute too.
                    foreach (FieldInfo field in fields.Where((w) => w.IsDefined(typeof(TranslatableAttribute), false)))
                    {
                        // Plain string field: the item element is named after the type ("String")
                        // and carries the field name in a "name" attribute.
                        if (field.FieldType == typeof(string))
                        {
                            string value = field.GetValue(obj) as string;
                            // Null or empty values are skipped entirely: no element, no node and
                            // no count.
                            if (!string.IsNullOrEmpty(value))
                            {
                                XmlElement sourceItem = sourceGroup.OwnerDocument.CreateElement(field.FieldType.Name);
                                XmlElement targetItem = targetGroup.OwnerDocument.CreateElement(field.FieldType.Name);
                                // An earlier translation is looked for as a child element named
                                // type, a dot and the field name, such as "String.Title".
                                XmlElement existingItem = existingGroup != null ? existingGroup.SelectSingleNode(field.FieldType.Name + "." + field.Name) as XmlElement : null;
                                // Image index 6 is used for every leaf string node in this file.
                                TreeNode itemNode = new TreeNode(sourceItem.Name + " " + field.Name, 6, 6);
                                sourceItem.SetAttribute("name", field.Name);
                                targetItem.SetAttribute("name", field.Name);
                                sourceItem.SetAttribute("str", value);
                                // Counted before the existing lookup, so an untranslated string
                                // still counts toward the total.
                                count++;
                                // The target only gets a "str" attribute when the earlier
                                // translation is non-empty, so untranslated entries have no target
                                // attribute at all.
                                if (existingItem != null)
                                {
                                    string translated = existingItem.GetAttribute("str");
                                    if (!string.IsNullOrEmpty(translated))
                                    {
                                        targetItem.SetAttribute("str", translated);
                                    }
                                }
                                // The source and target elements are appended in the same order,
                                // which keeps the two trees structurally aligned.
                                sourceGroup.AppendChild(sourceItem);
                                targetGroup.AppendChild(targetItem);
                                // Leaf nodes store a child count of 0 in their abf tag; grouping
                                // nodes store the number of strings beneath them.
                                itemNode.Tag = new abf(sourceItem, targetItem, 0);
                                this.xaf(itemNode);
                                groupNode.Nodes.Add(itemNode);
                            }
                        }
                        else if (field.FieldType == typeof(string[]))
                        {
                            // A null or empty array adds nothing; only the arrays that hold at
                            // least one non-empty entry are attached further down.
                            string[] values = field.GetValue(obj) as string[];
                            if (values != null && values.Length != 0)
                            {
                                // Counts only the non-empty entries, while every entry still gets
                                // an element so that positions stay aligned.
                                int arrayCount = 0;
                                Type elementType = field.FieldType.GetElementType();
                                XmlElement sourceArray = sourceGroup.OwnerDocument.CreateElement(elementType.Name);
                                XmlElement targetArray = targetGroup.OwnerDocument.CreateElement(elementType.Name);
                                // The array's earlier translation is found under the name
                                // "String.<field>", and its items are then matched by position,
                                // not by name.
                                XmlElement existingArray = existingGroup != null ? existingGroup.SelectSingleNode(elementType.Name + "." + field.Name) as XmlElement : null;
                                TreeNode arrayNode = new TreeNode(sourceArray.Name + " " + field.Name, 0, 0);
                                // SelectNodes returns the existing item children in document
                                // order, which is the order used for matching by index.
                                XmlNodeList existingItems = existingArray != null ? existingArray.SelectNodes(elementType.Name) : null;
                                for (int index = 0, length = values.Length; index < length; index++)
                                {
                                    string value = values[index];
                                    XmlElement sourceItem = sourceArray.OwnerDocument.CreateElement(elementType.Name);
                                    XmlElement targetItem = targetArray.OwnerDocument.CreateElement(elementType.Name);
                                    // Item(index) returns null when the earlier translation has
                                    // fewer items, so entries added since then simply start
                                    // untranslated.
                                    XmlElement existingItem = existingArray != null ? existingItems.Item(index) as XmlElement : null;
                                    TreeNode itemNode = new TreeNode(sourceItem.Name, 6, 6);
                                    // Empty entries still produce an empty element pair and a node
                                    // below; only the "str" attributes and the count are skipped.
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        sourceItem.SetAttribute("str", value);
                                        arrayCount++;
                                        if (existingItem != null)
                                        {
                                            string translated = existingItem.GetAttribute("str");
                                            if (!string.IsNullOrEmpty(translated))
                                            {
                                                targetItem.SetAttribute("str", translated);
                                            }
                                        }
                                    }
                                    // Appended whether empty or not, so index n in the source
                                    // always lines up with index n in the target and in an earlier
                                    // translation.
                                    sourceArray.AppendChild(sourceItem);
                                    targetArray.AppendChild(targetItem);
                                    itemNode.Tag = new abf(sourceItem, targetItem, 0);
                                    this.xaf(itemNode);
                                    arrayNode.Nodes.Add(itemNode);
                                }
                                // An array whose entries are all empty is dropped entirely, along
                                // with the placeholder elements built for it.
                                if (arrayCount > 0)
                                {
                                    count += arrayCount;
                                    sourceArray.SetAttribute("name", field.Name);
                                    targetArray.SetAttribute("name", field.Name);
                                    sourceGroup.AppendChild(sourceArray);
                                    targetGroup.AppendChild(targetArray);
                                    arrayNode.Tag = new abf(sourceArray, targetArray, arrayCount);
                                    this.xaf(arrayNode);
                                    groupNode.Nodes.Add(arrayNode);
                                }
                            }
                        }
                        else if (field.FieldType.IsArray)
                        {
                            // Arrays of any other element type: every element becomes an item, and
                            // its string-typed public properties are exported.
                            Array items = field.GetValue(obj) as Array;
                            if (items != null && items.Length != 0)
                            {
                                Type elementType = field.FieldType.GetElementType();
                                // Only string-typed properties are exported below; properties of
                                // other types are ignored and are not recursed into.
                                PropertyInfo[] properties = elementType.GetProperties();
                                if (properties != null)
                                {
                                    int arrayCount = 0;
                                    XmlElement sourceArray = sourceGroup.OwnerDocument.CreateElement(elementType.Name);
                                    XmlElement targetArray = targetGroup.OwnerDocument.CreateElement(elementType.Name);
                                    XmlElement existingArray = existingGroup != null ? existingGroup.SelectSingleNode(elementType.Name + "." + field.Name) as XmlElement : null;
                                    TreeNode arrayNode = new TreeNode(sourceArray.Name + " " + field.Name, 0, 0);
                                    // Items of the earlier array are matched by index, in the same
                                    // way as the string[] case.
                                    XmlNodeList existingItems = existingArray != null ? existingArray.SelectNodes(elementType.Name) : null;
                                    int index = 0;
                                    // A separate index is kept because foreach over Array gives no
                                    // position, and the position is needed for the Item(index)
                                    // lookup.
                                    foreach (object item in items)
                                    {
                                        XmlElement sourceItem = sourceArray.OwnerDocument.CreateElement(elementType.Name);
                                        XmlElement targetItem = targetArray.OwnerDocument.CreateElement(elementType.Name);
                                        XmlElement existingItem = existingArray != null ? existingItems.Item(index) as XmlElement : null;
                                        TreeNode itemNode = new TreeNode(sourceItem.Name, 0, 0);
                                        int itemCount = 0;
                                        // A null array element still gets an empty item pair and
                                        // node, which keeps later items at their correct index.
                                        if (item != null)
                                        {
                                            foreach (PropertyInfo property in properties.Where((w) => w.PropertyType == typeof(string)))
                                            {
                                                string value = property.GetValue(item, null) as string;
                                                if (!string.IsNullOrEmpty(value))
                                                {
                                                    XmlElement sourceProperty = sourceItem.OwnerDocument.CreateElement(property.PropertyType.Name);
                                                    XmlElement targetProperty = targetItem.OwnerDocument.CreateElement(property.PropertyType.Name);
                                                    // Properties inside an item are found by the name
                                                    // "String.<property>" within the matched existing
                                                    // item.
                                                    XmlElement existingProperty = existingItem != null ? existingItem.SelectSingleNode(property.PropertyType.Name + "." + property.Name) as XmlElement : null;
                                                    TreeNode propertyNode = new TreeNode(sourceProperty.Name + " " + property.Name, 6, 6);
                                                    sourceProperty.SetAttribute("name", property.Name);
                                                    targetProperty.SetAttribute("name", property.Name);
                                                    sourceProperty.SetAttribute("str", value);
                                                    itemCount++;
                                                    if (existingProperty != null)
                                                    {
                                                        string translated = existingProperty.GetAttribute("str");
                                                        if (!string.IsNullOrEmpty(translated))
                                                        {
                                                            targetProperty.SetAttribute("str", translated);
                                                        }
                                                    }
                                                    sourceItem.AppendChild(sourceProperty);
                                                    targetItem.AppendChild(targetProperty);
                                                    propertyNode.Tag = new abf(sourceProperty, targetProperty, 0);
                                                    this.xaf(propertyNode);
                                                    itemNode.Nodes.Add(propertyNode);
                                                }
                                            }
                                        }
                                        // The item's own node records only its string properties,
                                        // and the array sums those counts across all items.
                                        arrayCount += itemCount;
                                        sourceArray.AppendChild(sourceItem);
                                        targetArray.AppendChild(targetItem);
                                        // Items are appended even when itemCount is 0, which keeps
                                        // the index alignment that the existing lookup relies on.
                                        itemNode.Tag = new abf(sourceItem, targetItem, itemCount);
                                        this.xaf(itemNode);
                                        arrayNode.Nodes.Add(itemNode);
                                        index++;
                                    }
                                    // If no item had any non-empty string property, the whole
                                    // array is dropped.
                                    if (arrayCount > 0)
                                    {
                                        count += arrayCount;
                                        sourceArray.SetAttribute("name", field.Name);
                                        targetArray.SetAttribute("name", field.Name);
                                        sourceGroup.AppendChild(sourceArray);
                                        targetGroup.AppendChild(targetArray);
                                        arrayNode.Tag = new abf(sourceArray, targetArray, arrayCount);
                                        this.xaf(arrayNode);
                                        groupNode.Nodes.Add(arrayNode);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other field type is walked recursively as a nested group named
                            // after the field. A null value is skipped, and a cyclic object graph
                            // would recurse without end.
                            object fieldValue = field.GetValue(obj);
                            if (fieldValue != null)
                            {
                                // The nested group is built under this group's elements, so it is
                                // attached only if this group also ends up with a count above 0.
                                // Its display text is "<type> <field>", while its element is named
                                // after the field.
                                count += this.AddFields(sourceGroup, targetGroup, existingGroup, groupNode, fieldValue, field.Name, field.FieldType.Name + " " + field.Name, 0);
                            }
                        }
                    }
                    // Empty groups are not attached, so the XML trees and the TreeView only ever
                    // contain branches that lead to translatable text.
                    if (count > 0)
                    {
                        source.AppendChild(sourceGroup);
                        target.AppendChild(targetGroup);
                        // The group tag's count includes strings from nested groups, arrays and
                        // array items.
                        groupNode.Tag = new abf(sourceGroup, targetGroup, count);
                        this.xaf(groupNode);
                        parent.Nodes.Add(groupNode);
                    }
                }
            }
            // Returns 0 when there are no public fields, no fields with the attribute or no
            // non-empty values.
            return count;
        }
        /// <summary>
        /// Collects six member lists from A.bf.vjr into a "Panel" element, each list under its own
        /// named group, and attaches the panel only when the lists together added something.
        /// </summary>
        private int AddPanel(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent)
        {
            int count = 0;
            XmlElement sourcePanel = source.OwnerDocument.CreateElement("Panel");
            XmlElement targetPanel = target.OwnerDocument.CreateElement("Panel");
            XmlElement existingPanel = existing != null ? existing.SelectSingleNode("Panel") as XmlElement : null;
            TreeNode panelNode = new TreeNode(sourcePanel.Name, 0, 0);
            // The six calls run left to right, so the groups appear in this order. Each call
            // attaches its own group only if that group is non-empty.
            count += this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agol, "CyanDarkest") +
                 this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agom, "Orange") + this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agon, "OrangeRedding") +
                 this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agoo, "OrangeScarlet") + this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agop, "TomatoSizzling") +
                 this.AddMembers(sourcePanel, targetPanel, existingPanel, panelNode, A.bf.vjr.agoq, "TomatoStirring");
            // All six lists may come back empty, and then the panel adds no element and no node.
            if (count > 0)
            {
                source.AppendChild(sourcePanel);
                target.AppendChild(targetPanel);
                panelNode.Tag = new abf(sourcePanel, targetPanel, count);
                this.xaf(panelNode);
                parent.Nodes.Add(panelNode);
            }
            return count;
        }
        /// <summary>
        /// Exports one element per member, using its attribute text, with an optional "from" text.
        /// Methods also get one child element per parameter. The total counts every member plus
        /// every parameter. For example, a method with 2 parameters and one property give 1 + 2 + 1
        /// = 4, and the method's node records 2.
        /// </summary>
        private int AddMembers(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent, IEnumerable<MemberClassInfo> members, string groupName)
        {
            int count = 0;
            // Count() enumerates the sequence once here, and the foreach below enumerates it
            // again.
            if (members.Count() > 0)
            {
                XmlElement sourceGroup = source.OwnerDocument.CreateElement(groupName);
                XmlElement targetGroup = target.OwnerDocument.CreateElement(groupName);
                XmlElement existingGroup = existing != null ? existing.SelectSingleNode(groupName) as XmlElement : null;
                TreeNode groupNode = new TreeNode(sourceGroup.Name, 0, 0);
                foreach (MemberClassInfo member in members)
                {
                    // HasFlag treats memberType as a flag set, so any value containing the Method
                    // bit takes the method path.
                    bool isMethod = member.memberType.HasFlag(MemberTypes.Method);
                    // The element name is the enum's ToString() text, such as "Method" or
                    // "Property".
                    XmlElement sourceMember = sourceGroup.OwnerDocument.CreateElement(member.memberType.ToString());
                    XmlElement targetMember = targetGroup.OwnerDocument.CreateElement(member.memberType.ToString());
                    // Methods use A.hz.agme to find their earlier translation. Other members use
                    // the child element named "<memberType>.<name>".
                    XmlElement existingMember = existingGroup != null ? (isMethod ? A.hz.agme(existingGroup, member) :
                        existingGroup.SelectSingleNode(member.memberType.ToString() + "." + member.Name) as XmlElement) : null;
                    // Image 2 marks methods and image 4 marks other members, so the two can be
                    // told apart in the tree.
                    TreeNode memberNode = new TreeNode(sourceMember.Name + " " + member.Name, isMethod ? 2 : 4, isMethod ? 2 : 4);
                    sourceMember.SetAttribute("name", member.Name);
                    targetMember.SetAttribute("name", member.Name);
                    int parameterCount = 0;
                    // The member is counted even if GetText() returns empty, unlike fields, where
                    // empty strings are skipped.
                    sourceMember.SetAttribute("str", member.attribute.GetText());
                    count++;
                    if (existingMember != null)
                    {
                        string translated = existingMember.GetAttribute("str");
                        if (!string.IsNullOrEmpty(translated))
                        {
                            targetMember.SetAttribute("str", translated);
                        }
                    }
                    // The "from" text is optional. Without it, neither the source nor the target
                    // gets a "from" attribute.
                    if (!string.IsNullOrEmpty(member.attribute.from()))
                    {
                        sourceMember.SetAttribute("from", member.attribute.from());
                        if (existingMember != null)
                        {
                            string translatedFrom = existingMember.GetAttribute("from");
                            if (!string.IsNullOrEmpty(translatedFrom))
                            {
                                targetMember.SetAttribute("from", translatedFrom);
                            }
                        }
                    }
                    // Only methods look at prms; other member kinds get no parameter children.
                    if (isMethod)
                    {
                        foreach (MemberClassPrmInfo parameter in member.prms)
                        {
                            XmlElement sourceParameter = sourceMember.OwnerDocument.CreateElement("Parameter");
                            XmlElement targetParameter = targetMember.OwnerDocument.CreateElement("Parameter");
                            // Parameters are matched by the name "Parameter.<name>" within the
                            // member's existing element.
                            XmlElement existingParameter = existingMember != null ? existingMember.SelectSingleNode("Parameter" + "." + parameter.Name) as XmlElement : null;
                            TreeNode parameterNode = new TreeNode(sourceParameter.Name + " " + parameter.Name, 1, 1);
                            sourceParameter.SetAttribute("name", parameter.Name);
                            targetParameter.SetAttribute("name", parameter.Name);
                            sourceParameter.SetAttribute("str", parameter.Attribute.GetText());
                            parameterCount++;
                            if (existingParameter != null)
                            {
                                string translated = existingParameter.GetAttribute("str");
                                if (!string.IsNullOrEmpty(translated))
                                {
                                    targetParameter.SetAttribute("str", translated);
                                }
                            }
                            sourceMember.AppendChild(sourceParameter);
                            targetMember.AppendChild(targetParameter);
                            parameterNode.Tag = new abf(sourceParameter, targetParameter, 0);
                            this.xaf(parameterNode);
                            memberNode.Nodes.Add(parameterNode);
                        }
                    }
                    sourceGroup.AppendChild(sourceMember);
                    targetGroup.AppendChild(targetMember);
                    // The member node stores only its parameter count, while the member itself is
                    // added to the group total just above.
                    memberNode.Tag = new abf(sourceMember, targetMember, parameterCount);
                    this.xaf(memberNode);
                    groupNode.Nodes.Add(memberNode);
                    // Adds the parameters to the group total after the member's own count++,
                    // giving one per member plus one per parameter.
                    count += parameterCount;
                }
                // count is at least 1 whenever members is non-empty, so every non-empty list is
                // attached.
                if (count > 0)
                {
                    source.AppendChild(sourceGroup);
                    target.AppendChild(targetGroup);
                    groupNode.Tag = new abf(sourceGroup, targetGroup, count);
                    this.xaf(groupNode);
                    parent.Nodes.Add(groupNode);
                }
            }
            return count;
        }
        /// <summary>
        /// Adds one "Font" entry carrying the default font string under the "Font" attribute.
        /// Unlike the other methods, it attaches the entry unconditionally and always returns 1.
        /// </summary>
        private int AddFont(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent, string name)
        {
            XmlElement sourceFont = source.OwnerDocument.CreateElement("Font");
            XmlElement targetFont = target.OwnerDocument.CreateElement("Font");
            // The earlier value is looked for as the child element named "Font.<name>".
            XmlElement existingFont = existing != null ? existing.SelectSingleNode("Font" + "." + name) as XmlElement : null;
            TreeNode fontNode = new TreeNode(sourceFont.Name + " " + name, 1, 1);
            sourceFont.SetAttribute("name", name);
            targetFont.SetAttribute("name", name);
            // The source value always comes from A.bf.vjr.default_font_str, whatever name is
            // passed in.
            sourceFont.SetAttribute("Font", A.bf.vjr.default_font_str);
            if (existingFont != null)
            {
                string translated = existingFont.GetAttribute("Font");
                if (!string.IsNullOrEmpty(translated))
                {
                    targetFont.SetAttribute("Font", translated);
                }
            }
            source.AppendChild(sourceFont);
            target.AppendChild(targetFont);
            fontNode.Tag = new abf(sourceFont, targetFont, 0);
            this.xaf(fontNode);
            parent.Nodes.Add(fontNode);
            // The fixed 1 counts this single entry, so callers count one string per font.
            return 1;
        }
        /// <summary>
        /// Exports a named container, with its controls and fields and its own Text, under an
        /// element named after its runtime type. The returned count includes the Text, but the
        /// node's tag count does not. For example, 3 strings below it plus a non-empty Text give a
        /// return value of 4 and a tag count of 3.
        /// </summary>
        private int AddContainer(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent, ContainerControl container)
        {
            // Containers without a Name are skipped and contribute 0.
            if (string.IsNullOrEmpty(container.Name)) return 0;
            // The runtime type name is used, so two containers of the same type under one parent
            // would match the same existing element.
            XmlElement sourceContainer = source.OwnerDocument.CreateElement(container.GetType().Name);
            XmlElement targetContainer = target.OwnerDocument.CreateElement(container.GetType().Name);
            XmlElement existingContainer = existing != null ? existing.SelectSingleNode(container.GetType().Name) as XmlElement : null;
            TreeNode containerNode = new TreeNode(sourceContainer.Name, 3, 3);
            // The xaf overload adds entries for the controls into the container element first, and
            // its count starts the child total.
            int childCount = this.xaf(sourceContainer, targetContainer, existingContainer, containerNode, container as Control);
            // The container's own translatable fields go into a nested "Form" group under the same
            // container element.
            childCount += this.AddFields(sourceContainer, targetContainer, existingContainer, containerNode, container, "Form", "Form", 0);
            int count = childCount;
            // The container's Text is stored as an attribute on the container element itself, not
            // as a separate child.
            if (!string.IsNullOrEmpty(container.Text))
            {
                sourceContainer.SetAttribute("str", container.Text);
                count++;
                if (existingContainer != null)
                {
                    string translated = existingContainer.GetAttribute("str");
                    if (!string.IsNullOrEmpty(translated))
                    {
                        targetContainer.SetAttribute("str", translated);
                    }
                }
            }
            if (count > 0)
            {
                source.AppendChild(sourceContainer);
                target.AppendChild(targetContainer);
                // The tag uses childCount, so the node reports only what lies beneath it.
                containerNode.Tag = new abf(sourceContainer, targetContainer, childCount);
                this.xaf(containerNode);
                parent.Nodes.Add(containerNode);
            }
            return count;
        }
        /// <summary>
        /// Recursively copies XML elements that pass IsAGWinForm. It turns each named "Properties"
        /// child that has a "str" attribute, and each named "Preferences" child that has a "Column"
        /// attribute, into a pair whose source value is empty and whose target holds the node's
        /// value. The return value counts those pairs through the whole subtree.
        /// </summary>
        private int AddXmlNode(XmlNode source, XmlNode target, TreeNode parent, XmlNode node)
        {
            int count = 0;
            // Text, comment and other non-element nodes, and elements failing IsAGWinForm, end the
            // recursion with 0.
            if (!(node is XmlElement) || !node.IsAGWinForm())
                return count;
            XmlElement sourceElement = source.OwnerDocument.CreateElement(node.Name);
            XmlElement targetElement = target.OwnerDocument.CreateElement(node.Name);
            TreeNode elementNode = new TreeNode(sourceElement.Name, 0, 0);
            // Each child is first walked recursively, so nested matches come before the pair made
            // for the child itself.
            foreach (XmlNode child in node.ChildNodes)
            {
                count += this.AddXmlNode(sourceElement, targetElement, elementNode, child);
                // Only the "Properties" and "Preferences" children that have a "name" attribute
                // become pairs; others contribute only through the recursion above.
                if (child.Name == "Properties" || child.Name == "Preferences")
                {
                    XmlElement childElement = child as XmlElement;
                    if (childElement != null && childElement.HasAttribute("name"))
                    {
                        string name = childElement.GetAttribute("name");
                        XmlElement sourceItem;
                        XmlElement targetItem;
                        TreeNode itemNode;
                        string translated;
                        if (child.Name == "Properties")
                        {
                            // A "Properties" child without "str" is skipped. One with an empty
                            // "str" still makes a pair, but its target gets no value.
                            if (!childElement.HasAttribute("str"))
                            {
                                continue;
                            }
                            // The value read from the input node is treated as the translation;
                            // the source copy keeps only an empty placeholder.
                            translated = childElement.GetAttribute("str");
                            sourceItem = sourceElement.OwnerDocument.CreateElement("Properties");
                            targetItem = targetElement.OwnerDocument.CreateElement("Properties");
                            itemNode = new TreeNode("Properties.Form  " + name, 6, 6);
                            sourceItem.SetAttribute("name", name);
                            // An empty "str" is still written so that ShowNode's attribute lookup
                            // on the source finds it and shows the editor.
                            sourceItem.SetAttribute("str", string.Empty);
                            targetItem.SetAttribute("name", name);
                            if (!string.IsNullOrEmpty(translated))
                            {
                                targetItem.SetAttribute("str", translated);
                            }
                        }
                        else
                        {
                            // The same pattern applies to "Preferences", using the "Column"
                            // attribute in place of "str".
                            if (!childElement.HasAttribute("Column"))
                            {
                                continue;
                            }
                            translated = childElement.GetAttribute("Column");
                            sourceItem = sourceElement.OwnerDocument.CreateElement("Preferences");
                            targetItem = targetElement.OwnerDocument.CreateElement("Preferences");
                            itemNode = new TreeNode("Properties.Column" + name, 6, 6);
                            sourceItem.SetAttribute("name", name);
                            sourceItem.SetAttribute("Column", string.Empty);
                            targetItem.SetAttribute("name", name);
                            if (!string.IsNullOrEmpty(translated))
                            {
                                targetItem.SetAttribute("Column", translated);
                            }
                        }
                        // Each pair counts once, even when its value is empty.
                        count++;
                        sourceElement.AppendChild(sourceItem);
                        targetElement.AppendChild(targetItem);
                        itemNode.Tag = new abf(sourceItem, targetItem, 0);
                        this.xaf(itemNode);
                        elementNode.Nodes.Add(itemNode);
                    }
                }
            }
            // Elements with nothing to translate anywhere below them are left out of both trees.
            if (count != 0)
            {
                source.AppendChild(sourceElement);
                target.AppendChild(targetElement);
                elementNode.Tag = new abf(sourceElement, targetElement, count);
                this.xaf(elementNode);
                parent.Nodes.Add(elementNode);
            }
            return count;
        }
        /// <summary>
        /// Shows the editors for each node as it is selected.
        /// </summary>
        private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowNode(e.Node);
        }
        /// <summary>
        /// Updates the caption and the editors for the given node. A null node clears the caption
        /// and hides every editor.
        /// </summary>
        private void ShowNode(TreeNode node)
        {
            if (node != null)
            {
                // The cast assumes each node carries an abf in its Tag, which every Add method in
                // this file sets before adding a node.
                abf tag = (abf)node.Tag;
                this.wyu.Text = string.Format("OBJECT: {0} {1} {2}", tag.aklm, this.str_of, tag.aklo);
                foreach (abg item in this.wvh)
                {
                    // An editor is shown only when tag.aklk has an attribute named by item.aklp.
                    // Otherwise it is hidden.
                    XmlAttribute sourceAttribute = tag.aklk.GetAttributeNode(item.aklp);
                    if (sourceAttribute != null)
                    {
                        // This can be null, because targets only get an attribute when a non-empty
                        // translation exists. item.aklr receives that null as it is.
                        XmlAttribute targetAttribute = tag.akll.GetAttributeNode(item.aklp);
                        item.aklr(sourceAttribute, targetAttribute);
                        item.aklq.Visible = true;
                    }
                    else
                    {
                        // Hiding rather than clearing leaves an editor out of view for nodes that
                        // lack its attribute.
                        item.aklq.Visible = false;
                    }
                }
            }
            else
            {
                // The null branch resets the caption and hides every editor, so nothing from an
                // earlier node stays on screen.
                this.wyu.Text = string.Empty;
                foreach (abg item in this.wvh)
                {
                    item.aklq.Visible = false;
                }
            }
        }
        /// <summary>
        /// Passes the root nodes of wwp to xah when the event fires.
        /// </summary>
        private void OnProcessNodes(object sender, EventArgs e)
        {
            this.xah(this.wwp.Nodes);
        }
    }
}
