/*
 * Applies localized text from XML elements to a WinForms or DevExpress form and everything it
 * hosts. TranslateForm picks the form's element from a locale dictionary keyed by the form's full
 * type name and passes it to ApplyFormXml. ApplyFormXml sets the default font and the caption,
 * walks the control tree through TranslateControls, then fills reflected fields through
 * ApplyFieldValues. Each helper finds a child element either by runtime type name plus a Name
 * attribute, such as Button[@Name='okButton'], or by position among sibling nodes. A value is
 * replaced only when both the current text and the new attribute are non-blank, so empty texts
 * stay empty and missing translations keep the existing text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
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

namespace ZennoDor.UI.Extenders;

public static class TranslateExtendersUi
{
    /// <summary>
    /// Matched with IsAssignableFrom and IsInstanceOfType, so any class derived from UserControl is
    /// sent to TranslateForm and translated from its own element in UserControlXmlElements rather
    /// than from the parent's element.
    /// </summary>
    private static readonly Type UserControlType = typeof(UserControl);

    /// <summary>
    /// Delegates to TranslateListItems; the ComboBox and ToolStrip branches of TranslateControls
    /// call it.
    /// </summary>
    private static void TranslateItems(this XmlElement element,
        IList items)
    {
        TranslateListItems(element, items);
    }

    private static void TranslateListItems(this XmlElement element,
        IList items)
    {
        if (!(element.SelectSingleNode(items.GetType().Name + "[@Name='Items']") is XmlElement itemsElement))
        {
            return;
        }

        var itemNodes = itemsElement.SelectNodes("Item");
        // Only the overlap is processed: with 5 items and 3 Item nodes, count is 3, so indexes 0
        // to 2 are handled and items 3 and 4 keep their values.
        var count = items.Count < itemNodes.Count ? items.Count : itemNodes.Count;

        for (var index = 0; index < count; index ++)
        {
            var item = items[index];

            // Blank items are left untouched, so a translation never fills an entry that was
            // empty.
            if (!string.IsNullOrWhiteSpace(item.ToString()))
            {
                if (itemNodes[index] is XmlElement itemElement)
                {
                    var name = itemElement.GetAttribute("Name");

                    if (string.IsNullOrWhiteSpace(name))
                    {
                        continue;
                    }

                    // The item at this index is replaced by the Item node's Name attribute as a
                    // string.
                    items[index] = name;
                }
            }
        }
    }

    /// <summary>
    /// Column headers are matched by position under an element named after the column collection's
    /// type with Name='Columns'; groups follow the same pattern.
    /// </summary>
    private static void TranslateListView(this XmlElement element, ListView.ColumnHeaderCollection columns, ListViewGroupCollection groups)
    {
        if (!(element.SelectSingleNode(columns.GetType().Name + "[@Name='Columns']") is XmlElement columnsElement))
        {
            return;
        }

        var columnNodes = columnsElement.SelectNodes("Column");
        // The loop is bounded by the smaller of the two counts, so extra columns or extra nodes
        // are ignored.
        var columnCount = columns.Count < columnNodes.Count ? columns.Count : columnNodes.Count;

        for (var columnIndex = 0; columnIndex < columnCount; columnIndex ++)
        {
            if (!string.IsNullOrWhiteSpace(columns[columnIndex].Text))
            {
                if (columnNodes[columnIndex] is XmlElement columnElement)
                {
                    var caption = columnElement.GetAttribute("Caption");

                    if (string.IsNullOrWhiteSpace(caption))
                    {
                        continue;
                    }

                    columns[columnIndex].Text = caption;
                }
            }
        }

        // Groups are reached only when the columns element above exists, because of the early
        // return. This lookup also uses Name='Columns' with Column nodes, and it reads each header
        // from the Caption attribute.
        if (!(element.SelectSingleNode(groups.GetType().Name + "[@Name='Columns']") is XmlElement groupsElement))
        {
            return;
        }

        var groupNodes = groupsElement.SelectNodes("Column");
        var groupCount = groups.Count < groupNodes.Count ? groups.Count : groupNodes.Count;

        for (var groupIndex = 0; groupIndex < groupCount; groupIndex ++)
        {
            if (!string.IsNullOrWhiteSpace(groups[groupIndex].Header))
            {
                if (groupNodes[groupIndex] is XmlElement groupElement)
                {
                    var header = groupElement.GetAttribute("Caption");

                    if (string.IsNullOrWhiteSpace(header))
                    {
                        continue;
                    }

                    groups[groupIndex].Header = header;
                }
            }
        }
    }

    private static void TranslateColumns(XmlElement element, DataGridViewColumnCollection columns)
    {
        // The collection is enumerated through BaseCollection's non-generic enumerator; the
        // finally block disposes it only if it implements IDisposable.
        var enumerator = ((BaseCollection)columns).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not DataGridViewColumn column)
                {
                    continue;
                }

                // Unnamed columns can't be addressed by the XPath, so they are skipped.
                if (string.IsNullOrWhiteSpace(column.Name))
                {
                    continue;
                }

                // When both the header and the tooltip are blank, there is nothing to translate,
                // and the XPath lookup is avoided.
                if (string.IsNullOrWhiteSpace(column.HeaderText) && string.IsNullOrWhiteSpace(column.ToolTipText))
                {
                    continue;
                }

                if (!(element.SelectSingleNode(column.GetType().Name + "[@Name='" + column.Name + "']") is XmlElement columnElement))
                {
                    continue;
                }

                string headerText;

                // The header and the tooltip are handled separately; each is replaced only if it
                // was non-blank and the matching attribute is non-blank.
                if (!string.IsNullOrWhiteSpace(column.HeaderText))
                {
                    headerText = columnElement.GetAttribute("HeaderText");

                    if (!string.IsNullOrWhiteSpace(headerText))
                    {
                        column.HeaderText = headerText;
                    }
                }

                // These continues end the iteration early, because the tooltip is the last thing
                // set for a column.
                if (string.IsNullOrWhiteSpace(column.ToolTipText))
                {
                    continue;
                }

                var toolTip = columnElement.GetAttribute("ToolTip");

                if (string.IsNullOrWhiteSpace(toolTip))
                {
                    continue;
                }

                column.ToolTipText = toolTip;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Grid bands are matched by type and name. The same band element becomes the scope for the
    /// band's children, so the XML nests bands the way the band tree does.
    /// </summary>
    private static void TranslateBands(this XmlElement element, GridBandCollection bands)
    {
        var enumerator = ((CollectionBase)bands).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not GridBand band)
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(band.Name))
                {
                    continue;
                }

                // A band with neither caption nor tooltip is skipped, and its child bands are then
                // not visited either.
                if (string.IsNullOrWhiteSpace(band.Caption) && string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    continue;
                }

                if (!(element.SelectSingleNode(band.GetType().Name + "[@Name='" + band.Name + "']") is XmlElement bandElement))
                {
                    continue;
                }

                string caption;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    caption = bandElement.GetAttribute("Caption");

                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        band.Caption = caption;
                    }
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    var toolTip = bandElement.GetAttribute("ToolTip");

                    if (!string.IsNullOrWhiteSpace(toolTip))
                    {
                        band.ToolTip = toolTip;
                    }
                }

                // The recursion uses bandElement, so a child band named sub is searched only
                // inside its parent band's element.
                TranslateBands(bandElement, band.Children);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// The same name-based pattern as for DataGridView columns, applied to GridColumn Caption and
    /// ToolTip.
    /// </summary>
    private static void TranslateColumns(this XmlElement element, GridColumnCollection columns)
    {
        var enumerator = ((CollectionBase)columns).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not GridColumn column)
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(column.Name))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(column.Caption) && string.IsNullOrWhiteSpace(column.ToolTip))
                {
                    continue;
                }

                // The element name comes from the column's runtime type, so a column of a derived
                // type needs an element named after that derived type.
                if (!(element.SelectSingleNode(column.GetType().Name + $"[@Name='{column.Name}']") is XmlElement columnElement))
                {
                    continue;
                }

                string caption;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    caption = columnElement.GetAttribute("Caption");

                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        column.Caption = caption;
                    }
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip))
                {
                    continue;
                }

                var toolTip = columnElement.GetAttribute("ToolTip");

                if (string.IsNullOrWhiteSpace(toolTip))
                {
                    continue;
                }

                column.ToolTip = toolTip;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Tree list bands follow the grid band pattern and recurse through band.Bands with the band's
    /// own element as the scope.
    /// </summary>
    private static void TranslateBands(this XmlElement element, TreeListBandCollection bands)
    {
        var enumerator = ((CollectionBase)bands).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not TreeListBand band)
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(band.Name))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(band.Caption) && string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    continue;
                }

                if (!(element.SelectSingleNode(band.GetType().Name + "[@Name='" + band.Name + "']") is XmlElement bandElement))
                {
                    continue;
                }

                string caption;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    caption = bandElement.GetAttribute("Caption");

                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        band.Caption = caption;
                    }
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    var toolTip = bandElement.GetAttribute("ToolTip");

                    if (!string.IsNullOrWhiteSpace(toolTip))
                    {
                        band.ToolTip = toolTip;
                    }
                }

                TranslateBands(bandElement, band.Bands);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// The typed enumerator yields TreeListColumn directly, so no type test is needed, and it is
    /// disposed directly in the finally block.
    /// </summary>
    private static void TranslateColumns(this XmlElement element, TreeListColumnCollection columns)
    {
        var enumerator = columns.GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                var column = enumerator.Current;

                if (string.IsNullOrWhiteSpace(column.Name))
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(column.Caption) && string.IsNullOrWhiteSpace(column.ToolTip))
                {
                    continue;
                }

                if (!(element.SelectSingleNode(column.GetType().Name + "[@Name='" + column.Name + "']") is XmlElement columnElement))
                {
                    continue;
                }

                string caption;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    caption = columnElement.GetAttribute("Caption");

                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        column.Caption = caption;
                    }
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip))
                {
                    continue;
                }

                var toolTip = columnElement.GetAttribute("ToolTip");

                if (string.IsNullOrWhiteSpace(toolTip))
                {
                    continue;
                }

                column.ToolTip = toolTip;
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Radio group items are matched by position under an element named after the item collection's
    /// type with Name='Items'; the Description attribute replaces each non-blank description.
    /// </summary>
    private static void TranslateRadioItems(this XmlElement element, RadioGroupItemCollection items)
    {
        if (!(element.SelectSingleNode(items.GetType().Name + "[@Name='Items']") is XmlElement itemsElement))
        {
            return;
        }

        var itemNodes = itemsElement.SelectNodes("Item");
        // Count is read through CollectionBase; the loop covers only the overlap of items and Item
        // nodes.
        var count = ((CollectionBase)items).Count < itemNodes.Count ? ((CollectionBase)items).Count : itemNodes.Count;

        for (var index = 0; index < count; index ++)
        {
            if (!string.IsNullOrWhiteSpace(items[index].Description))
            {
                if (itemNodes[index] is XmlElement itemElement)
                {
                    var description = itemElement.GetAttribute("Description");

                    if (string.IsNullOrWhiteSpace(description))
                    {
                        continue;
                    }

                    items[index].Description = description;
                }
            }
        }
    }

    /// <summary>
    /// Lookup columns are matched by position under an element named after the collection type with
    /// Name='Columns', and each caption comes from its Column node's Caption attribute.
    /// </summary>
    private static void TranslateColumns(this XmlElement element, LookUpColumnInfoCollection columns)
    {
        if (!(element.SelectSingleNode(columns.GetType().Name + "[@Name='Columns']") is XmlElement columnsElement))
        {
            return;
        }

        var columnNodes = columnsElement.SelectNodes("Column");
        // As with the other positional lists, with 4 columns and 6 nodes only indexes 0 to 3 are
        // visited.
        var count = ((CollectionBase)columns).Count < columnNodes.Count ? ((CollectionBase)columns).Count : columnNodes.Count;

        for (var index = 0; index < count; index ++)
        {
            if (!string.IsNullOrWhiteSpace(columns[index].Caption))
            {
                if (columnNodes[index] is XmlElement columnElement)
                {
                    var caption = columnElement.GetAttribute("Caption");

                    if (string.IsNullOrWhiteSpace(caption))
                    {
                        continue;
                    }

                    columns[index].Caption = caption;
                }
            }
        }
    }

    private static void TranslateLayoutItems(this XmlElement element, ReadOnlyItemCollection items)
    {
        var enumerator = items.OfType<BaseLayoutItem>()
            .Where(item => !string.IsNullOrWhiteSpace(item.Name)
                          && !string.IsNullOrWhiteSpace(item.Text)
                          && (item is LayoutControlGroup || item is LayoutControlItem)).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;

                if (!(element.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") is XmlElement itemElement))
                {
                    continue;
                }

                var text = itemElement.GetAttribute("Text");

                if (string.IsNullOrWhiteSpace(text))
                {
                    continue;
                }

                item.Text = text;
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Among repository items, only lookup editors are handled. Each one's columns are translated
    /// from the element matched for that editor, so the column nodes sit under the editor's own
    /// element.
    /// </summary>
    private static void TranslateRepositoryItems(this XmlElement element, RepositoryItemCollection items)
    {
        var enumerator = items.OfType<RepositoryItemLookUpEdit>()
            .Where(item => !string.IsNullOrEmpty(item.Name)).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;

                if (!(element.SelectSingleNode(item.GetType().Name + $"[@Name='{item.Name}']") is XmlElement itemElement))
                {
                    continue;
                }

                TranslateColumns(itemElement, item.Columns);
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Grid views are matched by type and name. Each matched view gets its ViewCaption and, for
    /// banded views, its bands, and then its columns, all scoped to the view's element.
    /// </summary>
    private static void TranslateViews(this XmlElement element, ViewRepositoryCollection views)
    {
        var enumerator = views.OfType<ColumnView>()
            .Where(view => !string.IsNullOrEmpty(view.Name)).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                var view = enumerator.Current;

                if (!(element.SelectSingleNode(view.GetType().Name + $"[@Name='{view.Name}']") is XmlElement viewElement))
                {
                    continue;
                }

                // The view caption follows the same rule as elsewhere: it is replaced only when
                // both the current and the new caption are non-blank.
                if (!string.IsNullOrWhiteSpace(view.ViewCaption))
                {
                    var viewCaption = viewElement.GetAttribute("ViewCaption");

                    if (!string.IsNullOrWhiteSpace(viewCaption))
                    {
                        view.ViewCaption = viewCaption;
                    }
                }

                if (view is BandedGridView view1)
                {
                    TranslateBands(viewElement, view1.Bands);
                }

                TranslateColumns(viewElement, view.Columns);
            }
        }
        finally
        {
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Entry point for the AGBarItem arrays: the translations must sit under an Items child of the
    /// given element, or nothing happens.
    /// </summary>
    internal static void ApplyBarItems(XmlElement element, AGBarItem[] items)
    {
        if (element.SelectSingleNode("Items") is not XmlElement itemsElement)
        {
            return;
        }

        TranslateBarItems(itemsElement, items);
    }

    /// <summary>
    /// Bar items are matched purely by position against element's child nodes, not by name. A menu
    /// recurses into its own item element, so the nesting of menus in the XML follows the array
    /// nesting.
    /// </summary>
    private static void TranslateBarItems(XmlElement element, AGBarItem[] items)
    {
        if (items == null)
        {
            return;
        }

        // ChildNodes includes non-element nodes, such as comments. They still take an index, so
        // they are skipped below without shifting the later items.
        var childNodes = element.ChildNodes;
        var nodeCount = childNodes.Count;
        var itemCount = items.Length;
        var count = nodeCount < itemCount ? nodeCount : itemCount;

        for (var index = 0; index < count; index ++)
        {
            if (!(childNodes[index] is XmlElement itemElement))
            {
                continue;
            }

            // A node is applied only when its element name equals the item's runtime type name; a
            // mismatch at index 2 skips only index 2, and later indexes are still compared one to
            // one.
            if (itemElement.Name != items[index].GetType().Name)
            {
                continue;
            }

            var item = items[index];

            if (!string.IsNullOrWhiteSpace(item.Caption))
            {
                var caption = itemElement.GetAttribute("Caption");

                if (!string.IsNullOrWhiteSpace(caption))
                {
                    item.Caption = caption;
                }
            }

            // Only AGBarMenu items carry sub-items, and every other item ends here after its
            // caption.
            if (item is not AGBarMenu menu)
            {
                continue;
            }

            TranslateBarItems(itemElement, menu.Items);
        }
    }

    /// <summary>
    /// DevExpress bar items are matched by type and name. The caption and the hint are set
    /// separately, and a bar edit item hosting a lookup editor also gets its lookup columns
    /// translated from the same element.
    /// </summary>
    private static void TranslateBarItems(this XmlElement element, BarItems items)
    {
        var enumerator = ((CollectionBase)items).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not BarItem item)
                {
                    continue;
                }

                if (string.IsNullOrWhiteSpace(item.Name))
                {
                    continue;
                }

                if (!(element.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") is XmlElement itemElement))
                {
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(item.Caption))
                {
                    var caption = itemElement.GetAttribute("Caption");

                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        item.Caption = caption;
                    }
                }

                if (!string.IsNullOrWhiteSpace(item.Hint))
                {
                    var hint = itemElement.GetAttribute("Hint");

                    if (!string.IsNullOrWhiteSpace(hint))
                    {
                        item.Hint = hint;
                    }
                }

                // Only edit items whose editor is a RepositoryItemLookUpEdit have columns to
                // translate; all other items stop after the caption and hint.
                if (!(item is BarEditItem editItem))
                {
                    continue;
                }

                if (!(editItem.Edit is RepositoryItemLookUpEdit editLookUpEdit))
                {
                    continue;
                }

                TranslateColumns(itemElement, editLookUpEdit.Columns);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Translates the public fields of target that are marked with TranslatableAttribute, reading
    /// them from the nodeName child of element. There are four cases: string fields, string arrays,
    /// arrays of objects with translatable string properties, and other objects, which recurse with
    /// the field name as the node name.
    /// </summary>
    internal static void ApplyFieldValues(this XmlElement element,
        object target,
        string nodeName = "Fields")
    {
        // GetFields without binding flags returns only public fields, so private or protected
        // fields are never translated.
        var fields = target.GetType().GetFields();

        if (fields is not {Length: > 0})
        {
            return;
        }

        if (!(element.SelectSingleNode(nodeName) is XmlElement fieldsElement))
        {
            return;
        }

        var currFields = fields.Where(field => System.Attribute.GetCustomAttribute(field, typeof(TranslatableAttribute)) != null);

        foreach (var currFieldInfo in currFields)
        {
            // For a string field named title, FieldType.Name is String, so the lookup is
            // String[@Name='title'] and its Value attribute becomes the new value.
            if (currFieldInfo.FieldType == typeof(string))
            {
                if (string.IsNullOrWhiteSpace(currFieldInfo.GetValue(target) as string))
                {
                    continue;
                }

                if (!(fieldsElement.SelectSingleNode(currFieldInfo.FieldType.Name + "[@Name='" + currFieldInfo.Name + "']") is XmlElement
                    { } currFieldElement))
                {
                    continue;
                }

                var val = currFieldElement.GetAttribute("Value");

                if (string.IsNullOrWhiteSpace(val))
                {
                    continue;
                }

                currFieldInfo.SetValue(target, val);
            }
            else if (currFieldInfo.FieldType == typeof(string[]))
            {
                // A null or empty array is skipped. Otherwise the array object held by the field
                // is changed element by element, so the field keeps the same array instance.
                if (!(currFieldInfo.GetValue(target) is string[] values) || values.Length == 0)
                {
                    continue;
                }

                var elementType = currFieldInfo.FieldType.GetElementType();

                if (!(fieldsElement.SelectSingleNode(elementType.Name + "[@Name='" + currFieldInfo.Name + "']") is XmlElement
                    { } currFieldElement))
                {
                    continue;
                }

                // The child nodes are named after the element type, String, and are matched by
                // index; blank entries keep their value.
                var valueNodes = currFieldElement.SelectNodes(elementType.Name);
                var count = values.Length < valueNodes.Count ? values.Length : valueNodes.Count;

                for (var index = 0; index < count; index++)
                {
                    if (string.IsNullOrWhiteSpace(values[index]))
                    {
                        continue;
                    }

                    if (!(valueNodes[index] is XmlElement valueElement))
                    {
                        continue;
                    }

                    var val = valueElement.GetAttribute("Value");

                    if (string.IsNullOrWhiteSpace(val))
                    {
                        continue;
                    }

                    values[index] = val;
                }
            }
            else if (currFieldInfo.FieldType.IsArray)
            {
                // Handles any other array, such as Item[], where the element type's public string
                // properties marked with TranslatableAttribute are translated per array entry.
                if (!(currFieldInfo.GetValue(target) is Array currFieldValueArray) || currFieldValueArray.Length == 0)
                {
                    continue;
                }

                var fieldType = currFieldInfo.FieldType.GetElementType();

                var classFields = fieldType.GetProperties().Where(property =>
                        property.PropertyType == typeof(string)
                        && System.Attribute.GetCustomAttribute(property, typeof(TranslatableAttribute)) != null)
                    .ToArray();

                // The array element is named after the element type with the field's name, for
                // example Item[@Name='entries'], and each child node of that type corresponds to
                // one array entry in order.
                if (!(fieldsElement.SelectSingleNode(fieldType.Name + "[@Name='" + currFieldInfo.Name + "']") is XmlElement
                    { } arrayElement))
                {
                    continue;
                }

                var itemNodes = arrayElement.SelectNodes(fieldType.Name);
                var itemIndex = 0;
                var itemCount = itemNodes.Count;

                foreach (var v in currFieldValueArray)
                {
                    if (itemIndex >= itemCount)
                    {
                        break;
                    }

                    // Null entries get no translation, but they still consume a node index below,
                    // so later entries stay aligned with their nodes.
                    if (v is {})
                    {
                        foreach (var currField in classFields)
                        {
                            if (string.IsNullOrWhiteSpace(currField.GetValue(v, null) as string))
                            {
                                continue;
                            }

                            if (!(itemNodes[itemIndex] is XmlElement itemElement))
                            {
                                continue;
                            }

                            // Each property is looked up inside the entry's node as
                            // String[@Name='PropertyName'], and its Value attribute is the new
                            // text.
                            if (!(itemElement.SelectSingleNode(currField.PropertyType.Name + "[@Name='" + currField.Name + "']") is XmlElement
                                { } propertyElement))
                            {
                                continue;
                            }

                            var val = propertyElement.GetAttribute("Value");

                            if (string.IsNullOrWhiteSpace(val))
                            {
                                continue;
                            }

                            currField.SetValue(v, val, null);
                        }
                    }

                    // The index advances once per array entry, whether or not any property was
                    // set, which keeps the positional match intact.
                    itemIndex ++;
                }
            }
            else
            {
                // Any other field type is treated as a nested object: for a field named labels,
                // the recursive call searches fieldsElement for a labels child and applies that
                // object's own translatable fields.
                var obj = currFieldInfo.GetValue(target);
                if (obj == null)
                    continue;

                var str = currFieldInfo.Name;
                ApplyFieldValues(fieldsElement, obj, str);
            }
        }
    }

    /// <summary>
    /// Walks parent's direct children, translating each from the child element matched by type and
    /// name, and then walks the parent's designer component container for ToolStrips and
    /// BarManagers.
    /// </summary>
    [SuppressMessage("ReSharper", "InvertIf")]
    private static void TranslateControls(this XmlElement element, Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            var childType = child.GetType();

            // A user control is translated from its own stored element rather than from this
            // parent's element, and its subtree is not walked here.
            if (UserControlType.IsAssignableFrom(childType))
            {
                TranslateForm((UserControl)child);
                continue;
            }

            // Unnamed controls and types listed in TranslatorForm.SkippedTypes are skipped
            // together with their whole subtree.
            if (string.IsNullOrWhiteSpace(child.Name)
                || TranslatorForm.SkippedTypes.Any(skippedType => skippedType.IsAssignableFrom(childType)))
            {
                continue;
            }

            // When a named control has no element, only its descendants are searched for user
            // controls, since those carry their own translations.
            if (!(element.SelectSingleNode($"{childType.Name}[@Name='{child.Name}']") is XmlElement childElement))
            {
                TranslateNestedUserControls(child);
                continue;
            }

            // A ProgressPanel's Description is read from the Text attribute instead of a
            // Description attribute.
            if (child is ProgressPanel progressPanel)
            {
                if (!string.IsNullOrWhiteSpace(progressPanel.Description))
                {
                    var description = childElement.GetAttribute("Text");

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        progressPanel.Description = description;
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(child.Text))
            {
                var text = childElement.GetAttribute("Text");

                if (!string.IsNullOrWhiteSpace(text))
                {
                    child.Text = text;
                }
            }

            // DevExpress BaseControl tooltips are replaced only when already non-blank.
            if (child is BaseControl ctrl)
            {
                if (!string.IsNullOrWhiteSpace(ctrl.ToolTip))
                {
                    var toolTip = childElement.GetAttribute("ToolTip");

                    if (!string.IsNullOrWhiteSpace(toolTip))
                    {
                        ctrl.ToolTip = toolTip;
                    }
                }
            }

            // Each specialised branch below ends with continue, so the child controls of these
            // control types are not walked.
            if (child is ComboBox comboBox)
            {
                TranslateItems(childElement, comboBox.Items);
                continue;
            }

            if (child is ListBox listBox)
            {
                TranslateListItems(childElement, listBox.Items);
                continue;
            }

            if (child is ListView listView)
            {
                TranslateListView(childElement, listView.Columns, listView.Groups);
                continue;
            }

            if (child is ToolStrip toolStrip)
            {
                // A ToolStrip first takes the locale's MenuFont when one is set, and then its
                // items are translated positionally.
                var localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                    .Resolve<ILocale>().LocalizationStorage as LocalizationStorage;

                var locFont = localizationStorage?.MenuFont;

                if (locFont != null)
                {
                    child.Font = locFont;
                }

                TranslateItems(childElement, toolStrip.Items);
                continue;
            }

            if (child is DataGridView dataGridView)
            {
                TranslateColumns(childElement, dataGridView.Columns);
                continue;
            }

            if (child is RadioGroup radioGroup)
            {
                TranslateRadioItems(childElement, radioGroup.Properties.Items);
                continue;
            }

            if (child is LookUpEdit lookUpEdit)
            {
                TranslateColumns(childElement, lookUpEdit.Properties.Columns);
                continue;
            }

            if (child is GridControl gridControl)
            {
                TranslateRepositoryItems(childElement, gridControl.RepositoryItems);
                TranslateViews(childElement, gridControl.ViewCollection);
                continue;
            }

            if (child is TreeList treeList)
            {
                TranslateBands(childElement, treeList.Bands);
                TranslateColumns(childElement, treeList.Columns);
                continue;
            }

            // Both panels are translated against the split container's own element, so the XML for
            // the controls in both panels sits directly under it.
            if (child is SplitContainerControl splitContainer)
            {
                TranslateControls(childElement, splitContainer.Panel1);
                TranslateControls(childElement, splitContainer.Panel2);
                continue;
            }

            // No continue here: after translating its layout items, the layout control also falls
            // through to the general recursion, so its hosted controls are translated from the
            // same element.
            if (child is LayoutControl layoutControl)
            {
                TranslateLayoutItems(childElement, layoutControl.Items);
            }

            // Recursion scopes each level to the child's element, so the XML tree must mirror the
            // control tree.
            TranslateControls(childElement, child);
        }

        // The first non-public instance field of type IContainer is taken; this runs for every
        // parent visited, not only the top-level form.
        var fields = parent.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

        var currField = fields.FirstOrDefault(p => p.FieldType == typeof(System.ComponentModel.IContainer));

        if (currField != default)
        {
            // Only a System.ComponentModel.Container with a non-null Components list is walked;
            // other IContainer implementations are ignored.
            if (currField.GetValue(parent) is System.ComponentModel.Container {Components: not null} fntCnt)
            {
                foreach(var cmp in fntCnt.Components)
                {
                    // ToolStrips that live as components, rather than as child controls, get the
                    // menu font and are matched by type and name under the parent's element.
                    if (cmp is ToolStrip ts)
                    {
                        var localizationStorage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                            .Resolve<ILocale>().LocalizationStorage as LocalizationStorage;

                        var locFont = localizationStorage?.MenuFont;

                        if (locFont != null)
                        {
                            ts.Font = locFont;
                        }

                        //menu translation
                        if (element.SelectSingleNode(ts.GetType().Name + "[@Name='" + ts.Name + "']") is XmlElement colTs)
                        {
                            TranslateItems(colTs, ts.Items);
                        }

                        continue;
                    }

                    // Every component other than a ToolStrip or a BarManager is ignored.
                    if(!(cmp is BarManager))
                        continue;

                    // BarManager items are read from BarManager[@Name='Items'] under the parent's
                    // element, whatever the manager's own name.
                    if (element.SelectSingleNode(nameof(BarManager) + "[@Name='Items']") is XmlElement itemsTs)
                    {
                        TranslateBarItems(itemsTs, ((BarManager) cmp).Items);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Depth-first search for user controls below a control that has no element of its own; each
    /// user control found is translated from its own stored element, and the search does not go
    /// inside it.
    /// </summary>
    private static void TranslateNestedUserControls(Control parent)
    {
        var enumerator = parent.Controls.GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                // The cast to Control holds because Control.Controls contains only controls.
                var child = (Control) enumerator.Current;

                if (UserControlType.IsInstanceOfType(child))
                {
                    TranslateForm((UserControl)child);
                    continue;
                }

                TranslateNestedUserControls(child);
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Public entry point: a Form uses FormXmlElements and a UserControl uses
    /// UserControlXmlElements, each keyed by the full type name. Any other ContainerControl gets a
    /// null element, so ApplyFormXml applies only the font. Exceptions are logged, not rethrown.
    /// </summary>
    [SuppressMessage("ReSharper", "InvertIf")]
    public static void TranslateForm(this ContainerControl form)
    {
        try
        {
            XmlElement elX = null;
            Dictionary<string, XmlElement> elements = null;

            if (form is Form)
            {
                elements = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                    .Resolve<ILocale>().LocalizationStorage.FormXmlElements;
            }
            else if (form is UserControl)
            {
                elements = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                    .Resolve<ILocale>().LocalizationStorage.UserControlXmlElements;
            }

            if (elements != null)
            {
                // When no entry exists for the type, elX stays null, and the form still gets the
                // default font.
                elements.TryGetValue(form.GetType().FullName, out elX);
            }

            ApplyFormXml(form, elX, false);
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError("Error while translating form", ex);
        }

    }

    /// <summary>
    /// Applies the locale default font first, even when formElement is null, then the caption. With
    /// captionOnly set it stops there; otherwise it translates the controls and then the public
    /// translatable fields under Fields.
    /// </summary>
    internal static void ApplyFormXml(this ContainerControl form,
        XmlElement formElement,
        bool captionOnly)
    {
        try
        {
            if (form == null)
            {
                return;
            }

            var locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>().LocalizationStorage as LocalizationStorage;

            var defFont = locale?.DefaultFont;

            if (defFont != null)
            {
                form.Font = defFont;
            }

            if (formElement == null)
            {
                return;
            }

            // A blank form title stays blank; the Caption attribute is used only to replace
            // existing text.
            if (!string.IsNullOrWhiteSpace(form.Text))
            {
                var caption = formElement.GetAttribute("Caption");

                if (!string.IsNullOrWhiteSpace(caption))
                {
                    form.Text = caption;
                }
            }

            if (captionOnly)
            {
                return;
            }

            // Controls are translated before fields, and both calls use the same form element as
            // their root.
            TranslateControls(formElement, form);

            ApplyFieldValues(formElement, form, "Fields");
        }
        catch (Exception ex)
        {
            // Any failure during translation is logged, so a bad XML entry leaves the rest of the
            // form as it was at that moment rather than crashing the caller.
            GlobalSettings.LogError("Error while translating form", ex);
        }
    }
}
