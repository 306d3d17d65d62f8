/*
 * Builds two parallel XML trees and a TreeView hierarchy that describe the translatable texts of
 * forms and their controls. The first tree holds the current texts; the second holds the values
 * found in a previously loaded structure, matched by element type and name.
 * AppendAssemblyFormNodes finds the ContainerControl subclasses in an assembly that pass an
 * optional filter, creates each one and walks its controls. AppendControlNodes walks child
 * controls recursively and hands specialised controls to per-type Build helpers. It then reads a
 * private Container field to collect BarManager items and component ToolStrips. Each method
 * returns a count of entries, and a parent attaches a node only when that node's subtree counted
 * something.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraWaitForm;
using GarraTix;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace ZennoDor.UI
{
    /// <summary>
    /// форма перевода с рекурсивным поиском контролов
    /// </summary>
    public partial class TranslatorForm: XtraForm
    {
        /// <summary>
        /// Рекурсивный обход контролов
        /// </summary>
        int AppendControlNodes(XmlElement iFirstXml, XmlElement iSecondXML, XmlElement iIgnoreAttrXML, TreeNode iNode, Control iControl)
        {
            //Общее кол-во элементов для коннтролов
            int cTotalCount = 0;
            //читаем контролы
            foreach (Control c in iControl.Controls)
            {
                // A control is skipped together with its whole subtree if its type is assignable
                // to ComponentBaseType, if it has no name, or if its exact type is listed in
                // ExcludedTypes. A subclass of an excluded type is not skipped. Unnamed controls
                // could not be matched by the name lookup below.
                Type controlType = c.GetType();
                //проверяем на подходящий тип
                if (ComponentBaseType.IsAssignableFrom(controlType) || String.IsNullOrWhiteSpace(c.Name) || ExcludedTypes.Any(T => controlType == T))
                    continue;

                //создаем элементы Xml для свойств и текстов
                XmlElement xControl = iFirstXml.OwnerDocument.CreateElement(controlType.Name);
                // The twin element is created in the second document, so whatever is appended to
                // the first tree gets a matching element at the same place in the second tree.
                XmlElement xControlInv = iSecondXML.OwnerDocument.CreateElement(controlType.Name);

                //если сруктура была загружена, пытаемся получить по имени соответствующий Xml элемент
                XmlElement xIgnoreControl = iIgnoreAttrXML != null
                    ? iIgnoreAttrXML.SelectSingleNode(controlType.Name + "[@" + TranslateConsts.c_ParamName + "='" + c.Name + "']") as XmlElement
                    : null;

                //TreeNode для отрисовки
                TreeNode controlNode = new TreeNode(xControl.Name + TranslateConsts.c_DelemiterForTree + c.Name, 4, 4);

                //Разные контролы с разными свойствами
                int controlProps = 0;

                // The branches are checked in order, and the first match wins. Only the
                // SplitContainerControl branch and the final else descend into child controls. The
                // other branches read only the listed item collections, so the child controls of,
                // for example, a GridControl are not visited.
                if (c is ComboBox)
                    controlProps = BuildListXmlTree(xControl, xControlInv, xIgnoreControl, controlNode, ((ComboBox)c).Items);
                else if (c is ListBox)
                    controlProps = BuildListXmlTreeEntry(xControl, xControlInv, xIgnoreControl, controlNode, ((ListBox)c).Items);
                else if (c is ListView)
                    controlProps = BuildListViewXmlTree(xControl, xControlInv, xIgnoreControl, controlNode, ((ListView)c).Columns, ((ListView)c).Groups);
                else if (c is ToolStrip)
                    controlProps = BuildToolStripItems(xControl, xControlInv, xIgnoreControl, controlNode, ((ToolStrip)c).Items);
                else if (c is DataGridView)
                    controlProps = BuildGridColumnsXmlTree(xControl, xControlInv, xIgnoreControl, controlNode, ((DataGridView)c).Columns);
                else if (c is RadioGroup)
                    controlProps = BuildRadioGroupTree(xControl, xControlInv, xIgnoreControl, controlNode, ((RadioGroup)c).Properties.Items);
                else if (c is LookUpEdit)
                    controlProps = BuildLookUpColumnTree(xControl, xControlInv, xIgnoreControl, controlNode, ((LookUpEdit)c).Properties.Columns);
                else if (c is GridControl)
                    controlProps = BuildRepositoryItemTree(xControl, xControlInv, xIgnoreControl, controlNode, ((GridControl)c).RepositoryItems) +
                        BuildGridViewTree(xControl, xControlInv, xIgnoreControl, controlNode, ((GridControl)c).ViewCollection);
                else if (c is TreeList)
                    controlProps = BuildTreeListBands(xControl, xControlInv, xIgnoreControl, controlNode, ((TreeList)c).Bands) +
                        BuildTreeListColumns(xControl, xControlInv, xIgnoreControl, controlNode, ((TreeList)c).Columns);
                else if (c is SplitContainerControl)
                    controlProps = AppendControlNodes(xControl, xControlInv, xIgnoreControl, controlNode, ((SplitContainerControl)c).Panel1) +
                        AppendControlNodes(xControl, xControlInv, xIgnoreControl, controlNode, ((SplitContainerControl)c).Panel2);
                else
                {
                    // A LayoutControl contributes its layout items and also its ordinary child
                    // controls through the recursion below, so both counts are added with +=.
                    if (c is LayoutControl)
                        controlProps += BuildLayoutItemTree(xControl, xControlInv, xIgnoreControl, controlNode,
                            ((LayoutControl)c).Items);
                    //прогоняем рекурсивно
                    controlProps += AppendControlNodes(xControl, xControlInv, xIgnoreControl, controlNode, c);
                }

                // For a ProgressPanel the Description is read instead of Text. A tooltip is read
                // only from BaseControl descendants; for other controls it stays null.
                string sControlText = c is ProgressPanel ? ((ProgressPanel)c).Description : c.Text;
                string sControlTooltip = c is BaseControl ? ((BaseControl)c).ToolTip : null;
                bool noTextToPut = String.IsNullOrWhiteSpace(sControlText) && String.IsNullOrWhiteSpace(sControlTooltip);
                // A control with no counted sub-entries is dropped when it has neither text nor
                // tooltip. It is also dropped when it is a BaseEdit whose EditValue is null, even
                // if its Text is non-empty.
                if (controlProps == 0)
                {
                    if (noTextToPut)
                        continue;
                    if (c is BaseEdit && ((BaseEdit) c).EditValue == null)
                        continue;
                }
                // The name attribute is the key the XPath lookup matches on when a stored
                // structure is loaded. Both twins carry it, even when only sub-entries were found.
                xControl.SetAttribute(TranslateConsts.c_ParamName, c.Name);
                xControlInv.SetAttribute(TranslateConsts.c_ParamName, c.Name);
                if (!noTextToPut)
                {
                    // A control's own text and tooltip together count as one entry, not two.
                    cTotalCount++;
                    // Добавочные свойства записаны как атрибуты, чтобы не плодить узлы xml
                    if (!String.IsNullOrWhiteSpace(sControlText))
                    {
                        // The first tree always gets the live text. The second tree gets the
                        // stored value only when a matching loaded element exists and its value is
                        // not blank. An untranslated entry therefore leaves the attribute absent
                        // instead of copying the source text.
                        xControl.SetAttribute(TranslateConsts.c_PropertyTextName, sControlText);
                        if (xIgnoreControl != null)
                        {
                            // sControlText is reused here, so from this point on it holds the
                            // stored value and no longer the control's text.
                            sControlText = xIgnoreControl.GetAttribute(TranslateConsts.c_PropertyTextName);
                            if (!string.IsNullOrWhiteSpace(sControlText))
                                xControlInv.SetAttribute(TranslateConsts.c_PropertyTextName, sControlText);
                        }
                    }
                    // The tooltip follows the same rule as the text: the live value goes into the
                    // first tree, and a non-blank stored value goes into the second.
                    if (!String.IsNullOrWhiteSpace(sControlTooltip))
                    {
                        xControl.SetAttribute(TranslateConsts.c_PropertyTooltipName, sControlTooltip);
                        if (xIgnoreControl != null)
                        {
                            sControlTooltip = xIgnoreControl.GetAttribute(TranslateConsts.c_PropertyTooltipName);
                            if (!string.IsNullOrWhiteSpace(sControlTooltip))
                                xControlInv.SetAttribute(TranslateConsts.c_PropertyTooltipName, sControlTooltip);
                        }
                    }
                }
                // Child elements were already attached to xControl by the helpers and recursion
                // above. Appending it now places the complete subtree in both trees.
                iFirstXml.AppendChild(xControl);

                iSecondXML.AppendChild(xControlInv);
                // The tag links the tree node to both twin elements and to the sub-entry count.
                // The control's own text entry is not part of that count.
                controlNode.Tag = new NodeTag(xControl, xControlInv, controlProps);
                AssignNodeImages(controlNode);
                //добавляем как узел
                iNode.Nodes.Add(controlNode);
                //суммируем счетчики
                cTotalCount += controlProps;
            }

            //Рекурсивно проходимся по свойствам класса
            FieldInfo fInfo = iControl.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(pInfo => pInfo.FieldType == typeof(System.ComponentModel.Container));
            // GetFields returns fields declared with exactly the Container type on the runtime
            // type only. Private fields of base classes are not returned.
            if (fInfo != null)
            {
                // If the field holds null, the whole component pass below is skipped.
                System.ComponentModel.Container container = fInfo.GetValue(iControl) as System.ComponentModel.Container;
                if (container != null)
                {
                    XmlElement xBarManager = iFirstXml.OwnerDocument.CreateElement(typeof(BarManager).Name);
                    XmlElement xBarManagerInv = iSecondXML.OwnerDocument.CreateElement(typeof(BarManager).Name);
                    // The element and node use this fixed name, not the component's own name.
                    // Items from every BarManager in the container are merged under this single
                    // element.
                    string bmName = "barManager1";

                    //если сруктура была загружена, пытаемся получить по имени соответствующий Xml элемент
                    XmlElement xIgnoreBarManager = iIgnoreAttrXML != null
                        ? iIgnoreAttrXML.SelectSingleNode(typeof(BarManager).Name + "[@" + TranslateConsts.c_ParamName + "='" + bmName + "']") as XmlElement
                        : null;

                    //TreeNode для отрисовки
                    TreeNode barManagerNode = new TreeNode(xBarManager.Name + TranslateConsts.c_DelemiterForTree + bmName, 4, 4);

                    //Разные контролы с разными свойствами
                    int barManagerProps = 0;

                    foreach (var comp in container.Components)
                        if (comp is BarManager)
                            barManagerProps += BuildBarItemCollection(xBarManager, xBarManagerInv, xIgnoreBarManager, barManagerNode, ((BarManager)comp).Items);

                    // The prepared BarManager elements are attached only when at least one bar
                    // item was counted. Otherwise they are left unattached and discarded.
                    if (barManagerProps > 0)
                    {
                        xBarManager.SetAttribute(TranslateConsts.c_ParamName, bmName);
                        xBarManagerInv.SetAttribute(TranslateConsts.c_ParamName, bmName);
                        iFirstXml.AppendChild(xBarManager);
                        iSecondXML.AppendChild(xBarManagerInv);

                        barManagerNode.Tag = new NodeTag(xBarManager, xBarManagerInv, barManagerProps);
                        AssignNodeImages(barManagerNode);
                        iNode.Nodes.Add(barManagerNode);
                        cTotalCount += barManagerProps;
                    }

                    // A second pass picks up ToolStrips that are registered as components, such as
                    // a ContextMenuStrip, rather than as child controls. Each one gets its own
                    // element, named by its type and its Name.
                    foreach (var comp in container.Components)
                    {
                        if (comp is ToolStrip)
                        {
                            XmlElement xToolStrip = iFirstXml.OwnerDocument.CreateElement(comp.GetType().Name);
                            XmlElement xToolStripInv = iSecondXML.OwnerDocument.CreateElement(comp.GetType().Name);
                            // Unlike the child-control loop, this pass does not skip a strip with
                            // a blank Name.
                            string tsName = ((ToolStrip)comp).Name;

                            //если сруктура была загружена, пытаемся получить по имени соответствующий Xml элемент
                            XmlElement xIgnoreToolStrip = iIgnoreAttrXML != null
                                ? iIgnoreAttrXML.SelectSingleNode(comp.GetType().Name + "[@" + TranslateConsts.c_ParamName + "='" + tsName + "']") as XmlElement
                                : null;

                            //TreeNode для отрисовки
                            TreeNode toolStripNode = new TreeNode(xToolStrip.Name + TranslateConsts.c_DelemiterForTree + tsName, 4, 4);
                            //Разные контролы с разными свойствами
                            int toolStripProps = BuildToolStripItems(xToolStrip, xToolStripInv, xIgnoreToolStrip, toolStripNode, ((ToolStrip)comp).Items);
                            // A strip is attached only when it has counted items. The strip's own
                            // text is not read here.
                            if (toolStripProps != 0)
                            {
                                xToolStrip.SetAttribute(TranslateConsts.c_ParamName, tsName);
                                xToolStripInv.SetAttribute(TranslateConsts.c_ParamName, tsName);
                                iFirstXml.AppendChild(xToolStrip);
                                iSecondXML.AppendChild(xToolStripInv);

                                toolStripNode.Tag = new NodeTag(xToolStrip, xToolStripInv, toolStripProps);
                                AssignNodeImages(toolStripNode);
                                iNode.Nodes.Add(toolStripNode);
                                cTotalCount += toolStripProps;
                            }
                        }
                    }
                }
            }
            // The total adds up the text entries of direct controls, the counts of every attached
            // control node, the bar items and the component strip items.
            return cTotalCount;
        }

        /// <summary>
        /// Рекурсивный обход форм и контролов
        /// </summary>
        int AppendAssemblyFormNodes(XmlElement iFirstXml, XmlElement iSecondXML, XmlElement iIgnoreAttrXML, TreeNode iNode, Assembly iAssembly, Func<Type, bool> ignoreTypesCond, XmlElement iSelectedNode)
        {
            //Текущее кол-во элементов
            int cTotalCount = default;

            // GetTypes is called outside the try below, so a type-loading failure propagates to
            // the caller. IsSubclassOf excludes ContainerControl itself.
            var props = iAssembly.GetTypes().Where(f => f.IsSubclassOf(typeof(ContainerControl))).ToList();
            // The predicate works as an include filter: a type is kept only when it returns true.
            if (ignoreTypesCond != null)
                props = props.Where(f => ignoreTypesCond(f)).ToList();
            // The sort fixes the order in which forms are traversed, and therefore the order of
            // their XML elements and tree nodes.
            props.Sort(TypeComparer);

            // With no candidate types, nothing is created and zero is returned.
            if (props.Count <= 0)
                return cTotalCount;

            // All forms share one tabs element and one tree node. Each form's controls go directly
            // under it, not under a separate element per form.
            XmlElement xForm = iFirstXml.OwnerDocument.CreateElement(TranslateConsts.c_TreeTabsNode);
            XmlElement xFormInv = iSecondXML.OwnerDocument.CreateElement(TranslateConsts.c_TreeTabsNode);
            //если сруктура была загружена, пытаемся получить по имени соответствующий Xml элемент
            XmlElement xIgnoreForm = iIgnoreAttrXML != null
                ? iIgnoreAttrXML.SelectSingleNode(TranslateConsts.c_TreeTabsNode) as XmlElement
                : null;
            // The tabs element found in the selected structure is passed on to the traversal of
            // every form.
            XmlElement xSelectedForm = iSelectedNode != null
                ? iSelectedNode.SelectSingleNode(TranslateConsts.c_TreeTabsNode) as XmlElement
                : null;
            //TreeNode для отрисовки
            TreeNode formNode = new TreeNode(xForm.Name, 0, 0);
            StringBuilder errorMessage = new StringBuilder();

            foreach (Type t in props)
            {
                // A failure while creating or walking one form is recorded, and the loop goes on
                // with the next type. Examples are an abstract type, a missing parameterless
                // constructor or an exception thrown by a constructor.
                try
                {
                    //Создаем экземпляр формы посредством активатора
                    using (ContainerControl form = (ContainerControl)Activator.CreateInstance(t))
                    {
                        // The form is disposed right after it is walked. Only the XML elements and
                        // tree nodes built from it remain.
                        cTotalCount += AppendControlNodes(xForm, xFormInv, xIgnoreForm, formNode, form, xSelectedForm);
                    }
                }
                catch (Exception exc) 
                {
                    // Each failed type adds one line: its full name, then the exception message.
                    errorMessage.AppendLine(t.FullName + ": " + exc.Message);
                }
            }

            // All collected errors are logged and shown together in one message box after every
            // type has been tried.
            if (errorMessage.Length > 0)
            {
                GlobalSettings.LogError(str_ErrorCreateForms + Environment.NewLine + errorMessage);
                XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateForms + Environment.NewLine + errorMessage, Application.ProductName,
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Partial results are kept. If some forms failed but others counted entries, the tabs
            // element is still attached.
            if (cTotalCount > 0)
            {
                iFirstXml.AppendChild(xForm);
                iSecondXML.AppendChild(xFormInv);

                // The node's count is the sum over all forms.
                formNode.Tag = new NodeTag(xForm, xFormInv, cTotalCount);
                AssignNodeImages(formNode);

                //добавляем как узел
                iNode.Nodes.Add(formNode);
            }
            // When this returns zero, neither tree nor iNode has received anything.
            return cTotalCount;
        }

    }

}
