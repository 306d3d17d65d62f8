using System;

namespace GarraTix
{
	/// <summary>
	/// The horizontal alignment of a column's cells; the column dialogs list Left, Center and Right in this order
	/// after Default (their combo index is the value minus one).
	/// </summary>
	public enum HAlignment
	{
		Default,
		Left,
		Center,
		Right,
		// the same alignments under the names some callers use
		Auto = Default,
		// the parameter sheet's "by style" (036 DeviceDataHandlerGrpComOptPrmsPropsSheet.Strings)
		Style = Default,
		left = Left,
		center = Center,
		right = Right,
		// as 004's grid columns name them
		horAuto = Default,
		horLeft = Left,
		horCenter = Center,
		horRight = Right,
		// 036's Excel exporter: aligned by the value's kind (images centred, text left, numbers right)
		ByUsage = Default,
		// as 036's element selector names them
		HAlignNone = Default, HAlignLeft = Left, HAlignCenter = Center, HAlignRight = Right,
		haDefault = Default, haLeft = Left, haCenter = Center, haRight = Right, middle = Center,
		// as 036's stages viewer names them
		HALeft = Left, HACenter = Center, HARight = Right,
	}
}
