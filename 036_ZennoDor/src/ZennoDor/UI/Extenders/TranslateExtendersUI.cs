/*
 * Applies translated captions, tooltips and list texts from XML localization elements to WinForms
 * and DevExpress forms by walking each control tree. TranslateForm picks the form's element by its
 * full type name from the locale's form or user-control dictionary. TranslateFormContents then
 * sets the default font, the form caption, the controls and finally the Translatable fields. The
 * control walk looks up a child element for each named control, keyed by type name and control
 * name, and dispatches on the control kind to overloads for columns, bands, items and layout
 * entries; each overload uses the current element as its scope. A value is replaced only when both
 * the current text and the XML attribute are non-blank, and positional lists are paired only up to
 * the shorter of the two lengths.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;
using DryIoc;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;

namespace ZennoDor.UI.Extenders
{
    public static partial class TranslateExtendersUi
    {
        /// <summary>
        /// Cached type used to spot nested user controls. These are sent to TranslateForm so they
        /// read their own element from the user-control dictionary instead of the parent's scope.
        /// </summary>
        static readonly Type UserControlType = typeof(UserControl);

        /// <summary>
        /// Forwards to the positional list translation; the ComboBox branch of the control walk
        /// calls it with the box's item collection.
        /// </summary>
        static void Translate(this XmlElement e, System.Collections.IList collection)
        {
            TranslateListItems(e, collection);
        }

        static void TranslateListItems(this XmlElement e, System.Collections.IList collection)
        {
            // The list element is named after the runtime type name of the collection, and its
            // item children are matched to entries by position, not by value.
            var typeNode = e.SelectSingleNode($"{collection.GetType().Name}") as XmlElement;
            var nodes = typeNode?.SelectNodes("item");
            if (nodes == null) return;

            var index = 0;
            // Only the overlapping part is translated: five entries against three item nodes
            // translate entries 0 to 2 and leave entries 3 and 4 unchanged.
            var count = collection.Count < nodes.Count ? collection.Count : nodes.Count;
            while (index < count)
            {
                string text;
                // Entries whose ToString is blank are kept. A translated entry is replaced by the
                // plain attribute string, so a non-string item object is swapped for its text.
                if (!string.IsNullOrWhiteSpace(collection[index].ToString())) {
                    if (nodes[index] is XmlElement &&
                        !String.IsNullOrWhiteSpace(text = ((XmlElement) nodes[index]).GetAttribute("text")))
                        collection[index] = text;
                }
                index++;
            }
        }

        /// <summary>
        /// Translates list view column headers and then group headers. Each comes from its own
        /// child element named after the collection's runtime type, pairing entries with item nodes
        /// by position.
        /// </summary>
        static void Translate(this XmlElement e, ListView.ColumnHeaderCollection columns, ListViewGroupCollection groups)
        {
            var ChildElement = e.SelectSingleNode($"{columns.GetType().Name}") as XmlElement;
            if (ChildElement == null) return;

            var nodes = ChildElement.SelectNodes("item");
            if (nodes == null) return;

            var index = 0;
            var count = columns.Count < nodes.Count ? columns.Count : nodes.Count;
            while (index < count)
            {
                string text;
                if (!string.IsNullOrWhiteSpace(columns[index].Text))
                {
                    if (nodes[index] is XmlElement &&
                        !string.IsNullOrWhiteSpace(text = ((XmlElement)nodes[index]).GetAttribute("text")))
                        columns[index].Text = text;
                }
                index++;
            }

            // Groups are reached only after the column element was found; a missing column element
            // returns before this point and leaves the groups untouched.
            ChildElement = e.SelectSingleNode($"{groups.GetType().Name}") as XmlElement;
            if (ChildElement == null) return;

            var subNodes = ChildElement.SelectNodes("item");
            // As with columns, the loop bound is the smaller of the group count and the item node
            // count.
            var maxSubIndex = groups.Count < subNodes.Count ? groups.Count : subNodes.Count;
            var subIndex = 0;
            while (subIndex < maxSubIndex)
            {
                string text;
                if (!string.IsNullOrWhiteSpace(groups[subIndex].Header))
                {
                    if (subNodes[subIndex] is XmlElement &&
                        !string.IsNullOrWhiteSpace(text = ((XmlElement) subNodes[subIndex]).GetAttribute("text")))
                        groups[subIndex].Header = text;
                }
                subIndex++;
            }
        }

        /// <summary>
        /// Data grid columns are keyed by name rather than by position, so the order of columns
        /// does not affect which element a column reads.
        /// </summary>
        static void Translate(XmlElement e, System.Windows.Forms.DataGridViewColumnCollection columns)
        {
            foreach (DataGridViewColumn column in columns)
            {
                // A column without a name cannot form a lookup key and is left as it is.
                if (string.IsNullOrWhiteSpace(column.Name))
                    continue;

                if (string.IsNullOrWhiteSpace(column.HeaderText) && string.IsNullOrWhiteSpace(column.ToolTipText))
                    continue;

                // The key combines column type name, column name and the HeaderText suffix, for
                // example DataGridViewTextBoxColumn:colName.HeaderText; the same element carries
                // both the text and tooltip attributes.
                var node = e.SelectSingleNode($"{column.GetType().Name}:{column.Name}.{nameof(column.HeaderText)}") as XmlElement;
                if (node == null) continue;

                if (!string.IsNullOrWhiteSpace(column.HeaderText))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        column.HeaderText = attribute;
                }

                // A tooltip is replaced only when the column already has one, mirroring the rule
                // for the header text.
                if (string.IsNullOrWhiteSpace(column.ToolTipText))
                    continue;

                var tooltip = node.GetAttribute("tooltip");
                if (string.IsNullOrWhiteSpace(tooltip))
                    continue;

                column.ToolTipText = tooltip;
            }
        }

        /// <summary>
        /// Bands are keyed by band type, name and the Caption suffix. After the caption and
        /// tooltip, the band's own element becomes the scope for its child bands, so nested band
        /// elements sit inside their parent's element.
        /// </summary>
        private static void Translate(this XmlElement e, GridBandCollection bands)
        {
            foreach (GridBand band in bands)
            {
                if (string.IsNullOrWhiteSpace(band.Name))
                    continue;

                if (string.IsNullOrWhiteSpace(band.Caption) && string.IsNullOrWhiteSpace(band.ToolTip))
                    continue;

                var node = e.SelectSingleNode($"{band.GetType().Name}:{band.Name}.{nameof(band.Caption)}") as XmlElement;
                if (node == null) continue;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        band.Caption = attribute;
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    var tooltip = node.GetAttribute("tooltip");
                    if (!string.IsNullOrWhiteSpace(tooltip))
                        band.ToolTip = tooltip;
                }

                // Recursion stops at a band without a name, visible text or matching element, and
                // that band's whole subtree is skipped.
                Translate(node, band.Children);
            }
        }

        /// <summary>
        /// Grid columns follow the same name-keyed rule as data grid columns, using Caption for the
        /// text attribute and ToolTip for the tooltip attribute.
        /// </summary>
        private static void Translate(this XmlElement e, GridColumnCollection columns)
        {
            foreach (GridColumn column in columns)
            {
                if (string.IsNullOrWhiteSpace(column.Name))
                    continue;

                if (string.IsNullOrWhiteSpace(column.Caption) && string.IsNullOrWhiteSpace(column.ToolTip))
                    continue;

                var node = e.SelectSingleNode($"{column.GetType().Name}:{column.Name}.{nameof(column.Caption)}") as XmlElement;
                if (node == null) continue;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        column.Caption = attribute;
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip))
                    continue;

                var tooltip = node.GetAttribute("tooltip");
                if (string.IsNullOrWhiteSpace(tooltip))
                    continue;

                column.ToolTip = tooltip;
            }
        }

        /// <summary>
        /// Tree list bands work like grid bands, recursing through their Bands collection with each
        /// band's element as the new scope.
        /// </summary>
        private static void Translate(this XmlElement e, TreeListBandCollection bands)
        {
            foreach (TreeListBand band in bands)
            {
                if (string.IsNullOrWhiteSpace(band.Name))
                    continue;

                if (string.IsNullOrWhiteSpace(band.Caption) && string.IsNullOrWhiteSpace(band.ToolTip))
                    continue;

                var node = e.SelectSingleNode($"{band.GetType().Name}:{band.Name}.{nameof(band.Caption)}") as XmlElement;
                if (node == null) continue;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        band.Caption = attribute;
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    var tooltip = node.GetAttribute("tooltip");
                    if (!string.IsNullOrWhiteSpace(tooltip))
                        band.ToolTip = tooltip;
                }

                Translate(node, band.Bands);
            }
        }

        /// <summary>
        /// Tree list columns are keyed by type, name and the Caption suffix, with the tooltip
        /// replaced only when one is already set.
        /// </summary>
        private static void Translate(this XmlElement e, TreeListColumnCollection columns)
        {
            foreach (TreeListColumn column in columns)
            {
                if (string.IsNullOrWhiteSpace(column.Name))
                    continue;

                if (string.IsNullOrWhiteSpace(column.Caption) && string.IsNullOrWhiteSpace(column.ToolTip))
                    continue;

                var node = e.SelectSingleNode($"{column.GetType().Name}:{column.Name}.{nameof(column.Caption)}") as XmlElement;
                if (node == null) continue;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        column.Caption = attribute;
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip))
                    continue;

                var tooltip = node.GetAttribute("tooltip");
                if (string.IsNullOrWhiteSpace(tooltip))
                    continue;

                column.ToolTip = tooltip;
            }
        }

        /// <summary>
        /// Radio group items have no names, so they are matched to item nodes by position, and each
        /// Description is translated up to the shorter count.
        /// </summary>
        private static void Translate(this XmlElement e, RadioGroupItemCollection collection)
        {
            var typeNode = e.SelectSingleNode($"{collection.GetType().Name}") as XmlElement;
            var nodes = typeNode?.SelectNodes("item");
            if (nodes == null) return;

            var index = 0;
            var count = collection.Count < nodes.Count ? collection.Count : nodes.Count;
            while (index < count)
            {
                string text;
                if (!string.IsNullOrWhiteSpace(collection[index].Description))
                {
                    if (nodes[index] is XmlElement &&
                        !string.IsNullOrWhiteSpace(text = ((XmlElement)nodes[index]).GetAttribute("text")))
                        collection[index].Description = text;
                }
                index++;
            }
        }

        /// <summary>
        /// Look-up column infos are matched by position as well, translating captions; repository
        /// look-ups, bar edit look-ups and LookUpEdit controls all reach this overload.
        /// </summary>
        private static void Translate(this XmlElement e, LookUpColumnInfoCollection collection)
        {
            var typeNode = e.SelectSingleNode($"{collection.GetType().Name}") as XmlElement;
            var nodes = typeNode?.SelectNodes("item");
            if (nodes == null) return;

            var index = 0;
            var count = collection.Count < nodes.Count ? collection.Count : nodes.Count;
            while (index < count)
            {
                string text;
                if (!string.IsNullOrWhiteSpace(collection[index].Caption))
                {
                    if (nodes[index] is XmlElement &&
                        !string.IsNullOrWhiteSpace(text = ((XmlElement) nodes[index]).GetAttribute("text")))
                        collection[index].Caption = text;
                }
                index++;
            }
        }

        /// <summary>
        /// Only named layout groups and layout items with non-blank text are considered; other
        /// layout entries are ignored, and no tooltip is read.
        /// </summary>
        private static void Translate(this XmlElement e, ReadOnlyItemCollection items)
        {
            foreach (var it in items.OfType<BaseLayoutItem>().Where(it => !String.IsNullOrWhiteSpace(it.Name) && !String.IsNullOrWhiteSpace(it.Text)
                    && (it is LayoutControlGroup || it is LayoutControlItem)))
            {
                // A key looks like LayoutControlItem:layoutItem1.Text, so each item's element is
                // found directly under the layout control's element.
                if (!(e.SelectSingleNode(
                    $"{it.GetType().Name}:{it.Name}.{nameof(it.Text)}")
                    is XmlElement node)) continue;

                var attribute = node.GetAttribute("text");
                if (string.IsNullOrWhiteSpace(attribute))
                    continue;

                it.Text = attribute;
            }
        }

        /// <summary>
        /// Only look-up repository items are translated. Their element, keyed with the Columns
        /// suffix, is the scope for their column list.
        /// </summary>
        private static void Translate(this XmlElement e, RepositoryItemCollection items)
        {
            foreach (var it in items.OfType<RepositoryItemLookUpEdit>().Where(it => !String.IsNullOrEmpty(it.Name)))
            {
                if (!(e.SelectSingleNode(
                        $"{it.GetType().Name}:{it.Name}.{nameof(it.Columns)}")
                    is XmlElement node)) continue;

                Translate(node, it.Columns);
            }
        }

        /// <summary>
        /// Each named column view is keyed with the ViewCaption suffix. Without that element,
        /// neither the view's caption nor its bands or columns are translated.
        /// </summary>
        private static void Translate(this XmlElement e, ViewRepositoryCollection views)
        {
            foreach (var it in views.OfType<ColumnView>().Where(it => !String.IsNullOrEmpty(it.Name)))
            {
                if (!(e.SelectSingleNode($"{it.GetType().Name}:{it.Name}.{nameof(it.ViewCaption)}") is XmlElement node)) continue;

                if (!String.IsNullOrWhiteSpace(it.ViewCaption)) {
                    var attribute = node.GetAttribute("text");
                    if (!String.IsNullOrWhiteSpace(attribute))
                        it.ViewCaption = attribute;
                }

                // Banded views translate their bands before their columns, and both are read
                // inside the view's element.
                if (it is BandedGridView)
                    Translate(node, ((BandedGridView)it).Bands);

                Translate(node, it.Columns);
            }
        }

        /// <summary>
        /// Entry point for the AGBarItem arrays; the items are read under the BarManager child of
        /// the given element.
        /// </summary>
        internal static void TranslateBarItemArray(XmlElement e, AGBarItem[] items)
        {
            if (!(e.SelectSingleNode("BarManager") is XmlElement barManagerElement)) return;

            TranslateBarItems(barManagerElement, items);
        }

        /// <summary>
        /// Child elements are paired with items by position. A pair is skipped when the element
        /// name differs from the item's runtime type name, so later items translate only where the
        /// names still line up.
        /// </summary>
        private static void TranslateBarItems(XmlElement e, AGBarItem[] items)
        {
            if (items == null) return;

            var collection = e.ChildNodes;
            // The bound is the shorter of the two lists; for example, four child nodes against six
            // items visit indices 0 to 3. Non-element children such as comments still take up a
            // position.
            for(var index = 0; index < (collection.Count <= items.Length ? collection.Count : items.Length) ; ++index)
            {
                if(!(collection[index] is XmlElement node))
                    continue;

                var item = items[index];
                if (node.Name != item.GetType().Name)
                    continue;

                if (!string.IsNullOrWhiteSpace(item.Caption))
                {
                    var attribute = node.GetAttribute("text");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        item.Caption = attribute;
                }

                // Submenus recurse with the menu's element as the scope for the menu's own item
                // array.
                if (item is AGBarMenu)
                    TranslateBarItems(node, ((AGBarMenu)item).Items);
            }
        }

        /// <summary>
        /// Bar items are keyed by type name and name without a property suffix. The caption maps to
        /// the text attribute and the hint maps to the tooltip attribute.
        /// </summary>
        private static void Translate(this XmlElement e, BarItems items)
        {
            foreach (var it in items.OfType<BarItem>().Where(it => !String.IsNullOrWhiteSpace(it.Name)))
            {
                if (!(e.SelectSingleNode($"{it.GetType().Name}:{it.Name}") is XmlElement node)) continue;

                if (!String.IsNullOrWhiteSpace(it.Caption))
                {
                    var caption = node.GetAttribute("text");
                    if (!String.IsNullOrWhiteSpace(caption))
                        it.Caption = caption;
                }

                if (!String.IsNullOrWhiteSpace(it.Hint))
                {
                    var hint = node.GetAttribute("tooltip");
                    if (!String.IsNullOrWhiteSpace(hint))
                        it.Hint = hint;
                }

                // Only bar edit items whose editor is a look-up go further, translating that
                // editor's columns from the same element.
                if (it is not BarEditItem || ((BarEditItem)it).Edit is not RepositoryItemLookUpEdit) continue;

                Translate(node, ((RepositoryItemLookUpEdit)((BarEditItem)it).Edit).Columns);
            }
        }

        /// <summary>
        /// Translates fields of obj marked Translatable, reading them from the child element named
        /// fieldName. It handles strings, string arrays, nested objects, and arrays of objects with
        /// Translatable string properties.
        /// </summary>
        internal static void TranslateFieldValues(this XmlElement e, object obj, string fieldName = "Fields")
        {
            // GetFields without binding flags returns public fields only, so non-public
            // Translatable fields are not reached.
            var fields = obj.GetType().GetFields();
            if (fields.Length == 0 || !(e.SelectSingleNode(fieldName) is XmlElement node)) return;

            foreach (var fi in fields.Where(fi => Attribute.GetCustomAttribute(fi, typeof(TranslatableAttribute)) != null))
            {
                // A single string field is keyed as String:fieldName under the fields element.
                if (fi.FieldType == typeof(string))
                {
                    if (String.IsNullOrWhiteSpace(fi.GetValue(obj) as string)) continue;

                    if (!(node.SelectSingleNode($"{fi.FieldType.Name}:{fi.Name}") is XmlElement arg1)) continue;

                    var attribute = arg1.GetAttribute("text");
                    if (!String.IsNullOrWhiteSpace(attribute))
                        fi.SetValue(obj, attribute);
                }
                else if (fi.FieldType == typeof(string[]))
                {
                    // Array entries are replaced in place, so the field keeps referencing the same
                    // array object.
                    if (!(fi.GetValue(obj) is string[] values)) continue;

                    if (values.Length == 0) continue;

                    var type = fi.FieldType.GetElementType();
                    // The array element is keyed by the element type name, for example
                    // String:fieldName, and holds String children that are matched to entries by
                    // position.
                    if (!(node.SelectSingleNode($"{type!.Name}:{fi.Name}") is XmlElement xmlElement)) continue;

                    var nodes = xmlElement.SelectNodes(type.Name);
                    var count = values.Length < nodes.Count ? values.Length : nodes.Count;
                    var index = 0;
                    while (index < count)
                    {
                        if (!String.IsNullOrWhiteSpace(values[index]) && nodes[index] is XmlElement xmlElement1)
                        {
                            var attribute = xmlElement1.GetAttribute("text");
                            if (!String.IsNullOrWhiteSpace(attribute))
                                values[index] = attribute;
                        }
                        ++index;
                    }
                }
                else
                {
                    // A field that is neither a string nor an array recurses with the field name
                    // as the child element to descend into, so nested objects map to nested
                    // elements.
                    if (!fi.FieldType.IsArray)
                    {
                        TranslateFieldValues(node, fi.GetValue(obj), fi.Name);
                    }
                    else
                    {
                        if (!(fi.GetValue(obj) is Array array)) continue;

                        if (array.Length == 0)
                            continue;

                        // For object arrays, the element type's public properties are scanned, and
                        // only string properties marked Translatable are set, each from a
                        // String:PropertyName child of the matching positional node.
                        var type = fi.FieldType.GetElementType();
                        var properties = type.GetProperties();
                        if (properties == null)
                            continue;

                        if (!(node.SelectSingleNode($"{type.Name}:{fi.Name}") is XmlElement xmlElement)) continue;

                        var nodes = xmlElement.SelectNodes(type.Name);
                        var index = 0;
                        foreach (var value in array)
                        {
                            // The loop stops when the item nodes run out. Null entries still use
                            // up a position, so later entries stay aligned with their nodes.
                            if (index >= nodes.Count)
                                break;
                            if (value != null)
                            {
                                foreach (var pi in properties.Where(pi => pi.PropertyType == typeof(string) && Attribute.GetCustomAttribute(pi, typeof(TranslatableAttribute)) != null))
                                {
                                    if (String.IsNullOrWhiteSpace(pi.GetValue(value) as string)) continue;

                                    if (!(nodes[index] is XmlElement)) continue;

                                    var xmlElement2 = ((XmlElement)nodes[index]).SelectSingleNode($"{pi.PropertyType.Name}:{pi.Name}") as XmlElement;
                                    if (xmlElement2 == null)
                                        continue;

                                    var attribute = xmlElement2.GetAttribute("text");
                                    if (!String.IsNullOrWhiteSpace(attribute))
                                        pi.SetValue(value, attribute);
                                }
                            }
                            ++index;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the direct children of a control with e as scope. Each handled child looks for its
        /// own element, and containers recurse with that element as the new scope.
        /// </summary>
        private static void Translate(this XmlElement e, Control form)
        {
            foreach (Control control in form.Controls)
            {
                var controlType = control.GetType();
                if (UserControlType.IsAssignableFrom(controlType))
                {
                    TranslateForm((UserControl)control);
                    continue;
                }

                // Unnamed controls, and any control assignable to a type in
                // TranslatorForm.ExcludedTypes, are skipped together with their whole subtree.
                if (String.IsNullOrWhiteSpace(control.Name) || TranslatorForm.ExcludedTypes.Any(t => t.IsAssignableFrom(controlType)))
                    continue;

                // Without a matching element the child is still walked, but only nested user
                // controls get translated there, through the single-argument overload.
                if (!(e.SelectSingleNode($"{controlType.Name}:{control.Name}") is XmlElement node))
                {
                    Translate(control);
                    continue;
                }

                // Progress panels show their Description, so the text attribute goes there instead
                // of Text.
                if (control is ProgressPanel progressPanel)
                {
                    if (!String.IsNullOrWhiteSpace(progressPanel.Description))
                    {
                        var attribute = node.GetAttribute("text");
                        if (!String.IsNullOrWhiteSpace(attribute))
                            progressPanel.Description = attribute;
                    }
                }
                else if (!String.IsNullOrWhiteSpace(control.Text))
                {
                    var attribute = node.GetAttribute("text");
                    if (!String.IsNullOrWhiteSpace(attribute))
                        control.Text = attribute;
                }

                // Only DevExpress base controls expose ToolTip here, and the existing tooltip must
                // be non-blank for the attribute to be used.
                if (control is BaseControl baseControl && !String.IsNullOrWhiteSpace(baseControl.ToolTip))
                {
                    var tooltip = node.GetAttribute("tooltip");
                    if (!String.IsNullOrWhiteSpace(tooltip))
                        baseControl.ToolTip = tooltip;
                }

                switch (control)
                {
                    case ComboBox cb:
                    {
                        Translate(node, cb.Items);
                        break;
                    }
                    case ListBox lb:
                    {
                        TranslateListItems(node, lb.Items);
                        break;
                    }
                    // the grid and the tree before the list view and the data grid, which the DevExpress stand-in's derive from
                    case GridControl gridControl:
                    {
                        Translate(node, gridControl.RepositoryItems);
                        Translate(node, gridControl.ViewCollection);
                        break;
                    }
                    case TreeList treeList:
                    {
                        Translate(node, treeList.Bands);
                        Translate(node, treeList.Columns);
                        break;
                    }
                    case ListView listView:
                    {
                        Translate(node, listView.Columns, listView.Groups);
                        break;
                    }
                    case System.Windows.Forms.ToolStrip toolStrip:
                    {
                        // Tool strips first take the locale's menu font when the storage is a
                        // LocalizationStorage with one set, then translate their items from the
                        // strip's element.
                        var localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>()
                            .LocalizationStorage as LocalizationStorage;

                        var font = localizationStorage?.MenuFont;
                        if (font != null)
                            toolStrip.Font = font;

                        Translate(node, toolStrip.Items);
                        break;
                    }
                    case System.Windows.Forms.DataGridView dataGridView:
                    {
                        Translate(node, dataGridView.Columns);
                        break;
                    }
                    case DevExpress.XtraEditors.RadioGroup radioGroup:
                    {
                        Translate(node, radioGroup.Properties.Items);
                        break;
                    }
                    case DevExpress.XtraEditors.LookUpEdit lookUpEdit:
                    {
                        Translate(node, lookUpEdit.Properties.Columns);
                        break;
                    }
                    // Both panels share the split control's element as scope, so the children of
                    // either panel are looked up under the same element.
                    case DevExpress.XtraEditors.SplitContainerControl splitContainerControl:
                    {
                        Translate(node, splitContainerControl.Panel1);
                        Translate(node, splitContainerControl.Panel2);
                        break;
                    }
                    // Layout items are translated first, then the hosted controls are walked using
                    // the same element.
                    case LayoutControl layoutControl:
                    {
                        Translate(node, layoutControl.Items);
                        Translate(node, control);
                        break;
                    }
                    default:
                    {
                        // Other controls are walked recursively with their own element as scope,
                        // so the nested elements mirror the container hierarchy.
                        Translate(node, control);
                        break;
                    }
                }
            }

            // Searches the non-public instance fields of the runtime type for the first one typed
            // IContainer, which is how the WinForms designer declares its components field.
            // Private fields of base classes are not returned by this lookup.
            var field = form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(fi => fi.FieldType == typeof(System.ComponentModel.IContainer));
            if (field == null)
                return;

            // Only a concrete Container is enumerated; any other implementation, or a null value,
            // ends the method.
            if (!(field.GetValue(form) is System.ComponentModel.Container container))
                return;

            foreach (System.ComponentModel.Component component in container.Components)
            {
                switch (component)
                {
                    case System.Windows.Forms.ToolStrip toolStrip:
                    {
                        var localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>()
                            .LocalizationStorage as LocalizationStorage;

                        var font = localizationStorage?.MenuFont;
                        if (font != null)
                            toolStrip.Font = font;

                        // Component tool strips are keyed like controls, by type name and strip
                        // name, directly under e.
                        var xmlElement = e.SelectSingleNode($"{component.GetType().Name}:{toolStrip.Name}") as XmlElement;
                        if (xmlElement == null) break;

                        Translate(xmlElement, toolStrip.Items);
                        break;
                    }
                    case DevExpress.XtraBars.BarManager:
                    {
                        // The bar manager's element has no name part and is found by its type name
                        // alone.
                        var barManagerElement = e.SelectSingleNode($"{typeof (DevExpress.XtraBars.BarManager).Name}") as XmlElement;
                        if (barManagerElement == null) break;

                        Translate(barManagerElement, ((DevExpress.XtraBars.BarManager) component).Items);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks descendants without any XML element. User controls are translated from their own
        /// dictionary entry and everything else only descends further, so plain controls under an
        /// untranslated parent keep their text.
        /// </summary>
        private static void Translate(Control captions)
        {
            foreach (Control control in captions.Controls)
            {
                if (UserControlType.IsInstanceOfType(control)) 
                    TranslateForm((UserControl)control);
                else 
                    Translate(control);
            }
        }

        /// <summary>
        /// Forms read their element from FormXmlElements and user controls from
        /// UserControlXmlElements, keyed by full type name, while other container controls get no
        /// element. Any exception is logged, not rethrown.
        /// </summary>
        public static void TranslateForm(this ContainerControl form)
        {
            try
            {
                XmlElement xmlElement = null;

                Dictionary<string, XmlElement> supportedControls = null;
                if (form is Form) 
                { supportedControls = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage.FormXmlElements; }
                else if (form is UserControl)
                { supportedControls = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage.UserControlXmlElements; }
                if (supportedControls != null)
                    supportedControls.TryGetValue(form.GetType().FullName, out xmlElement);

                // When no entry exists, xmlElement stays null, and the call then only applies the
                // default font.
                form.TranslateFormContents(xmlElement, false);

            }
            catch (Exception err)
            { GlobalSettings.LogError($"Form translating fail ", err); }
        }

        /// <summary>
        /// The default font is applied before the element check, so every container gets it even
        /// without translations. When isMenuItem is true, the work is limited to the caption and
        /// both controls and fields are skipped.
        /// </summary>
        internal static void TranslateFormContents(this ContainerControl c, XmlElement e, bool isMenuItem)
        {
            try
            {
                if (c == null)
                    return;

                var localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage as LocalizationStorage;

                Font font = null;
                font = localizationStorage?.DefaultFont;
                if (font != null)
                    c.Font = font;
                if (e == null)
                    return;

                if (!String.IsNullOrWhiteSpace(c.Text))
                {
                    var attribute = e.GetAttribute("text");
                    if (!String.IsNullOrWhiteSpace(attribute))
                        c.Text = attribute;
                }
                if (isMenuItem)
                    return;

                // Controls are translated before the Translatable fields, which are read under the
                // Fields child element.
                e.Translate(c);
                e.TranslateFieldValues(c, "Fields");
            }
            catch (Exception err)
            { GlobalSettings.LogError($"Translation of '{c}' was wrong", err); }
        }
    }
}
