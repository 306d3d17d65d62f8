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
	}
}
