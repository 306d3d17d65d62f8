/*
 * Serves strings by integer key from a table read once from an embedded resource stream. The
 * lazily built singleton is created on first GetString call.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
	private sealed class ResourceTable
	{
		private static readonly DecodeDelegate Decoder;

		public static readonly ResourceTable Instance;

		private Dictionary<int, string> _strings;

		static ResourceTable()
		{
			Decoder = new DecodeDelegate(DecodeText);
			Instance = new ResourceTable();
		}

		private ResourceTable()
		{
			Stream stream = r.cu(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
			BinaryReader binaryReader = new BinaryReader(stream);
			_strings = new Dictionary<int, string>();
			long length = stream.Length;
			while (stream.Position < length)
			{
				// The key comes from the stream position before each read, offset by 89 and XORed
				// with 12809. At position 0 the key is 89 ^ 12809 = 12880. Positions only increase
				// and XOR is one-to-one, so Add never meets a duplicate key.
				int key = ((int)stream.Position + 89) ^ 12809;
				_strings.Add(key, binaryReader.ReadString());
			}
		}

		public string GetString(int key)
		{
			// An unknown key throws KeyNotFoundException.
			return _strings[key];
		}
	}

	private delegate string DecodeDelegate(int key);

	public static string GetString(int key)
	{
		return ResourceTable.Instance.GetString(key);
	}

	/// <summary>
	/// Walks the characters from last to first, XORing each with 90 and the key.
	/// </summary>
	public static string DecodeText(int key)
	{
		char[] chars = "".ToCharArray();
		for (int i = chars.Length - 1; i >= 0; i--)
		{
			chars[i] = (char)(chars[i] ^ 90 ^ key);
		}
		return new string(chars);
	}
}
