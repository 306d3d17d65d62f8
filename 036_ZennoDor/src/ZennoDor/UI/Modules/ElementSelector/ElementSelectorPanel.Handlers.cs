namespace ZennoDor.UI.Modules.ElementSelector
{
    using System;
    using System.Collections.Generic;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraTreeList;
    using GarraTix;
    using ZennoDor.Modules.ElementSelector;

    // The handlers the panel's designer wires and no file holds.
    public partial class ElementSelectorPanel
    {
        // the panel's first fill, once it is shown for its module
        private void ElementSelectorPanel_Load(object sender, EventArgs e)
        {
            if (Shell != null)
                FireChanges(SettingsType.All, elementType, Shell, Images, false, false, Guid.Empty, true);
        }

        // "Adjusts the width of the columns to fit the selector pane."
        private void bi_ZoomCtrl_Click(object sender, ItemClickEventArgs e) => ElementTree.BestFitColumns();

        // "Zoom to selected items.": while checked, the focused element is kept in view
        private void bci_ZoomToSelected_Click(object sender, ItemClickEventArgs e)
        {
            if (((BarCheckItem)e.Item).Checked && ElementTree.FocusedNode != null)
                ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
        }

        private void OnCollapseAllClick(object sender, ItemClickEventArgs e) => ElementTree.CollapseAll();

        // a status column shows the element's online value of its parameter (by alias or by name, with its added value)
        private void OnCustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (!e.IsGetData || !(e.Column?.Tag is AGFixedColumnInfo column) || !(ElementTree.DataSource is List<ElementTreeListNode> nodes)
                || e.Node == null || e.Node.Id < 0 || e.Node.Id >= nodes.Count)
                return;
            var online = nodes[e.Node.Id].onlineInfo;
            var values = string.IsNullOrEmpty(column.name) ? online?.finalParamsByAlias : online?.finalParams;
            var key = string.IsNullOrEmpty(column.name) ? column.alias : column.name;
            if (values != null && key != null
                && (values.TryGetValue(key + GarraTix.Constants.Controls.fieldSeparator + column.addValueType, out var value) || values.TryGetValue(key, out value)))
                e.Value = value;
        }

        // rows take their element's colour when the colouring of rows is on
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!coloringRows || !(ElementTree.DataSource is List<ElementTreeListNode> nodes) || e.Node == null || e.Node.Id < 0 || e.Node.Id >= nodes.Count)
                return;
            var hue = nodes[e.Node.Id].hue;
            if (!hue.IsEmpty && hue.A != 0)
                e.Appearance.BackColor = hue;
        }

        // a cell's tip: the whole text of the element's name
        private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != ElementTree)
                return;
            var hit = ElementTree.CalcHitInfo(e.ControlMousePosition);
            if (hit?.Node != null && hit.Column != null && ElementTree.GetDataRecordByNode(hit.Node) is ElementTreeListNode node && !string.IsNullOrEmpty(node.Name))
                e.Info = new ToolTipControlInfo(hit.Node.Id + ":" + hit.Column.FieldName, node.Name);
        }
    }
}
