/*
 * Serves the element selector tree, where each tree node's Id indexes the list of
 * ElementTreeListNode bound as the tree's data source. It maps property types to icons, opens the
 * group property editor for the focused node, and passes the device selector's receiving and
 * message arrays to the row-flag methods. The custom comparer orders rows by type, unknown flag,
 * source info and then per-column comparers. The expand and collapse handlers keep collectedGroups
 * and NodeList in step with which nodes are open. They detach and reattach the focus, expand and
 * collapse handlers so that the focus and scroll changes they make do not re-enter them.
 */
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.Extenders;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector {
  public partial class ElementSelectorPanel: GarraTix.ModuleControl {
    #region Singles
    /// <summary>
    /// Any PropType not listed here gives no icon (null); ptFinishCp and ptConformXYZ share the
    /// same image.
    /// </summary>
    private System.Drawing.Bitmap GetPropTypeIcon(PropType t)
      => t switch {
        PropType.ptServerInfo => Properties.Resources.server_health_2,
        PropType.ptEnableDisableFeature => Properties.Resources.Functions2,
        PropType.ptTriggerConfig => Properties.Resources.target,
        PropType.ptLoop => Properties.Resources.arrow_circle_double,
        PropType.ptFeatureDevice => Properties.Resources.device_feature,
        PropType.ptDevice => Properties.Resources.device_device_empty,
        PropType.ptDeviceLink => Properties.Resources.device_link,
        PropType.ptDataPort => Properties.Resources.connect,
        PropType.ptIOTypeInfo => Properties.Resources.instrumentation,
        PropType.ptJTAGPathAndChain => Properties.Resources.plugin,
        PropType.ptFIPROM => Properties.Resources.Con_plug_Con_plug,
        PropType.ptThermoConverter => Properties.Resources.temperature,
        PropType.ptIndexRaster => Properties.Resources.mgo_31,
        PropType.ptIndexRasterConfig => Properties.Resources.wrench_screwdriver,
        PropType.ptCtxAndMaskShifts => Properties.Resources.receive_connection,
        PropType.ptPeripheralConnection => Properties.Resources.network_cloud,
        PropType.ptIndices => Properties.Resources.mgo_1,
        PropType.ptStartCp => Properties.Resources.door_open,
        PropType.ptFinishCp => Properties.Resources.door_exit,
        PropType.ptConformXYZ => Properties.Resources.door_exit,
        _ => null
      };
    /// <summary>
    /// Builds a RegistryProperty from the clicked item's Tag, taking the first listed property type
    /// or the default when the list is empty. It then opens the group editor for the focused node's
    /// guid under this panel's element type.
    /// </summary>
    private void OnPropertyEditorClick(object sender, ItemClickEventArgs e) {
      ElementTreeListNode node;
      RegistryProperty pre;
      var prop = e.Item.Tag as PropertyRegistrySettings;
      node = ElementTree.GetDataRecordByNode(ElementTree.FocusedNode) as ElementTreeListNode;
      pre = new RegistryProperty(prop.PropertyName){ type = prop.PropertyTypes.FirstOrDefault()};
      (Shell.PropertiesRegistry as IPropertiesRegistryProvider).ShowGroupPropertyEditor(elementType, GetNodeGuid(node), pre, false, false);
    }
    #endregion
    #region Methods
    /// <summary>
    /// Acts only on device panels with a bound list; the row counter starts at zero and is passed
    /// by reference so the callee can advance it.
    /// </summary>
    internal void ApplyReceivingMask(IZennoDor s) {
      if(elementType != GarraTix.ElementType.etDevice) return;
      var data = ElementTree.DataSource as List<ElementTreeListNode>;
      if(data == null) return;
      var row = 0;
      MarkReceivingFlags(data, ElementTree.Nodes, (s.DeviceSelector as IDeviceSelectorProvider).GetReceivingArray(), ref row);
    }
    /// <summary>
    /// Same guard and row counter as ApplyReceivingMask, but it applies the message array.
    /// </summary>
    internal void ApplyMessageMask(IZennoDor s) {
      if(elementType != GarraTix.ElementType.etDevice) return;
      var data = ElementTree.DataSource as List<ElementTreeListNode>;
      if(data == null) return;
      var row = 0;
      MarkMessageFlags(data, ElementTree.Nodes, (s.DeviceSelector as IDeviceSelectorProvider).GetMessageArray(), ref row);
    }
    #endregion
    #region Events
    /// <summary>
    /// Compares two rows through a cascade of keys: node type, unknown flag, source date, source
    /// type, binary format, then column comparers. The first nonzero result wins. The first four
    /// keys are negated for descending order, the later ones are not. For example, with equal
    /// types, false.CompareTo(true) is -1, so known nodes come first in ascending order.
    /// </summary>
    private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e) {
      var nodes = ElementTree.DataSource as List<ElementTreeListNode>;
      if(nodes == null) return;
      // Node pelrimex index the data source list directly, so the list must hold one entry per tree
      // node in id order.
      var node1 = nodes[e.Node1.Id];
      var node2 = nodes[e.Node2.Id];
      int result;
      #region Type.
      result = node1.Type.CompareTo(node2.Type);
      if(result != 0) {
        if(e.SortOrder == SortOrder.Descending) result = -result;
        e.Result = result;
        return;
      }
      #endregion
      #region unknown.
      result = node1.isUnknown.CompareTo(node2.isUnknown);
      if(result != 0) {
        if(e.SortOrder == SortOrder.Descending) result = -result;
        e.Result = result;
        return;
      }
      #endregion
      // A missing sourceInfo counts as DateTime.MinValue, the oldest date. Under Sort.SourceInfo
      // the date result is negated before the descending flip, so newer sources come first when
      // ascending.
      var dnt1 = node1.sourceInfo == null ? DateTime.MinValue : node1.sourceInfo.dateTime;
      var dnt2 = node2.sourceInfo == null ? DateTime.MinValue : node2.sourceInfo.dateTime;
      result = dnt1.CompareTo(dnt2);
      if(currentSort == Sort.SourceInfo) result = -result;
      if(result != 0) {
        if(e.SortOrder == SortOrder.Descending) result = -result;
        e.Result = result;
        return;
      }
      // A missing sourceInfo falls back to the enum default values, so such nodes group together.
      var srct1 = node1.sourceInfo == null ? default(SourceType) : node1.sourceInfo.sourceType;
      var srcf1 = node1.sourceInfo == null ? default(BinFormatType) : node1.sourceInfo.binFormatType;
      var srct2 = node2.sourceInfo == null ? default(SourceType) : node2.sourceInfo.sourceType;
      var srcf2 = node2.sourceInfo == null ? default(BinFormatType) : node2.sourceInfo.binFormatType;
      result = srct1.CompareTo(srct2);
      if(result != 0) {
        if(e.SortOrder == SortOrder.Descending) result = -result;
        e.Result = result;
        return;
      }
      // The binary format result is applied as is, whatever the sort direction.
      result = srcf1.CompareTo(srcf2);
      if(result != 0) {
        e.Result = result;
        return;
      }
      // When the column has its own comparer, it decides first. Ties then go through every other
      // comparer in index order. If all of them tie, the result is 0.
      if(e.Column.AbsoluteIndex < ElementTreeListNode.CompareNodes.Length) {
        result = ElementTreeListNode.CompareNodes[e.Column.AbsoluteIndex](node1, node2);
        if(result != 0) {
          e.Result = result;
          return;
        }
        for(var i = 0; i < ElementTreeListNode.CompareNodes.Length; i++) {
          if(i == e.Column.AbsoluteIndex) continue;
          result = ElementTreeListNode.CompareNodes[i](node1, node2);
          if(result != 0) break;
        }
        e.Result = result;
        return;
      }
      // Columns past the comparer table compare cell values. Values of different runtime types,
      // including one null, are compared as strings through NumCompare, with null treated as
      // empty. Two strings also use NumCompare, and other IComparable values use CompareTo. Two
      // nulls leave the result at 0.
      var v1 = e.NodeValue1;
      var v2 = e.NodeValue2;
      var t1 = v1?.GetType();
      var t2 = v2?.GetType();
      if(t1 != t2) {
        var s1 = v1 == null ? string.Empty:v1.ToString();
        var s2 = v2 == null ? string.Empty : v2.ToString();
        result = StringExtenders.NumCompare(s1, s2);
      } else if(v1 is string vs1 && v2 is string vs2) result = StringExtenders.NumCompare(vs1, vs2);
      else if(v1 is IComparable vc1) result = vc1.CompareTo(v2);
      if(result != 0) {
        e.Result = result;
        return;
      }
      // Ties on the cell value are broken by each comparer in index order.
      int i1;
      for(i1 = 0; i1 < ElementTreeListNode.CompareNodes.Length; i1++) {
        result = ElementTreeListNode.CompareNodes[i1](node1, node2);
        if(result != 0) break;
      }
      e.Result = result;
    }

    /// <summary>
    /// The SourceGroupKey is built from the focused node before everything is collapsed, so the
    /// matching node can be refocused afterwards. Detaching OnFocusedNodeChanged keeps that refocus
    /// from firing it.
    /// </summary>
    private void OnRebuildTreeClick(object sender, ItemClickEventArgs e) {
      var data = ElementTree.DataSource as List<ElementTreeListNode>;
      if(data == null) return;
      var action = new SourceGroupKey(ElementTree.FocusedNode, data, true);
      ElementTree.BeginUpdate();
      ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
      ElementTree.CollapseAll();
      var focused = action.FindMatchingNode;
      if(focused != null) ElementTree.FocusedNode = focused;
      ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
      ElementTree.EndUpdate();
    }

    /// <summary>
    /// Records every expanded group in collectedGroups, but only device nodes are rebuilt. The key
    /// of the top visible node is captured before the rebuild so that the scroll position can be
    /// restored.
    /// </summary>
    private void OnBeforeExpand(object sender, BeforeExpandEventArgs e) {
      var node2Change = e.Node;
      // Negative pelrimex and pelrimex beyond the data list are ignored to keep the list indexing in range.
      if(node2Change == null || e.Node.Id < 0) return;
      var data = ElementTree.DataSource as List<ElementTreeListNode>;
      if(data == null || e.Node.Id >= data.Count) return;
      var nodeData = data[e.Node.Id];
      collectedGroups.Add(new NodeKey(nodeData));
      if(nodeData.Type != GroupNodeType.gntDevice) return;
      ElementTree.BeginUpdate();
      var action = new SourceGroupKey(ElementTree.GetNodeByVisibleIndex(ElementTree.TopVisibleNodeIndex), data, false);
      TreeListNode newChangedFocus = null;
      // If the focus is on a property row outside the expanding node, it is moved to that row's
      // parent while the node is rebuilt. During the move the focus, expand and collapse handlers
      // are detached so that none of them fire. Afterwards the focus is returned to the saved node
      // and the handlers are reattached.
      if(ElementTree.FocusedNode != null && !ElementTree.FocusedNode.HasAsParent(e.Node))
        if(data[ElementTree.FocusedNode.Id].Type == GroupNodeType.gntProperty) {
          ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
          ElementTree.BeforeExpand -= OnBeforeExpand;
          ElementTree.AfterCollapse -= OnAfterCollapse;
          newChangedFocus = ElementTree.FocusedNode;
          ElementTree.FocusedNode = ElementTree.FocusedNode.ParentNode;
        }
      UpdateDeviceTreeNode(data, e.Node, disableFilesView, expandOnFind, maxDepth, Shell);
      if(newChangedFocus != null) {
        ElementTree.FocusedNode = newChangedFocus;
        ElementTree.AfterCollapse += OnAfterCollapse;
        ElementTree.BeforeExpand += OnBeforeExpand;
        ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
      }
      // Scrolls back so the node that was on top before the rebuild is on top again, when it can
      // still be found.
      var nodeshow = action.FindMatchingNode;
      if(nodeshow != null) ElementTree.TopVisibleNodeIndex = ElementTree.GetVisibleIndexByNode(nodeshow);
      ElementTree.EndUpdate();
      // Only device nodes reach this point, so NodeList holds the expanded device rows;
      // OnAfterCollapse removes them again.
      NodeList.Add(nodeData);
    }

    /// <summary>
    /// Moves the focus up to a collapsing node when the focus lies inside it.
    /// </summary>
    private void OnBeforeCollapse(object sender, BeforeCollapseEventArgs e) {
      if(ElementTree.FocusedNode != null && ElementTree.FocusedNode.HasAsParent(e.Node)) ElementTree.FocusedNode = e.Node;
    }
    /// <summary>
    /// Undoes the bookkeeping of OnBeforeExpand, with the same Id range checks. It removes every
    /// collectedGroups key that matches the node and takes the node out of NodeList.
    /// </summary>
    private void OnAfterCollapse(object sender, NodeEventArgs e) {
      if(e.Node == null || e.Node.Id < 0) return;
      var data = ElementTree.DataSource as List<ElementTreeListNode>;
      if(data == null || e.Node.Id >= data.Count) return;
      UpdateNodeExpansion(data, e.Node);
      var state = new GroupTargetFilter();
      state.Node = data[e.Node.Id];
      collectedGroups.RemoveAll(state.MatchesNodeKey);
      NodeList.Remove(state.Node);
    }
    #endregion
    /// <summary>
    /// Walks the tree depth first, appending each device GUID to gd. Root nodes are recursed into,
    /// device children are not visited, and other types are skipped. Duplicates are not filtered.
    /// </summary>
    static void CollectGroupGuids(List<ElementTreeListNode> l, TreeListNodes ns, List<Guid> gd) {
      foreach(TreeListNode n in ns) {
        var select = l[n.Id];
        var tgct = select.Type;
        switch(tgct) {
          case GroupNodeType.gntRoot:
            CollectGroupGuids(l, n.Nodes, gd);
            break;
          case GroupNodeType.gntDevice:
            gd.Add(select.GUID);
            break;
        }
      }
    }
  }
}
