/*
 * Filters the options tree against the search box text and the current security context, and
 * debounces rebuilding the tab pages whenever focus changes. FindMatchingNode first reloads role
 * and element security info and rebinds each options node's settings to the focused element. It
 * then sets each node's visibility through IsNodeVisible, which also records the first visible
 * node as the match. RestartRefreshTimer and OnRefreshTick share refreshTimer, so bursts of calls
 * produce one rebuild after a 300 ms pause.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
  public partial class ElementsForm : CustomSetupForm
  {
    private TreeListNode FindMatchingNode(bool refresh = true)
    {
      TreeListNode focused = elementTree.FocusedNode;
      // A focused element row hidden by filtering counts as no focus, so settings bind to no
      // element.
      if (focused != null && !focused.Visible)
        focused = null;
      ElementTreeViewNode element = GetElementNode(focused);

      RoleSecurityInfo = AppBootstrap.Settings.getRoles();
      SecurityInfo = ElementType == ElementType.Element ? CollectSecurityInfo(element) : RoleSecurityInfo;
      // When this full-access flag is true, IsNodeVisible skips the per-role security level
      // checks.
      dragging = administration.IsFullAccess(SecurityInfo);

      OptionsTreeViewNode previous = null;
      foreach (OptionsTreeViewNode node in optionNodes)
      {
        // Consecutive nodes with the same module and settings type share the previous node's
        // Settings and ElementSettings, so this depends on the order of optionNodes.
        if (previous != null && node.iModule == previous.iModule && node.Type == previous.Type)
        {
          node.setSettings(nodesById, element, true);
          node.Settings = previous.Settings;
          node.ElementSettings = previous.ElementSettings;
        }
        else
        {
          node.setSettings(nodesById, element, false);
        }
        previous = node;
      }

      InstalledModule module = ModuleLookup.EditValue as InstalledModule;
      // Ё and ё are folded to Е and е so either spelling matches, and empty pieces are dropped, so
      // a blank box gives an empty word array.
      string[] words = SearchBox.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(SearchSeparators, StringSplitOptions.RemoveEmptyEntries);
      OptionsTreeViewNode match = null;

      optionsTree.BeginUpdate();
      foreach (TreeListNode node in optionsTree.Nodes)
      {
        OptionsTreeViewNode options = GetOptionsNode(node);
        // A None-type root node is a grouping header. It is shown only if at least one child is
        // shown, and every child is evaluated so that each one's Visible is set.
        if (options.Type == SettingsType.None)
        {
          bool anyVisible = false;
          foreach (TreeListNode child in node.Nodes)
          {
            bool visible = IsNodeVisible(GetOptionsNode(child), module, words, ref match);
            if (visible)
              anyVisible = true;
            child.Visible = visible;
          }
          node.Visible = anyVisible;
        }
        else
        {
          node.Visible = IsNodeVisible(options, module, words, ref match);
        }
      }
      optionsTree.EndUpdate();

      if (refresh)
      {
        optionsTree.Refresh();
        UpdateOptionsView(false, false);
      }

      // With no search words, null is returned even though a match may have been recorded.
      if (!words.Any() || match == null)
        return null;
      return optionsTree.FindNodeByKeyID(match.ID);
    }

    private bool IsNodeVisible(OptionsTreeViewNode node, InstalledModule module, string[] words, ref OptionsTreeViewNode match)
    {
      if (!node.Text.ComplexTextSearching(words) && !node.Keywords.ComplexTextSearching(words))
        return false;

      bool obsolete = false;
      // The index is checked against the array length before the obsolete check reads the array.
      if (node.Settings != null && node.SettingsArrayIndex < node.Settings.Length
          && node.Settings[node.SettingsArrayIndex] is IAutoGRAPHSettingsObsolete)
        obsolete = true;

      // Nodes flagged as element-only need ElementSettings; other nodes need either Settings or
      // ElementSettings.
      bool visible = !obsolete && (node.hasElementSettingsOnly
        ? node.ElementSettings != null
        : node.Settings != null || node.ElementSettings != null);

      if (visible)
      {
        var roles = SecurityInfo.Keys;
        InstalledModule installed = node.iModule as InstalledModule;
        var levels = installed == null ? null : installed.GetSecurityLevels(node.Type);

        switch (node.Type)
        {
          case SettingsType.GroupCommon:
          case SettingsType.ElementCommon:
            // A null module means no module filter. Common types match any module with the same
            // ModuleInfo instance, while individual types below require the very same module.
            visible = module == null || ReferenceEquals(node.iModule.ModuleInfo, module.ModuleInfo);
            if (visible)
              visible = dragging || SecurityLevelsExtenders.CheckVisibility(levels, roles, ElementType,
                new[] { SettingsType.GroupCommon, SettingsType.ElementCommon });
            break;
          case SettingsType.GroupIndividual:
          case SettingsType.ElementIndividual:
            visible = module == null || ReferenceEquals(node.iModule, module);
            if (visible)
              visible = dragging || SecurityLevelsExtenders.CheckVisibility(levels, roles, ElementType,
                new[] { SettingsType.GroupIndividual, SettingsType.ElementIndividual });
            break;
        }
      }

      // Only the first visible node in tree order becomes the match.
      if (visible && match == null)
        match = node;
      return visible;
    }

    private void UpdateToolbarState(object sender, CancelEventArgs e)
    {
      bool hasElement = GetElementNode(elementTree.FocusedNode) != null;
      EditButton.Enabled = hasElement;
      DeleteButton.Enabled = hasElement;
      PasteButton.Enabled = hasElement && Clipboard.ContainsData(ResourceStrings.Decrypt("", 58345));
    }

    private void RestartRefreshTimer()
    {
      // Each call restarts the 300 ms countdown, so the tick fires 300 ms after the last call in a
      // burst.
      if (refreshTimer == null)
      {
        refreshTimer = new System.Windows.Forms.Timer();
        refreshTimer.Interval = 300;
        refreshTimer.Tick += OnRefreshTick;
        refreshTimer.Start();
        return;
      }
      refreshTimer.Stop();
      refreshTimer.Start();
    }

    internal void StopRefreshTimer()
    {
      if (refreshTimer == null)
        return;
      refreshTimer.Stop();
      refreshTimer.Tick -= OnRefreshTick;
      refreshTimer = null;
    }

    private void OnRefreshTick(object sender, EventArgs e)
    {
      // The timer is stopped and discarded first, so each countdown produces only one rebuild.
      StopRefreshTimer();

      // With no focused element row, or one with a negative Id, the pages are rebuilt with no
      // element and no options.
      if (elementTree.FocusedNode == null || elementTree.FocusedNode.Id < 0)
      {
        RebuildTabPages(null, null, CurrentElementData, CurrentElementContext, SecurityInfo);
        LoadingPanel.Visible = false;
        return;
      }

      ElementTreeViewNode element = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
      OptionsTreeViewNode options = optionsTree.FocusedNode == null || !optionsTree.FocusedNode.Visible
        ? null
        : optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;

      RebuildTabPages(element, options, CurrentElementData, CurrentElementContext, SecurityInfo);
      currentElementNode = element;
      SelectedOptionsNode = options;
      LoadingPanel.Visible = false;

      // When focus syncing is pending, the context menu opens a quarter of the way into the
      // focused row's first cell instead of updating the toolbar. For example, a cell at left 10
      // that is 200 wide gives x = 10 + 50.
      if (focusSyncing)
      {
        focusSyncing = false;
        Rectangle bounds = optionsTree.ViewInfo.RowsInfo[optionsTree.FocusedNode].Cells[0].Bounds;
        Point point = optionsTree.PointToScreen(new Point(bounds.Left + (bounds.Size.Width >> 2), bounds.Top + (bounds.Size.Height >> 2)));
        ContextMenu.ShowPopup(point);
        return;
      }

      UpdateToolbarState();
    }
  }
}
