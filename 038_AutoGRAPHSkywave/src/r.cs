// Stand-in for r.cu, the unwrapper ResourceStrings calls for its hidden string table, which is not in the
// code. It decodes nothing: the table's stream is refused.
using System;
using System.IO;

internal static class r
{
	internal static Stream cu(Stream source)
	{
		throw new NotSupportedException("The hidden string table's format is not in the code.");
	}
}
