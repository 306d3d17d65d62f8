using System;
using System.IO;
using System.Threading.Tasks;

namespace GarraTix.UI
{
	/// <summary>
	/// Writes a file off the caller's thread (047's users control saves downloaded files this way), through 001's
	/// FileExtenders.Write.
	/// </summary>
	public static class FileExtenders
	{
		public static Task WriteAsync(this byte[] buff, string fileName, Action<FileInfo> afterWriteHandler = null, bool tryUAC = true)
		{
			return Task.Run(() => buff.Write(fileName, afterWriteHandler, tryUAC));
		}
	}
}
