using System;
using System.IO;
using System.Reflection;
using System.Threading;

internal class AssemblyLoader
{
	private delegate string StringLookupFunc(int p0);

	private static Assembly loadedAssembly;

	private static object syncRoot = new object();

	private static int registered = 0;

	private static string[] assemblyNames;

	private static readonly global::AssemblyLoader.StringLookupFunc lookup = new global::AssemblyLoader.StringLookupFunc(global::AssemblyLoader.DecodeString);

	static AssemblyLoader()
	{
	}

	public static void RegisterResolver()
	{
		// Double-checked: the outer test skips the lock once registered, and the inner one stops
		// two threads from adding the handler twice.
		if (global::AssemblyLoader.registered == 0)
		{
			try
			{
				global::System.Threading.Monitor.Enter(global::AssemblyLoader.syncRoot);
				if (global::AssemblyLoader.registered == 0)
				{
					// ResourceResolve fires only when a manifest resource lookup fails, not on
					// assembly loads.
					global::System.AppDomain.CurrentDomain.ResourceResolve += new global::System.ResolveEventHandler(global::AssemblyLoader.OnResourceResolve);
					global::AssemblyLoader.registered = 1;
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(global::AssemblyLoader.syncRoot);
			}
		}
	}

	public static string DecodeString(int c)
	{
		char[] array = "£¶£¶\u009A".ToCharArray();
		for (int i = array.Length - 1; i >= 0; i--)
		{
			array[i] = (char)(array[i] ^ 150 ^ c);
		}
		return new string(array);
	}

	public static Assembly OnResourceResolve(object c, ResolveEventArgs e)
	{
		return global::AssemblyLoader.Resolve(e.Name);
	}

	private static Assembly Resolve(string c)
	{
		// The library is read at most once successfully; if loading throws, the empty catch leaves
		// the names null, so every later call retries and returns null.
		if (global::AssemblyLoader.assemblyNames == null)
		{
			global::System.Threading.Monitor.Enter(global::AssemblyLoader.syncRoot);
			try
			{
				if (global::AssemblyLoader.assemblyNames == null)
				{
					Stream stream = typeof(global::AssemblyLoader).Assembly.GetManifestResourceStream(global::AssemblyLoader.lookup(116));
					if (stream != null)
					{
						global::AssemblyLoader.loadedAssembly = global::AssemblyLoader.Load(stream);
					}
				}
			}
			catch
			{
			}
			finally
			{
				global::System.Threading.Monitor.Exit(global::AssemblyLoader.syncRoot);
			}
		}
		if (global::AssemblyLoader.assemblyNames == null)
		{
			return null;
		}
		string[] names = global::AssemblyLoader.assemblyNames;
		for (int i = 0; i < names.Length; i++)
		{
			// Names compare ignoring case, and every match returns the same single assembly.
			if (global::System.String.Equals(c, names[i], global::System.StringComparison.OrdinalIgnoreCase))
			{
				return global::AssemblyLoader.loadedAssembly;
			}
		}
		return null;
	}

	private static Assembly Load(Stream c)
	{
		BinaryReader binaryReader = new global::System.IO.BinaryReader(global::StreamCrypto.DecryptStream(c));
		// Count and length are stored XOR-masked, and a negative result makes the array allocation
		// throw.
		int count = binaryReader.ReadInt32() ^ 1805062360;
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
		{
			string text = binaryReader.ReadString();
			char[] chars = new char[text.Length];
			for (int j = 0; j < chars.Length; j++)
			{
				chars[j] = (char)(text[j] ^ 3925);
			}
			names[i] = new string(chars);
		}
		// Names are published before the payload is read, so if reading the bytes throws, names
		// stay set while loadedAssembly stays null and matches return null.
		global::AssemblyLoader.assemblyNames = names;
		int length = binaryReader.ReadInt32() ^ 1980444980;
		byte[] data = new byte[length];
		binaryReader.Read(data, 0, length);
		return Assembly.Load(data);
	}
}
