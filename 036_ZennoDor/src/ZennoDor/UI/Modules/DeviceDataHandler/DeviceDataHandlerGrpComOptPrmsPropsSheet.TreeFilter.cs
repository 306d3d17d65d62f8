/*
 * Builds, filters and reads back the parameter tree of the check-scheme property sheet, and
 * enables or disables editors to follow check boxes and text fields. FillTree lays out
 * Synchronizer.grpsAndPrms as top-level group nodes with their parameters beneath them. FilterTree
 * then hides parameters by list type and by search words. When settings change, CollectSettings
 * first syncs the tree back through Synchronizer, then writes the focused node and the tree height
 * into CalcPrmsSettings. While the tree is rebuilt or focus is moved in code, OnFocusedNodeChanged
 * is detached, so that handler reacts only to the user.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;
using ZennoDor.UI;
using ZennoDor.Modules.DeviceDataHandler;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        #region Methods (22)

        // Private Methods (22)

        /// <summary> 
        /// Синхронизировать представление с Синхронизатором
        /// </summary>
        private void OnSyncButtonClick(object sender, EventArgs e)
        {
            // These are the same two calls that open CollectSettings. Here they run without
            // writing anything into a settings object.
            Synchronizer.LoadGroupsFromTree(parametersTree);
            ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, ShellHost);
        }

        /// <summary> 
        /// При изменении настроек элемента
        /// </summary>
        private void OnControlSettingsChanged(object sender, ControlSettingsEventArgs e)
        {
            var prmChSett = e.SettingsObject as CalcPrmsSettings;

            // Settings objects of any other type are ignored.
            if (prmChSett == null)
                return;

            // FirstOrDefault yields null when the element has no CorrByPrmsSettings, and that null
            // is passed on to setSettings unchanged.
            var corrChSetting = ShellHost.GetMySettings(SettingsType.SCHEME, ElementType.CORRECTION, e.Guid, InheritType.INHERIT)
                .OfType<CorrByPrmsSettings>().FirstOrDefault();

            CollectSettings(prmChSett, corrChSetting);
        }
        /// <summary>
        /// Установить параметры схемы проверки
        /// </summary>
        /// <param name="s">группа параметров проверки</param>
        /// <param name="corr">группа параметров коррекции</param>
        private void CollectSettings(CalcPrmsSettings s, CorrByPrmsSettings corr)
        {
            Synchronizer.LoadGroupsFromTree(parametersTree);
            ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, ShellHost);
            Synchronizer.setSettings(s, corr);
            // Stores the text of the tab's Tag, or null when templatesTab is absent.
            s.settingsTabPage = templatesTab != null ? templatesTab.Tag.ToString() : null;
            // The stored height is the tree area without layoutItem10. For example, a group 400
            // high less an item 30 high gives 370.
            s.prmsTreeHeight = layoutGroup2.Height - layoutItem10.Height;
            if (parametersTree.FocusedNode != null)
            {
                // FillTree sets every node's Tag to an element of grpsAndPrms, which this cast
                // expects to be a DeviceParametersGroup.
                var paramGroup = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
                s.selParameterName = paramGroup.name;
                // The list label is reset first, so a focused group, or a list type not named
                // below, leaves it null.
                s.selParameterList = null;

                var param = paramGroup as DeviceParameter;
                if (param != null)
                {
                    switch (param.list)
                    {
                        case DevPrmsType.Range:
                            s.selParameterList = "AC/DC";
                            break;
                        case DevPrmsType.Ao:
                            s.selParameterList = "AO";
                            break;
                        case DevPrmsType.Ai:
                            s.selParameterList = "AI";
                            break;
                    }
                }
            }
            else
            {
                // With no focused node, both the name and the list label are cleared.
                s.selParameterName = null;
                s.selParameterList = null;
            }
        }

        /// <summary>
        /// Инициализировать дерево
        /// </summary>
        private void InitTreeList()
        {
            // Detaching the handler keeps the clear-and-refill from firing focus reactions.
            // BeginUpdate also defers redrawing until the tree is complete.
            parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            parametersTree.BeginUpdate();
            FillTree();
            // Called with focusFound false, so rebuilding applies the current filter without
            // moving the focus.
            FilterTree();
            parametersTree.ExpandAll();
            parametersTree.EndUpdate();
            parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
        }
        /// <summary>
        /// Создать дерево
        /// </summary>
        private void FillTree()
        {
            // The tree is cleared so that repeated initialisation does not duplicate nodes.
            parametersTree.ClearNodes();
            foreach (var param in Synchronizer.grpsAndPrms)
            {
                // The predicate matches a node whose Tag is a plain group, not a parameter, with a
                // name equal to this parameter's groupName. For a group element, param as
                // DeviceParameter is null, so the predicate is never used.
                var paramTag = new { Parameter = param as DeviceParameter, IsGroupOfParameter = new Func<TreeListNode, bool>(node => node.Tag is DeviceParametersGroup group && !(group is DeviceParameter) && group.name == (param as DeviceParameter)?.groupName) };
               
                if (paramTag.Parameter != null)
                {
                    // Only top-level nodes that already exist are searched. A group must therefore
                    // come before its parameters in grpsAndPrms. With [group A, parameter of A]
                    // the parameter nests under A. With the order reversed, both end up at the
                    // root.
                    var grpNode = parametersTree.Nodes.FirstOrDefault(paramTag.IsGroupOfParameter);
                    var tNode = (grpNode != null ? grpNode.Nodes : parametersTree.Nodes).Add(paramTag.Parameter);
                    tNode.Tag = paramTag.Parameter;
                    tNode.SetValue(captionColumn, paramTag.Parameter.caption);
                    tNode.SetValue(nameColumn, paramTag.Parameter.name);
                    tNode.SetValue(expressionColumn, paramTag.Parameter.expression);
                    tNode.SetValue(typeColumn, paramTag.Parameter.type);
                    tNode.SetValue(listColumn, paramTag.Parameter.list);
                    tNode.SetValue(aliasColumn, paramTag.Parameter.alias);
                }
                else
                {
                    // Group nodes get only a caption and a name. Their other columns stay empty.
                    var tNode = parametersTree.Nodes.Add(param);
                    tNode.Tag = param;
                    tNode.SetValue(captionColumn, param.caption);
                    tNode.SetValue(nameColumn, param.name);
                }
            }
        }

        /// <summary> 
        /// Найти параметры по поисковой строке
        /// </summary>
        private void OnFilterToggled(object sender, EventArgs e)
        {
            // Focus jumps to the first match only when the search editor raised the event.
            // Toggling a check box refilters without moving the focus.
            FilterTree(sender == ValueEdit);
        }
        /// <summary>
        /// Фильтрация параметров 
        /// </summary>
        /// <param name="focusFound">Перейти к первому найденному параметру</param>
        private void FilterTree(bool focusFound = false)
        {
            parametersTree.BeginUpdate();
            // Ё is folded to Е and the text is split into words. Blank input gives an empty array.
            var findText = ValueEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(SeparatorChars, StringSplitOptions.RemoveEmptyEntries);
            TreeListNode found = null;
            // Only the root level and one child level are visited, which matches the two levels
            // FillTree builds. Group nodes are skipped, so they stay visible.
            foreach (var node in parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany(x => x.Nodes))
                .Where(node => node.Tag is DeviceParameter)) //отбираем только настройки, включая вложенные
            {
                var prm = (DeviceParameter)node.Tag;
                var listPrm = prm.list;
                // Each list type follows its own check box. A list value not named here keeps the
                // node's current Visible state.
                switch (listPrm)
                {
                    case DevPrmsType.Ao:
                        node.Visible = SingleValueCheck.Checked;
                        break;
                    case DevPrmsType.Ai:
                        node.Visible = MultiValueCheck.Checked;
                        break;
                    case DevPrmsType.Range:
                        node.Visible = EnableCheck.Checked;
                        break;
                }
                if (node.Visible)
                {
                    // The node stays visible if either its caption or its name matches the search
                    // words. The first visible node in visiting order, root nodes before children,
                    // becomes the match.
                    node.Visible = prm.caption.ComplexTextSearching(findText) || prm.name.ComplexTextSearching(findText);
                    if (node.Visible && found == null)
                        found = node;
                }
            }
            parametersTree.EndUpdate();

            // The search must contain at least one word. Focus is moved with the handler detached,
            // and BindNodeSettings is then called directly to load the new node's settings.
            if (focusFound && found != null && findText.Any())
            {
                parametersTree.Selection.Clear();
                parametersTree.Selection.Add(found);
                parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
                parametersTree.FocusedNode = found;
                parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
                BindNodeSettings();
            }
            // This scrolls to the focused node even when nothing was found.
            parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
        }
        private void UpdateGridEnabled(object sender, EventArgs e)
        {
            // The grid needs checkEdit9 to be both enabled and checked.
            gridControl1.Enabled = checkEdit9.Enabled && checkEdit9.Checked;
        }
        /// <summary>
        /// активация элементов настройки при выборе параметра
        /// </summary>
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            // Nothing changes while the focused node is hidden or missing.
            if (parametersTree.FocusedNode == null || !parametersTree.FocusedNode.Visible)
                return;
            var prm = parametersTree.FocusedNode.Tag as DeviceParameter;
            // Group nodes and parameters with byDesigner set leave these four controls in their
            // current state.
            if (prm == null || prm.byDesigner)
                return;
            labelControl12.Enabled = checkEdit8.Checked;
            valueOrReestrPopupContainer2.Enabled = checkEdit8.Checked;
            labelControl11.Enabled = checkEdit8.Checked;
            valueOrReestrPopupContainer1.Enabled = checkEdit8.Checked;
        }
        /// <summary>
        /// Each of the handlers that follow ties one container's Enabled state to one check box.
        /// </summary>
        private void UpdateOvwEnabled(object sender, EventArgs e)
        {
            panelControl6.Enabled = checkEdit5.Checked;
        }
        private void UpdateOvrEnabled(object sender, EventArgs e)
        {
            panelControl1.Enabled = checkEdit1.Checked;
        }
        private void OnRefreshClick(object sender, EventArgs e)
        {
            RefreshUnitControls();
        }
        private void OnSecondaryClick(object sender, EventArgs e)
        {
            RefreshOrdinateControls();
        }
        private void UpdateOvtEnabled(object sender, EventArgs e)
        {
            panelControl3.Enabled = checkEdit2.Checked;
        }
        private void OnTertiaryClick(object sender, EventArgs e)
        {
            RefreshTripControls();
        }
        private void UpdateOvvEnabled(object sender, EventArgs e)
        {
            panelControl5.Enabled = checkEdit4.Checked;
        }
        private void UpdatePjaEnabled(object sender, EventArgs e)
        {
            panelControl38.Enabled = checkEdit33.Checked;
        }
        private void UpdateOzqEnabled(object sender, EventArgs e)
        {
            SettingsTabControl.Enabled = checkEdit15.Checked;
        }
        private void UpdateOydEnabled(object sender, EventArgs e)
        {
            checkEdit14.Enabled = checkEdit11.Checked;
        }

        private void UpdateControlsEnabled(object sender, EventArgs e)
        {
            // This single check box turns eight labels and editors on or off together.
            var active = checkEdit10.Checked;
            labelControl14.Enabled = active;
            lookUpEdit14.Enabled = active;
            spinEdit3.Enabled = active;
            labelControl38.Enabled = active;
            labelControl5.Enabled = active;
            lookUpEdit13.Enabled = active;
            spinEdit2.Enabled = active;
            labelControl37.Enabled = active;
        }

        private void UpdateEditorStates(object sender, EventArgs e)
        {
            // Non-blank editor text enables checkEdit7. The spin editors also need checkEdit7 to
            // be checked. For example, text "x" with checkEdit7 unchecked enables checkEdit7 but
            // leaves both spin editors disabled.
            var active = !string.IsNullOrWhiteSpace(buttonEdit2.Text);
            checkEdit7.Enabled = active;
            active = active && checkEdit7.Checked;
            labelControl7.Enabled = active;
            spinEdit5.Enabled = active;
            labelControl6.Enabled = active;
            spinEdit4.Enabled = active;
        }
        private void UpdateGridPageState(object sender, EventArgs e)
        {
            // The page is disabled while buttonEdit4 is empty or contains only whitespace.
            xtraTabPage2.PageEnabled = !string.IsNullOrWhiteSpace(buttonEdit4.Text);
        }
        #endregion Methods
    }
}
