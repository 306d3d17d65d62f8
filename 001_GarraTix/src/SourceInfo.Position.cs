using System;

namespace GarraTix
{
	public partial class SourceInfo
	{
		/// <summary>
		/// Whether a viewer may keep its position when its source is reloaded: the new source is the same one (its type,
		/// data base, file and format) with the same start, and its data only grew. No position is kept without both.
		/// </summary>
		public static bool CanRestorePosition(SourceInfo previous, SourceInfo current)
		{
			if (previous == null || current == null)
				return false;
			return previous.sourceType == current.sourceType && previous.dataBaseGuid == current.dataBaseGuid
				&& string.Equals(previous.sourceKey, current.sourceKey, StringComparison.OrdinalIgnoreCase)
				&& previous.binFormatType == current.binFormatType && previous.componentGuid == current.componentGuid
				&& previous.firstDT == current.firstDT && current.lastDT >= previous.lastDT;
		}
	}
}
