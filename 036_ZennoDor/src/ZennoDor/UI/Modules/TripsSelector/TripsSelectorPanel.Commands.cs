/*
 * Handles the trips panel's grid events, toolbar commands, popup sizing and the export of the
 * current view to a file. In non-grouped mode the grid is the source; when area grouping is on,
 * the tree list is used instead. ExportPrintable sets isGroupTextEnabled for the length of an
 * export, so OnCustomColumnData returns resolved cell text instead of raw unbound values. Page
 * settings are carried between exports as bytes in AppBootstrap.PrintPageSettings.
 * RefreshDataAsync cancels any pending token source before it starts a new background run.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZennoDor.UI.Modules.TripsSelector;

public partial class TripsSelectorPanel : ModuleControl
{
	/// <summary>
	/// Rejects a band drop whose target ends inside the left-fixed area. Only top-level bands fixed
	/// to the left are summed: with fixed widths 100 and 50 the limit is 150, so a drop at X=120
	/// with width 20 (ending at 140) is marked invalid.
	/// </summary>
	private void OnBandDragOver(object sender, DragObjectOverEventArgs e)
	{
		int fixedWidth = 0;
		foreach (GridBand band in bandedGridView.Bands)
		{
			if (band.Fixed == FixedStyle.Left)
			{
				fixedWidth += band.Width;
			}
		}
		if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= fixedWidth)
		{
			e.DropInfo.Valid = false;
		}
	}

	/// <summary>
	/// Walks the band tree recursively. Only bands tagged with AGFixedBandInfo are renamed, and
	/// bands whose description asks for an individual caption are skipped. A null description still
	/// gets a generated caption, without the default sub-caption.
	/// </summary>
	public void UpdateBandsCaptions(GridBandCollection bandsCollection)
	{
		foreach (GridBand gridBand in bandsCollection)
		{
			AGFixedBandInfo aGFixedBandInfo = gridBand.Tag as AGFixedBandInfo;
			if (aGFixedBandInfo != null && (aGFixedBandInfo.description == null || !aGFixedBandInfo.description.UseIndividualCaption))
			{
				gridBand.Caption = GetBandCaption(gridBand, aGFixedBandInfo.description != null && aGFixedBandInfo.description.UseDefaultSubCaption);
			}
			if (gridBand.Children.Count > 0)
			{
				UpdateBandsCaptions(gridBand.Children);
			}
		}
	}

	public void HideEditForm()
	{
		columnsEditForm.Close();
	}

	/// <summary>
	/// Only get requests are answered. The row handle comes from the list-source index, because
	/// ResolveCellText works on view rows.
	/// </summary>
	private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
	{
		if (!e.IsGetData)
		{
			return;
		}
		if (!isGroupTextEnabled)
		{
			e.Value = GetUnboundValue(bandedGridView, e, Subscription);
			return;
		}
		int rowHandle = bandedGridView.GetRowHandle(e.ListSourceRowIndex);
		e.Value = ResolveCellText(e.Column, rowHandle, Subscription);
	}

	/// <summary>
	/// The back color is cleared only when it is set, but the sharer item state and the refresh
	/// always run.
	/// </summary>
	private void OnResetColorClick(object sender, ItemClickEventArgs e)
	{
		var appearance = AreaPopupEdit.Appearance;
		if (appearance.BackColor != System.Drawing.Color.Empty)
		{
			appearance.BackColor = System.Drawing.Color.Empty;
		}
		UpdateSharerItemState();
		RefreshCallback(ZennoDor, false, false, false);
	}

	private void OnRefreshClick(object sender, ItemClickEventArgs e)
	{
		RefreshCallback(ZennoDor, false, false, false);
	}

	/// <summary>
	/// Every item here is keyed to allTripsItem. When it is checked, the area, select and
	/// banded-mode items are disabled and only the option editor is enabled.
	/// </summary>
	private void UpdateItemsEnabled(object sender, ItemClickEventArgs e)
	{
		RefreshCallback(ZennoDor, false, false, false);
		AreaToggleItem.Enabled = !allTripsItem.Checked;
		SelectToggleItem.Enabled = !allTripsItem.Checked;
		OptionEditItem.Enabled = allTripsItem.Checked;
		UpdateSharerItemState();
		BandedModeItem.Enabled = !allTripsItem.Checked;
	}

	/// <summary>
	/// Events from other modules are ignored. For the first button the checks run in order grid,
	/// map, status, and the first checked one wins: grid clicks clearItem, map exports XLSX, status
	/// exports PDF, and none does nothing.
	/// </summary>
	internal void OnBarButtonClick(object sender, AGBarEventArgs e)
	{
		if (!(e.Module is TripsSelector tripsSelector))
		{
			return;
		}
		if (sender == tripsSelector.firstBarButton)
		{
			if (tripsSelector.gridCheckItem.Checked)
			{
				clearItem.PerformClick();
				return;
			}
			if (tripsSelector.mapCheckItem.Checked)
			{
				ExportPrintable(Extension.Xlsx);
				return;
			}
			if (tripsSelector.statusCheckItem.Checked)
			{
				ExportPrintable(Extension.Pdf);
			}
		}
		else if (sender == tripsSelector.refreshButton)
		{
			ExportPrintable(Extension.Html);
		}
	}

	private void OnPopupOpen(object sender, CancelEventArgs e)
	{
		PopupContainerEdit popupContainerEdit = (PopupContainerEdit)sender;
		popupContainerEdit.Properties.PopupFormWidth = popupContainerEdit.Width;
		popupContainerEdit.Properties.PopupControl.Height = CalculateListHeight();
	}

	/// <summary>
	/// Falls back to the list box's own height when it has no items or reports a zero item height.
	/// </summary>
	private int CalculateListHeight()
	{
		if (bandListBox.Items.Count == 0)
		{
			return bandListBox.Height;
		}
		int itemHeight = bandListBox.GetItemRectangle(0).Height;
		if (itemHeight == 0)
		{
			return bandListBox.Height;
		}
		int count = GetMaxSplitterCount();
		// Example: a count of 4 with 18-pixel items gives 5 rows, so 90 pixels. Counts above 15
		// give 15 rows.
		int rows = count <= 15 ? count + 1 : 15;
		return itemHeight * rows;
	}

	/// <summary>
	/// The result is the larger of the item count and the biggest Splitters count of any item, so
	/// it is never below ItemCount.
	/// </summary>
	private int GetMaxSplitterCount()
	{
		int num = bandListBox.ItemCount;
		foreach (TripSplitters item in bandListBox.Items)
		{
			int num2 = item.Splitters.Count;
			if (num2 > num)
			{
				num = num2;
			}
		}
		return num;
	}

	private void OnSelectionChanged(object sender, EventArgs e)
	{
		LoadSharers();
	}

	private void OnCheckedListCloseUp(object sender, CloseUpEventArgs e)
	{
		// The editor text becomes the joined descriptions of the checked items only.
		e.Value = GetCheckedItemsText();
		RefreshCallback(ZennoDor, false, false, false);
	}

	private string GetCheckedItemsText()
	{
		IEnumerable<CheckedListBoxItem> checkedItems = AreaCheckList.Items.Cast<CheckedListBoxItem>().Where(FilterDelegates.Instance.IsChecked);
		string separator = ResourceStrings.DecryptString("", 62562);
		return string.Join(separator, checkedItems.Select(FilterDelegates.Instance.GetCustomSharerDescription));
	}

	/// <summary>
	/// Calling this twice would attach each handler again, and then a single click would run it
	/// twice.
	/// </summary>
	private void SubscribeBarEvents()
	{
		columnsButton.ItemClick += OnExtension0Click;
		collapseButton.ItemClick += OnExtension1Click;
		printItem.ItemClick += OnExtension5Click;
		moveUpButton.ItemClick += OnExtension6Click;
		deleteItem.ItemClick += OnExtension3Click;
		renameItem.ItemClick += OnExtension4Click;
		colorButton.ItemClick += OnExtension2Click;
		pasteItem.ItemClick += OnFirstActionClick;
		clearItem.ItemClick += OnSecondActionClick;
		exportItem.ItemClick += OnExtension7Click;
	}

	/// <summary>
	/// Returns without exporting when the active mode has no data: a null tree-list source when
	/// grouped, or null sourceArrays otherwise.
	/// </summary>
	private void ExportPrintable(Extension extension)
	{
		if (AreaGroupingEnabled)
		{
			if (SourceTreeList.DataSource == null)
			{
				return;
			}
		}
		else
		{
			if (sourceArrays == null)
			{
				return;
			}
			// Makes unbound grid cells print resolved text for this export; it is reset at the end
			// of the method.
			isGroupTextEnabled = true;
		}
		PrintingSystem printingSystem = new PrintingSystem();
		printingSystem.Document.AutoFitToPagesWidth = 1;
		PrintableComponentLink link = new PrintableComponentLink(printingSystem);
		if (AreaGroupingEnabled)
		{
			link.Component = SourceTreeList;
		}
		else
		{
			link.Component = gridControl;
		}
		// Default header and footer are applied when no settings are stored or when restoring them
		// throws.
		if (AppBootstrap.PrintPageSettings != null)
		{
			try
			{
				using (MemoryStream memoryStream = new MemoryStream(AppBootstrap.PrintPageSettings))
				{
					printingSystem.PageSettings.RestoreFromStream(memoryStream);
				}
			}
			catch
			{
				SetPageHeaderAndFooter(link);
			}
		}
		else
		{
			SetPageHeaderAndFooter(link);
		}
		link.CreateMarginalHeaderArea += OnMarginalHeaderCreate;
		link.CreateMarginalFooterArea += OnMarginalFooterCreate;
		link.CreateDocument();
		// Any exception from the export or from saving settings is swallowed. The settings are
		// stored back only when the export returned normally.
		try
		{
			string outputFilePath = string.Format(ResourceStrings.DecryptString("", 59394), Path.GetTempPath(), DateTime.Now);
			PrintableComponentLinkExtenders.Export(link, extension, outputFilePath, this);
			using (MemoryStream memoryStream2 = new MemoryStream())
			{
				printingSystem.PageSettings.SaveToStream(memoryStream2);
				AppBootstrap.PrintPageSettings = memoryStream2.ToArray();
			}
		}
		catch (Exception)
		{
		}
		// Grouped mode never set the flag, so only non-grouped mode resets it.
		if (!AreaGroupingEnabled)
		{
			isGroupTextEnabled = false;
		}
	}

	private void OnMarginalHeaderCreate(object sender, CreateAreaEventArgs e)
	{
		// No header is drawn until a sharer is selected.
		if (SelectedSharerId == Guid.Empty)
		{
			return;
		}
		string deviceInfo = ZennoDor.GetCurrentDeviceInfo(SelectedSharerId);
		string caption = string.Format(ResourceStrings.DecryptString("", 58442), str_Trips, DateTime.Now, deviceInfo);
		PrintableComponentLink link = sender as PrintableComponentLink;
		if (link != null)
		{
			PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, e, caption, null);
		}
	}

	private void OnMarginalFooterCreate(object sender, CreateAreaEventArgs e)
	{
		PrintableComponentLink link = sender as PrintableComponentLink;
		if (link != null)
		{
			// The footer text is assembled from the page and "of" labels with fixed separators.
			PrintableComponentLinkExtenders.SetMarginalFooterArea(link, e, strPage + ResourceStrings.DecryptString("", 59907) + strOf + ResourceStrings.DecryptString("", 60654));
		}
	}

	private void OnCustomSummary(object sender, CustomSummaryEventArgs e)
	{
		// Only the finalize pass of total summaries is handled; group summaries and earlier passes
		// are ignored.
		if (e.SummaryProcess == CustomSummaryProcess.Finalize && e.IsTotalSummary)
		{
			ProcessCustomSummary(sender, e, ArrayBuffer, FlagArray, Subscription);
		}
	}

	private void RefreshDataAsync()
	{
		if (sourceArrays == null)
		{
			return;
		}
		// The previous token source is cancelled before it is replaced, so only the newest run
		// keeps a live token.
		CancellationTokenSource cancellationTokenSource = cancellationSource;
		if (cancellationTokenSource != null)
		{
			cancellationTokenSource.Cancel();
		}
		cancellationSource = new CancellationTokenSource();
		backgroundTask = Task.Factory.StartNew(ExportToExcel);
	}
}
