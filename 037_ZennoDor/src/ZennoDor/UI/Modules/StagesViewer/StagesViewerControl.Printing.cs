/*
 * Toolbar items are wired to their click handlers, and the stages grid is exported through a
 * DevExpress printing system with a custom page header and footer. Page settings are restored from
 * AppBootstrap.PrintingSystemFile before an export and written back after a successful one, so
 * each export reuses the last layout. Two other exports, one started as a background task and one
 * written to a DBF file, run only when stage data is present.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ZennoDor;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.Classes;
using ZennoDor.Classes.Exporters;
using System.Threading;

using DevExpress.Utils.Localization.Internal;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraPrinting;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		private void WireButtonHandlers() 
		{
			// Each call adds another subscription, so this must run only once per control or every
			// click fires its handler repeatedly.
			this.duplicateItem.ItemClick += this.OnExtension0Click;
			this.exportItem.ItemClick += this.OnExtension1Click;
			this.clearButton.ItemClick += this.OnExtension5Click;
			this.resetItem.ItemClick += this.OnExtension6Click;
			this.closeButton.ItemClick += this.OnExtension3Click;
			this.helpItem.ItemClick += this.OnExtension4Click;
			this.loadButton.ItemClick += this.OnExtension2Click;
			this.helpButton.ItemClick += this.OnPrimaryItemClick;
			this.exportDbfButton.ItemClick += this.OnSecondaryItemClick;
			this.moveDownItem.ItemClick += this.OnExtension7Click;
		}

		/// <summary>
		/// Returns without doing anything when there is no stage data. The two grid handlers are
		/// attached only for the duration of the export, so custom cell values and display text
		/// affect the printout and not the on-screen grid.
		/// </summary>
		private void ExportPrintout(Extension extension) 
		{
			System.Array[] stageArray = stageData == null ? null : stageData.stage;
			if (stageArray == null) return;
			
			this.bandedGridView.CustomUnboundColumnData += this.OnCustomColumnData;
			this.bandedGridView.CustomColumnDisplayText += this.OnCustomColumnDisplayText;
			foreach (GridColumn column in this.bandedGridView.Columns) {
				if (!this.bandedGridView.VisibleColumns.Contains(column)) {
					continue;
				}
				// Only visible columns become unbound Object columns, so their values come from
				// OnCustomColumnData while the document is built.
				column.UnboundType = UnboundColumnType.Object;
			}

			PrintingSystem printingSystem = new PrintingSystem();
			// Scales the printout to fit one page wide.
			printingSystem.Document.AutoFitToPagesWidth = 1;
			PrintableComponentLink printableComponentLink = new PrintableComponentLink(printingSystem) { Component = this.gridControl };

			// If no saved settings exist, or restoring them throws, the default link styles are
			// applied instead.
			if (AppBootstrap.PrintingSystemFile != null) {
				try {
					using (MemoryStream stream = new MemoryStream(AppBootstrap.PrintingSystemFile)) {
						printingSystem.PageSettings.RestoreFromStream(stream);
					}
				} catch {
					InitUserDefinedPrintableComponentLinkStyles(printableComponentLink);
				}
			} else {
				InitUserDefinedPrintableComponentLinkStyles(printableComponentLink);
			}
			
			// The header and footer handlers are raised while the document is built, so they must
			// be attached before CreateDocument.
			printableComponentLink.CreateMarginalHeaderArea += this.CreateMarginalHeader;
			printableComponentLink.CreateMarginalFooterArea += this.CreateMarginalFooter;
			printableComponentLink.CreateDocument();
			try {
				string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), string.Format("Stages_{0}", DateTime.Now));
				printableComponentLink.Export(extension, path, this);
				// Settings are saved only after the export succeeds. Any exception from the export
				// or the save is swallowed, which leaves the stored settings unchanged.
				using (MemoryStream stream = new MemoryStream()) {
					printingSystem.PageSettings.SaveToStream(stream);
					AppBootstrap.PrintingSystemFile = stream.ToArray();
				}
			} catch (Exception) {}

			this.bandedGridView.CustomColumnDisplayText -= this.OnCustomColumnDisplayText;
			this.bandedGridView.CustomUnboundColumnData -= this.OnCustomColumnData;
		}

		private void CreateMarginalHeader(object sender, CreateAreaEventArgs e)
		{
			// Updates the CurrentGroupOrDeviceId field as a side effect. When it is Guid.Empty, no
			// header text is set.
			CurrentGroupOrDeviceId = ((IViewerProvider)((IZennoDor)this.ZennoDor).Viewer).GetCurrentTSGroupOrDevice();
			if (CurrentGroupOrDeviceId == Guid.Empty) return;
			string deviceInfo = ZennoDor.GetCurrentDeviceInfo(CurrentGroupOrDeviceId);
			// This is null when the selector holds no SwitchTreeListNode, and string concatenation
			// then treats it as empty.
			string currentTest = TreeSelector.EditValue as SwitchTreeListNode == null ? null : (TreeSelector.EditValue as SwitchTreeListNode).Description;
			string textToPage = currentTest + " Ц " + DateTime.Now.ToString() + " Ц " + deviceInfo;
			PrintableComponentLink pcl = sender as PrintableComponentLink;
			if (pcl == null) return;
			GarraTix.PrintableComponentLinkExtenders.SetMarginalHeaderArea(pcl, e, textToPage, BuildFilterText());
		}

		private void CreateMarginalFooter(object sender, CreateAreaEventArgs e)
		{
			PrintableComponentLink pcl = sender as PrintableComponentLink;
			if (pcl == null) return;
            // The page labels are joined with the bracketed page-number text and passed to the
            // helper as a single string.
            GarraTix.PrintableComponentLinkExtenders.SetMarginalFooterArea(pcl, e, strPage + " " + strOf + " [Page # of Pages #]");
		}

		private void StartLoading() 
		{
			System.Array[] stageArray = stageData == null ? null : stageData.stage;
			if (stageArray == null) return;

			// Any running load is signalled to cancel before a new token source replaces it.
			// ExportToExcel then runs on a thread-pool task kept in loadTask.
			if (loadCancellation != null) loadCancellation.Cancel();
			loadCancellation = new CancellationTokenSource();

			loadTask = Task.Factory.StartNew(() => this.ExportToExcel());
		}

		private void ExportFieldsToDbf()
		{
			if (stageData == null) return;
			if (stageData.stage ==  null) return;

			// The file goes to the temp folder and is named from the current time in
			// yyyyMMdd_HHmmss form with a .dbf extension.
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dbf");
			List<GarraTix.AGListFields> data = new List<GarraTix.AGListFields>();

			GarraTix.DataArrays dataArrays = new GarraTix.DataArrays();

			// получаем данные дл€ формировани€ списка
			((IViewerProvider)((IZennoDor)this.ZennoDor).Viewer).GetDataArrays(dataArrays);

			((IViewerProvider)((IZennoDor)this.ZennoDor).Viewer).AddClassicDataEntries2(data, GarraTix.DevPrmsType.ViewerList, dataArrays, stageData);
			// экстендим список в DBF
			data.ExportToDbf(typeof(GarraTix.AGListFields), path);
		}
		
		/// <summary>
		/// The designer components are released only when disposing is true, and the base class is
		/// always disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
