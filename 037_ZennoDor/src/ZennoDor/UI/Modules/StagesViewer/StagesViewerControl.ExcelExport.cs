using GarraTix;
using ZennoDor.UI.Exporters;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
#if ZENNODOR037 // 037's names of the handlers and export that 036's StagesViewerControl.Exports.cs holds
		private bool MatchesGroupAndAddValueType(LookUpEditItem e)
		{
			// Both name and addValueType must match, and Value must be a DevPrmInfo or the cast
			// throws.
			return ((DevPrmInfo)e.Value).name == this.selectedGroupName && ((DevPrmInfo)e.Value).addValueType == this.SelectedAddValueType;
		}

		private bool MatchesSelectedGroupAndValueType(LookUpEditItem e)
		{
			return ((DevPrmInfo)e.Value).name == this.selectedGroupName && this.SelectedAddValueType == ((DevPrmInfo)e.Value).addValueType;
		}

		private bool MatchesSelectedValue(LookUpEditItem e)
		{
			// A null filterBool only matches items whose value is also null, because lifted
			// equality on nullable doubles treats two nulls as equal.
			return (double?)e.Value == this.filterBool;
		}

		private string GetCellDisplayText(GridView view, GridColumn column, int rowHandle)
		{
			// Display text goes through the same FormatCellText path as custom drawing, using a
			// draw-args object with no graphics cache and empty bounds, so the text always matches
			// what the painted cell shows.
			return this.FormatCellText(view, new RowCellCustomDrawEventArgs((GraphicsCache)null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), this.aga2Object);
		}

		private void OnExtension0Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)0);
		}

		private void OnExtension1Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)1);
		}

		private void OnExtension5Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)5);
		}

		private void OnExtension6Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)6);
		}

		private void OnExtension3Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)3);
		}

		private void OnExtension4Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)4);
		}

		private void OnExtension2Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)2);
		}

		private void OnPrimaryItemClick(object sender, ItemClickEventArgs e)
		{
			this.ExportFieldsToDbf();
		}

		private void OnSecondaryItemClick(object sender, ItemClickEventArgs e)
		{
			this.StartLoading();
		}

		private void OnExtension7Click(object sender, ItemClickEventArgs e)
		{
			this.ExportPrintout((Extension)7);
		}

		private void ExportToExcel()
		{
			// Any exception during export is swallowed, so a failed export gives no message and
			// leaves the window usable.
			try
			{
				using (IDisposable ag2Obj = ((IZennoDor)this.ZennoDor).CreateAga2Obj(false))
				{
					// The loading cancellation token is handed to the exporter, so cancelling a
					// load can also stop an export that is running.
					ExcelExporter.ToExcel(this.stageData, this.bandedGridView, new Func<GridColumn, int, IDisposable, string>(this.GetExportCellText), this.GroupStages, ag2Obj, this.loadCancellation.Token);
				}
			}
			catch (Exception)
			{
			}
		}

		private string GetExportCellText(GridColumn column, int rowHandle, IDisposable state)
		{
			// Export formatting takes the ag2 object passed in by the exporter rather than
			// this.aga2Object, so the whole export uses one object created and disposed per run.
			return this.FormatCellText(this.bandedGridView, new RowCellCustomDrawEventArgs((GraphicsCache)null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), state);
		}
#endif

		private enum StagesDisplayMode
		{
			First = 0,
			Second = 1,
			Third = 2,
			Fourth = 3,
			Fifth = 4
		}
	}
}
