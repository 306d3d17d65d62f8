/*
 * Drives the element tree's edit toolbar: cyclic text search over the rows, check-state
 * propagation, per-cell editor choice and the column and grouping settings windows. Search steps
 * through rows with GetNextNode/GetPrevNode, which walk only expanded groups and wrap at the ends,
 * and tests each row with IsFound. Check changes push down to child nodes and are then recounted
 * through getAllCheckNodes, or re-derived from the parents when grouping is on and abvl is 1.
 * Column and grouping choices live in abvi, abvj, abvk, abvm, abvl and abvo and are saved to the
 * first USER/UIP settings entry when it is a ModDevIndSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Data;


using GarraTix;


namespace ZennoDor.Modules.ElementSelector
{
  public partial class ElementSelectorPanel : ModuleControl
  {
    void FindExecute (object a, ItemClickEventArgs e)
    {
      // Clicking abwy searches downward; any other item searches upward.
      bool down = e.Item == abwy;
      TreeListNode treeListNode = abwp.FocusedNode;
      if (treeListNode == null) return;
      // A focused Param row is first moved to a neighbouring row, so the loop below starts from a
      // node the walkers can return to.
      if (((ElementTreeListNode)abwp.GetDataRecordByNode (treeListNode)).Type == GroupNodeType.Param)
        treeListNode = down ? GetNextNode (treeListNode) : GetPrevNode (treeListNode);
      string searchString = abww.EditValue as string;
      if (string.IsNullOrEmpty (searchString)) return;

      bool isFound = false;
      TreeListNode testNode = treeListNode;
      // Walks one row at a time and wraps at the ends, stopping on the first match or after a full
      // cycle back to the start row.
      do
      {
        testNode = down ? GetNextNode (testNode) : GetPrevNode (testNode);
        if (IsFound (abwp, testNode, searchString))
        {
          isFound = true;
          break;
        }
      }
      while (testNode != treeListNode);
      if (isFound)
      {
        abwp.FocusedNode = testNode;
        return;
      }
      else
      {
        DialogResult diagRes = MsgBox.Message (str_ElementsNotFoundWarning,
          this.Parent, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// Matches case-insensitively with the current culture against, in order, the caption,
    /// TeleObjCode, NativeCode and the key's string form; the two code fields are skipped when
    /// null.
    /// </summary>
    private static bool IsFound (TreeList TreeList, TreeListNode nextFindNode, string findString)
    {
      ElementTreeListNode dataNode = (ElementTreeListNode)TreeList.GetDataRecordByNode (nextFindNode);
      if (dataNode.Caption.IndexOf (findString, StringComparison.CurrentCultureIgnoreCase) >= 0)
        return true;
      if (dataNode.TeleObjCode != null)
      {
        if (dataNode.TeleObjCode.IndexOf (findString, StringComparison.CurrentCultureIgnoreCase) >= 0)
          return true;
      }
      if (dataNode.NativeCode != null)
      {
        if (dataNode.NativeCode.IndexOf (findString, StringComparison.CurrentCultureIgnoreCase) >= 0)
          return true;
      }
      if (dataNode.Key.ToString ().IndexOf (findString, StringComparison.CurrentCultureIgnoreCase) >= 0)
        return true;
      return false;
    }

    /// <summary>
    /// Moves to the row shown above curNode, counting only expanded groups. A Param row steps to
    /// its parent. Otherwise it takes the previous sibling and then descends to the last child
    /// while that node is an expanded group; with no previous sibling it goes to the parent.
    /// </summary>
    TreeListNode GetPrevNode (TreeListNode curNode)
    {
      if (((ElementTreeListNode)abwp.GetDataRecordByNode (curNode)).Type == GroupNodeType.Param)
        curNode = curNode.ParentNode;
      else
      {
        var prevNode = curNode.PrevNode;
        if (prevNode != null)
        {
          curNode = prevNode;

          while (((ElementTreeListNode)abwp.GetDataRecordByNode (curNode)).Type == GroupNodeType.Group &&
            curNode.Expanded)
            curNode = curNode.LastNode; // expanded Node
        }
        else
          curNode = curNode.ParentNode; // as group Node
      }

      // Stepping above the first top-level row wraps to the bottom-most visible row.
      if (curNode == null)
      {
        curNode = abwp.Nodes.LastNode; // Returns this TreeList's last top-level TreeListNode object.

        while (((ElementTreeListNode)abwp.GetDataRecordByNode (curNode)).Type == GroupNodeType.Group &&
          curNode.Expanded)
          curNode = curNode.LastNode; // expanded Node
      }
      return curNode;
    }

    /// <summary>
    /// Moves to the row shown below curNode. An expanded Group enters its first child. Otherwise it
    /// climbs through parents until one has a next sibling.
    /// </summary>
    TreeListNode GetNextNode (TreeListNode curNode)
    {
      ElementTreeListNode dataNode = (ElementTreeListNode)abwp.GetDataRecordByNode (curNode);
      // dataNode still holds the Param's data after this step, so the expanded-Group test below
      // fails. The walk resumes at the parent's next sibling and does not re-enter the parent's
      // children.
      if (dataNode.Type == GroupNodeType.Param)
        curNode = curNode.ParentNode;

      if (dataNode.Type == GroupNodeType.Group && curNode.Expanded)
        curNode = curNode.FirstNode;
      else
        do
        {
          var nextNode = curNode.NextNode;
          if (nextNode != null)
          {
            curNode = nextNode;
            break;
          }
          else
            curNode = curNode.ParentNode; // as group Node
        }
        while (curNode != null);

      // Climbing past the root wraps to the first top-level row.
      if (curNode == null)
        curNode = abwp.Nodes.FirstNode; // Returns this TreeList's first top-level TreeListNode object.
      return curNode;
    }

    /// <summary>
    /// Returns the element Guids the helper writes into cap2ownerId. By default the result is an
    /// unordered HashSet. With orderByInActiveListCaption it is a lazy sequence sorted by the map's
    /// string values, so callers that cast to HashSet must use the default.
    /// </summary>
    internal IEnumerable<Guid> GetAllElementGuidsInListInRowsOrder (
      bool orderByInActiveListCaption = false)
    {
      List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
      if (nodes == null)
        return new HashSet<Guid> ();

      Dictionary<Guid, string> cap2ownerId = new Dictionary<Guid, string> ();
      getAllElementOwnerPelrimexInRowsOrder (
        nodes, abwp.Nodes, cap2ownerId);

      // A missing data source or an empty map gives an empty set, never null.
      if (cap2ownerId.Count <= 0) return new HashSet<Guid> ();

      if (!orderByInActiveListCaption)
        return new HashSet<Guid> (cap2ownerId.Keys);

      return cap2ownerId.OrderBy (x => x.Value).Select (x => x.Key);
    }

    /// <summary>
    /// Applies guids through the parents, then recounts check states. Both passes run inside one
    /// BeginUpdate/EndUpdate pair, so the tree redraws once.
    /// </summary>
    void GetAllElementOwnerPelrimexByParents (HashSet<Guid> guids)
    {
      List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
      if (nodes == null)
        return;

      abwp.BeginUpdate ();
      getAllElementOwnerPelrimexByParents (
        nodes, abwp.Nodes, guids);

      // The counters start at zero and are passed by ref; the recursive walk accumulates into
      // them.
      int index = 0;
      int current = 0;
      int count = 0;
      getAllCheckNodes (
        nodes, abwp.Nodes,
        ref index, ref current, ref count);
      abwp.EndUpdate ();
    }

    /// <summary>
    /// Reacts to a user check or uncheck of a row. Rows are looked up as nodes[e.Node.Id], so node
    /// Ids must match positions in the data-source list. Param rows are ignored.
    /// </summary>
    void NodeCheckStateChanged (object s, NodeEventArgs e)
    {
      abue = false;

      List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
      if (nodes == null)
        return;

      ElementTreeListNode changedParentNode = nodes[e.Node.Id];
      if (changedParentNode.Type == GroupNodeType.Param)
        return;

      abwp.BeginUpdate ();

      bool isCheck = e.Node.Checked;

      HashSet<Guid> groupCh = new HashSet<Guid> ();
      // Only Element rows contribute their GroupPelrimex; for a Group row the set stays empty.
      if (changedParentNode.Type == GroupNodeType.Element)
        groupCh.UnionWith (changedParentNode.GroupPelrimex);

      setNodesCheckState (nodes, e.Node.Nodes, isCheck, groupCh);

      // With grouping on and abvl equal to 1, checks are resynced through the parents. When
      // unchecking, the element's group pelrimex are added to the set so those groups are refreshed as
      // well.
      if (abxo.Checked && abvl == 1)
      {
        // The default overload is used here because only it returns a HashSet; a sorted result
        // would make this cast give null.
        HashSet<Guid> allGuids = GetAllElementGuidsInListInRowsOrder ()
          as HashSet<Guid>;

        if (!isCheck)
        {
          foreach (Guid ch in groupCh)
            allGuids.Add (ch);
        }

        GetAllElementOwnerPelrimexByParents (allGuids);
      }
      else
      {
        int index = 0;
        int current = 0;
        int count = 0;
        getAllCheckNodes (
          nodes, abwp.Nodes, ref index, ref current, ref count);
      }

      abwp.EndUpdate ();

      // Listeners are told about the new active Guid list after the tree update has ended.
      OnActiveGuidListChanged (IFACEsettingsManager.GetActiveGuidList (abts), true);
    }

    /// <summary>
    /// Picks the editor for each cell. In column abws, Element rows get abwu and every other row
    /// gets abvf. In status columns, a non-element row or an element without online info gets abvf,
    /// and the range editor abxj is used only when a Min or Max entry exists with min &lt; max.
    /// </summary>
    void abwp_GetCustomNodeCellEdit (object sender, GetCustomNodeCellEditEventArgs e)
    {
      ElementTreeListNode eTLNode = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode (e.Node);
      if (e.Column == abws)
      {
        e.RepositoryItem = eTLNode != null && eTLNode.Type == GroupNodeType.Element ?
          abwu : abvf;
      }
      else if (e.Column.Tag is AGStatusColumnInfo)
      {
        if (eTLNode != null && eTLNode.Type == GroupNodeType.Element && eTLNode.onlineInfo != null)
        {
          AGStatusColumnInfo agColInfo = (AGStatusColumnInfo)e.Column.Tag;
          string commonKey;
          SortedDictionary<string, DevPrmAddStatusInfo> paramsAddInfos;
          // An alias, when set, selects the by-alias dictionary and key; otherwise the online key
          // and the plain dictionary are used.
          if (String.IsNullOrEmpty (agColInfo.alias))
          {
            commonKey = agColInfo.onlineKey;
            paramsAddInfos = eTLNode.onlineInfo.finalParamsAddInfo;
          }
          else
          {
            commonKey = agColInfo.alias;
            paramsAddInfos = eTLNode.onlineInfo.finalParamsAddInfoByAlias;
          }

          DevPrmAddStatusInfo dpasi = null;
          if (paramsAddInfos != null)
          {
            // The Min entry is tried first, then the Max entry, each keyed as key + DOT + value
            // type.
            if (!paramsAddInfos.TryGetValue (commonKey + AGToGoConst.DOT + AddValueType.Min, out dpasi))
              paramsAddInfos.TryGetValue (commonKey + AGToGoConst.DOT + AddValueType.Max, out dpasi);
          }

          if (dpasi != null && dpasi.min < dpasi.max)
            e.RepositoryItem = abxj;
        }
        else
          e.RepositoryItem = abvf;
      }
    }

    /// <summary>
    /// Cycles abwa through 0, 1 and 2. The tree is refreshed only when the value crosses zero.
    /// Example: 0→1 refreshes, 1→2 does not, 2→0 refreshes.
    /// </summary>
    void EditNavigationChecked (object a, EventArgs e)
    {
      int next = (abwa + 1) % 3;

      if ((next != 0) != (abwa != 0))
      {
        abwa = next;

        abwp.Refresh ();
        return;
      }

      abwa = next;
    }

    void EditColumnsItemClick (object a, ItemClickEventArgs e)
    {
      OpenColumnsList (abts, Misc.ToInt (e.Item.Tag));
    }

    void EditRefreshItemClick (object a, ItemClickEventArgs e)
    {
      // A null focused row passes null on to getGuidsList.
      ElementTreeListNode currentNode = abwp.GetDataRecordByNode (abwp.FocusedNode) as ElementTreeListNode;
      IFACEdataProvider.UpdateITLEData (abts, abtw, getGuidsList (currentNode));
    }

    void EditFilterClick (object a, ItemClickEventArgs e)
    {
      abwp.OptionsView.ShowAutoFilterRow = ((BarCheckItem)e.Item).Checked;
    }

    void EditFilterByCaptionClick (object a, ItemClickEventArgs e)
    {
      // Checked opens the column edit form; unchecked closes it. Columns tagged "ColumnCaption"
      // are offered in the column chooser only while the form is open.
      if (abxf.Checked)
      {
        foreach (TreeListColumn clmn in abwp.Columns)
        {
          if (!string.Equals (!(clmn.Tag is string) ? string.Empty : (string)clmn.Tag
            , "ColumnCaption"))
            continue;

          clmn.OptionsColumn.ShowInCustomizationForm = clmn.OptionsColumn.ShowInColumnChooser = true;
        }

        DevPrmTreeListNode[] groupItems = IFACEsettingsManager.GetAllNodesForList (abts.Manager, abtx
          , DevPrmsType.IND, ImagesSize.Small);
        DevPrmsGroupInfo[] dpGroups = IFACEmanager.GetDevPrmsGroupInfoArray (abts.Manager, abtx
          , DevPrmsType.IND, ImagesSize.Small);

        // Set edit items
        abvg.SetContent (abwp, groupItems, dpGroups);
        // These handlers are removed again in ClearEditFormEvents.
        abvg.VisibleChanged += EditFormVisibleChanged;
        abvg.OnChangePresets += OnChangePresetsESC;
        abvg.OnSave += OnSaveESC;
        abvg.OnHighlight += OnHighlightESC;

        // The bool Tag marks a form that has been placed once. The first opening puts it at the
        // mouse; later openings keep its last location, adjusted by getDocking for the current
        // screen.
        if (!(abvg.Tag is bool))
        {
          abvg.Left = MousePosition.X;
          abvg.Top = MousePosition.Y;
          abvg.Tag = true;
        }
        abvg.Bounds = getDocking (abvg.Bounds, BoundsSpecified.Location, Screen.FromControl (this));
        abvg.Show ();
      }
      else
      {
        // Focus returns to the panel before the form closes.
        Focus ();
        abvg.Close ();

        foreach (TreeListColumn clmn in abwp.Columns)
        {
          if (!string.Equals (!(clmn.Tag is string) ? string.Empty : (string)clmn.Tag
            , "ColumnCaption"))
            continue;

          clmn.OptionsColumn.ShowInCustomizationForm = clmn.OptionsColumn.ShowInColumnChooser = false;
        }
      }
    }

    /// <summary>
    /// Opens the grouping-settings dialog for the current element. It returns early when there are
    /// no group items or the dialog is not confirmed. On OK it adopts the dialog's list, rebuilds
    /// the menu and saves the list.
    /// </summary>
    void EditColumnsSettingsClick (object a, ItemClickEventArgs e)
    {
      DevPrmTreeListNode[] groupItems = IFACEsettingsManager.GetAllNodesForList (abts.Manager
        , GetCurrentElementGuid (), DevPrmsType.IND, ImagesSize.Small);
      if (groupItems == null || !groupItems.Any ())
        return;

      abvh.SetContent (abvk, groupItems);
      if (!(abvh.Tag is bool))
      {
        abvh.Left = MousePosition.X;
        abvh.Top = MousePosition.Y;
        abvh.Tag = true;
      }
      abvh.Bounds = getDocking (abvh.Bounds, BoundsSpecified.Location, Screen.FromControl (this));
      abvh.ShowDialog ();
      if (!abvh.IsOk) return;

      abvk = abvh.GroupList;

      FillPopUpMenuColumnsSetting (true);

      IAutoGRAPHSettings[] curSettings =
        IFACEsettingsManager.Get (abts, SettingsType.USER, ElementType.UIP, Guid.Empty, InheritType.Parent);
      if (curSettings != null && curSettings.Length >= 1)
      {
        ModDevIndSettings setUISIndDev = curSettings[0] as ModDevIndSettings;
        if (setUISIndDev != null)
        {
          setUISIndDev.SetDevGroupListInCurList (abvk);
          IFACEsettingsManager.Save (abts, curSettings, SettingsType.USER, ElementType.UIP, Guid.Empty);
        }
      }
    }

    /// <summary>
    /// Rebuilds one menu check item per group in abvk. isClick first detaches and removes the
    /// previous items. The item whose group matches abvo loads its filter keys into abvm and its
    /// order into abvl. If none matches, the first item's group becomes active, but only when it
    /// has filter keys.
    /// </summary>
    void FillPopUpMenuColumnsSetting (bool isClick)
    {
      if (isClick)
      {
        foreach (var abvni in abvn)
        {
          abvni.Tag = null;
          abvni.ItemClick -= EditColumnsSettings_ItemClick;
          abwd.Items.Remove (abvni);
        }
        abvn.Clear ();
      }
      int iterator = 0;
      bool isActiveGroup = false;
      foreach (var gi in abvk)
      {
        BarCheckItem bci = new BarCheckItem (abwd);
        if (abvo == gi.groupGuid)
        {
          abvm.Clear ();
          if (gi.filterKey != null)
          {
            foreach (var key in gi.filterKey)
            {
              string k = key.Trim ();

              GroupingInfo groupingInfo;

              // A key that starts with EscMinus and ends with EscPlus loses its first and last
              // character and is parsed with the flag true. Keys whose parsed name or alias is
              // blank are dropped.
              if (k.EndsWith (AGToGoConst.EscPlus) &&
                k.StartsWith (AGToGoConst.EscMinus))
                groupingInfo = GroupingInfo.CreateFromCaptionString (
                  k.Substring (1, k.Length - 2), true);
              else
                groupingInfo = GroupingInfo.CreateFromCaptionString (k, false);

              if (!string.IsNullOrWhiteSpace (groupingInfo.paramNameOrAlias))
                abvm.Add (groupingInfo);
            }
          }
          abvl = gi.order;
          bci.Checked = isActiveGroup = true;
        }
        bci.Caption = string.Format (CImessages.OptionsGroupNum_cap, iterator);
        bci.Hint = gi.name;
        bci.Tag = gi;
        bci.ItemClick += EditColumnsSettings_ItemClick;
        abvn.Add (bci);
        // Each item is inserted before the link at its own index in abxs, which keeps the groups
        // in list order.
        abxs.InsertItem (abxs.ItemLinks[iterator], bci);
        iterator++;
      }
      if (!isActiveGroup)
      {
        if (abvn.Any ())
        {
          GroupItem gi = (abvn[0].Tag as GroupItem);
          if (gi != null)
          {
            if (gi.filterKey != null)
            {
              abvo = gi.groupGuid;
              abvm.Clear ();
              foreach (var key in gi.filterKey)
              {
                string k = key.Trim ();

                GroupingInfo groupingInfo;

                if (k.EndsWith (AGToGoConst.EscPlus) &&
                  k.StartsWith (AGToGoConst.EscMinus))
                  groupingInfo = GroupingInfo.CreateFromCaptionString (
                    k.Substring (1, k.Length - 2), true);
                else
                  groupingInfo = GroupingInfo.CreateFromCaptionString (k, false);

                if (!string.IsNullOrWhiteSpace (groupingInfo.paramNameOrAlias))
                  abvm.Add (groupingInfo);
              }
              abvl = gi.order;
              abvn[0].Checked = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gives the menu radio behaviour: every item is unchecked, then the clicked one is checked.
    /// The handler is detached around each Checked change and attached again afterwards.
    /// </summary>
    void EditColumnsSettings_ItemClick (object a, ItemClickEventArgs e)
    {
      foreach (var bci in abvn)
      {
        bci.ItemClick -= EditColumnsSettings_ItemClick;
        bci.Checked = false;
        bci.ItemClick += EditColumnsSettings_ItemClick;
      }

      (a as BarCheckItem).ItemClick -= EditColumnsSettings_ItemClick;
      (a as BarCheckItem).Checked = true;
      (a as BarCheckItem).ItemClick += EditColumnsSettings_ItemClick;

      GroupItem gi = (a as BarCheckItem).Tag as GroupItem;
      // Choosing a group always turns grouping on and clears abvm. abvm stays empty when the group
      // is null or has no filter keys.
      abxo.Checked = true;
      abvm.Clear ();

      if (gi != null)
      {
        if (gi.filterKey != null)
        {
          abvo = gi.groupGuid;
          foreach (var key in gi.filterKey)
          {
            string k = key.Trim ();

            GroupingInfo groupingInfo;

            if (k.EndsWith (AGToGoConst.EscPlus) &&
              k.StartsWith (AGToGoConst.EscMinus))
              groupingInfo = GroupingInfo.CreateFromCaptionString (
                k.Substring (1, k.Length - 2), true);
            else
              groupingInfo = GroupingInfo.CreateFromCaptionString (k, false);

            if (!string.IsNullOrWhiteSpace (groupingInfo.paramNameOrAlias))
              abvm.Add (groupingInfo);
          }
          abvl = gi.order;
        }
      }

      // Navigation settings are re-applied only while an element is current.
      if (GetCurrentElementGuid () != Guid.Empty)
        EditNavigationSettings (SettingsType.NAVIGATION, ElementType.NAL, abts, false, true,
          IFACEsettingsManager.GetActiveGuidList (abts), false);
    }

    public void ClearEditFormEvents ()
    {
      abvg.VisibleChanged -= EditFormVisibleChanged;
      abvg.OnChangePresets -= OnChangePresetsESC;
      abvg.OnSave -= OnSaveESC;
      abvg.OnHighlight -= OnHighlightESC;
    }

    /// <summary>
    /// Default and Empty replace abvj. Any other preset leaves abvj as it is but still rebuilds the
    /// columns.
    /// </summary>
    void OnChangePresetsESC (ColumnsPresets presets)
    {
      switch (presets)
      {
        case ColumnsPresets.Default:
          abvj = AGStatusColumnInfo.GetDefaultList ();
          break;
        case ColumnsPresets.Empty:
          abvj = new List<AGStatusColumnInfo> ();
          break;
      }

      abwb = true;
      RebuildColumns ();
      abvg.Refresh ();
    }

    void RefreshEditForm ()
    {
      // The form's content is reloaded only while it is shown.
      if (abvg != null && abvg.Visible)
      {
        DevPrmTreeListNode[] groupItems = IFACEsettingsManager.GetAllNodesForList (abts.Manager, abtx
          , DevPrmsType.IND, ImagesSize.Small);
        DevPrmsGroupInfo[] dpGroups = IFACEmanager.GetDevPrmsGroupInfoArray (abts.Manager, abtx
          , DevPrmsType.IND, ImagesSize.Small);
        abvg.SetContent (abwp, groupItems, dpGroups);
      }
    }

    /// <summary>
    /// Writes the column's current width into the info stored in its Tag, changing that object in
    /// place. An untagged column gets a new info object instead.
    /// </summary>
    AGStatusColumnInfo GetColumnInfo (TreeListColumn column)
    {
      AGStatusColumnInfo columnInfo = column.Tag as AGStatusColumnInfo;
      if (columnInfo == null)
        columnInfo = new AGStatusColumnInfo ();
      columnInfo.width = column.Width;
      return columnInfo;
    }

    void EditFormVisibleChanged (object a, EventArgs e)
    {
      // Keeps the menu check in step with the form, and rebuilds the columns once the form is
      // hidden.
      abxf.Checked = abvg.Visible;
      if (!abvg.Visible)
        RebuildColumns ();
    }

    void OnSaveESC ()
    {
      abvi = new List<AGStatusColumnInfo> ();
      // Only columns tagged with status info are saved, in their visible order left to right.
      foreach (TreeListColumn column in abwp.Columns.OrderBy (c => c.VisibleIndex))
      {
        if (column.Tag is AGStatusColumnInfo)
          abvi.Add (GetColumnInfo (column));
      }

      IAutoGRAPHSettings[] curSettings =
        IFACEsettingsManager.Get (abts, SettingsType.USER, ElementType.UIP, Guid.Empty, InheritType.Parent);
      if (curSettings != null && curSettings.Length >= 1)
      {
        ModDevIndSettings setUISIndDev = curSettings[0] as ModDevIndSettings;
        if (setUISIndDev != null)
        {
          setUISIndDev.SetColumnListInCurList (abvi);
          IFACEsettingsManager.Save (abts, curSettings, SettingsType.USER, ElementType.UIP, Guid.Empty);
        }
      }
    }

    /// <summary>
    /// Returns the group caption, or with ownCaption the parameter's own caption, and empty when
    /// prmInfo is null or the caption is empty. A parameter with no group uses its own caption for
    /// both. Example: with group caption "A" and own caption "B", false gives "A" and true gives
    /// "B".
    /// </summary>
    internal string GetColumnCaption (TreeListColumn column, DevPrmInfo prmInfo, bool ownCaption)
    {
      string groupCaption = null;
      string caption = null;
      if (prmInfo != null)
      {
        if (prmInfo.group == null)
          groupCaption = caption = ((DevPrmsGroupInfo)prmInfo).caption;
        else
        {
          groupCaption = prmInfo.group.caption;
          caption = ((DevPrmsGroupInfo)prmInfo).caption;
        }
      }

      if (!ownCaption)
        return !string.IsNullOrEmpty (groupCaption) ? groupCaption : string.Empty;

      return !string.IsNullOrEmpty (caption) ? caption : string.Empty;
    }
  }
}
