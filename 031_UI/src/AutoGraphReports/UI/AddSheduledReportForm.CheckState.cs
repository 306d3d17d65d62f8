namespace AutoGraphReports.UI;

using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

// The two steps of the transport tree's check marks that the form calls and no file holds.
public partial class AddSheduledReportForm
{
    /// <summary>
    /// Checks the rows of the report's devices (a checked group checks what it holds) and gives each group
    /// the state of its rows; runs with the events suppressed, so the report's list is not rewritten.
    /// </summary>
    private void LoadCarsCheckState()
    {
        foreach (TreeListNode node in tlCarList.Nodes)
            LoadCheckState(node, false);
    }

    private void LoadCheckState(TreeListNode node, bool parentChecked)
    {
        bool isChecked = parentChecked || (node.GetValue(colGuid) is Guid guid && _sheduledReport.GuidsList.Contains(guid));
        node.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
        foreach (TreeListNode child in node.Nodes)
            LoadCheckState(child, isChecked);
        if (!isChecked && node.Nodes.Count > 0)
        {
            bool all = true, any = false;
            foreach (TreeListNode child in node.Nodes)
            {
                all &= child.CheckState == CheckState.Checked;
                any |= child.CheckState != CheckState.Unchecked;
            }
            node.CheckState = all ? CheckState.Checked : any ? CheckState.Indeterminate : CheckState.Unchecked;
        }
    }

    /// <summary>Gives the node's state to everything under it.</summary>
    private static void SetCheckStateToChildren(TreeListNode node, CheckState state)
    {
        foreach (TreeListNode child in node.Nodes)
        {
            child.CheckState = state;
            SetCheckStateToChildren(child, state);
        }
    }
}
