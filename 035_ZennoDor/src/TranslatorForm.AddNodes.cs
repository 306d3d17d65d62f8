/*
 * Builds two parallel XML trees and a matching TreeNode hierarchy from UI objects, so that
 * original strings and their translations can be edited side by side. The objects are bar items,
 * types found in an assembly, and modules with their settings descriptions. For each entry the
 * code creates a source element holding the original caption, description, name or version. It
 * creates a target element with the same name, which receives a value only when an existing
 * element at the same place has a non-empty one. Each entry's node is tagged with an abf built
 * from the source/target pair and a count, passed to this.xaf, and attached to its parent node.
 * Counts returned by these methods and by the xaf overloads are summed upward, and in most cases a
 * container is appended only when its count is positive.
 */
namespace ZennoDor {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using ZennoDor.Classes;
    using Microsoft.Win32.SafeHandles;

    using GarraTix;

    using DevExpress.XtraEditors.Repository;

    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Walks a bar item collection and adds one source/target pair and one tree node per named
        /// item that has text or translatable children. It returns the number of entries found,
        /// where each item with text counts as one and its children's count is added on top. For
        /// example, an item with a caption and a lookup editor whose buttons yield 2 adds 3, and an
        /// item with no text but the same buttons adds 2.
        /// </summary>
        private int AddBarItemNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, BarItems items) {
            int result = 0;

            // Items with a null or empty Name are skipped entirely, because the existing
            // translation is matched by the name attribute.
            foreach (BarItem item in items) {
                if (null != item.Name && 0 != item.Name.Length) {
                    // The element name is the item's full runtime type name, so items of different
                    // bar item classes are kept apart even when their names are equal.
                    XmlElement source = sourceParent.OwnerDocument.CreateElement(item.GetType().ToString());
                    XmlElement target = targetParent.OwnerDocument.CreateElement(item.GetType().ToString());
                    // Finds the previous translation by type and name. For a BarButtonItem named
                    // "btnSave" this is the XPath "DevExpress.XtraBars.BarButtonItem[@name =
                    // 'btnSave']" evaluated under existingParent. With no existing parent, the
                    // lookup is null and no target values are copied.
                    XmlElement existing = null != existingParent ? existingParent.SelectSingleNode(string.Concat(item.GetType().ToString(), "[@name = '", item.Name, "']")) as XmlElement : null;

                    // The node label is the element name followed by " [" and the item name; image
                    // index 5 is used for both states.
                    TreeNode itemNode = new TreeNode(
                        source.Name + " [" + item.Name, 5, 5);
                    int childCount = 0;

                    // Only edit items whose repository editor is a lookup edit contribute
                    // children, namely the editor's buttons, walked by the xaf overload that takes
                    // a button collection.
                    if (item is BarEditItem) {
                        if ((item as BarEditItem).Edit is RepositoryItemLookUpEdit) {
                            childCount += this.xaf(source, target, existing,
                                itemNode, ((RepositoryItemLookUpEdit)(item as BarEditItem).Edit).Buttons);
                        }
                    }

                    // An item is text-free only when both Caption and Description are null or
                    // empty.
                    bool hasNoText = string.IsNullOrEmpty(item.Caption) && string.IsNullOrEmpty(item.Description);

                    // An item is kept if it has text or if its buttons produced entries. A
                    // text-free item with children still gets a name attribute and a node, but it
                    // does not add its own one to the result.
                    if (false == hasNoText || 0 != childCount) {
                        source.SetAttribute("name", item.Name);
                        target.SetAttribute("name", item.Name);

                        // Only items with text count themselves; caption and description are
                        // copied into source independently, each only when non-empty.
                        if (false == hasNoText) {
                            ++result;

                            if (false == string.IsNullOrEmpty(item.Caption)) {
                                source.SetAttribute("caption", item.Caption);

                                // The target receives the translated caption only if the existing
                                // element has a non-empty one. Otherwise the target element stays
                                // without that attribute.
                                if (null != existing) {
                                    string caption = existing.GetAttribute("caption");
                                    if (false == string.IsNullOrEmpty(caption)) {
                                        target.SetAttribute("caption", caption);
                                    }
                                }
                            }
                            if (false == string.IsNullOrEmpty(item.Description)) {
                                source.SetAttribute("description", item.Description);

                                if (null != existing) {
                                    string description = existing.GetAttribute("description");
                                    if (false == string.IsNullOrEmpty(description)) {
                                        target.SetAttribute("description", description);
                                    }
                                }
                            }
                        }

                        // The elements are appended only after all attributes are set, and only
                        // for kept items, so skipped items leave nothing in either document.
                        sourceParent.AppendChild(source);
                        targetParent.AppendChild(target);

                        // The tag pairs the two elements with this item's child count, not
                        // including the item's own one.
                        itemNode.Tag = new abf(source, target, childCount);
                        this.xaf(itemNode);

                        parentNode.Nodes.Add(itemNode);
                        result += childCount;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Instantiates every non-attribute type in the assembly as a ContainerControl and walks
        /// each one into a shared "Controls" element. It returns the total count from those walks,
        /// and appends the element and node only when that total is positive.
        /// </summary>
        private int AddFormNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, Assembly assembly) {
            int result = 0;

            Type[] types = assembly.GetTypes();
            // Attribute types are excluded before instantiation. Every other type, whatever its
            // base, is still attempted below.
            List<Type> lst = types.Where(type => false == typeof(Attribute).IsAssignableFrom(type)).ToList();
            // The list is sorted with the wwj comparison, so the walk order does not depend on the
            // order in which the assembly reports its types.
            lst.Sort(wwj);

            if (0 < lst.Count) {
                XmlElement source = sourceParent.OwnerDocument.CreateElement("Controls");
                XmlElement target = targetParent.OwnerDocument.CreateElement("Controls");
                // This writes an element named "Controls", the same name AddControlNodes uses, and
                // the previous translation is looked up under that name.
                XmlElement existing = null != existingParent ? existingParent.SelectSingleNode("Controls") as XmlElement : null;

                // The node exists before the loop so that each walked form can attach its nodes
                // beneath it; it is discarded if nothing is found.
                TreeNode formsNode = new TreeNode(source.Name, 0, 0);
                // Failures are collected rather than shown one by one, so a bad type does not stop
                // the remaining types from being processed.
                System.Text.StringBuilder errors = new StringBuilder();
                foreach (Type type in lst) {
                    try {
                        // Each type is created through its parameterless constructor and cast to
                        // ContainerControl. The using block disposes the instance once the xaf
                        // walk has read it.
                        using (ContainerControl control = (ContainerControl)Activator.CreateInstance(type)) {
                            result += xaf(source, target, existing, formsNode, control);
                        }
                    } catch (Exception ex) {
                        // Each failure is recorded as the type's full name, " [", and the
                        // exception message. Examples are a missing public parameterless
                        // constructor, an abstract type, or a type that is not a ContainerControl.
                        errors.AppendLine(string.Concat(type.FullName, " [", ex.Message));
                    }
                }

                // All collected errors are reported once, after the loop. The format string
                // receives the newline and the error list as its two arguments, and the same text
                // is logged through GlobalSettings.agqo and shown in a message box.
                if (0 < errors.Length) {
                    GlobalSettings.agqo(string.Format(str_ErrorCreateForms, Environment.NewLine, errors), null, null);
                    XtraMessageBox.Show(Form.ActiveForm, string.Format(str_ErrorCreateForms, Environment.NewLine, errors), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // With a total of zero the "Controls" element and its node are dropped, even
                // though they were created and possibly filled by the walks.
                if (0 < result) {
                    sourceParent.AppendChild(source);
                    targetParent.AppendChild(target);

                    formsNode.Tag = new abf(source, target, result);
                    this.xaf(formsNode);

                    parentNode.Nodes.Add(formsNode);
                }
            }

            return result;
        }


        /// <summary>
        /// Works like AddFormNodes, but only for assembly types accepted by the xaf(Type)
        /// predicate, and with its own error message format. It returns the summed count and
        /// appends the "Controls" element and node only when that sum is positive.
        /// </summary>
        private int AddControlNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, Assembly assembly) {
            int result = 0;

            List<Type> types = assembly.GetTypes().Where(type => xaf(type)).ToList();
            types.Sort(wwj);

            if (0 < types.Count) {
                XmlElement source = sourceParent.OwnerDocument.CreateElement("Controls");
                XmlElement target = targetParent.OwnerDocument.CreateElement("Controls");
                XmlElement existing = null != existingParent ? existingParent.SelectSingleNode("Controls") as XmlElement : null;

                TreeNode controlsNode = new TreeNode(source.Name, 0, 0);
                StringBuilder errors = new StringBuilder();
                foreach (Type type in types) {
                    try {
                        // As above, each accepted type must have a public parameterless
                        // constructor and be a ContainerControl. Anything else lands in the error
                        // list instead of aborting the loop.
                        using (ContainerControl control = (ContainerControl)Activator.CreateInstance(type)) {
                            result += xaf(source, target, existing, controlsNode, control);
                        }
                    } catch (Exception ex) {
                        errors.AppendLine(string.Concat(type.FullName, " [", ex.Message));
                    }
                }

                // Errors are reported once, both logged and shown, using the controls-specific
                // format string.
                if (0 < errors.Length) {
                    GlobalSettings.agqo(string.Format(str_ErrorCreateControls, Environment.NewLine, errors), null, null);
                    XtraMessageBox.Show(Form.ActiveForm, string.Format(str_ErrorCreateControls, Environment.NewLine, errors), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (0 < result) {
                    sourceParent.AppendChild(source);
                    targetParent.AppendChild(target);

                    controlsNode.Tag = new abf(source, target, result);
                    this.xaf(controlsNode);

                    parentNode.Nodes.Add(controlsNode);
                }
            }

            return result;
        }


        /// <summary>
        /// Builds a "Modules" element with one child per module class. Each child holds its bar
        /// items, its settings controls, its settings descriptions and its own name, version and
        /// description. The result is the total count over all modules. Because every module adds
        /// at least one for its name, a non-empty list always yields a positive total, so the
        /// "Modules" container is attached whenever the list is non-empty.
        /// </summary>
        private int AddModuleNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, List<ModuleClassInfo> modules) {
            int result = 0;

            // An empty module list returns 0 without creating anything.
            if (0 < modules.Count) {
                XmlElement sourceModules = sourceParent.OwnerDocument.CreateElement("Modules");
                XmlElement targetModules = targetParent.OwnerDocument.CreateElement("Modules");
                XmlElement existingModules = null != existingParent ? existingParent.SelectSingleNode("Modules") as XmlElement : null;

                TreeNode modulesNode = new TreeNode(sourceModules.Name, 0, 0);

                foreach (ModuleClassInfo moduleInfo in modules) {
                    // Module creation is not wrapped in a try block, so a constructor failure
                    // leaves this method instead of being collected as an error.
                    IAutoGRAPHModule module = (IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type);

                    // The settings objects are read up front for each settings type and element
                    // type combination, because they are passed to the control gathering calls
                    // below.
                    object moduleAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.MODULE);
                    object moduleExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.MODULE);

                    object referenceClient = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.CLIENT, ElementType.REFERENCE);
                    object referenceAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.REFERENCE);

                    object blankClient = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.CLIENT, ElementType.BLANK);
                    object blankAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.BLANK);

                    object tableClient = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.CLIENT, ElementType.TABLE);
                    object tableAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.TABLE);

                    object formsClient = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.CLIENT, ElementType.DERIVEDFORMS);
                    object formsAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.DERIVEDFORMS);

                    object docsClient = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.CLIENT, ElementType.DERIVEDDOCS);
                    object docsAdmin = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.ADMIN, ElementType.DERIVEDDOCS);

                    // Elements are named after the module's TypeName, and the existing translation
                    // is looked up by that same name under the existing "Modules" element.
                    XmlElement source = sourceModules.OwnerDocument.CreateElement(moduleInfo.TypeName);
                    XmlElement target = targetModules.OwnerDocument.CreateElement(moduleInfo.TypeName);
                    XmlElement existing = null != existingModules ? existingModules.SelectSingleNode(moduleInfo.TypeName) as XmlElement : null;

                    TreeNode moduleNode = new TreeNode(source.Name, 2, 2);
                    int moduleCount = 0;

                    // Modules that do not implement IBarItems, or that return null or an empty
                    // array, contribute no bar items.
                    IBarItems barItemsProvider = module as IBarItems;
                    if (null != barItemsProvider) {
                        AGBarItem[] barItems = barItemsProvider.GetBarItems((string)null, ModuleControlsFlags.NONE, ToolbarBindingFlags.NONE);

                        if (null != barItems) {
                            if (0 < barItems.Count()) {
                                moduleCount += xaf(source, target, existing, moduleNode, barItems);
                            }
                        }
                    }

                    // The xaf calls below each add the module's settings controls for one element
                    // type and settings type into this shared list.
                    List<ModuleControl> controls = new List<ModuleControl>();

                    // At module level the SERVER and ADMIN calls receive no settings objects,
                    // while the EXPLORER call receives the module's admin settings.
                    xaf(module, controls, ElementType.MODULE, SettingsType.SERVER, null, null, null, null);
                    xaf(module, controls, ElementType.MODULE, SettingsType.ADMIN, null, null, null, null);
                    xaf(module, controls, ElementType.MODULE, SettingsType.EXPLORER, moduleAdmin, null, null, null);

                    // For each element type, the CLIENT and ADMIN calls get only the two
                    // module-level objects. The USER and EXPLORER calls also receive that element
                    // type's client and admin settings. The same pattern repeats for BLANK, TABLE,
                    // DERIVEDFORMS and DERIVEDDOCS.
                    xaf(module, controls, ElementType.REFERENCE, SettingsType.CLIENT, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.REFERENCE, SettingsType.USER, moduleAdmin, moduleExplorer, referenceClient, referenceAdmin);
                    xaf(module, controls, ElementType.REFERENCE, SettingsType.ADMIN, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.REFERENCE, SettingsType.EXPLORER, moduleAdmin, moduleExplorer, referenceClient, referenceAdmin);

                    xaf(module, controls, ElementType.BLANK, SettingsType.CLIENT, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.BLANK, SettingsType.USER, moduleAdmin, moduleExplorer, blankClient, blankAdmin);
                    xaf(module, controls, ElementType.BLANK, SettingsType.ADMIN, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.BLANK, SettingsType.EXPLORER, moduleAdmin, moduleExplorer, blankClient, blankAdmin);

                    xaf(module, controls, ElementType.TABLE, SettingsType.CLIENT, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.TABLE, SettingsType.USER, moduleAdmin, moduleExplorer, tableClient, tableAdmin);
                    xaf(module, controls, ElementType.TABLE, SettingsType.ADMIN, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.TABLE, SettingsType.EXPLORER, moduleAdmin, moduleExplorer, tableClient, tableAdmin);

                    xaf(module, controls, ElementType.DERIVEDFORMS, SettingsType.CLIENT, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.DERIVEDFORMS, SettingsType.USER, moduleAdmin, moduleExplorer, formsClient, formsAdmin);
                    xaf(module, controls, ElementType.DERIVEDFORMS, SettingsType.ADMIN, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.DERIVEDFORMS, SettingsType.EXPLORER, moduleAdmin, moduleExplorer, formsClient, formsAdmin);

                    xaf(module, controls, ElementType.DERIVEDDOCS, SettingsType.CLIENT, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.DERIVEDDOCS, SettingsType.USER, moduleAdmin, moduleExplorer, docsClient, docsAdmin);
                    xaf(module, controls, ElementType.DERIVEDDOCS, SettingsType.ADMIN, moduleAdmin, moduleExplorer, null, null);
                    xaf(module, controls, ElementType.DERIVEDDOCS, SettingsType.EXPLORER, moduleAdmin, moduleExplorer, docsClient, docsAdmin);

                    // Sorting first means the duplicate check below keeps the entry that the
                    // comparer places earliest for each control type.
                    controls.Sort(new ModuleControl.Comparer());

                    object referenceUser, referenceExplorer, blankUser, blankExplorer, tableUser, tableExplorer, formsUser, formsExplorer, docsUser, docsExplorer;

                    // A control is skipped if any earlier entry has the same runtime type name, so
                    // each control class is walked once per module. For example, entries of types
                    // A, B, A walk only A and B.
                    for (int j = 0; j < controls.Count; ++j) {
                        ModuleControl control = controls[j];
                        bool isDuplicate = false;

                        for (int k = 0; k < j; ++k) {
                            if (control.GetType().ToString() == controls[k].GetType().ToString()) {
                                isDuplicate = true;
                                break;
                            }
                        }

                        if (false == isDuplicate) {
                            // Each kept control is cast to ContainerControl and walked, and its
                            // count goes into moduleCount.
                            moduleCount += xaf(source, target, existing, moduleNode, (ContainerControl)control);
                        }
                    }

                    // The USER and EXPLORER settings for each element type are read only now,
                    // after the control gathering calls above.
                    referenceUser = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.USER, ElementType.REFERENCE);
                    referenceExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.REFERENCE);
                    blankUser = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.USER, ElementType.BLANK);
                    blankExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.BLANK);
                    tableUser = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.USER, ElementType.TABLE);
                    tableExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.TABLE);
                    formsUser = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.USER, ElementType.DERIVEDFORMS);
                    formsExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.DERIVEDFORMS);
                    docsUser = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.USER, ElementType.DERIVEDDOCS);
                    docsExplorer = GlobalSettings.GetModuleSettingsByElementType(module, null, SettingsType.EXPLORER, ElementType.DERIVEDDOCS);

                    // Each settings object becomes a named child element holding its joined
                    // descriptions. These counts go into the overall result rather than into
                    // moduleCount, so the module node's tag counts only bar items, controls and
                    // the module's own property walk.
                    result += AddSettingsNode(moduleAdmin, "Configuration", source, target, existing, moduleNode);
                    result += AddSettingsNode(moduleExplorer, "Configuration_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(referenceClient, "Reference", source, target, existing, moduleNode);
                    // The USER and ADMIN settings of an element type are both written under the
                    // same "_Admin" element name.
                    result += AddSettingsNode(referenceUser, "Reference_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(referenceAdmin, "Reference_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(referenceExplorer, "Reference_Explorer", source, target, existing, moduleNode);
                    result += AddSettingsNode(blankClient, "Report", source, target, existing, moduleNode);
                    result += AddSettingsNode(blankUser, "Report_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(blankAdmin, "Report_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(blankExplorer, "Report_Explorer", source, target, existing, moduleNode);
                    result += AddSettingsNode(tableClient, "Table", source, target, existing, moduleNode);
                    result += AddSettingsNode(tableUser, "Table_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(tableAdmin, "Table_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(tableExplorer, "Table_Explorer", source, target, existing, moduleNode);
                    result += AddSettingsNode(formsClient, "DerivedForms", source, target, existing, moduleNode);
                    result += AddSettingsNode(formsUser, "DerivedForms_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(formsAdmin, "DerivedForms_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(formsExplorer, "DerivedForms_Explorer", source, target, existing, moduleNode);
                    result += AddSettingsNode(docsClient, "DerivedDocs", source, target, existing, moduleNode);
                    result += AddSettingsNode(docsUser, "DerivedDocs_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(docsAdmin, "DerivedDocs_Admin", source, target, existing, moduleNode);
                    result += AddSettingsNode(docsExplorer, "DerivedDocs_Explorer", source, target, existing, moduleNode);

                    // The module object itself is walked by the xaf overload that takes an object
                    // with two property name strings and a starting value of 0. Its count is added
                    // to moduleCount.
                    moduleCount += xaf(source, target, existing, moduleNode, module as object, "Name", "Name", 0);

                    // The source name comes from the module's attribute through
                    // Utils.GetFullClassName, and this entry counts as one toward the result.
                    source.SetAttribute("name", Utils.GetFullClassName(moduleInfo.Attribute));
                    ++result;

                    // As with version and description below, the target's name is filled only from
                    // a non-empty value in the existing element.
                    if (null != existing) {
                        string name = existing.GetAttribute("name");
                        if (false == string.IsNullOrEmpty(name)) {
                            target.SetAttribute("name", name);
                        }
                    }

                    // Version and description are written only when the attribute supplies them;
                    // empty ones leave both elements without the attribute.
                    if (false == string.IsNullOrEmpty(moduleInfo.Attribute.Version)) {
                        source.SetAttribute("version", moduleInfo.Attribute.Version);

                        if (null != existing) {
                            string version = existing.GetAttribute("version");
                            if (false == string.IsNullOrEmpty(version)) {
                                target.SetAttribute("version", version);
                            }
                        }
                    }

                    if (false == string.IsNullOrEmpty(moduleInfo.Attribute.Description)) {
                        source.SetAttribute("description", moduleInfo.Attribute.Description);

                        if (null != existing) {
                            string description = existing.GetAttribute("description");
                            if (false == string.IsNullOrEmpty(description)) {
                                target.SetAttribute("description", description);
                            }
                        }
                    }

                    // Unlike the other containers, each module's element and node are appended
                    // unconditionally, even when moduleCount is zero.
                    sourceModules.AppendChild(source);
                    targetModules.AppendChild(target);

                    moduleNode.Tag = new abf(source, target, moduleCount);
                    this.xaf(moduleNode);

                    modulesNode.Nodes.Add(moduleNode);
                    // The module's total combines its moduleCount with the settings and name
                    // counts that were already added above.
                    result += moduleCount;
                }

                // This condition holds whenever at least one module was processed, because each
                // module adds one for its name.
                if (0 < result) {
                    sourceParent.AppendChild(sourceModules);
                    targetParent.AppendChild(targetModules);

                    modulesNode.Tag = new abf(sourceModules, targetModules, result);
                    this.xaf(modulesNode);

                    parentNode.Nodes.Add(modulesNode);
                }
            }

            return result;
        }


        /// <summary>
        /// Writes one element named elementName whose caption joins the descriptions of a single
        /// settings object or an array of them. It returns 1 when at least one description exists
        /// and 0 otherwise, whatever the number of descriptions.
        /// </summary>
        private int AddSettingsNode(object settings, string elementName, XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode) {
            List<string> lst = new List<string>();

            // Only IAutoGRAPHSettings or an array of them are read. Null and any other object type
            // fall through with an empty list.
            if (settings is IAutoGRAPHSettings) {
                // Only null descriptions are skipped, so empty strings still count and become
                // empty lines in the joined caption.
                if (((IAutoGRAPHSettings)settings).Description != null) {
                    lst.Add(((IAutoGRAPHSettings)settings).Description);
                }
            } else if (settings is IAutoGRAPHSettings[]) {
                foreach (IAutoGRAPHSettings item in (IAutoGRAPHSettings[])settings) {
                    if (item.Description != null) {
                        lst.Add(item.Description);
                    }
                }
            }

            // Nothing is created when no description was found, so no empty elements or nodes
            // appear.
            if (!lst.Any()) {
                return 0;
            }

            // The descriptions are joined with "\r\n". For example, "A" and "B" give "A\r\nB", and
            // a single description is used as is.
            string description = lst.Aggregate((x, y) => x + "\r\n" + y);

            XmlElement source = sourceParent.OwnerDocument.CreateElement(elementName);
            XmlElement target = targetParent.OwnerDocument.CreateElement(elementName);
            // The previous translation is found by element name alone. When two settings share a
            // name, the lookup returns the first matching element under the existing parent.
            XmlElement existing = null != existingParent ? existingParent.SelectSingleNode(elementName) as XmlElement : null;

            TreeNode settingsNode = new TreeNode(source.Name, 2, 2);

            source.SetAttribute("caption", description);

            // The translated caption is copied only when it is non-empty; otherwise the target
            // stays without a caption.
            if (null != existing) {
                string translated = existing.GetAttribute("caption");
                if (false == string.IsNullOrEmpty(translated)) {
                    target.SetAttribute("caption", translated);
                }
            }

            sourceParent.AppendChild(source);
            targetParent.AppendChild(target);
            // The tag count is fixed at 1, matching the value returned below.
            settingsNode.Tag = new abf(source, target, 1);
            this.xaf(settingsNode);

            parentNode.Nodes.Add(settingsNode);

            return 1;
        }
    }
}
