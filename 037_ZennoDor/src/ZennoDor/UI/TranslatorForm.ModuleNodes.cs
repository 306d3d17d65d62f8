/*
 * Builds the modules branch of a translation task as three parallel structures: an element in the
 * task XML, a matching element in the translation XML, and a TreeNode for the tree view. Existing
 * translated values can optionally be read from a template. Each module type is instantiated and
 * asked for its settings objects, bar items, controls, forms and fields, and helper methods append
 * each of these and return how many entries they added. Each module's own count is stored on its
 * tree node, while a running total across all modules decides whether the branch is attached to
 * the task and is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Modules.ElementSelector;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns the number of entries added under the modules branch. That number includes one
        /// for each module, its setting nodes and everything its helpers report. The typesFilter is
        /// used, bound to the current module, only when forms and controls are scanned from the
        /// assembly.
        /// </summary>
        private int AddModuleNodes(XmlElement taskXml, XmlElement taskModulesXml, XmlElement taskModulesTemplate, TreeNode rootNode, Assembly assembly, List<ModuleClassInfo> modulesTypes, Func<Type, ModuleClassInfo, bool> typesFilter, XmlElement schemeXml)
        {
            int total = 0;
            // An empty module list returns 0 before any element or node is created, so nothing is
            // attached to taskXml, taskModulesXml or rootNode.
            if (modulesTypes.Count <= 0)
            {
                return total;
            }
            // Both elements get the same name but are created from different owner documents,
            // because XmlNode.AppendChild throws when a node comes from another document. Each
            // element is later appended to the document it was created from.
            XmlElement modulesElement = taskXml.OwnerDocument.CreateElement("EK0a611Fixxx");
            XmlElement modulesTranslation = taskModulesXml.OwnerDocument.CreateElement("EK0a611Fixxx");
            XmlElement modulesTemplate;
            if (taskModulesTemplate != null)
            {
                // SelectSingleNode with a plain name returns the first child of that name. The
                // 'as' cast leaves modulesTemplate null when no such element exists, and the
                // per-module template lookup below then skips the template entirely.
                modulesTemplate = taskModulesTemplate.SelectSingleNode("EK0a611Fixxx") as XmlElement;
            }
            else
            {
                modulesTemplate = null;
            }
            // The node is labelled with the element name and given image index 0. It is not added
            // to rootNode until the end, and only if something was counted.
            TreeNode modulesNode = new TreeNode(modulesElement.Name, 0, 0);
            foreach (ModuleClassInfo moduleTypeInfo in modulesTypes)
            {
                // Activator.CreateInstance needs a public parameterless constructor, and the cast
                // throws if the type does not implement IAutoGRAPHModule. Either failure stops the
                // whole method, because nothing here catches it.
                GarraTix.UI.IAutoGRAPHModule module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(moduleTypeInfo.Type);
                // These settings objects are fetched before any controls are collected because the
                // AddModuleControls calls below pass them as context. All are requested with a
                // null first argument.
                object elementFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.Element);
                object elementPermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.Element);
                object driverFilter = module.GetSettingsObject(null, SettingsType.Filter, ElementType.Driver);
                object driverFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.Driver);
                object implementFilter = module.GetSettingsObject(null, SettingsType.Filter, ElementType.Implement);
                object implementFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.Implement);
                object geoFenceFilter = module.GetSettingsObject(null, SettingsType.Filter, ElementType.GeoFence);
                object geoFenceFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.GeoFence);
                object geoPointFilter = module.GetSettingsObject(null, SettingsType.Filter, ElementType.GeoPoint);
                object geoPointFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.GeoPoint);
                object elementDriverFilter = module.GetSettingsObject(null, SettingsType.Filter, ElementType.ElementDriver);
                object elementDriverFilterXml = module.GetSettingsObject(null, SettingsType.FilterXml, ElementType.ElementDriver);
                // The module's element name is its type name, so the template lookup below matches
                // a template child only when it carries exactly that name.
                XmlElement moduleElement = modulesElement.OwnerDocument.CreateElement(moduleTypeInfo.TypeName);
                XmlElement moduleTranslation = modulesTranslation.OwnerDocument.CreateElement(moduleTypeInfo.TypeName);
                XmlElement moduleTemplate;
                if (modulesTemplate != null)
                {
                    moduleTemplate = modulesTemplate.SelectSingleNode(moduleTypeInfo.TypeName) as XmlElement;
                }
                else
                {
                    moduleTemplate = null;
                }
                TreeNode moduleNode = new TreeNode(moduleElement.Name, 2, 2);
                int count = 0;
                AGBarItem[] barItems;
                // A module that does not implement IBarItems has no bar items. A null or empty
                // array is skipped, so AppendBarItems only ever receives at least one item.
                if (module is IBarItems)
                {
                    barItems = ((IBarItems)module).GetModuleBarItems(null, ModuleControlsFlags.None, 0);
                }
                else
                {
                    barItems = null;
                }
                if (barItems != null && barItems.Any())
                {
                    count += AppendBarItems(moduleElement, moduleTranslation, moduleTemplate, moduleNode, barItems);
                }
                // Controls are collected per element type in the order Filter, SchemeOrdinal,
                // FilterXml, PermissionOrdinal. Every non-element call gets the element's filter
                // XML and permission. Only the SchemeOrdinal and PermissionOrdinal calls also get
                // that type's own filter and filter XML. The Element calls get less context: none
                // for Ordinal and FilterXml, and only the filter XML for PermissionOrdinal.
                List<ModuleControl> controls = new List<ModuleControl>();
                AddModuleControls(module, controls, ElementType.Element, SettingsType.Ordinal, null, null, null, null);
                AddModuleControls(module, controls, ElementType.Element, SettingsType.FilterXml, null, null, null, null);
                AddModuleControls(module, controls, ElementType.Element, SettingsType.PermissionOrdinal, elementFilterXml, null, null, null);
                AddModuleControls(module, controls, ElementType.Driver, SettingsType.Filter, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.Driver, SettingsType.SchemeOrdinal, elementFilterXml, elementPermission, driverFilter, driverFilterXml);
                AddModuleControls(module, controls, ElementType.Driver, SettingsType.FilterXml, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.Driver, SettingsType.PermissionOrdinal, elementFilterXml, elementPermission, driverFilter, driverFilterXml);
                AddModuleControls(module, controls, ElementType.Implement, SettingsType.Filter, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.Implement, SettingsType.SchemeOrdinal, elementFilterXml, elementPermission, implementFilter, implementFilterXml);
                AddModuleControls(module, controls, ElementType.Implement, SettingsType.FilterXml, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.Implement, SettingsType.PermissionOrdinal, elementFilterXml, elementPermission, implementFilter, implementFilterXml);
                AddModuleControls(module, controls, ElementType.GeoFence, SettingsType.Filter, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.GeoFence, SettingsType.SchemeOrdinal, elementFilterXml, elementPermission, geoFenceFilter, geoFenceFilterXml);
                AddModuleControls(module, controls, ElementType.GeoFence, SettingsType.FilterXml, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.GeoFence, SettingsType.PermissionOrdinal, elementFilterXml, elementPermission, geoFenceFilter, geoFenceFilterXml);
                AddModuleControls(module, controls, ElementType.GeoPoint, SettingsType.Filter, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.GeoPoint, SettingsType.SchemeOrdinal, elementFilterXml, elementPermission, geoPointFilter, geoPointFilterXml);
                AddModuleControls(module, controls, ElementType.GeoPoint, SettingsType.FilterXml, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.GeoPoint, SettingsType.PermissionOrdinal, elementFilterXml, elementPermission, geoPointFilter, geoPointFilterXml);
                AddModuleControls(module, controls, ElementType.ElementDriver, SettingsType.Filter, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.ElementDriver, SettingsType.SchemeOrdinal, elementFilterXml, elementPermission, elementDriverFilter, elementDriverFilterXml);
                AddModuleControls(module, controls, ElementType.ElementDriver, SettingsType.FilterXml, elementFilterXml, elementPermission, null, null);
                AddModuleControls(module, controls, ElementType.ElementDriver, SettingsType.PermissionOrdinal, elementFilterXml, elementPermission, elementDriverFilter, elementDriverFilterXml);
                // Sorting with ModuleControlByTypeNameComparer fixes the order in which control
                // nodes are appended. The duplicate check below does not rely on this order,
                // because it scans every earlier entry.
                controls.Sort(new ModuleControlByTypeNameComparer());
                // A control is skipped when an earlier entry has the same runtime type Name. For
                // example, in [A, B, A2] where A2's type has the same simple name as A's, indexes
                // 0 and 1 are appended and index 2 is dropped. Only the simple name is compared,
                // so same-named types from different namespaces also count as duplicates.
                for (int index = 0; index < controls.Count; index++)
                {
                    ModuleControl control = controls[index];
                    bool duplicate = false;
                    int previous = 0;
                    while (previous < index)
                    {
                        if (control.GetType().Name != controls[previous].GetType().Name)
                        {
                            previous++;
                            continue;
                        }
                        duplicate = true;
                        break;
                    }
                    if (!duplicate)
                    {
                        count += AppendControlNodes(moduleElement, moduleTranslation, moduleTemplate, moduleNode, control, schemeXml);
                    }
                }
                // The scheme and permission objects for the non-element types are read after the
                // controls are built because they are used only as setting nodes below.
                object driverScheme = module.GetSettingsObject(null, SettingsType.SchemeOrdinal, ElementType.Driver);
                object driverPermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.Driver);
                object implementScheme = module.GetSettingsObject(null, SettingsType.SchemeOrdinal, ElementType.Implement);
                object implementPermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.Implement);
                object geoFenceScheme = module.GetSettingsObject(null, SettingsType.SchemeOrdinal, ElementType.GeoFence);
                object geoFencePermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.GeoFence);
                object geoPointScheme = module.GetSettingsObject(null, SettingsType.SchemeOrdinal, ElementType.GeoPoint);
                object geoPointPermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.GeoPoint);
                object elementDriverScheme = module.GetSettingsObject(null, SettingsType.SchemeOrdinal, ElementType.ElementDriver);
                object elementDriverPermission = module.GetSettingsObject(null, SettingsType.PermissionOrdinal, ElementType.ElementDriver);
                // Setting-node counts go straight into total, not into count. They therefore raise
                // the modules branch's total, but they are not part of the count stored in this
                // module's NodeTag. Each call gets a name taken from ResourceStrings.Decrypt.
                total += AppendSettingNode(elementFilterXml, ResourceStrings.Decrypt("", 61986), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(elementPermission, ResourceStrings.Decrypt("", 59341), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(driverFilter, ResourceStrings.Decrypt("", 63348), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(driverScheme, ResourceStrings.Decrypt("", 61587), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(driverFilterXml, ResourceStrings.Decrypt("", 58668), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(driverPermission, ResourceStrings.Decrypt("", 63659), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(implementFilter, ResourceStrings.Decrypt("", 57829), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(implementScheme, ResourceStrings.Decrypt("", 57776), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(implementFilterXml, ResourceStrings.Decrypt("", 57641), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(implementPermission, ResourceStrings.Decrypt("", 62362), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoFenceFilter, ResourceStrings.Decrypt("", 59510), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoFenceScheme, ResourceStrings.Decrypt("", 60461), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoFenceFilterXml, ResourceStrings.Decrypt("", 62975), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoFencePermission, ResourceStrings.Decrypt("", 62357), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoPointFilter, ResourceStrings.Decrypt("", 57623), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoPointScheme, ResourceStrings.Decrypt("", 58388), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoPointFilterXml, ResourceStrings.Decrypt("", 62256), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(geoPointPermission, ResourceStrings.Decrypt("", 58914), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(elementDriverFilter, ResourceStrings.Decrypt("", 57585), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(elementDriverScheme, ResourceStrings.Decrypt("", 63229), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(elementDriverFilterXml, ResourceStrings.Decrypt("", 63269), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                total += AppendSettingNode(elementDriverPermission, ResourceStrings.Decrypt("", 61197), moduleElement, moduleTranslation, moduleTemplate, moduleNode);
                // GeoFenceSelector, DriverSelector and ImplementSelector skip the assembly scan
                // for forms and controls. Every other module scans the assembly with typesFilter
                // bound to its own ModuleClassInfo. A foreach variable is a fresh variable on each
                // iteration, so each lambda sees its own module.
                if (moduleTypeInfo.Type != typeof(GeoFenceSelector) && moduleTypeInfo.Type != typeof(DriverSelector) && moduleTypeInfo.Type != typeof(ImplementSelector))
                {
                    count += AddFormNodes(moduleElement, moduleTranslation, moduleTemplate, moduleNode, assembly, (Type type) => typesFilter(type, moduleTypeInfo), schemeXml);
                    count += AddControlNodes(moduleElement, moduleTranslation, moduleTemplate, moduleNode, assembly, (Type type) => typesFilter(type, moduleTypeInfo), schemeXml);
                }
                // The module instance's fields are appended as well, with the same string passed
                // for both name arguments and 0 as the last argument. The count they return is
                // part of the module's own count.
                count += AppendFieldNodes(moduleElement, moduleTranslation, moduleTemplate, moduleNode, module, "EK0a153Fixxx", "EK0a153Fixxx", 0);
                // The module name attribute is always set on the task element, and total is raised
                // by one for the module itself. As a result, any non-empty module list makes total
                // at least 1, so the branch is attached below.
                moduleElement.SetAttribute("EK08E93Fixxx", moduleTypeInfo.Attribute.ModuleName);
                total++;
                // The translation gets a value only when the template has a non-blank one.
                // XmlElement.GetAttribute returns an empty string for a missing attribute, and
                // that case is filtered out here along with whitespace-only values.
                if (moduleTemplate != null)
                {
                    string attribute = moduleTemplate.GetAttribute("EK08E93Fixxx");
                    if (!string.IsNullOrWhiteSpace(attribute))
                    {
                        moduleTranslation.SetAttribute("EK08E93Fixxx", attribute);
                    }
                }
                // Group name and description are written only when the module attribute provides a
                // non-blank value, and the template is consulted only in that case. A translated
                // group name is therefore never stored for a module that has no group name of its
                // own.
                if (!string.IsNullOrWhiteSpace(moduleTypeInfo.Attribute.GroupName))
                {
                    moduleElement.SetAttribute("EK0647BFixxx", moduleTypeInfo.Attribute.GroupName);
                    if (moduleTemplate != null)
                    {
                        string attribute2 = moduleTemplate.GetAttribute("EK0647BFixxx");
                        if (!string.IsNullOrWhiteSpace(attribute2))
                        {
                            moduleTranslation.SetAttribute("EK0647BFixxx", attribute2);
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(moduleTypeInfo.Attribute.Description))
                {
                    moduleElement.SetAttribute("EK0e691Fixxx", moduleTypeInfo.Attribute.Description);
                    if (moduleTemplate != null)
                    {
                        string attribute3 = moduleTemplate.GetAttribute("EK0e691Fixxx");
                        if (!string.IsNullOrWhiteSpace(attribute3))
                        {
                            moduleTranslation.SetAttribute("EK0e691Fixxx", attribute3);
                        }
                    }
                }
                // The elements are appended only after all their children and attributes have been
                // set. The NodeTag links the tree node to both elements and holds count. That
                // count covers bar items, controls, forms, controls from the assembly and fields,
                // but not setting nodes or the module itself.
                modulesElement.AppendChild(moduleElement);
                modulesTranslation.AppendChild(moduleTranslation);
                moduleNode.Tag = new NodeTag(moduleElement, moduleTranslation, count);
                // ApplyImageIndexes runs after the Tag is set and the module's child nodes have
                // been added, and before the node joins modulesNode.
                ApplyImageIndexes(moduleNode);
                modulesNode.Nodes.Add(moduleNode);
                // The module's own count is added to the total separately from the setting nodes
                // and the per-module increment above, so the returned total is the sum of all
                // three.
                total += count;
            }
            // The branch is attached to both documents and to the tree only when something was
            // counted. The NodeTag on modulesNode carries the same total that the method returns.
            if (total > 0)
            {
                taskXml.AppendChild(modulesElement);
                taskModulesXml.AppendChild(modulesTranslation);
                modulesNode.Tag = new NodeTag(modulesElement, modulesTranslation, total);
                ApplyImageIndexes(modulesNode);
                rootNode.Nodes.Add(modulesNode);
            }
            return total;
        }
    }
}
