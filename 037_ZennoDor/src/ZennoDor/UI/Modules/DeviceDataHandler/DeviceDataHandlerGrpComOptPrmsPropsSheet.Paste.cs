/*
 * Pastes device parameter groups from the clipboard into this sheet's parameter tree. When the
 * elements form is active, it also pastes them into the calculated-parameter settings of every
 * other selected channel. PasteParameters reads the clipboard items once and builds tree nodes for
 * them with BuildParameterNodes. For each other channel it then places every item into a copy of
 * that channel's parameter list with PlaceParameterGroup, merges the result with the designer list
 * and writes the settings back. Both paths use the same replace flag and each item's NeedCopy
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// вставка параметров
        /// </summary>
        private void PasteParameters(bool replace)
        {
            ParamExchangeItem[] items;
            int index;
            ParamExchangeItem item;
            DeviceParametersGroup group;
            // Selection is cleared first so that, afterwards, only the nodes created by this paste
            // are selected.
            parametersTree.Selection.Clear();

            var pasted = CopyPaste<ParamExchangeItem[]>.Paste(ClipboardFormats.DeviceParametersGroups);
            // An empty or unreadable clipboard ends the paste with an error box before the tree is
            // touched.
            if (pasted == null || !pasted.Any())
            {
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                List<TreeListNode> nodes = new List<TreeListNode>();
                // The focus handler is detached and tree updates are suspended while nodes are
                // added. Both are restored below in reverse order, and the property sheet is then
                // refreshed once.
                parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
                parametersTree.BeginUpdate();
                items = pasted;
                for (index = 0; index < items.Length; index++)
                {
                    item = items[index];
                    group = item.Parameter.CloneObject();
                    // Each item's children are copied into a new list, and NeedCopy and replace
                    // are passed on unchanged.
                    nodes.AddRange(BuildParameterNodes(null, group, item.Childs.Select(vm => vm).ToList(), item.NeedCopy, replace));
                }
                if (nodes.Count > 0)
                {
                    // The first created node gets the focus, and every created node is added to
                    // the selection.
                    parametersTree.FocusedNode = nodes[0];
                    foreach (TreeListNode node in nodes)
                        parametersTree.Selection.Add(node);
                }

                // The handler is detached around clearing the text so that emptying the box does
                // not run OnClipboardEditValueChanged.
                clipboardEdit.EditValueChanged -= OnClipboardEditValueChanged;
                clipboardEdit.Text = string.Empty;
                clipboardEdit.EditValueChanged += OnClipboardEditValueChanged;
                parametersTree.FocusedColumn = captionColumn;
                UpdateControls(false);
                parametersTree.EndUpdate();
                parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
                RefreshPropertySheet();

                if (AppBootstrap.ActiveForm is ElementsForm)
                {
                    List<Guid> selectedGuids = (AppBootstrap.ActiveForm as ElementsForm).GetSelectedGuids();
                    // The own element is removed because its tree was already updated above, so
                    // only the other selected elements are edited here.
                    selectedGuids.Remove(OwnElementId);
                    foreach (Guid guid in selectedGuids)
                    {
                        var settings = AppShell.GetMySettings(SettingsType.ZennoDor, ElementType.Channel, guid);
                        if (settings != null)
                        {
                            // The settings are cloned, edited and written back with SetMySettings.
                            // A channel lacking either CalcPrmsSettings or a device-inherited
                            // CorrByPrmsSettings is skipped.
                            settings = settings.CloneObject();
                            var calcSettings = settings.OfType<CalcPrmsSettings>().FirstOrDefault();
                            if (calcSettings != null)
                            {
                                var corrSettings = AppShell.GetMySettings(SettingsType.ZennoDor, ElementType.Channel, guid, InheritType.Device).OfType<CorrByPrmsSettings>().FirstOrDefault();
                                if (corrSettings != null)
                                {
                                    List<DeviceParametersGroup> groups = calcSettings.parameters.ToList();
                                    items = pasted;
                                    for (index = 0; index < items.Length; index++)
                                    {
                                        item = items[index];
                                        // The clone is taken again for each channel instead of
                                        // sharing the one given to the tree, because
                                        // PlaceParameterGroup changes the name, alias and
                                        // byDesigner of the object it receives.
                                        DeviceParametersGroup clone = item.Parameter.CloneObject();
                                        var list = item.Childs.Select(vm => vm).ToList();
                                        PlaceParameterGroup(null, groups, clone, list, item.NeedCopy, replace);
                                    }
                                    // After placing, the working list is merged with
                                    // designerParamsList and stored back as the parameter array.
                                    // Valuators are then rebuilt against the channel's correction
                                    // settings before saving.
                                    DeviceDataHandlerSynchronizer.mergeLists(calcSettings.designerParamsList, groups, AppShell);
                                    calcSettings.parameters = groups.ToArray();
                                    calcSettings.createValuators(AssemblyContext, null, corrSettings, false, null, true, false, false);
                                    AppShell.SetMySettings(settings, SettingsType.ZennoDor, ElementType.Channel, guid);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building nodes or updating channels is logged and reported
                // with the same message as an empty clipboard.
                GlobalSettings.LogError(str_CantPaste, ex);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts one pasted group or parameter into a flat parameter list, resolving name
        /// clashes, and for a group also places its children. Children are DeviceParameter
        /// instances and are placed with needCopy true and no children of their own, so the
        /// recursion is only one level deep.
        /// </summary>
        private static void PlaceParameterGroup(DeviceParametersGroup parentGroup, List<DeviceParametersGroup> parameters, DeviceParametersGroup group, List<DeviceParameter> children, bool needCopy, bool replace)
        {
            DeviceParameter parameter = group as DeviceParameter;

            if (parameter != null)
            {
                var virtualType = DevPrmsType.UNKNOWN;
                switch (parameter.list)
                {
                    case DevPrmsType.PARAM:
                    case DevPrmsType.LOG:
                        virtualType = DevPrmsType.LOG_VIRT;
                        break;
                    case DevPrmsType.CALC:
                        virtualType = DevPrmsType.CALC_VIRT;
                        break;
                    case DevPrmsType.GRAPH:
                        virtualType = DevPrmsType.GRAPH_VIRT;
                        break;
                }

                // In replace mode, a parameter replaces the first entry with the same list kind,
                // whatever its name. For example, pasting a CALC parameter into a list holding a
                // CALC entry at index 3 overwrites index 3.
                var existing = parameters.FirstOrDefault((DeviceParametersGroup vm) =>
                {
                    var x = vm as DeviceParameter;
                    return x != null && x.list == parameter.list;
                });
                if (replace == true)
                {
                    // With no such entry, the parameter is appended as user-made, under the parent
                    // group's name when it is placed as a child. Its alias is cleared if its name
                    // is already used.
                    if (existing == null)
                    {
                        parameter.byDesigner = false;
                        if (parentGroup != null)
                            parameter.groupName = parentGroup.name;
                        if (parameters.Any((DeviceParametersGroup vm) => vm.name == group.name))
                            parameter.alias = string.Empty;
                        parameters.Add(parameter);
                        return;
                    }
                    var position = parameters.IndexOf(existing);
                    // When replacing, the alias is cleared only if an entry of a different list
                    // kind carries the same name.
                    if (parameters.Any((DeviceParametersGroup vm) =>
                    {
                        if (vm.name != group.name)
                            return false;
                        var x = vm as DeviceParameter;
                        return x != null && x.list != parameter.list;
                    }))
                        parameter.alias = string.Empty;
                    parameters[position] = parameter;
                    return;
                }

                // Without replace, the parameter is always appended. A clash with a non-designer
                // entry of the same name gets a new name from FindParameterName, and a remaining
                // name match within the same list kind clears the alias.
                var sameName = parameters.FirstOrDefault((DeviceParametersGroup vm) => vm.name == parameter.name && vm.byDesigner == false);
                parameter.byDesigner = false;
                if (sameName != null)
                    parameter.name = FindParameterName(parameters);
                if (parameters.Any((DeviceParametersGroup vm) =>
                {
                    if (vm.name != parameter.name)
                        return false;
                    var x = vm as DeviceParameter;
                    return x != null && x.list == parameter.list;
                }))
                    parameter.alias = string.Empty;
                parameters.Add(parameter);
                return;
            }

            var designerGroup = parameters.FirstOrDefault((DeviceParametersGroup vm) => vm.name == group.name && vm.byDesigner == true);
            // A group marked NeedCopy in insert mode is always appended, renamed via FindGroupName
            // if a designer group already has its name. Otherwise it takes the place of a
            // same-named designer group, or is appended when there is none.
            if (needCopy == true && replace == false)
            {
                if (designerGroup != null)
                    group.name = FindGroupName(parameters);
                parameters.Add(group);
            }
            else if (designerGroup != null)
            {
                var position = parameters.IndexOf(designerGroup);
                parameters[position] = group;
            }
            else
                parameters.Add(group);

            // Children are placed after the group so that, in replace mode, they can take its name
            // as their groupName.
            foreach (DeviceParameter child in children)
                PlaceParameterGroup(group, parameters, child, null, true, replace);
        }
    }
}
