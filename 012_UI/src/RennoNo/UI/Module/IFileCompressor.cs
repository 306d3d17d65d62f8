using System.IO;

namespace RennoNo.UI.Module
{
	/// <summary>
	/// Compresses a file where it lies (WindowsFileCompressor sets the file system's compression);
	/// returns 0 on success, else the system's error code. The file stores compress saved files with it.
	/// </summary>
	public interface IFileCompressor
	{
		int Compress(string filepath, FileCompressionType compression);

		int Compress(FileStream stream, FileCompressionType compression);
	}

	/// <summary>The compression state handed to the file system as it stands (FSCTL_SET_COMPRESSION).</summary>
	public enum FileCompressionType : short
	{
		None = 0,
		Default = 1,
		Lznt1 = 2,
	}
}
