/*
 * Builds, from a live control tree, two parallel XML element trees and a matching TreeNode
 * hierarchy. Source elements receive each component's current texts, while target elements receive
 * only the non-blank values found at the same path under an existing element, if one is given.
 * AppendControls walks a parent's Controls and hands each control kind to a helper that appends
 * its sub-items, recursing into containers. It then scans the parent's private component container
 * for BarManager items and ToolStrip components, which AppendBarItems and AppendToolStripItems
 * handle. Each node's Tag is a NodeTag linking its source and target elements with its child
 * count, and every method returns how many entries with own text were added beneath the given
 * parent.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraWaitForm;
using DevExpress.XtraLayout;

namespace ZennoDor.UI;

public partial class TranslatorForm : XtraForm
{
    /// <summary>
    /// Adds one source/target element pair and one tree node for each named bar item that has a
    /// caption, a hint, or lookup columns with entries; unnamed items and items with none of these
    /// leave nothing behind. Returns one per item with own text plus the entries counted below it,
    /// so an item with a caption and a lookup editor yielding 3 columns adds 4.
    /// </summary>
    private int AppendBarItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, BarItems items)
    {
    int count = 0;
    foreach (BarItem item in items)
    {
    if (!string.IsNullOrWhiteSpace(item.Name))
    {
    XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
    XmlElement targetElement = targetParent.OwnerDocument.CreateElement(item.GetType().Name);
    // The existing counterpart is found by element type and item name, so stored values carry over
    // only while both stay the same; with no existing parent every lookup is skipped.
    XmlElement existingElement = (existingParent != null) ? existingParent.SelectSingleNode(item.GetType().Name + ResourceStrings.Decrypt("", 61473) + item.Name + ResourceStrings.Decrypt("", 59362)) as XmlElement : null;
    TreeNode node = new TreeNode(sourceElement.Name + ResourceStrings.Decrypt("", 60262) + item.Name, 5, 5);
    int childCount = 0;
    // Only a bar edit item whose editor is a lookup contributes child entries, and its columns go
    // under this item's elements.
    if (item is BarEditItem && (((BarEditItem)item).Edit is RepositoryItemLookUpEdit))
    {
    childCount += AddLookUpColumns(sourceElement, targetElement, existingElement, node, ((RepositoryItemLookUpEdit)((BarEditItem)item).Edit).Columns);
    }
    var isEmpty = string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.Hint);
    // Elements are created up front but attached only past this test; an item failing it, with a
    // child count of zero, is simply dropped.
    if ((isEmpty == false) || (childCount > 0))
    {
    // The item name is written to both sides under the same key even when only children qualify,
    // so later lookups by type and name can match it.
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 57878), item.Name);
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 57878), item.Name);
    if (isEmpty == false)
    {
    // Own text counts once, however many of caption and hint are present.
    count++;
    if (!string.IsNullOrWhiteSpace(item.Caption))
    {
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 59868), item.Caption);
    if (existingElement != null)
    {
    // The target gets a value only when the existing element holds a non-blank one; otherwise the
    // attribute is left absent rather than empty.
    string captionTranslation = existingElement.GetAttribute(ResourceStrings.Decrypt("", 59868));
    if (!string.IsNullOrWhiteSpace(captionTranslation))
    {
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 59868), captionTranslation);
    }
    }
    }
    if (!string.IsNullOrWhiteSpace(item.Hint))
    {
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 57429), item.Hint);
    if (existingElement != null)
    {
    string hintTranslation = existingElement.GetAttribute(ResourceStrings.Decrypt("", 57429));
    if (!string.IsNullOrWhiteSpace(hintTranslation))
    {
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 57429), hintTranslation);
    }
    }
    }
    }
    sourceParent.AppendChild(sourceElement);
    targetParent.AppendChild(targetElement);
    // NodeTag keeps the element pair and the child count together on the tree node.
    node.Tag = new NodeTag(sourceElement, targetElement, childCount);
    ApplyImageIndexes(node);
    parentNode.Nodes.Add(node);
    count += childCount;
    }
    }
    }
    return count;
    }
    
    /// <summary>
    /// Recursively mirrors the named child controls of parent. The return value counts entries with
    /// own text at any depth under parent, including the bar and tool strip groups found in its
    /// components.
    /// </summary>
    private int AppendControls(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, Control parent)
    {
    int count = 0;
    foreach (Control control in parent.Controls)
    {
    ControlTypeInfo typeInfo = new ControlTypeInfo();
    typeInfo.ControlType = control.GetType();
    // Skips controls whose type is assignable to the controlType field's type, unnamed controls
    // and any type matched by SkippedTypes; a skipped control's children are not visited either.
    if (!controlType.IsAssignableFrom(typeInfo.ControlType) && !string.IsNullOrWhiteSpace(control.Name) && !SkippedTypes.Any(typeInfo.IsMatch))
    {
    XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(typeInfo.ControlType.Name);
    XmlElement targetElement = targetParent.OwnerDocument.CreateElement(typeInfo.ControlType.Name);
    XmlElement existingElement = (existingParent != null) ? existingParent.SelectSingleNode(typeInfo.ControlType.Name + ResourceStrings.Decrypt("", 57707) + control.Name + ResourceStrings.Decrypt("", 59555)) as XmlElement : null;
    TreeNode node = new TreeNode(sourceElement.Name + ResourceStrings.Decrypt("", 58902) + control.Name, 4, 4);
    int childCount = 0;
    // The checks run in order, so a control matching several of them uses only the first matching
    // helper, and only the final branch walks the control's own Controls.
    if (control is ComboBox)
    {
    childCount = BuildCollectionNodes(sourceElement, targetElement, existingElement, node, ((ComboBox)control).Items);
    }
    else if (control is ListBox)
    {
    childCount = BuildCollectionNodesFromList(sourceElement, targetElement, existingElement, node, ((ListBox)control).Items);
    }
    else if (control is ListView)
    {
    childCount = BuildListViewNodes(sourceElement, targetElement, existingElement, node, ((ListView)control).Columns, ((ListView)control).Groups);
    }
    else if (control is ToolStrip)
    {
    childCount = AppendToolStripItems(sourceElement, targetElement, existingElement, node, ((ToolStrip)control).Items);
    }
    else if (control is DataGridView)
    {
    childCount = BuildDataGridColumnNodes(sourceElement, targetElement, existingElement, node, ((DataGridView)control).Columns);
    }
    else if (control is RadioGroup)
    {
    childCount = AddRadioGroupItems(sourceElement, targetElement, existingElement, node, ((RadioGroup)control).Properties.Items);
    }
    else if (control is LookUpEdit)
    {
    childCount = AddLookUpColumns(sourceElement, targetElement, existingElement, node, ((LookUpEdit)control).Properties.Columns);
    }
    else if (control is GridControl)
    {
    childCount = AppendRepositoryItems(sourceElement, targetElement, existingElement, node, ((GridControl)control).RepositoryItems) + AppendGridViews(sourceElement, targetElement, existingElement, node, ((GridControl)control).ViewCollection);
    }
    else if (control is TreeList)
    {
    childCount = AddBands(sourceElement, targetElement, existingElement, node, ((TreeList)control).Bands) + AddColumns(sourceElement, targetElement, existingElement, node, ((TreeList)control).Columns);
    }
    else if (control is SplitContainerControl)
    {
    // Split containers are walked through their two panels, whose controls are attached directly
    // under this control's node.
    childCount = AppendControls(sourceElement, targetElement, existingElement, node, ((SplitContainerControl)control).Panel1) + AppendControls(sourceElement, targetElement, existingElement, node, ((SplitContainerControl)control).Panel2);
    }
    else
    {
    // A layout control counts both its layout items and its ordinary child controls; any other
    // control just recurses.
    if (control is LayoutControl)
    {
    childCount = AddLayoutItems(sourceElement, targetElement, existingElement, node, ((LayoutControl)control).Items);
    }
    childCount += AppendControls(sourceElement, targetElement, existingElement, node, control);
    }
    
    // Progress panels supply their Description as the text, and tool tips are read only from
    // BaseControl descendants.
    string text = (control is ProgressPanel) ? ((ProgressPanel)control).Description : control.Text;
    string toolTip = (control is BaseControl) ? ((BaseControl)control).ToolTip : null;
    var isEmpty = string.IsNullOrWhiteSpace(text) && string.IsNullOrWhiteSpace(toolTip);
    // A control with children is always kept; one with only own text is kept unless it is a
    // BaseEdit whose EditValue is null. For example, a GroupControl with a caption holding two
    // labels with text returns 1 + 2 = 3.
    if ((childCount > 0) || (isEmpty == false) && ((control is BaseEdit) == false || ((BaseEdit)control).EditValue != null))
    {
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 63078), control.Name);
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 63078), control.Name);
    if (isEmpty == false)
    {
    count++;
    if (!string.IsNullOrWhiteSpace(text))
    {
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 63643), text);
    if (existingElement != null)
    {
    // text and toolTip are reused for the stored values only after the source attributes are set,
    // so the source keeps the live text.
    text = existingElement.GetAttribute(ResourceStrings.Decrypt("", 63643));
    if (!string.IsNullOrWhiteSpace(text))
    {
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 63643), text);
    }
    }
    }
    if (!string.IsNullOrWhiteSpace(toolTip))
    {
    sourceElement.SetAttribute(ResourceStrings.Decrypt("", 63238), toolTip);
    if (existingElement != null)
    {
    toolTip = existingElement.GetAttribute(ResourceStrings.Decrypt("", 63238));
    if (!string.IsNullOrWhiteSpace(toolTip))
    {
    targetElement.SetAttribute(ResourceStrings.Decrypt("", 63238), toolTip);
    }
    }
    }
    }
    sourceParent.AppendChild(sourceElement);
    targetParent.AppendChild(targetElement);
    node.Tag = new NodeTag(sourceElement, targetElement, childCount);
    ApplyImageIndexes(node);
    parentNode.Nodes.Add(node);
    count += childCount;
    }
    }
    }
    // After the children, the parent's own private components field, picked by the FilterCache
    // predicate, is scanned if it holds a Container.
    FieldInfo componentsField = parent.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(FilterCache.CharPredicates.IsComponentsField);
    if (componentsField != null && componentsField.GetValue(parent) is Container container)
    {
    // Items of every BarManager in the container are merged under one BarManager element pair and
    // node keyed by barKey, so a stored lookup finds them however many managers exist.
    XmlElement barSource = sourceParent.OwnerDocument.CreateElement(typeof(BarManager).Name);
    XmlElement barTarget = targetParent.OwnerDocument.CreateElement(typeof(BarManager).Name);
    string barKey = ResourceStrings.Decrypt("", 62024);
    XmlElement barExisting = (existingParent != null) ? existingParent.SelectSingleNode(typeof(BarManager).Name + ResourceStrings.Decrypt("", 57707) + barKey + ResourceStrings.Decrypt("", 59555)) as XmlElement : null;
    TreeNode barNode = new TreeNode(barSource.Name + ResourceStrings.Decrypt("", 58902) + barKey, 4, 4);
    int barCount = 0;
    foreach (Component component in container.Components)
    {
    if (component is BarManager)
    {
    barCount += AppendBarItems(barSource, barTarget, barExisting, barNode, ((BarManager)component).Items);
    }
    }
    // The bar group is attached only when at least one bar item counted, and the group itself adds
    // nothing to the count.
    if (barCount > 0)
    {
    barSource.SetAttribute(ResourceStrings.Decrypt("", 63078), barKey);
    barTarget.SetAttribute(ResourceStrings.Decrypt("", 63078), barKey);
    sourceParent.AppendChild(barSource);
    targetParent.AppendChild(barTarget);
    barNode.Tag = new NodeTag(barSource, barTarget, barCount);
    ApplyImageIndexes(barNode);
    parentNode.Nodes.Add(barNode);
    count += barCount;
    }
    // Each ToolStrip component gets its own group keyed by its Name, kept only if its items
    // yielded entries.
    foreach (Component component in container.Components)
    {
    if (component is ToolStrip)
    {
    XmlElement stripSource = sourceParent.OwnerDocument.CreateElement(component.GetType().Name);
    XmlElement stripTarget = targetParent.OwnerDocument.CreateElement(component.GetType().Name);
    string stripName = ((ToolStrip)component).Name;
    XmlElement stripExisting = (existingParent != null) ? existingParent.SelectSingleNode(component.GetType().Name + ResourceStrings.Decrypt("", 57707) + stripName + ResourceStrings.Decrypt("", 59555)) as XmlElement : null;
    TreeNode stripNode = new TreeNode(stripSource.Name + ResourceStrings.Decrypt("", 58902) + stripName, 4, 4);
    int stripCount = AppendToolStripItems(stripSource, stripTarget, stripExisting, stripNode, ((ToolStrip)component).Items);
    if (stripCount > 0)
    {
    stripSource.SetAttribute(ResourceStrings.Decrypt("", 63078), stripName);
    stripTarget.SetAttribute(ResourceStrings.Decrypt("", 63078), stripName);
    sourceParent.AppendChild(stripSource);
    targetParent.AppendChild(stripTarget);
    stripNode.Tag = new NodeTag(stripSource, stripTarget, stripCount);
    ApplyImageIndexes(stripNode);
    parentNode.Nodes.Add(stripNode);
    count += stripCount;
    }
    }
    }
    }
    return count;
    }
}
