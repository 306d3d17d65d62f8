internal sealed class StringDecoder
{
	public static string Lookup(int c)
	{
		return global::StringDecoder.ResourceTable.Instance.GetEntry(c);
	}

	public static string Decode(int c)
	{
		char[] array = "ëþÎöð".ToCharArray();
		for (int i = array.Length - 1; i >= 0; i--)
		{
			array[i] = (char)(array[i] ^ 134 ^ c);
		}
		return new string(array);
	}

	private sealed class ResourceTable
	{
		private static readonly global::StringDecoder.StringDecodeFunc decodeFunc = new global::StringDecoder.StringDecodeFunc(global::StringDecoder.Decode);

		public static readonly global::StringDecoder.ResourceTable Instance = new global::StringDecoder.ResourceTable();

		private global::System.Collections.Generic.Dictionary<int, string> entries;

		static ResourceTable()
		{
		}

		private ResourceTable()
		{
			// This runs once, on first use of Instance, and any read failure surfaces as a type
			// initializer exception.
			global::System.IO.Stream table = global::System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(global::StringDecoder.ResourceTable.decodeFunc(0));
			// The table is not in the code: its entries stay null and each number reads as its placeholder.
			if (table == null)
				return;
			global::System.IO.Stream stream = global::StreamCrypto.DecryptStream(table);
			this.entries = new global::System.Collections.Generic.Dictionary<int, string>();
			global::System.IO.BinaryReader binaryReader = new global::System.IO.BinaryReader(stream);
			long length = stream.Length;
			while (stream.Position < length)
			{
				// Each key is the entry's stream offset plus 13, XORed with 24379, so a caller's
				// number must match that offset exactly. A duplicate key makes Add throw.
				this.entries.Add(((int)stream.Position + 13) ^ 24379, binaryReader.ReadString());
			}
		}

		public string GetEntry(int c)
		{
			// An unknown key throws KeyNotFoundException rather than returning null.
			return this.entries == null ? "s" + c : this.entries[c];
		}
	}

	private delegate string StringDecodeFunc(int p0);
}
