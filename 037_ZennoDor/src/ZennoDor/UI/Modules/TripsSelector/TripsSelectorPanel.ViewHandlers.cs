/*
 * Event handlers for the trips selector panel's banded grid, tree list, filter popup and bar
 * buttons. Show-all, refresh, filter close-up and tree focus changes end in a reload or a
 * source-invalidation call to the shell. PrintTable exports either the grid or the tree list. For
 * grid exports it sets jpg for the duration, so MAINVIEW_CustomUnboundColumnData returns resolved
 * cell text instead of raw values. Page settings are kept between exports in
 * AppBootstrap.SavedBytes.
 */
using ZennoDor.Modules.TripsSelector;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector  {
   public partial class TripsSelectorPanel : ModuleControl {

		#region eventsHandlers

		/// <summary>
		/// Sums the widths of the left-fixed bands and rejects a drop whose right edge does not
		/// pass that sum. For example, fixed bands of 100 and 50 give 150, so a drop at X=120 with
		/// width 30 is refused and one with width 31 is allowed.
		/// </summary>
		private void MAINVIEW_DragOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e) {
			int fixedWidth = 0;
			foreach(GridBand band in jqk.Bands)
				if(band.Fixed == FixedStyle.Left)
					fixedWidth += band.Width;
			if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= fixedWidth) //Запрещаем перетаскивать столбцы на закрепленную область
				e.DropInfo.Valid = false;
		}

		/// <summary>
		/// Walks child bands recursively. Only bands tagged with AGFixedBandInfo get a new caption,
		/// and only when they have no description or their description does not use an individual
		/// caption.
		/// </summary>
		public void UpdateBandsCaptions(GridBandCollection bandsCollection) {
			foreach(GridBand band in bandsCollection) {
				AGFixedBandInfo bandInfo = band.Tag as AGFixedBandInfo;
				if (bandInfo != null)
					if (bandInfo.description == null || !bandInfo.description.UseIndividualCaption)
						band.Caption = GetBandCaption(band, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);
				if (band.Children.Count > 0)
					UpdateBandsCaptions(band.Children);
			}
		}

		public void HideEditForm() {
			jnt.Close();
		}

		/// <summary>
		/// Set requests are ignored. While jpg is set, the list-source index is turned into a row
		/// handle and the display text is returned, so the export receives text.
		/// </summary>
		void MAINVIEW_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
			bool getData = e.IsGetData;
			if (!getData)
				return;
			if (!jpg)
				e.Value = GetUnboundCellValue(jqk, e, jod);
			else {
				int rowHandle = jqk.GetRowHandle(e.ListSourceRowIndex);
				e.Value = ResolveCellText(e.Column, rowHandle, jod);
			}
		}

		/// <summary>
		/// Clears any background highlight on jsb before grouping is updated and the data reloaded.
		/// </summary>
		void bbShowAll_ItemClick(object sender, ItemClickEventArgs e) {
			if (jsb.Appearance.BackColor != Color.Empty)
				jsb.Appearance.BackColor = Color.Empty;
			UpdateGroupingEnabled();
			ReloadRequested((GarraTix.IZennoDor)Shell, false, false, false);
		}

		void bbRefresh_ItemClick(object sender, ItemClickEventArgs e) {
			ReloadRequested((GarraTix.IZennoDor)Shell, false, false, false);
		}

		internal void HandleBarEvent(object sender, AGBarEventArgs e) {
			var ts = e.Module as TripsSelector;
			if (ts == null)
				return;
			// The checkboxes are tested in order, so the first checked one decides the action and
			// later ones are ignored.
			if (sender == ts.mainButton) {
				if (ts.firstBarCheck.Checked)
					jrp.PerformClick();
				else if (ts.secondBarCheck.Checked)
					PrintTable(Extension.Excel97);
				else if (ts.thirdBarCheck.Checked)
					PrintTable(Extension.xlsx);
			}
			else if (sender == ts.extraButton)
				PrintTable(Extension.Unde);
		}

		void OnPopupFilterOnPopup(object sender, CancelEventArgs e) {
			var popupContainerEdit = (PopupContainerEdit)sender;
			// The popup matches the editor's width, and its height follows the item count.
			popupContainerEdit.Properties.PopupFormWidth = popupContainerEdit.Width;
			popupContainerEdit.Properties.PopupControl.Height = EstimateOptimalPopupHeight();
		}

		/// <summary>
		/// Falls back to the list's own height when there are no items or the first item has zero
		/// height. Otherwise, with an item height of 20, a maximum of 4 gives 5 rows and a height
		/// of 100, while a maximum of 20 is held at 15 rows and gives 300.
		/// </summary>
		private int EstimateOptimalPopupHeight() {
			var itemsCount = jsf.Items.Count;
			if (itemsCount == 0)
				return jsf.Height;
 			var boundRectangle = jsf.GetItemRectangle(0);
			int boxHeight = boundRectangle.Height;
			if (boxHeight == 0)
				return jsf.Height;
			int max = GetMaximumSplittersCount();
			int height = max <= 15 ? max + 1 : 15;
			return boxHeight * height;
		}

		/// <summary>
		/// Returns the larger of the item count and the biggest Splitters count among the items.
		/// </summary>
		private int GetMaximumSplittersCount() {
			int ret = jsf.ItemCount;
			foreach(TripSplitters ts in jsf.Items)
				if (ts.Splitters.Count > ret)
					ret = ts.Splitters.Count;
			return ret;
		}

		private void OnLoadSharers(object sender, EventArgs e) {
			LoadSharers();
		}

		private void OnPopupFilterClosedUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e) {
			// Shows the checked values joined by "; " in the editor before reloading.
			e.Value = GetFilteredAnnotation();
			ReloadRequested((GarraTix.IZennoDor)Shell, false, false, false);
		}

		private string GetFilteredAnnotation() {
			var selectedTargets = jsg.Items.Where(t => t.CheckState == CheckState.Checked).Select(t => t.Value);
			return String.Join("; ", selectedTargets);
		}

		private void PrintTable(Extension ext) {
			// joa picks the tree list as the source and requires its DataSource. Otherwise the
			// grid is used, and jok must be set before jpg is switched on for text export.
			if (joa) {
				var data = jsn.DataSource;
				if (data == null)
					return;
			} else {
				System.Array[] local = jok;
				if (local != null)
					jpg = true;
				else
					return;
			}
			PrintingSystem ps = new PrintingSystem();
			ps.Document.AutoFitToPagesWidth = 1;
			var PrintLink = new PrintableComponentLink(ps);
			PrintLink.Component = !joa ? Grid : (IPrintable)jsn;
			// Restores the saved page settings. If none are saved, or restoring throws, the link
			// is configured from scratch instead.
			byte[] buf = AppBootstrap.SavedBytes;
			if ( buf != null) {
				try {
					using(var mStream = new MemoryStream(buf)) {
						ps.PageSettings.RestoreFromStream(mStream);
					}
				} catch {
					ConfigPageSettings(PrintLink);
				}
			} else
				ConfigPageSettings(PrintLink);
			// The handlers must be attached before CreateDocument, which is where the margins are
			// built.
			PrintLink.CreateMarginalHeaderArea += new CreateAreaEventHandler(CreateMarginalHeaderArea);
			PrintLink.CreateMarginalFooterArea += new CreateAreaEventHandler(CreateMarginalFooterArea);
			PrintLink.CreateDocument();
			try {
				// Exports to the temp folder under a name made of the current day, month, year,
				// hour, minute and second. It then saves the page settings so the next export
				// reuses them.
				string path = string.Format("{0}{1:dd_MM_yy_HH_mm_ss}", Path.GetTempPath(), DateTime.Now);
				PrintableComponentLinkExtenders.Export(PrintLink, ext, path, this);
				using(MemoryStream mStream = new MemoryStream()) {
					ps.PageSettings.SaveToStream(mStream);
					AppBootstrap.SavedBytes = mStream.ToArray();
				}
			} catch(Exception) {
			}
           
            // The grid path resets jpg so normal display goes back to raw unbound values.
            if (!joa)
                jpg = false;
		}
		
		void CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e) {
			// No header is produced without a device id. Otherwise the header combines str_Trips,
			// the current time and the device caption.
			if (joi == Guid.Empty)
				return;
			string caption = Shell.GetCurrentDeviceInfo(joi);
			string header = string.Format(ResourceStrings.Decrypt("", 60683), str_Trips, DateTime.Now, caption);
			var link = sender as PrintableComponentLink;
			if (link != null)
				PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, e, header, null);
		}

		void CreateMarginalFooterArea(object sender, CreateAreaEventArgs e) {
			var link = sender as PrintableComponentLink;
			if (link != null)
				PrintableComponentLinkExtenders.SetMarginalFooterArea(link, e, strPage + "[Page # of Pages #]" + strOf + "[Pages]");
		}

		private void UpdateMainView_CustomColumnSort(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
			// Only the finalize step of a total summary runs the calculation; steps for individual
			// rows are ignored.
			if (e.SummaryProcess == CustomSummaryProcess.Finalize && e.IsTotalSummary)
				CalculateTotalSummary(sender, e, jol, jot, jod);
		}

		/// <summary>
		/// Cancels any earlier token source, then replaces it before ExportToExcel starts on a task
		/// kept in jnw.
		/// </summary>
		void StartWorker() {
			if (jok == null)
                return;
            CancellationTokenSource cs = jnx;
            if (cs != null)
				cs.Cancel();
			jnx = new CancellationTokenSource();
            jnw = System.Threading.Tasks.Task.Factory.StartNew(ExportToExcel);
		}

		private void trOnlineSesssions_CustomColumnSort(object sender, DevExpress.XtraTreeList.CustomColumnSortEventArgs e) {
			var column = e.Column;
			// The jso column sorts by Name and breaks ties by Number, using NumCompare; jte sorts
			// by Number alone.
			if (column == jso) {
				ImplementInfo info1 = e.RowObject1 as ImplementInfo;
				ImplementInfo info2 = e.RowObject2 as ImplementInfo;
				e.Result = info1.Name.NumCompare(info2.Name);
				if (e.Result == 0)
					e.Result = info1.Number.NumCompare(info2.Number);
			}
			if (e.Column == jte) {
				ImplementInfo info1 = e.RowObject1 as ImplementInfo;
				ImplementInfo info2 = e.RowObject2 as ImplementInfo;
				e.Result = info1.Number.NumCompare(info2.Number);
			}
		}

		private void trOnlineSesssions_GetCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e) {
			var item = e.RepositoryItem;
			// A jtd cell whose value is null is shown with jqb instead.
			if (item != jtd)
				return;
			else if (jsn.GetRowCellValue(e.Node, e.Column) == null)
				e.RepositoryItem = jqb;
		}

		/// <summary>
		/// Every focus change invalidates the shell's sources as an interface update.
		/// </summary>
		private void trOnlineSessions_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
			((ITripsSelectorProvider)((GarraTix.IZennoDor)Shell).TripsSelector).InvalidSources(SourceChangeType.AGInterfaceUpdate, ((GarraTix.IZennoDor)Shell).Guid, false, false, false);
		}

		#endregion

	}
}
