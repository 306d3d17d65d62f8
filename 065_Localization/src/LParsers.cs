/*
 * Turns localization XML elements into dictionary entries. Control parsing walks an element tree
 * recursively and records each element that has both a Name and a Text attribute. Form parsing
 * wraps each direct child in an LModuleUserControl keyed by tag name. Field parsing sends each
 * named child to a parser chosen by tag name from a fixed table; each parser adds one entry under
 * the child's Name attribute, holding a string, a string array or an array of LIDText-based items.
 * Tags missing from the table are only traced, together with their XML path.
 */
using System;
using System.Xml;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Localization
{
    internal static class LParsers
    {
        const string XATTR_TEXT = "Text";
        const string XATTR_NAME = "Name";
        const string XATTR_VALUE = "Value";

        const string XELEM_GROUP = "Group";
        const string XELEM_DATA = "Data";
        const string XELEM_DESC = "Desc";
        const string XELEM_DESCRIPTION = "Description";
        const string XELEM_STRING = "String";
        const string XATTR_TOOLTIP = "ToolTipText";

        #region Single control/windows parsers

        /// <summary>
        /// Recursion continues into the children even when the current element is not recorded, so
        /// named controls are found at any depth. A repeated Name makes Dictionary.Add throw, which
        /// ends the whole parse.
        /// </summary>
        internal static void parseControlsTo(this XmlElement e,
            Dictionary<string, LControl> target)
        {
            if (e == null)
                return;
            var name = e.GetAttribute(XATTR_NAME);
            var text = e.GetAttribute(XATTR_TEXT);

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(text))
                target.Add(name, new LControl(name, text, e.GetAttribute(XATTR_TOOLTIP) ?? ""));

            foreach (XmlElement ch in e.ChildNodes.OfType<XmlElement>())
                parseControlsTo(ch, target);
        }
        /// <summary>
        /// Enumerating the element itself yields its child nodes. Keys are tag names, so two
        /// children with the same tag make Add throw.
        /// </summary>
        internal static void parseControlsTo(this XmlElement xForms,
            Dictionary<string, LModuleUserControl> target)
        {
            if (xForms == null)
                return;
            foreach (XmlElement ch in xForms.OfType<XmlElement>())
                target.Add(ch.Name, new LModuleUserControl(ch));
        }
        /// <summary>
        /// Children without a Name attribute are skipped before dispatch, so every parser works
        /// with a non-empty name.
        /// </summary>
        internal static void parseFieldsTo(this XmlElement xFields,
            Dictionary<string, object> target)
        {
            if (xFields == null)
                return;

            foreach (XmlElement child in xFields.OfType<XmlElement>())
            {
                var childName = child.GetAttribute(XATTR_NAME);
                if (string.IsNullOrEmpty(childName))
                    continue;

                // Parse child:
                if (elementParsers.TryGetValue(child.Name, out var parser))
                    parser(child, target);
                else
                    Trace.WriteLine(getXElementPath(child) + " not supported");
            }
        }

        //Parser for String nodes:
        private static void parseString(XmlElement child, Dictionary<string, object> target)
        {
            // An element with a non-empty Text attribute stores that string. Without Text, its
            // String children give a string array in document order, for example Text values x and
            // y give ["x","y"], and an element with no child nodes stores an empty string.
            var text = child.GetAttribute(XATTR_TEXT);
            var name = child.GetAttribute(XATTR_NAME);

            if (string.IsNullOrEmpty(text))
            {
                if (child.HasChildNodes)
                    target.Add(name, child.ChildNodes
                                        .OfType<XmlElement>()
                                        .Where(p => p.Name == XELEM_STRING)
                                        .Select(p => p.GetAttribute(XATTR_TEXT) ?? "")
                                        .ToArray());
                else
                    target.Add(name, "");
                return;
            }

            target.Add(name, child.GetAttribute(XATTR_TEXT) ?? "");
        }
        private static void parseConditionItem(XmlElement child, Dictionary<string, object> target)
        {
            // Only children whose tag equals the parent's tag count as items. Each item's position
            // becomes its value (0, 1, 2 …) and the Text of its first String child becomes its
            // text, or an empty string when there is no String child.
            var ar = new List<LIDText>();
            foreach (var n in child.ChildNodes.OfType<XmlElement>()
                                .Where(p => p.Name == child.Name))
                ar.Add(new LIDText(ar.Count, n[XELEM_STRING]?.GetAttribute(XATTR_TEXT) ?? ""));

            var name = child.GetAttribute(XATTR_NAME);
            target.Add(name, ar.ToArray());
        }
        private static void parseEntryInfo(XmlElement child, Dictionary<string, object> target)
        {
            // Each item's String children are picked by their Name attribute: Group, Data and
            // Desc. A missing Data element gives the value 0. A Data element without a Value
            // attribute gives "" because GetAttribute returns an empty string and getValue keeps
            // non-numeric text as a string.
            var items = child.ChildNodes.OfType<XmlElement>()
                .Where(p => p.Name == child.Name)
                .Select(p =>
                {
                    var children = p.ChildNodes.OfType<XmlElement>()
                                        .Where(ch => ch.Name == XELEM_STRING).ToArray();
                    var elemGroup = children.FirstOrDefault(ch => ch.GetAttribute(XATTR_NAME) == XELEM_GROUP);
                    var elemData = children.FirstOrDefault(ch => ch.GetAttribute(XATTR_NAME) == XELEM_DATA);
                    var elemDesc = children.FirstOrDefault(ch => ch.GetAttribute(XATTR_NAME) == XELEM_DESC);
                    var data = elemData?.GetAttribute(XATTR_VALUE).getValue();

                    // Group and Data texts stay null when their elements are missing, while the
                    // description text falls back to an empty string.
                    return new LEntryInfo(data ?? 0, elemDesc?.GetAttribute(XATTR_TEXT) ?? "", elemGroup?.GetAttribute(XATTR_TEXT), elemData?.GetAttribute(XATTR_TEXT));
                }).ToArray();

            var name = child.GetAttribute(XATTR_NAME);
            target.Add(name, items);
        }
        private static void parseEventDescription(XmlElement child, Dictionary<string, object> target)
        {
            var items = child.ChildNodes.OfType<XmlElement>()
                .Where(p => p.Name == child.Name)
                .Select(p =>
                {
                    var children = p.ChildNodes.OfType<XmlElement>()
                                        .Where(ch => ch.Name == XELEM_STRING).ToArray();
                    // Both Description and Desc are accepted, and the first String child with
                    // either name supplies both the value and the text.
                    var elemDesc = children.FirstOrDefault(ch => ch.GetAttribute(XATTR_NAME) == XELEM_DESCRIPTION || ch.GetAttribute(XATTR_NAME) == XELEM_DESC);
                    var elemGroup = children.FirstOrDefault(ch => ch.GetAttribute(XATTR_NAME) == XELEM_GROUP);

                    var data = elemDesc?.GetAttribute(XATTR_VALUE).getValue();

                    // Unlike entry infos, a missing group gives an empty string rather than null.
                    return new LColorItem(data ?? 0, elemDesc?.GetAttribute(XATTR_TEXT) ?? "", elemGroup?.GetAttribute(XATTR_TEXT) ?? "");
                }).ToArray();

            var name = child.GetAttribute(XATTR_NAME);
            target.Add(name, items);
        }
        private static void parseLookUpEditItem(XmlElement child, Dictionary<string, object> target)
        {
            var name = child.GetAttribute(XATTR_NAME);

            var items = child.ChildNodes.OfType<XmlElement>()
                            .Where(p => p.Name == child.Name)
                            .Select(p =>
                            {
                                // The indexer picks the first String child; its Value attribute
                                // becomes the item value and its Text attribute the display text.
                                var strElem = p[XELEM_STRING];
                                var data = strElem?.GetAttribute(XATTR_VALUE).getValue();
                                return new LIDText(data ?? 0, strElem?.GetAttribute(XATTR_TEXT) ?? "");
                            }).ToArray();

            target.Add(name, items);
        }
        /// <summary>
        /// Keys compare case-insensitively, so "string" and "String" reach the same parser. Several
        /// tags share a parser because their items have the same shape.
        /// </summary>
        private static readonly Dictionary<string, ElementParser> elementParsers = 
            new Dictionary<string, ElementParser>(StringComparer.InvariantCultureIgnoreCase)
            {
                { "String", parseString },
                { "ConditionItem", parseConditionItem },
                { "EntryInfo", parseEntryInfo },
                { "NotificationFilterItem", parseLookUpEditItem }, //These 4 are the same:
                { "ParametersFilterName", parseLookUpEditItem },
                { "PrmTotalAddInfo", parseLookUpEditItem },
                { "LookUpEditItem", parseLookUpEditItem },
                { "EventDescription", parseEventDescription }, //Same parser
                { "ColorItem", parseEventDescription }
            };
        /// <summary>
        /// Builds a slash-separated path from the document node down to e, for example
        /// #document/Program/Shell/Fields/Foo, for the trace message.
        /// </summary>
        private static string getXElementPath(XmlNode e)
        {
            var ar = new List<string>();
            while (e != null)
            {
                ar.Add(e.Name);
                e = e.ParentNode;
            }
            ar.Reverse();
            return string.Join("/", ar);
        }

        #endregion
        
        /// <summary>
        /// The signature shared by the table entries: each parser adds its single entry to target.
        /// </summary>
        private delegate void ElementParser(XmlElement child, Dictionary<string, object> target);
    }
}
