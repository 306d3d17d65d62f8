using System;

namespace GarraTix
{
	public enum Extension
	{
		None,
		Csv,
		Html,
		Mht,
		Pdf,
		Png,
		Print,
		Rtf,
		Xlsx,
		// 014's report formats
		Xls,
		Txt,
		// the data viewer's Word export
		Docx,

		// the same values under the names some callers use (new values go above these)
		htm = Html,
		// the tech control's exports (its panel in lower case, its inspection history in upper case)
		pdf = Pdf, html = Html, xls = Xls, xlsx = Xlsx, csv = Csv, mht = Mht, rtf = Rtf, txt = Txt,
		PDF = Pdf, HTML = Html, XLS = Xls, XLSX = Xlsx, CSV = Csv, MHT = Mht, RTF = Rtf, TXT = Txt,
		// as 036's trips selector names them
		PNG = Png, ExcelXLSX = Xlsx,
	}
}
