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

		// the same values under the names some callers use (new values go above these)
		htm = Html,
	}
}
