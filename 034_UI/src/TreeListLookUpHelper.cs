/*
 * Configures a DevExpress tree lookup over ENode records and limits what can be chosen. Setup
 * stores the nodes sorted by Name, binds ID as value and Name as text, and hooks two handlers: one
 * stops collapsing nodes whose ParentID is Guid.Empty, the other rechecks the picked node on
 * close-up.
 */
using GarraTix;
using GarraTix.UI;
using AutoGRAPHScheduleControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Linq;

internal static class TreeListLookUpHelper
{
    internal static void ConfigureTreeListLookUp(this TreeListLookUpEdit treeLookUp, ENode[] nodeSources)
    {
        // ToArray matters here, because CloseUp casts DataSource back to ENode[] to find the
        // picked node.
        treeLookUp.Properties.DataSource = nodeSources.OrderBy(node => node.Name).ToArray();

        treeLookUp.Properties.TreeList.OptionsView.ShowRoot = true;
        treeLookUp.Properties.ValueMember = "ID";
        treeLookUp.Properties.TreeList.Columns.Add(new TreeListColumn() { Visible = true, FieldName = "Name" });

        treeLookUp.Properties.TreeList.OptionsBehavior.AutoPopulateColumns = false;
        treeLookUp.Properties.TreeList.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(BeforeCollapse);

        treeLookUp.Properties.TreeList.OptionsBehavior.EnableFiltering = true;
        // EntireBranch keeps a matching node's whole branch visible while filtering.
        treeLookUp.Properties.TreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
        treeLookUp.Properties.TreeList.OptionsView.ShowColumns = false;
        treeLookUp.Properties.TreeList.OptionsView.ShowIndicator = false;

        treeLookUp.Properties.DisplayMember = "Name";

        treeLookUp.CloseUp += new CloseUpEventHandler(CloseUp);
    }

    static void BeforeCollapse(object sender, BeforeCollapseEventArgs e)
    {
        var node = (sender as TreeList).GetDataRecordByNode(e.Node) as ENode;
        e.CanCollapse = node.ParentID != Guid.Empty;
    }
    static void CloseUp(object sender, CloseUpEventArgs e)
    {
        if(e.CloseMode == PopupCloseMode.Normal)
        {
            e.AcceptValue = true;
        }
        else
        {
            e.AcceptValue = false;
        }    

        if(e.AcceptValue == false)
            return;

        var nodeSources = ((sender as TreeListLookUpEdit).Properties.DataSource as ENode[]);

        // A null value or an ID with no matching node leaves AcceptValue true, so the value is
        // taken as is.
        if (e.Value == null)
            return;

        Guid groupNodeId = (Guid)e.Value;

        var clickedNode = nodeSources.FirstOrDefault(node => node.ID == groupNodeId);

        if (clickedNode == null)
            return;

        // Only Physical nodes are accepted; picking any other type closes the popup while the
        // editor keeps its prior value.
        e.AcceptValue = (clickedNode.Type == GroupNodeType.Physical);
    }
}
