// Stand-in for StreamUtility, the decompressor StreamCrypto calls for the hidden string table (flag 1),
// which is not in the code. It decodes nothing: a compressed stream is refused.
using System;
using System.IO;

internal static class StreamUtility
{
	internal static void ahk(Stream source, Stream target)
	{
		throw new NotSupportedException("The compressed resource format is not in the code.");
	}
}
