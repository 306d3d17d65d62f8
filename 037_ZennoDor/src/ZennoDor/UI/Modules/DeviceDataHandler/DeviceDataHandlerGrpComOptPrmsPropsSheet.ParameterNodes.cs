/*
 * Builds and maintains the parameters tree of a device data handler property sheet, and handles
 * its editor events. BuildParameterNodes first asks the synchronizer to rebuild its groups and
 * parameters from the tree. It then either places one parameter under a root node, or places a
 * group at top level and recurses into that group's parameters, returning the nodes it placed or
 * reused. While placing a parameter it clears an alias already used by another node and renames
 * names that collide with synchronizer entries. The other handlers filter name input, toggle
 * editor buttons and enabled state, and reset values.
 */
using AG;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Dialogs;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceManager;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Forms;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
  {
    /// <summary>
    /// Each recursive call passes the group's node as root, a null list and create_param true.
    /// Items of prms are DeviceParameter, so every recursive call takes the parameter path and
    /// returns before prms is read. Only the outer call enters the group path, and there prms must
    /// be non-null because it is enumerated at the end.
    /// </summary>
    private List<TreeListNode> BuildParameterNodes(TreeListNode rootnode, DeviceParametersGroup dev_prms_group, List<DeviceParameter> prms, bool create_param, bool create_comm_opt_param)
    {
      // Rebuilding first keeps synchronizer.grpsAndPrms in step with the tree, since the name
      // checks below read that list.
      this.synchronizer.RebuildGroupsAndParameters(this.parametersTree);
      List<TreeListNode> objList = new List<TreeListNode>();
      TreeListNode node;
      DeviceParameter parameter = dev_prms_group as DeviceParameter;
      if (parameter != null)
      {
        parameter.validateSettings();
        TreeListNode treeListNode1 = (TreeListNode) null;
        // Finds the first node tagged with a parameter of the same name and list. The
        // common-option case reuses that node instead of appending a duplicate.
        for (int id = 0; id < this.parametersTree.AllNodesCount; ++id)
        {
          TreeListNode node1 = this.parametersTree.FindNodeByID(id);
          if (node1 != null && node1.Tag is DeviceParameter tag && (((DeviceParametersGroup) tag).name == ((DeviceParametersGroup) parameter).name && tag.list == parameter.list))
          {
            treeListNode1 = node1;
            break;
          }
        }
        if (create_comm_opt_param)
        {
          if (treeListNode1 == null)
          {
            parameter.byDesigner = false;
            for (int id = 0; id < this.parametersTree.AllNodesCount; ++id)
            {
              TreeListNode node2 = this.parametersTree.FindNodeByID(id);
              // Any node already using this alias empties the new parameter's alias, so aliases
              // stay distinct across the tree.
              if (node2 != null && node2.Tag is DeviceParameter tag && tag.alias == parameter.alias)
                parameter.alias = string.Empty;
            }
            node = this.parametersTree.AppendNode((object) parameter, rootnode);
          }
          else
          {
            DeviceParameter existing = treeListNode1.Tag as DeviceParameter;
            for (int id = 0; id < this.parametersTree.AllNodesCount; ++id)
            {
              TreeListNode node2 = this.parametersTree.FindNodeByID(id);
              // The matched node is skipped here, so reusing it does not clear the alias the
              // parameter shares with it.
              if (node2 != null && node2.Tag is DeviceParameter tag && tag != existing && tag.alias == parameter.alias)
                parameter.alias = string.Empty;
            }
            node = treeListNode1;
          }
        }
        else
        {
          parameter.byDesigner = false;
          // A non-empty result from checkParameterName is treated as a naming conflict below.
          string str = this.synchronizer.checkParameterName(string.Empty, ((DeviceParametersGroup) parameter).name, ParamGroupType.pgtDevice, parameter.list);
          DevPrmsType devPrmsType;
          // Maps the parameter's list to the list holding parameter types. For example,
          // dptFLSensor and dptFL both map to dptFLParams, and any other kind falls back to
          // dptAGParams.
          switch (parameter.list)
          {
            case DevPrmsType.dptFLSensor:
            case DevPrmsType.dptFL:
              devPrmsType = DevPrmsType.dptFLParams;
              break;
            case DevPrmsType.dptALS:
              devPrmsType = DevPrmsType.dptALSParams;
              break;
            case DevPrmsType.dptCAN:
              devPrmsType = DevPrmsType.dptCANParams;
              break;
            default:
              devPrmsType = DevPrmsType.dptAGParams;
              break;
          }
          // The name is replaced by FindNodeTextRecursive's result when checkParameterName
          // reported a conflict or when an entry of the mapped list is named after the parameter's
          // type.
          if (this.synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>((Func<DeviceParametersGroup, bool>) (x => x.list == devPrmsType && x.name == parameter.type)) != null || !string.IsNullOrEmpty(str))
            ((DeviceParametersGroup) parameter).name = this.FindNodeTextRecursive();
          for (int id = 0; id < this.parametersTree.AllNodesCount; ++id)
          {
            TreeListNode node3 = this.parametersTree.FindNodeByID(id);
            if (node3 != null && node3.Tag is DeviceParameter tag && tag.alias == parameter.alias)
              parameter.alias = string.Empty;
          }
          node = this.parametersTree.AppendNode((object) parameter, rootnode);
        }
        // Columns are filled from the incoming parameter whether the node was appended or reused,
        // so a reused node takes this parameter as its tag.
        node.Tag = (object) parameter;
        node.SetValue((TreeListColumn) this.captionColumn, (object) ((DeviceParametersGroup) parameter).caption);
        node.SetValue((TreeListColumn) this.nameColumn, (object) ((DeviceParametersGroup) parameter).name);
        node.SetValue((TreeListColumn) this.expressionColumn, (object) parameter.expression);
        node.SetValue((TreeListColumn) this.typeColumn, (object) parameter.type);
        node.SetValue((TreeListColumn) this.listColumn, (object) parameter.list);
        node.SetValue((TreeListColumn) this.aliasColumn, (object) parameter.alias);
        objList.Add(node);
        return objList;
      }
      if (create_param && !create_comm_opt_param)
      {
        // A new group is renamed when a non-parameter entry in the synchronizer already has its
        // name.
        if (this.synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>((Func<DeviceParametersGroup, bool>) (x => !(x is DeviceParameter) && x.name == dev_prms_group.name)) != null)
          dev_prms_group.name = this.FindMatchingNodeText();
        node = this.parametersTree.AppendNode((object) dev_prms_group, (TreeListNode) null);
        node.Tag = (object) dev_prms_group;
        node.SetValue((TreeListColumn) this.nameColumn, (object) dev_prms_group.name);
        node.SetValue((TreeListColumn) this.captionColumn, (object) dev_prms_group.caption);
        objList.Add(node);
      }
      else if (this.synchronizer.grpsAndPrms.FirstOrDefault<DeviceParametersGroup>((Func<DeviceParametersGroup, bool>) (x => x == dev_prms_group)) == null)
      {
        node = this.parametersTree.AppendNode((object) dev_prms_group, (TreeListNode) null);
        node.Tag = (object) dev_prms_group;
        node.SetValue((TreeListColumn) this.nameColumn, (object) dev_prms_group.name);
        node.SetValue((TreeListColumn) this.captionColumn, (object) dev_prms_group.caption);
      }
      else
      {
        // Only root nodes are searched, matching by reference, and a group with no root node is
        // appended again.
        TreeListNode treeListNode = this.parametersTree.Nodes.FirstOrDefault<TreeListNode>((Func<TreeListNode, bool>) (x => x.Tag as DeviceParametersGroup == dev_prms_group));
        if (treeListNode != null)
        {
          node = treeListNode;
        }
        else
        {
          node = this.parametersTree.AppendNode((object) dev_prms_group, (TreeListNode) null);
          node.Tag = (object) dev_prms_group;
          node.SetValue((TreeListColumn) this.nameColumn, (object) dev_prms_group.name);
          node.SetValue((TreeListColumn) this.captionColumn, (object) dev_prms_group.caption);
        }
      }
      // The group's node, whether appended or reused, becomes the root under which each parameter
      // is placed.
      foreach (DeviceParametersGroup pr in prms)
        objList.AddRange((IEnumerable<TreeListNode>) this.BuildParameterNodes(node, pr, (List<DeviceParameter>) null, true, create_comm_opt_param));
      return objList;
    }

    private void OnAddItemClick(object sender, ItemClickEventArgs e)
    {
      // Adding an item reloads the whole tree through loadParametersTree with no sender.
      this.loadParametersTree((object) null, EventArgs.Empty);
    }

    private void OnRegistryButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // Only the Close-kind button acts. It builds a number-typed registry property from the
      // combo's text and opens the group property editor for this element's id.
      if (e.Button.Kind != ButtonPredefines.Close)
        return;
      RegistryProperty source = new RegistryProperty(((BaseEdit) (ComboBoxEdit) sender).EditValue as string)
      {
        type = PropType.number
      };
      ((IPropertiesRegistryProvider) this.AppShell.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.TAG_GROUP, this.OwnElementId, source, false, false);
    }

    private void OnRegistryNameChanged(object sender, EventArgs e)
    {
      ComboBoxEdit comboBoxEdit = (ComboBoxEdit) sender;
      // Button index 1 is enabled only while the typed text passes checkPropertyName, so the combo
      // needs at least two buttons.
      string source = ((BaseEdit) comboBoxEdit).EditValue as string;
      ((RepositoryItemButtonEdit) comboBoxEdit.Properties).Buttons[1].Enabled = RegistryProperty.checkPropertyName(source);
    }

    private void OnNameKeyPress(object sender, KeyPressEventArgs e)
    {
      // Control characters such as Backspace pass so editing keys still work, and any other key
      // that is not a letter, digit or underscore is swallowed. Pasted text is checked in
      // OnNameChanging instead.
      e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_');
    }

    private void OnNameChanging(object sender, ChangingEventArgs e)
    {
      string str = e.NewValue as string;
      if (string.IsNullOrWhiteSpace(str))
      {
        e.Cancel = false;
      }
      else
      {
        // Cancels a value that holds anything but letters, digits and underscore, or that starts
        // with a digit. For example, "_a1" passes, while "1a" and "a-b" are cancelled. Empty or
        // whitespace-only values are allowed so the field can be cleared.
        e.Cancel = !((IEnumerable<char>) str).All<char>((Func<char, bool>) (c => char.IsLetterOrDigit(c) || c == '_')) || !char.IsLetter(str[0]) && str[0] != '_';
      }
    }

    private void OnValueButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // The handler is detached while the text is cleared so that alias_tbe_EditValueChanged does
      // not fire, then reattached.
      this.clipboardEdit.EditValueChanged -= new EventHandler(this.alias_tbe_EditValueChanged);
      this.clipboardEdit.Text = string.Empty;
      this.clipboardEdit.EditValueChanged += new EventHandler(this.alias_tbe_EditValueChanged);
      this.clearParameterDefinition(false);
    }

    private void OnBindingCommit(object sender, EventArgs e)
    {
      // Commits pending edits of the current item in paramBindingSource to its data.
      this.paramBindingSource.EndEdit();
    }

    private void OnValueKeyDown(object sender, KeyEventArgs e)
    {
      // Delete resets the editor to a new, empty ValueOrReestrParam.
      if (e.KeyCode != Keys.Delete)
        return;
      ((BaseEdit) (ValueOrReestrPopupContainer) sender).EditValue = (object) new ValueOrReestrParam();
    }

    private void OnExpandCollapseToggled(object sender, EventArgs e)
    {
      // Only root nodes are checked. If any is expanded the whole tree collapses, otherwise it all
      // expands.
      bool flag = this.parametersTree.Nodes.Any<TreeListNode>((Func<TreeListNode, bool>) (x => x.Expanded));
      if (flag)
        this.parametersTree.CollapseAll();
      else
        this.parametersTree.ExpandAll();
    }

    private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      // Empty or non-string values keep their normal display text, and any other value is shown
      // inside a fixed message.
      if (string.IsNullOrEmpty(e.Value as string))
        return;
      e.DisplayText = "(свойство « " + (string) e.Value + " » не записано в реестре)";
    }

    private void UpdateEditorsEnabled(object sender, EventArgs e)
    {
      // The list and type editors and their labels are enabled only while designerCheck is
      // checked.
      bool @checked = this.designerCheck.Checked;
      this.listLabel.Enabled = @checked;
      this.listEdit.Enabled = @checked;
      this.typeLabel.Enabled = @checked;
      this.typeEdit2.Enabled = @checked;
    }

    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on explicit disposal, not from a finalizer.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
