/*
 * Exports the rows of a DevExpress banded grid view into a new ClosedXML workbook, saves it under
 * a timestamped name in the temp folder and opens it through the shell. Each public static ToExcel
 * builds an instance holding the view, a cell-text callback and an object handed back to that
 * callback, then calls the matching private ToExcel overload. After returning early on null or
 * empty arrays, each overload calls FillHeaders, which writes band captions, per-column values
 * from the data arrays, borders and a totals row, and returns the header depth. The overload then
 * fills or overwrites chosen columns with grid text and saves; a cancellation seen inside its
 * loops makes it return without saving.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Modules.TripsSelector;
using ClosedXML.Excel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.UI.Exporters
{
	public partial class ExcelExporter
	{
		private const XLBorderStyleValues BorderStyle = XLBorderStyleValues.Thin;

		private const string DefaultWorksheetName = "Sheet1";

		private readonly BandedGridView _gridView;

		/// <summary>
		/// Called as (grid column, row handle, _aga2Obj) and expected to return the text the grid
		/// shows for that cell.
		/// </summary>
		private readonly Func<GridColumn, int, IDisposable, string> _getCellText;

		/// <summary>
		/// Passed unchanged as the third callback argument; this class never disposes it.
		/// </summary>
		private readonly IDisposable _aga2Obj;

		protected ExcelExporter(BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, IDisposable aga2Obj)
		{
			_gridView = gridView;
			_getCellText = getCellText;
			_aga2Obj = aga2Obj;
		}

		public static void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, IDisposable aga2Obj, CancellationToken cancellationToken)
		{
			ExcelExporter excelExporter = new ExcelExporter(gridView, getCellText, aga2Obj);
			excelExporter.ToExcel(tripArrays, sharerInfoArrays, cancellationToken);
		}

		public static void ToExcel(StageDataArrays stage, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, bool groupStages, IDisposable aga2Obj, CancellationToken cancellationToken)
		{
			ExcelExporter excelExporter = new ExcelExporter(gridView, getCellText, aga2Obj);
			excelExporter.ToExcel(stage, groupStages, cancellationToken);
		}

		internal static void ToExcel(Array[] dataArrays, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, bool groupStages, bool useRowNumbers, IDisposable aga2Obj, CancellationToken cancellationToken)
		{
			ExcelExporter excelExporter = new ExcelExporter(gridView, getCellText, aga2Obj);
			excelExporter.ToExcel(dataArrays, groupStages, useRowNumbers, cancellationToken);
		}

		private void ToExcel(Array[] dataArrays, SharerInfo[] sharerInfoArrays, CancellationToken cancellationToken)
		{
			// Only the length of sharerInfoArrays is used below; each entry adds one grid column
			// to copy.
			if (dataArrays == null || !dataArrays.Any())
			{
				return;
			}
			XLWorkbook xLWorkbook = new XLWorkbook();
			IXLWorksheet iXLWorksheet = xLWorkbook.Worksheets.Add("Sheet1");
			int dataRowCount = _gridView.DataRowCount;
			// Data begins one row below the header block, so a header depth of 2 puts the first
			// data row at sheet row 3.
			int num = FillHeaders(dataArrays, iXLWorksheet, _gridView.Bands, dataRowCount) + 1;
			// Column 1 gets the numbers 1..dataRowCount, overwriting any value FillHeaders put in
			// that column.
			for (int i = 0; i < dataRowCount; i++)
			{
				IXLCell rowNumberCell = iXLWorksheet.Cell(num + i, 1);
				rowNumberCell.Value = i + 1;
				rowNumberCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
			}
			int num2 = 2;
			if (sharerInfoArrays != null)
			{
				for (int num3 = 0; num3 < sharerInfoArrays.Length; num3++)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						return;
					}
					for (int j = 0; j < dataRowCount; j++)
					{
						IXLCell iXLCell = iXLWorksheet.Cell(j + num, num2);
						// Cells already filled by FillHeaders are left as they are, so only
						// columns whose grid column had no DevPrmInfo get grid text here.
						if (!iXLCell.IsEmpty())
						{
							continue;
						}
						string value = _getCellText(_gridView.VisibleColumns[num3 + 1], j, _aga2Obj);
						// Wrapping the text as ="..." makes Excel display it verbatim instead of
						// parsing it, so a value such as 007 keeps its leading zeros.
						iXLWorksheet.Cell(j + num, num3 + 2).Value = "=\"" + value + "\"";
						iXLCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
					}
					num2++;
				}
			}
			string outFilePath = GetOutFilePath();
			xLWorkbook.SaveAs(outFilePath);
			OpenWorkbook(outFilePath);
		}

		private void ToExcel(StageDataArrays stage, bool groupStages, CancellationToken cancellationToken)
		{
			Array[] obj = ((stage != null) ? stage.stage : null);
			if (obj == null || !obj.Any())
			{
				return;
			}
			XLWorkbook xLWorkbook = new XLWorkbook();
			IXLWorksheet iXLWorksheet = xLWorkbook.Worksheets.Add("Sheet1");
			int dataRowCount = _gridView.DataRowCount;
			int num = FillHeaders(stage.stage, iXLWorksheet, _gridView.Bands, dataRowCount) + 1;
			// Sheet columns are visible index + 1, so groupStages copies visible columns 0 and 1
			// into sheet columns 1 and 2, otherwise visible columns 1 and 2 into sheet columns 2
			// and 3.
			int num2 = 1;
			if (!groupStages)
			{
				num2++;
			}
			for (int i = 0; i < dataRowCount; i++)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					return;
				}
				string value = _getCellText(_gridView.VisibleColumns[num2 - 1], i, _aga2Obj);
				// These writes replace whatever FillHeaders placed in the same cells.
				iXLWorksheet.Cell(num + i, num2).Value = "=\"" + value + "\"";
				string value2 = _getCellText(_gridView.VisibleColumns[num2], i, _aga2Obj);
				iXLWorksheet.Cell(num + i, num2 + 1).Value = "=\"" + value2 + "\"";
			}
			// Only the first of the two written columns is fitted to its content.
			iXLWorksheet.Column(num2).AdjustToContents();
			string outFilePath = GetOutFilePath();
			xLWorkbook.SaveAs(outFilePath);
			OpenWorkbook(outFilePath);
		}

		private void ToExcel(Array[] dataArrays, bool groupStages, bool useRowNumbers, CancellationToken cancellationToken)
		{
			if (dataArrays == null || !dataArrays.Any())
			{
				return;
			}
			XLWorkbook xLWorkbook = new XLWorkbook();
			IXLWorksheet iXLWorksheet = xLWorkbook.Worksheets.Add("Sheet1");
			int dataRowCount = _gridView.DataRowCount;
			// Unlike the other overloads the +1 is not added here; both loops below start at row
			// num + 1 instead.
			int num = FillHeaders(dataArrays, iXLWorksheet, _gridView.Bands, dataRowCount);
			if (groupStages)
			{
				int i = 0;
				for (int num2 = num + 1; i < dataRowCount; num2++)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						return;
					}
					int num3 = 0;
					// The post-increment reads visible column 0 and then writes sheet column 1;
					// the next pairs are visible 1 to sheet 2 and visible 2 to sheet 3.
					string text = _getCellText(_gridView.VisibleColumns[num3++], i, _aga2Obj);
					iXLWorksheet.Cell(num2, num3).Value = "=\"" + text + "\"";
					string text2 = _getCellText(_gridView.VisibleColumns[num3++], i, _aga2Obj);
					// The "@" text format keeps Excel from converting the plain string into a
					// number or date.
					iXLWorksheet.Cell(num2, num3).Style.NumberFormat.Format = "@";
					iXLWorksheet.Cell(num2, num3).Value = text2;
					string text3 = _getCellText(_gridView.VisibleColumns[num3++], i, _aga2Obj);
					iXLWorksheet.Cell(num2, num3).Style.NumberFormat.Format = "@";
					iXLWorksheet.Cell(num2, num3).Value = text3;
					i++;
				}
			}
			if (useRowNumbers)
			{
				// With grouped stages the first three columns are taken, so the row-number source
				// is visible column 3 written to sheet column 4; otherwise visible column 0 goes
				// to sheet column 1.
				int num4 = (groupStages ? 3 : 0);
				int num5 = num4 + 1;
				int num6 = 0;
				for (int num7 = num + 1; num6 < dataRowCount; num7++)
				{
					string text4 = _getCellText(_gridView.VisibleColumns[num4], num6, _aga2Obj);
					iXLWorksheet.Cell(num7, num5).Value = text4;
					num6++;
				}
			}
			string outFilePath = GetOutFilePath();
			xLWorkbook.SaveAs(outFilePath);
			OpenWorkbook(outFilePath);
		}

		private int FillHeaders(IList<Array> dataArrays, IXLWorksheet ws, GridBandCollection bands, int dataRowCount)
		{
			// The depth counts every band level, visible or not, and is the last header row; num2
			// is the total number of sheet columns the visible bands occupy.
			int num = CalculateHeadersDepth(bands);
			int num2 = FillHeaders(dataArrays, ws, bands, 1, 1, num);
			int num3 = num + dataRowCount;
			// The bordered data range starts at the last header row and ends at depth +
			// dataRowCount.
			IXLRange dataRange = ws.Range(num, 1, num3, num2);
			dataRange.Style.Border.BottomBorder = XLBorderStyleValues.Hair;
			dataRange.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
			dataRange.Style.Border.RightBorder = XLBorderStyleValues.Thin;
			ws.Range(num3, 1, num3, num2).Style.Border.BottomBorder = XLBorderStyleValues.Thin;
			IXLRange headerRange = ws.Range(1, 1, num, num2);
			headerRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
			headerRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
			headerRange.Style.Border.TopBorder = XLBorderStyleValues.Thin;
			headerRange.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
			headerRange.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
			headerRange.Style.Border.RightBorder = XLBorderStyleValues.Thin;
			headerRange.Style.Fill.BackgroundColor = XLColor.LightGray;
			headerRange.Style.Font.Bold = true;
			// The totals row lies just below the data, which is where the column overload writes
			// each total when the data source length equals DataRowCount.
			int num4 = num3 + 1;
			IXLRange totalsRange = ws.Range(num4, 1, num4, num2);
			totalsRange.Style.Border.TopBorder = XLBorderStyleValues.Thin;
			totalsRange.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
			totalsRange.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
			totalsRange.Style.Border.RightBorder = XLBorderStyleValues.Thin;
			totalsRange.Style.Fill.BackgroundColor = XLColor.LightGray;
			totalsRange.Style.Font.Bold = true;
			return num;
		}

		// the band captions, level by level (037's LayoutBandedCaption): each leaf band's visible columns through the column
		// overload below; returns the number of sheet columns the bands take
		private int FillHeaders(IList<Array> dataArrays, IXLWorksheet ws, GridBandCollection bands, int row, int column, int bottomRow)
		{
			// A leaf band with no visible columns still takes one sheet column. Example: a parent
			// over two leaves with 2 and 1 visible columns gets width 3 and its caption merged
			// over three cells.
			int num = 0;
			for (int i = 0; i < bands.Count; i++)
			{
				GridBand gridBand = bands[i];
				if (!gridBand.Visible)
				{
					continue;
				}
				ws.Cell(row, column).Value = gridBand.Caption;
				int num2;
				if (gridBand.Children.Count > 0)
				{
					num2 = FillHeaders(dataArrays, ws, gridBand.Children, row + 1, column, bottomRow);
					// Advancing column by the children's width makes the next sibling band start
					// right after them.
					ws.Range(row, column, row, (column += num2) - 1).Merge();
				}
				else
				{
					num2 = 0;
					for (int j = 0; j < gridBand.Columns.Count; j++)
					{
						BandedGridColumn bandedGridColumn = gridBand.Columns[j];
						if (bandedGridColumn.Visible)
						{
							num2++;
							FillHeaders(dataArrays, ws, bandedGridColumn, bottomRow);
						}
					}
					if (num2 == 0)
					{
						num2 = 1;
					}
					// Leaf captions are merged down to bottomRow, so a band shallower than the
					// deepest branch fills the remaining header rows.
					ws.Range(row, column, bottomRow, (column += num2) - 1).Merge();
				}
				num += num2;
			}
			return num;
		}

		private static int CalculateHeadersDepth(GridBandCollection bands)
		{
			// Depth is one plus the deepest child chain; an empty collection gives 0, so a band
			// with children that have children gives 3.
			int num = 0;
			int num2 = bands.Count;
			int i = 0;
			GridBand gridBand;
			for (; i < num2; i++)
			{
				gridBand = bands[i];
				num = Math.Max(num, CalculateHeadersDepth(gridBand.Children) + 1);
			}
			return num;
		}

		private double FillHeaders(IList<Array> dataArrays, IXLWorksheet ws, GridColumn column, int row)
		{
			// The sheet column follows the grid column's visible position, so visible index 0 goes
			// to sheet column A.
			IXLColumn iXLColumn = ws.Column(column.VisibleIndex + 1);
			TagObject tagObject = column.Tag as TagObject;
			// The DevPrmInfo is read from a TagObject wrapper or directly from the tag; without
			// one only the column width is set.
			DevPrmInfo devPrmInfo = ((tagObject != null) ? tagObject.devPrmInfo : (column.Tag as DevPrmInfo));
			if (devPrmInfo == null)
			{
				iXLColumn.Width = column.Width / 6.5;
				return iXLColumn.Width;
			}
			int num = row + 1;
			int num2 = num;
			// creationIndex selects which data array feeds this column.
			Array array = dataArrays[devPrmInfo.creationIndex];
			// A StatusStage[] data source maps each row to its absIndex, an int[] maps rows
			// through its entries, and any other array is read by position; the row handle passed
			// on is the position in the data source.
			StatusStage[] array2 = _gridView.DataSource as StatusStage[];
			if (array2 != null)
			{
				for (int i = 0; i < array2.Length; i++)
				{
					StatusStage statusStage = array2[i];
					object value = array.GetValue(statusStage.absIndex);
					IXLCell iXLCell = iXLColumn.Cell(num2);
					GetCellValue(iXLCell, value, devPrmInfo, i, column);
					num2++;
				}
			}
			else
			{
				int[] array3 = _gridView.DataSource as int[];
				if (array3 != null)
				{
					for (int j = 0; j < array3.Length; j++)
					{
						object value2 = array.GetValue(array3[j]);
						IXLCell cell = iXLColumn.Cell(num2);
						GetCellValue(cell, value2, devPrmInfo, j, column);
						num2++;
					}
				}
				else
				{
					Array array4 = _gridView.DataSource as Array;
					if (array4 != null)
					{
						for (int k = 0; k < array4.Length; k++)
						{
							object value3 = array.GetValue(k);
							IXLCell cell2 = iXLColumn.Cell(num2);
							GetCellValue(cell2, value3, devPrmInfo, k, column);
							num2++;
						}
					}
				}
			}
			int num3 = num2 - 1;
			// The data-range address between two resource strings, reused as the argument of the
			// aggregate formulas below.
			string addressString = ResourceStrings.DecryptString("", 63147) + iXLColumn.Cell(num).Address + ":" + iXLColumn.Cell(num3).Address + ResourceStrings.DecryptString("", 58002);
			IXLCell totalCell = iXLColumn.Cell(num2);
			bool flag = true;
			// addValueType takes precedence; totalValueType is consulted only when addValueType is
			// None.
			switch (devPrmInfo.addValueType)
			{
			case AddValueType.None:
				switch (devPrmInfo.totalValueType)
				{
				case TotalValueType.First:
					totalCell.FormulaA1 = iXLColumn.Cell(num).Address.ToString();
					break;
				case TotalValueType.Last:
					totalCell.FormulaA1 = iXLColumn.Cell(num3).Address.ToString();
					break;
				case TotalValueType.Minimum:
					totalCell.FormulaA1 = ResourceStrings.DecryptString("", 63470) + addressString;
					break;
				case TotalValueType.Maximum:
					totalCell.FormulaA1 = ResourceStrings.DecryptString("", 63428) + addressString;
					break;
				case TotalValueType.Average:
					totalCell.FormulaA1 = ResourceStrings.DecryptString("", 63737) + addressString;
					break;
				case TotalValueType.Sum:
					totalCell.FormulaA1 = ResourceStrings.DecryptString("", 60209) + addressString;
					break;
				case TotalValueType.None:
					// With no total the cell gets no formula and no number format.
					totalCell.FormulaA1 = null;
					flag = false;
					break;
				}
				break;
			case AddValueType.First:
				totalCell.FormulaA1 = iXLColumn.Cell(num).Address.ToString();
				break;
			case AddValueType.Second:
				totalCell.FormulaA1 = iXLColumn.Cell(num3).Address.ToString();
				break;
			case AddValueType.Third:
				totalCell.FormulaA1 = ResourceStrings.DecryptString("", 60209) + addressString;
				break;
			}
			if (flag)
			{
				GetCellValue(totalCell, null, devPrmInfo);
			}
			// The range includes the totals cell, so it is aligned like the data.
			IXLCells cells = iXLColumn.Cells(num, num2);
			PrepareAlignment(devPrmInfo, cells);
			// The grid width is scaled by 1/6.5, so a 130-pixel grid column becomes a sheet width
			// of 20.
			iXLColumn.Width = column.Width / 6.5;
			return iXLColumn.Width;
		}

		private void GetCellValue(IXLCell cell, object value, DevPrmInfo devPrmInfo, int rowHandle = 0, GridColumn column = null)
		{
			AddValueType addValueType = devPrmInfo.addValueType;
			// For the Third add type the declared return type is replaced through the
			// arithmReturnTypes table before choosing a format.
			ReturnType returnType = ((addValueType == AddValueType.Third) ? DevPrmInfo.arithmReturnTypes[(int)devPrmInfo.returnType] : devPrmInfo.returnType);
			// A format starting with =" means the grid text is already a formula-style string, so
			// the grid text is used and the typed value is ignored; with no column, as for the
			// totals cell, nothing is written.
			if (returnType != ReturnType.ByTimeSpan && !string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.StartsWith("=\""))
			{
				if (column != null)
				{
					cell.Value = _getCellText(column, rowHandle, _aga2Obj);
				}
				return;
			}
			switch (returnType)
			{
			case ReturnType.ByByte:
				cell.Style.NumberFormat.Format = GetFormatString(devPrmInfo.format);
				// A null value, as passed for the totals cell, applies only the number format so
				// the formula result is shown with it.
				if (value != null)
				{
					cell.Value = (byte)value;
				}
				break;
			case ReturnType.ByInt:
				cell.Style.NumberFormat.Format = GetFormatString(devPrmInfo.format);
				if (value != null)
				{
					cell.Value = (int)value;
				}
				break;
			case ReturnType.ByLong:
				cell.Style.NumberFormat.Format = GetFormatString(devPrmInfo.format);
				if (value != null)
				{
					cell.Value = (long)value;
				}
				break;
			case ReturnType.ByFloat:
			{
				cell.Style.NumberFormat.Format = GetFormatString(devPrmInfo.format);
				if (value == null)
				{
					break;
				}
				// The value must be boxed as a double; a boxed float would fail this unboxing.
				double num = (double)value;
				if (double.IsNaN(num) || double.IsInfinity(num))
				{
					cell.Clear(XLClearOptions.All); // ClosedXML 0.105 has no DataType option (the type goes with the value); 037 clears all
					break;
				}
				cell.Value = num;
				break;
			}
			case ReturnType.ByBoolean:
				if (value != null)
				{
					cell.Value = (bool)value;
				}
				break;
			case ReturnType.ByTimestamp:
				cell.Style.DateFormat.Format = (string.IsNullOrWhiteSpace(devPrmInfo.format) ? "dd.mm.yyyy hh:mm:ss.fff" : devPrmInfo.format);
				if (value != null)
				{
					DateTime dateTime = (DateTime)value;
					// DateTime.MinValue is treated as no timestamp and leaves the cell without a
					// value.
					if (dateTime != DateTime.MinValue)
					{
						cell.Value = dateTime;
					}
				}
				break;
			case ReturnType.ByTimeSpan:
				if (value != null)
				{
					cell.Value = (TimeSpan)value;
				}
				cell.Style.DateFormat.Format = "hh:mm:ss.fff";
				break;
			case ReturnType.ByString:
				if (value != null)
				{
					cell.Value = value.ToString();
				}
				break;
			// Any other return type falls back to the grid's display text when a column is given.
			default:
				if (column != null)
				{
					cell.Value = _getCellText(column, rowHandle, _aga2Obj);
				}
				break;
			}
		}

		private static void PrepareAlignment(DevPrmInfo devPrmInfo, IXLCells cells)
		{
			// hAlignment values not listed here leave the cells' alignment unchanged.
			switch (devPrmInfo.hAlignment)
			{
			case HAlignment.Left:
				cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
				break;
			case HAlignment.Right:
				cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
				break;
			case HAlignment.Center:
				cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
				break;
			case HAlignment.ByUsage:
			{
				IXLAlignment alignment = cells.Style.Alignment;
				XLAlignmentHorizontalValues horizontal;
				if (devPrmInfo.returnType == ReturnType.ByImage)
				{
					horizontal = XLAlignmentHorizontalValues.Center;
				}
				else if (devPrmInfo.returnType == ReturnType.ByString || devPrmInfo.returnType == ReturnType.ByEnum || (!string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']'))
				{
					horizontal = XLAlignmentHorizontalValues.Left;
				}
				else
				{
					horizontal = XLAlignmentHorizontalValues.Right;
				}
				alignment.Horizontal = horizontal;
				break;
			}
			}
		}

		private static string GetFormatString(string format)
		{
			// Converts grid numeric formats to Excel ones: "n2" becomes "#,#0.00", "f3" becomes
			// "0.000", "n0" becomes "#,#" and "f0" an empty string; a null format gives an empty
			// string, and a non-numeric suffix or other prefix returns the format unchanged.
			string text = string.Empty;
			if (format == null)
			{
				return text;
			}
			string s;
			if (format.StartsWith("n", true, System.Globalization.CultureInfo.InvariantCulture))
			{
				text += "#,#";
				// TrimStart removes every leading n or N, so "nn2" is read as 2 decimals.
				s = format.TrimStart('n', 'N');
			}
			else if (format.StartsWith("f", true, System.Globalization.CultureInfo.InvariantCulture))
			{
				s = format.TrimStart('f', 'F');
			}
			else
			{
				return format;
			}
			if (!int.TryParse(s, out var result))
			{
				return format;
			}
			if (result > 0)
			{
				text = text + "0." + new string('0', result);
			}
			return text;
		}

		private static string GetOutFilePath()
		{
			// The name has one-second resolution, so two exports within the same second use the
			// same path.
			return Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyMMdd-HHmmss") + ".xlsx");
		}

		private static void OpenWorkbook(string outFilePath)
		{
			try
			{
				// Shell execution opens the file with whatever application is associated with
				// .xlsx.
				Process.Start(new ProcessStartInfo
				{
					FileName = outFilePath,
					UseShellExecute = true
				});
			}
			catch (Exception)
			{
				// If no association can open it, the shell's Open With dialog is shown for the
				// file through rundll32.
				string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "shell32.dll");
				text = text + ",OpenAs_RunDLL " + outFilePath;
				Process.Start("rundll32.exe", text);
			}
		}
	}
}
