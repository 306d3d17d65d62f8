/*
 * Drives the trips selector panel's focus, toolbar and group captions, using the shell's trips
 * selector provider as the one outlet for changes. The Start and End buttons copy the focused
 * trip's file id and time into CurrentFileId and CurrentTime and push them as the current entry. A
 * focus change pulls CurrentTime back inside the focused trip and raises a current-position source
 * change. IsInitialized switches refresh and copy to the SplitTree instead of the banded grid.
 * SharedTrips is indexed directly by grid row handle throughout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using NLog;
using BrariNo;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using GarraTix;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace ZennoDor.UI.Modules.TripsSelector
{
public partial class TripsSelectorPanel : ModuleControl
{

/// <summary>
/// Sets the map before the area, and does nothing when the focused row is not an ImplementInfo or
/// has no map file name.
/// </summary>
private void ApplyFocusedTrip(TreeList treeList)
{
GarraTix.ImplementInfo primary = treeList.GetFocusedRow() as GarraTix.ImplementInfo;
if (primary == null)
return;

if (string.IsNullOrEmpty(primary.MapFileName))
return;

GarraTix.UI.ModuleProviders.ITripsSelectorProvider provider = (GarraTix.UI.ModuleProviders.ITripsSelectorProvider)((GarraTix.IZennoDor)Shell).TripsSelector;

provider.SetCurrentMap(primary.MapFileName);
provider.SetCurrentGSGroupOrGeoFence(primary.AreaId);
}

private void OnPositionButtonClick(object sender, ItemClickEventArgs e)
{
// Only SetEndButton selects End; any other item selects Start.
SetEntryPosition(Grid, (e.Item == SetEndButton) ? PositionType.End : PositionType.Start);
}


private void SetEntryPosition(GridControl grid, PositionType position)
{
GridView view = (GridView)grid.FocusedView;
int rowHandle = view.FocusedRowHandle;
// Group rows and a missing focus fail IsDataRow, so only data-row handles reach the SharedTrips
// index below.
bool isDataRow = view.IsDataRow(rowHandle);

if (!isDataRow)
return;

if (SharedTrips == null)
return;

if (position == PositionType.Start)
{
CurrentFileId = SharedTrips[rowHandle].startFileID;
CurrentTime = SharedTrips[rowHandle].timeSpan.startDateTime;
}
else
{
CurrentFileId = SharedTrips[rowHandle].endFileID;
CurrentTime = SharedTrips[rowHandle].timeSpan.endDateTime;
}

((GarraTix.UI.ModuleProviders.ITripsSelectorProvider)((GarraTix.IZennoDor)Shell).TripsSelector).SetCurrentEntry(CurrentFileId, CurrentTime, position);
}

private void UpdateButtonStates(object sender, EventArgs e)
{
// Never is chosen when IsInitialized is true, so the six items assigned on the next line are
// hidden in that mode.
BarItemVisibility visibility = IsInitialized ? BarItemVisibility.Never : BarItemVisibility.Always;

SetEndButton.Visibility = SetStartButton.Visibility = ViewModeCheck.Visibility = ShowHeadersCheck.Visibility = FileMenu.Visibility = CurrentOnlyCheck.Visibility = visibility;

GridView view = (GridView)Grid.FocusedView;

FileMenu.Enabled = CurrentOnlyCheck.Checked;

expandGroupsItem.Enabled = IsInitialized || CurrentOnlyCheck.Checked;

bool isDataRow = view.IsDataRow(view.FocusedRowHandle);

SetEndButton.Enabled = isDataRow;
SetStartButton.Enabled = isDataRow;
// Export and the tools menu need ArrayBuffers to be loaded.
ExportButton.Enabled = ArrayBuffers != null;
ToolsMenu.Enabled = ArrayBuffers != null;
ResetButton.Enabled = !IsInitialized;
CopyButton.Enabled = !IsInitialized;
}

private void RefreshTreeView(object sender, ItemClickEventArgs e)
{
int rowHandle = BandedView.FocusedRowHandle;

// In this mode the tree is collapsed and the grid is left as it is.
if (IsInitialized)
{
SplitTree.CollapseAll();
return;
}

// BeginUpdate and EndUpdate batch the refocus and scroll into one repaint.
BandedView.BeginUpdate();
BandedView.FocusedRowHandle = rowHandle;
BandedView.MakeRowVisible(rowHandle);
BandedView.EndUpdate();
}

private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
{
// Uses notify with no reload, no force and keepPosition false, so the clamping below runs.
NotifySourcesChanged(true, false, false, false);
}


/// <summary>
/// Clamps CurrentTime into the focused trip's span. For a trip from 10:00 to 11:00, 09:30 becomes
/// 10:00 with startFileID, 11:30 becomes 11:00 with endFileID, and 10:20 is kept. With notify and
/// resetRange, RangeStart and LastSelectedDate become the trip start; without resetRange,
/// RangeStart is only clamped into the span.
/// </summary>
private void NotifySourcesChanged(bool notify, bool reload, bool keepPosition, bool force, bool resetRange = true)
{
SharedTripInfo[] trips = SharedTrips;

if (trips != null && !keepPosition)
{
int rowHandle = BandedView.FocusedRowHandle;

// A negative handle skips all clamping, but the provider is still notified below.
if (rowHandle >= 0)
{
if (CurrentTime < SharedTrips[rowHandle].timeSpan.startDateTime)
{
CurrentFileId = SharedTrips[rowHandle].startFileID;
CurrentTime = SharedTrips[rowHandle].timeSpan.startDateTime;
}
else if (CurrentTime > SharedTrips[rowHandle].timeSpan.endDateTime)
{
CurrentFileId = SharedTrips[rowHandle].endFileID;
CurrentTime = SharedTrips[rowHandle].timeSpan.endDateTime;
}

if (notify)
{
if (resetRange)
LastSelectedDate = RangeStart = SharedTrips[rowHandle].timeSpan.startDateTime;
else if (RangeStart < SharedTrips[rowHandle].timeSpan.startDateTime)
RangeStart = SharedTrips[rowHandle].timeSpan.startDateTime;
else if (RangeStart > SharedTrips[rowHandle].timeSpan.endDateTime)
RangeStart = SharedTrips[rowHandle].timeSpan.endDateTime;
}
}
}

if (notify)
((GarraTix.UI.ModuleProviders.ITripsSelectorProvider)((GarraTix.IZennoDor)Shell).TripsSelector).InvalidSources(SourceChangeType.CurrentPosition, ((GarraTix.IZennoDor)Shell).Guid, reload, keepPosition, force);
}

private void OnCopyRowsClick(object sender, ItemClickEventArgs e)
{
if (IsInitialized)
{
SplitTree.CopyToClipboard();
return;
}

Tuple<int, string> copied = GridViewExtenders.GetSelectedRowsAsText(BandedView, new GetCellTextDelegate(GetBandedCellText));

// Item1 is the copied row count; when it is zero, the clipboard and popup are skipped.
if (copied.Item1 == 0)
return;

Clipboard.SetText(copied.Item2);

AppBootstrap.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, copied.Item1) + Environment.NewLine + ResourceStrings.Decrypt("", 59580), PopupType.Info, null);
}

private void OnCustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
{
// While suspended, data cells keep their default text, because only group rows are rewritten.
if (IsFormattingSuspended)
{
FormatGroupRowText(sender, e);
return;
}

// The event gives a list source index, which is converted to the row handle that ResolveCellText
// expects.
int rowHandle = BandedView.GetRowHandle(e.ListSourceRowIndex);
e.DisplayText = ResolveCellText(e.Column, rowHandle, ChangeSubscription);
}

private void FormatGroupRowText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
{
if (!e.IsForGroupRow)
return;

GridView view = (GridView)sender;
// HasFailed stays set, so after one failure every group row shows str_Error.
if (HasFailed)
{
e.DisplayText = str_Error;
return;
}

try
{
// A column Tag that is not a SharerSelection throws here and is caught below.
SharerSelection selection = (SharerSelection)e.Column.Tag;

int creationIndex = selection.Sharer.creationIndex;

// Follows first children down nested groups to the group's first data row; lastRow follows last
// children to its final data row.
int firstRow = e.GroupRowHandle;
while (view.IsGroupRow(firstRow))
firstRow = view.GetChildRowHandle(firstRow, 0);

int lastRow = e.GroupRowHandle;
while (view.IsGroupRow(lastRow))
lastRow = view.GetChildRowHandle(lastRow, view.GetChildRowCount(lastRow) - 1);

bool selected = view.IsRowSelected(e.GroupRowHandle);

ZennoDor.Modules.TripsSelector.ModComSettings settings = (ZennoDor.Modules.TripsSelector.ModComSettings)((GarraTix.IZennoDor)Shell).GetMySettings(SettingsType.ModCom, ElementType.Module, default(Guid), InheritType.Inherited)[0];

string format = String.Empty;
if (ShortFormatCheck.Checked)
format = settings.shortViewFormat;
else if (NormalFormatCheck.Checked)
format = settings.normalViewFormat;
else if (DetailFormatCheck.Checked)
format = settings.detailViewFormat;

SharedTripInfo firstTrip = SharedTrips[firstRow];
SharedTripInfo lastTrip = SharedTrips[lastRow];

// Selected group rows take PrimaryIndex and other group rows take SecondaryIndex.
int markerColor = selected ? selection.PrimaryIndex : selection.SecondaryIndex;

// Arguments 0 to 9 are: caption, group value, marked cell, local start and end times, first and
// last file names, first and last low file ids, and the greyed child count.
e.DisplayText = String.Format(format,
e.Column.Caption,
e.Value,
ResourceStrings.Decrypt("", 62526) + markerColor.ToString(ResourceStrings.Decrypt("", 63187)) + ResourceStrings.Decrypt("", 62561) + GridCells[creationIndex, firstRow] + ResourceStrings.Decrypt("", 59876),
firstTrip.timeSpan.startDateTime.ToLocalTime().ToString(settings.dateTimeFormat),
lastTrip.timeSpan.endDateTime.ToLocalTime().ToString(settings.dateTimeFormat),
FileNames[(firstTrip.startFileID >> 24) - 1],
FileNames[(lastTrip.endFileID >> 24) - 1],
firstTrip.startFileID & 16777215,
lastTrip.endFileID & 16777215,
ResourceStrings.Decrypt("", 62526) + SystemColors.GrayText.ToArgb().ToString(ResourceStrings.Decrypt("", 63187)) + ResourceStrings.Decrypt("", 62561) + view.GetChildRowCount(e.GroupRowHandle).ToString() + ResourceStrings.Decrypt("", 59876));
}
catch
{
// Any exception while building the text, such as an out-of-range index, sets the sticky failure
// flag.
HasFailed = true;

e.DisplayText = str_Error;
}
}
}
}
