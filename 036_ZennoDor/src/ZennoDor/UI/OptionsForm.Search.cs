using System;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    public partial class OptionsForm
    {
        /// <summary>
        /// Shows the settings pages of the focused node once the focus has rested (the refresh timer), so that moving
        /// through the tree does not build the pages of every node passed.
        /// </summary>
        private void UpdateSettingsView()
        {
            // the node being edited: its pages write back (CommitCurrentPage) only once they are the ones shown
            editedNode = optionsTreeList.FocusedNode == null ? null : nodes[optionsTreeList.FocusedNode.Id];
            StartRefreshTimer();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            StopRefreshTimer();
            var focusedNode = optionsTreeList.FocusedNode;
            var node = focusedNode == null ? null : nodes[focusedNode.Id];
            ShowNodeControls(node, pendingActivateParameters, userRoles);
            displayedNode = node;
        }

        private void OnSearchButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OnFilterChanged(searchButtonEdit, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the nodes whose text or keywords hold every word of the search text and that belong to the module
        /// chosen in the filter (all modules when none is), with the groups above them; returns the first of them.
        /// </summary>
        private TreeListNode FindFirstMatchingNode()
        {
            var text = searchButtonEdit.Text ?? string.Empty;
            var words = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var module = moduleFilterLookUp.EditValue as ZennoDor.UI.Classes.InstalledModule;
            OptionsTreeViewNode firstMatch = null;
            foreach (TreeListNode node in optionsTreeList.Nodes)
                FilterNode(node, module, words, ref firstMatch);
            return firstMatch == null ? null : optionsTreeList.FindNodeByKeyID(firstMatch.ID);
        }

        private bool FilterNode(TreeListNode node, ZennoDor.UI.Classes.InstalledModule module, string[] words, ref OptionsTreeViewNode firstMatch)
        {
            var visible = IsNodeMatching(nodes[node.Id], module, words, ref firstMatch);
            foreach (TreeListNode child in node.Nodes)
                visible |= FilterNode(child, module, words, ref firstMatch);
            node.Visible = visible;
            return visible;
        }
    }
}
