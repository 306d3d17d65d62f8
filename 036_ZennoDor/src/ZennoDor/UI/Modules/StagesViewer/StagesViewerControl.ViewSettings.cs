using ZennoDor.Modules.StagesViewer;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl
    {
        /// <summary>
        /// A tab's view settings put back (what SaveViewSettings keeps): the stage node to select once the tree is filled, the
        /// columns, groups, footers, the player sync, the off states, the filter, the KML export's radius and deviation.
        /// </summary>
        internal void LoadViewSettings(ItemViewSettings sets)
        {
            selectedGroup = sets.groupName;
            filterText = sets.parameterName;
            ShowEditItem.Checked = sets.fixedColumns;
            availableWidth = sets.stageIndexGridColumnWidth;
            if (sets.stageDescriptionGridColumnWidth > 0)
                descriptionBand.Width = sets.stageDescriptionGridColumnWidth;
            groupStagesItem.Checked = sets.groupStages;
            showFirstBandItem.Checked = sets.showIndexColumn;
            showDescriptionItem.Checked = sets.showDescriptionColumn;
            expandGroupsItem.Checked = sets.showGroupsExpanded;
            footerHiddenItem.Checked = sets.groupFootersVisibility == GroupFootersVisibility.DontShowAnything;
            footerSummaryItem.Checked = sets.groupFootersVisibility == GroupFootersVisibility.Summary;
            footerAlwaysItem.Checked = sets.groupFootersVisibility == GroupFootersVisibility.Diagram;
            showFooterItem.Checked = sets.showTotalRow;
            dateCheckItem.Checked = sets.syncWithPlayer;
            ShowOffStatus = showOffStateItem.Checked = sets.ShowOffState;
            isBarChecked = sets.FilterEnabled;
            filterBar.Visible = isBarChecked;
            filterMinValue = sets.FilterMin;
            filterMaxValue = sets.FilterMax;
            filterParameter = sets.FilterParameter;
            filterAddValueType = sets.FilterAddValueType;
            selectedNumericValue = sets.FilterBool;
            circleRadiusEditItem.EditValue = (decimal)sets.CircleRadius;
            polylineDeviationEditItem.EditValue = (decimal)sets.PolylineDeviation;
        }

        /// <summary>The group's settings changed: the bands kept for elements no longer in the scheme dropped, the grid rebuilt.</summary>
        internal void ClearMemoryData()
        {
            PruneMissingElements();
            NeedsRebuild = true;
        }
    }
}
