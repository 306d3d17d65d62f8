/*
 * Exports a DevExpress banded grid view to an Excel workbook through ClosedXML, saves it as a
 * temporary file and opens it with the shell. Each of the three static entry points builds an
 * exporter that holds the grid view, a callback returning a cell's display text, and an object
 * passed to that callback, then calls the matching private ToExcel overload. Every overload first
 * lays out the band captions, the per-column data rows and the total row through
 * BuidBandedGridViewColumns, LayoutBandedCaption and LayoutColumn, then fills further columns with
 * callback text, saves and opens the file. A cancellation seen in a fill loop returns before
 * saving, so nothing is written or opened.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Modules.TripsSelector;
using ClosedXML.Excel;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DevGridColumn = DevExpress.XtraGrid.Columns.GridColumn;

namespace ZennoDor.UI.Exporters
{
	public class ExcelExporter
	{
		/// <summary>
		/// Entry point for trip exports; of the sharer array only its length is used, to decide how
		/// many extra columns to fill.
		/// </summary>
		public static void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays, BandedGridView gridView, Func<DevGridColumn, int, IDisposable, string> getCellText, IDisposable? aga2Obj, CancellationToken cancellationToken)
			=> new ExcelExporter(gridView, getCellText, aga2Obj).ToExcel(tripArrays, sharerInfoArrays, cancellationToken);

		public static void ToExcel(StageDataArrays stage, BandedGridView gridView, Func<DevGridColumn, int, IDisposable, string> getCellText, bool groupStages, IDisposable? aga2Obj, CancellationToken cancellationToken)
			=> new ExcelExporter(gridView, getCellText, aga2Obj).ToExcel(stage, groupStages, cancellationToken);

		internal static void ExportArrays(Array[] arr, BandedGridView gridView, Func<DevGridColumn, int, IDisposable, string> getCellText, bool isParamExport, bool groupStages, IDisposable? aga2Obj, CancellationToken cancellationToken)
			=> new ExcelExporter(gridView, getCellText, aga2Obj).ToExcel(arr, isParamExport, groupStages, cancellationToken);

		private void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays, CancellationToken cancellationToken)
		{
			// A null or empty trip array produces no workbook at all.
			if (tripArrays == null || !tripArrays.Any()) return;
			IXLWorkbook workbook = new XLWorkbook();
			IXLWorksheet worksheet = workbook.Worksheets.Add(WorksheetName);

			int dataRowCount = gridView.DataRowCount;
			//Recording column headers and getting rbc(number of rows count + delta) len
			int rbc = 1 + BuidBandedGridViewColumns(tripArrays, worksheet, gridView.Bands, dataRowCount);

			//Recording "number" column
			for (int i = 0, currentRow = rbc; i < dataRowCount; i++, currentRow++)
			{
				// Column 1 gets a 1-based row number on every data row, replacing whatever
				// LayoutColumn wrote there for the first visible column.
				IXLCell cell = worksheet.Cell(currentRow, 1);
				cell.Value = i + 1;
				cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
			}
			//Recording rows data
			int colConst = 2;

			// A null sharer array skips the fill, and the sheet keeps only the layout data and row
			// numbers.
			if (sharerInfoArrays is not null)
			{
				for (int col = 0; col < sharerInfoArrays.Length; col++)
				{
					// Cancellation is checked once per column, not per row.
					if (cancellationToken.IsCancellationRequested) return;
					for (int row = 0, currentRow = rbc; row < dataRowCount; row++, currentRow++)
					{
						// colConst starts at 2 and grows with col, so dataCell and the cell
						// written below are the same cell; only cells LayoutColumn left empty are
						// filled.
						IXLCell dataCell = worksheet.Cell(currentRow, colConst);

						if (!dataCell.IsEmpty())
							continue;

						// Visible column col + 1 is read because sheet column 1 holds the row
						// numbers, so sheet column col + 2 matches grid column col + 1.
						string realNaN = getCellText(gridView.VisibleColumns[col + 1], row, aga2Obj!);
						IXLCell cell = worksheet.Cell(currentRow, col + 2);
						cell.Value = $"[={realNaN}]";
						dataCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
					}

					colConst++;
				}
			}
			//Saving to excel
			string fileName = GetBufferFileName();
			workbook.SaveAs(fileName);
			Show(fileName);
		}

		/// <summary>
		/// Stage export writes two text columns per row from the grid's display text on top of the
		/// standard layout.
		/// </summary>
		private void ToExcel(StageDataArrays stage, bool groupStages, CancellationToken cancellationToken)
		{
			// Both a null stage object and a null or empty inner array end the export without a
			// file.
			if (stage?.stage == null || !stage.stage.Any()) return;
			IXLWorkbook workbook = new XLWorkbook();
			IXLWorksheet worksheet = workbook.Worksheets.Add(GridDefaults.StagesWorksheetName);
			int rows = gridView.DataRowCount;
			int rbc = 1 + BuidBandedGridViewColumns(stage.stage, worksheet, gridView.Bands, rows);
			int dsc = 1;

			// dsc is the first target sheet column: 1 when grouping, 2 otherwise; with groupStages
			// false, visible columns 1 and 2 go to sheet columns 2 and 3.
			if (!groupStages)
				dsc++;
			// The row index advances at the bottom of the body, in step with currentRow in the
			// header.
			for (int row = 0, currentRow = rbc; row < rows; currentRow++)
			{
				if (cancellationToken.IsCancellationRequested) return;

				string num = getCellText(gridView.VisibleColumns[dsc - 1], row, aga2Obj!);
				worksheet.Cell(currentRow, dsc).Value = $"[={num}]";

				string val1 = getCellText(gridView.VisibleColumns[dsc], row, aga2Obj!);
				worksheet.Cell(currentRow, dsc + 1).Value = $"[={val1}]";
				row++;
			}

			// Only the first written column is auto-fitted; the others keep the width LayoutColumn
			// set.
			worksheet.Column(dsc).AdjustToContents();
			//Saving to excel
			string fileName = GetBufferFileName();
			workbook.SaveAs(fileName);
			Show(fileName);
		}

		/// <summary>
		/// Array export used for parameter lists and grouped stages; both optional fills can run,
		/// one after the other, over the same rows.
		/// </summary>
		private void ToExcel(Array[] arr, bool isParamExport, bool groupStages, CancellationToken cancellationToken)
		{
			if (arr == null || arr.Any() == false) return;
			IXLWorkbook workbook = new XLWorkbook();
			IXLWorksheet worksheet = workbook.Worksheets.Add(WorksheetName);
			int rows = gridView.DataRowCount;
			// Unlike the other overloads, rbc here is the caption row count itself, so the loops
			// below start at rbc + 1.
			int rbc = BuidBandedGridViewColumns(arr, worksheet, gridView.Bands, rows);

			if (isParamExport)
			{
				// For each grid row, visible columns 0, 1 and 2 go to sheet columns 1, 2 and 3;
				// the post-increment of j keeps the zero-based grid index and the one-based sheet
				// column in step.
				for (int col = 0, currentRow = rbc + 1; col < rows; currentRow++)
				{
					if (cancellationToken.IsCancellationRequested) return;
					int j = 0;

					string name = getCellText(gridView.VisibleColumns[j++], col, aga2Obj!);
					worksheet.Cell(currentRow, j).Value = $"[={name}]";

					string first = getCellText(gridView.VisibleColumns[j++], col, aga2Obj!);
					worksheet.Cell(currentRow, j).Style.NumberFormat.Format = "#,##0";
					worksheet.Cell(currentRow, j).Value = first;

					string second = getCellText(gridView.VisibleColumns[j++], col, aga2Obj!);
					worksheet.Cell(currentRow, j).Style.NumberFormat.Format = "#,##0";
					worksheet.Cell(currentRow, j).Value = second;

					col++;
				}
			}
			if (groupStages)
			{
				// m is the grid column copied: index 3 after a parameter fill, else 0, written to
				// sheet column m + 1; this loop never checks for cancellation.
				int m = isParamExport ? 3 : 0;
				int colConst = m + 1;
				int i = 0;
				int n = rbc + 1;
				for (; i < rows; n++)
				{
					string cellText = getCellText(gridView.VisibleColumns[m], i, aga2Obj!);
					worksheet.Cell(n, colConst).Value = cellText;
					i++;
				}
			}

			//Saving to excel
			string fileName = GetBufferFileName();
			workbook.SaveAs(fileName);
			Show(fileName);
		}

		/// <summary>
		/// Builds the header and styles the table, returning the caption depth rather than the
		/// column count. Captions occupy rows 1 to depth, data rows follow, and the row after the
		/// last data row is the total row, where LayoutColumn puts its formula when a column has
		/// exactly rowCount data rows.
		/// </summary>
		private int BuidBandedGridViewColumns(IList<Array> arrays, IXLWorksheet worksheet, GridBandCollection bands, int rowCount)
		{
			int deepBandCount = GetDeepBandCount(bands);

			int columnCount = LayoutBandedCaption(arrays, worksheet, bands, 1, 1, deepBandCount);

			int lastRow = deepBandCount + rowCount;

			// The body range starts on the last caption row, so that row's bottom border is hair
			// first and is then replaced by the thin caption border below.
			IXLRange rowsRange = worksheet.Range(deepBandCount, 1, lastRow, columnCount);
			rowsRange.Style.Border.BottomBorder = XLBorderStyleValues.Hair;
			rowsRange.Style.Border.LeftBorder = XLBorderStyleLeftRightFull;
			rowsRange.Style.Border.RightBorder = XLBorderStyleLeftRightFull;

			worksheet.Range(lastRow, 1, lastRow, columnCount).Style.Border.BottomBorder = XLBorderStyleLeftRightFull;

			IXLRange captionRange = worksheet.Range(1, 1, deepBandCount, columnCount);
			captionRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
			captionRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
			captionRange.Style.Border.TopBorder = XLBorderStyleLeftRightFull;
			captionRange.Style.Border.BottomBorder = XLBorderStyleLeftRightFull;
			captionRange.Style.Border.LeftBorder = XLBorderStyleLeftRightFull;
			captionRange.Style.Border.RightBorder = XLBorderStyleLeftRightFull;
			captionRange.Style.Fill.BackgroundColor = XLColor.LightGray;
			captionRange.Style.Font.Bold = true;

			int totalRow = lastRow + 1;
			IXLRange totalRange = worksheet.Range(totalRow, 1, totalRow, columnCount);
			totalRange.Style.Border.TopBorder = XLBorderStyleLeftRightFull;
			totalRange.Style.Border.BottomBorder = XLBorderStyleLeftRightFull;
			totalRange.Style.Border.LeftBorder = XLBorderStyleLeftRightFull;
			totalRange.Style.Border.RightBorder = XLBorderStyleLeftRightFull;
			totalRange.Style.Fill.BackgroundColor = XLColor.LightGray;
			totalRange.Style.Font.Bold = true;

			return deepBandCount;
		}

		/// <summary>
		/// Returns the depth of the band tree, counting hidden bands too: an empty collection gives
		/// 0, and one band with childless child bands gives 2.
		/// </summary>
		private static int GetDeepBandCount(GridBandCollection bands)
		{
			int bandCount = bands.Count;
			int deepBandCount = 0;
			for (int i = 0; i < bandCount; i++)
			{
				GridBand band = bands[i];
				deepBandCount = Math.Max(deepBandCount, GetDeepBandCount(band.Children) + 1);
			}
			return deepBandCount;
		}

		/// <summary>
		/// Writes band captions recursively and returns how many sheet columns the given bands
		/// span. A parent band's caption is merged across its children's columns one row above
		/// them; a leaf band's caption is merged down to bottomRow across its visible columns, at
		/// least one even when none are visible. startColumn moves forward inside each Range call,
		/// e.g. a leaf at column 3 with two visible columns merges columns 3–4 and leaves
		/// startColumn at 5.
		/// </summary>
		private int LayoutBandedCaption(IList<Array> arrays, IXLWorksheet worksheet, GridBandCollection bands, int startRow, int startColumn, int bottomRow)
		{
			int cols = 0;
			for (int i = 0; i < bands.Count; i++)
			{
				GridBand band = bands[i];
				if (!band.Visible) continue;

				worksheet.Cell(startRow, startColumn).Value = band.Caption;

				int cnt;
				if (band.HasChildren)
				{
					cnt = LayoutBandedCaption(arrays, worksheet, band.Children, startRow + 1, startColumn, bottomRow);
					worksheet.Range(startRow, startColumn, startRow, (startColumn += cnt) - 1).Merge();
				}
				else
				{
					cnt = band.Columns.VisibleColumnCount;

					for (int k = 0; k < band.Columns.Count; k++)
					{
						BandedGridColumn column = band.Columns[k];
						// Column data is placed by the grid column's VisibleIndex, not by
						// startColumn, so captions and data line up only when visible order
						// follows band order.
						if (column.Visible)
							LayoutColumn(arrays, worksheet, column, bottomRow);
					}

					if (cnt == 0)
						cnt = 1;
					worksheet.Range(startRow, startColumn, bottomRow, (startColumn += cnt) - 1).Merge();
				}

				cols += cnt;
			}

			return cols;
		}

		/// <summary>
		/// Writes one grid column's data rows below startRow, then its total cell, alignment and
		/// width, and returns the width. Columns without parameter info only get a width.
		/// </summary>
		private double LayoutColumn(IList<Array> dataArrays, IXLWorksheet worksheet, DevGridColumn devCol, int startRow)
		{
			IXLColumn column = worksheet.Column(devCol.VisibleIndex + 1);

			// The parameter info may sit directly in the Tag or be wrapped in a TagObject.
			DevPrmInfo? dpInfo = devCol.Tag is TagObject tagObject ? tagObject.devPrmInfo : devCol.Tag as DevPrmInfo;

			if (dpInfo is null)
			{
				column.Width = devCol.Width / 6.5;
				return column.Width;
			}

			int currentRow = startRow + 1;
			int totalRow = currentRow;

			// creationIndex picks which of the passed arrays holds this column's values.
			Array arrayData = dataArrays[dpInfo.creationIndex];

			// A StatusStage array maps each grid row to an absolute index into the data array, an
			// int array does the same directly, and any other array is read by row position; any
			// other data source writes no rows.
			StatusStage[]? statusStages = gridView.DataSource as StatusStage[];
			if (statusStages is not null)
			{
				for (int i = 0; i < statusStages.Length; i++)
				{
					StatusStage statusStage = statusStages[i];
					object? data = arrayData.GetValue(statusStage.absIndex);
					IXLCell cell = column.Cell(currentRow);
					BuildStageCells(cell, data, dpInfo, i, devCol);
					currentRow++;
				}
			}
			else
			{
				int[]? absIndexes = gridView.DataSource as int[];
				if (absIndexes is not null)
				{
					for (int i = 0; i < absIndexes.Length; i++)
					{
						object? data = arrayData.GetValue(absIndexes[i]);
						IXLCell cell = column.Cell(currentRow);
						BuildStageCells(cell, data, dpInfo, i, devCol);
						currentRow++;
					}
				}
				else
				{
					Array? dataSource = gridView.DataSource as Array;
					if (dataSource is not null)
					{
						for (int i = 0; i < dataSource.Length; i++)
						{
							object? val = arrayData.GetValue(i);
							IXLCell cell = column.Cell(currentRow);
							BuildStageCells(cell, val, dpInfo, i, devCol);
							currentRow++;
						}
					}
				}
			}

			int lastTripRow = currentRow - 1;

			// Builds the parenthesised A1 range of the data rows, such as "(C3:C12)", used as the
			// argument of the aggregate formulas.
			string onlyStage = $"({column.Cell(totalRow).Address}:{column.Cell(lastTripRow).Address})";

			IXLCell cellValue = column.Cell(currentRow);

			bool hasColumnValue = true;

			// The add-value type picks the total formula: def defers to the total-value type,
			// onlyStage1 and onlyStage2 reference the first and last data cell, onlyStage3 sums.
			switch (dpInfo.addValueType)
			{
				case AddValueType.def:
					switch (dpInfo.totalValueType)
					{
						case TotalValueType.first:
							cellValue.FormulaA1 = column.Cell(totalRow).Address.ToString();
							break;
						case TotalValueType.last:
							cellValue.FormulaA1 = column.Cell(lastTripRow).Address.ToString();
							break;
						case TotalValueType.max: //Макс
							cellValue.FormulaA1 = "MAX" + onlyStage;
							break;
						case TotalValueType.min:
							cellValue.FormulaA1 = "MIN" + onlyStage;
							break;
						case TotalValueType.aritmetic: //Среднеариф.
							cellValue.FormulaA1 = "AVERAGE" + onlyStage;
							break;
						case TotalValueType.sum:
							cellValue.FormulaA1 = "SUM" + onlyStage;
							break;
						case TotalValueType.def:
							cellValue.FormulaA1 = null;
							hasColumnValue = false;
							break;
					}
					break;
				case AddValueType.onlyStage1:
					cellValue.FormulaA1 = column.Cell(totalRow).Address.ToString();
					break;
				case AddValueType.onlyStage2:
					cellValue.FormulaA1 = column.Cell(lastTripRow).Address.ToString();
					break;
				case AddValueType.onlyStage3:
					cellValue.FormulaA1 = "SUM" + onlyStage;
					break;
			}

			// Passing null data applies only the number or date format to the total cell, because
			// each typed case stops before assigning a value.
			if (hasColumnValue)
				BuildStageCells(cellValue, null, dpInfo);

			// Alignment covers the data rows and the total cell together.
			IXLCells averCells = column.Cells(totalRow, currentRow);

			BuildValueCell(dpInfo, averCells);

			column.Width = devCol.Width / 6.5;

			return column.Width;
		}

		/// <summary>
		/// Writes one value with a format matching its return type, falling back to the grid's
		/// display text. For onlyStage3 columns the type is remapped through arithmReturnTypes, so
		/// the total may be formatted differently from the rows.
		/// </summary>
		private void BuildStageCells(IXLCell cell, object? data, DevPrmInfo dpInfo, int row = 0, DevGridColumn? column = null)
		{
			ReturnType returnType = dpInfo.addValueType == AddValueType.onlyStage3 ? DevPrmInfo.arithmReturnTypes[(int)dpInfo.returnType] : dpInfo.returnType;

			// Formats starting with "[" mean the grid's display text is copied as is, except for
			// time spans.
			if (returnType != ReturnType.fTimeSpan && !string.IsNullOrEmpty(dpInfo.format) && dpInfo.format.StartsWith("["))
			{
				if (column != null)
					cell.Value = getCellText(column, row, aga2Obj!);
				return;
			}

			switch (returnType)
			{
				case ReturnType.fByte:
					cell.Style.NumberFormat.Format = FormatRules(dpInfo.format);
					if (data == null) break;
					cell.Value = (byte)data;
					return;

				case ReturnType.fInt32:
					cell.Style.NumberFormat.Format = FormatRules(dpInfo.format);
					if (data == null) break;
					cell.Value = (int)data;
					return;

				case ReturnType.fInt64:
					cell.Style.NumberFormat.Format = FormatRules(dpInfo.format);
					if (data == null) break;
					cell.Value = (long)data;
					return;

				case ReturnType.fSingle:
					cell.Style.NumberFormat.Format = FormatRules(dpInfo.format);
					if (data == null) break;

					double val = (double)data;
					// NaN and infinities are cleared rather than written, leaving the cell empty.
					if (double.IsNaN(val) == false && double.IsInfinity(val) == false)
						cell.Value = val;
					else
						cell.Clear();
					return;

				case ReturnType.fBoolean:
					if (data == null) break;
					cell.Value = (bool)data;
					return;

				case ReturnType.fDateTime:
					cell.Style.DateFormat.Format = !string.IsNullOrWhiteSpace(dpInfo.format) ? dpInfo.format : "dd.MM.yy hh:mm:ss";
					if (data == null) break;
					DateTime valDate = (DateTime)data;
					// DateTime.MinValue marks no date and leaves the cell empty.
					if (valDate != DateTime.MinValue)
						cell.Value = valDate;
					return;

				case ReturnType.fTimeSpan:
					if (data != null) cell.Value = (TimeSpan)data;
					cell.Style.DateFormat.Format = "hh:mm:ss";
					return;

				case ReturnType.fEnum:
					if (data != null)
						cell.Value = data.ToString();
					return;

				default:
					if (column != null)
						cell.Value = getCellText(column, row, aga2Obj!);
					break;
			}
		}

		/// <summary>
		/// Only defaultPlus derives alignment from the type: images centre, enums, strings and
		/// formats wrapped in brackets go left, everything else right; any other value leaves
		/// alignment untouched.
		/// </summary>
		private static void BuildValueCell(DevPrmInfo dpInfo, IXLCells cell)
		{
			switch (dpInfo.hAlignment)
			{
				case HAlignment.onlyLeft:
					cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
					break;
				case HAlignment.onlyRight:
					cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
					break;
				case HAlignment.onlyCenter:
					cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
					break;
				case HAlignment.defaultPlus:
					cell.Style.Alignment.Horizontal = dpInfo.returnType == ReturnType.fImage
						? XLAlignmentHorizontalValues.Center
						: dpInfo.returnType == ReturnType.fEnum || dpInfo.returnType == ReturnType.fString || (!String.IsNullOrEmpty(dpInfo.format) && dpInfo.format.First() == '[' && dpInfo.format.Last() == ']')
							? XLAlignmentHorizontalValues.Left
							: XLAlignmentHorizontalValues.Right;
					break;
			}
		}

		/// <summary>
		/// Converts a .NET style "N" or "F" numeric format into an Excel number format. A null
		/// format gives an empty string, and a format with any other start or a non-integer suffix,
		/// such as "dd.MM" or "Nx", is returned unchanged.
		/// </summary>
		private static string FormatRules(string format)
		{
			string ret = string.Empty;
			if (format == null)
				return ret;

			string nm;
			if (format.StartsWith("n", true, System.Globalization.CultureInfo.InvariantCulture))
			{
				ret += "#,##";
				nm = format.TrimStart('n', 'N');
			}
			else if (format.StartsWith("f", true, System.Globalization.CultureInfo.InvariantCulture))
				nm = format.TrimStart('f', 'F');
			else
				return format;

			if (!int.TryParse(nm, out int digits))
				return format;

			if (digits > 0)
				ret = ret + '0' + new string('0', digits);
			return ret;
		}

		/// <summary>
		/// The file goes to the user's temp folder, named by the current time in GridDefaults'
		/// format.
		/// </summary>
		private static string GetBufferFileName()
		{
			return Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(GridDefaults.FormatOfGeneratedFileName) + GridDefaults.GeneratedFileNameExtension);
		}

		/// <summary>
		/// Opens the file with its associated program; on any failure it falls back to the Windows
		/// "Open With" dialog through rundll32 and shell32.
		/// </summary>
		private static void Show(string fileName)
		{
			try
			{
				ProcessStartInfo si = new ProcessStartInfo { FileName = fileName, UseShellExecute = true };
				Process.Start(si);
			}
			catch (Exception)
			{
				string arguments = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "shell32.dll");
				arguments = arguments + ",OpenAs_RunDLL " + fileName;
				Process.Start("rundll32", arguments);
			}
		}

		/// <summary>
		/// Protected, so exports normally go through the static entry points.
		/// </summary>
		protected ExcelExporter(BandedGridView gridView, Func<DevGridColumn, int, IDisposable, string> getCellText, IDisposable? aga2Obj)
		{
			this.gridView = gridView;
			this.getCellText = getCellText;
			this.aga2Obj = aga2Obj;
		}

		private readonly BandedGridView gridView;
		private readonly Func<DevGridColumn, int, IDisposable, string> getCellText;
		/// <summary>
		/// Passed unchanged to every getCellText call; it may be null, hence the null-forgiving
		/// operator at each call site.
		/// </summary>
		private readonly IDisposable? aga2Obj;

		/// <summary>
		/// The thin style is used for every border that is not hair.
		/// </summary>
		private const XLBorderStyleValues XLBorderStyleLeftRightFull = XLBorderStyleValues.Thin;
		/// <summary>
		/// Trip and array exports use this name; stage exports take theirs from GridDefaults.
		/// </summary>
		private const string WorksheetName = "Sheet1";
	}
}
