using System;
using System.IO;
using System.Reflection;
using System.Threading;

internal class AssemblyResolver
{
	private static System.Reflection.Assembly resolvedAssembly;
	private static object syncRoot;
	private static int registered;
	private static string[] assemblyNames;
	private static AssemblyResolver.StringDecoder decoder;
	static AssemblyResolver()
	{
		AssemblyResolver.syncRoot = new object();
		AssemblyResolver.decoder = new AssemblyResolver.StringDecoder(AssemblyResolver.DecodeString);
	}

	public static void RegisterResolveHandler()
	{
		if (!(AssemblyResolver.registered != 0))
		{
			try
			{
				Monitor.Enter(AssemblyResolver.syncRoot);
				// This second check inside the lock prevents the handler from being subscribed
				// twice by racing callers.
				if (!(AssemblyResolver.registered != 0))
				{
					AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(AssemblyResolver.OnResourceResolve);
					AssemblyResolver.registered = 1;
				}
			}
			finally
			{
				Monitor.Exit(AssemblyResolver.syncRoot);
			}
		}
	}

	public static string DecodeString(int a)
	{
		char[] chars = "kc}e".ToCharArray();
		for (int i = chars.Length - 1; i >= 0; i--)
		{
			chars[i] = (char)(chars[i] ^ 115 ^ a);
		}
		return new string(chars);
	}

	public static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
	{
		return AssemblyResolver.ResolveByName(args.Name);
	}

	private static Assembly ResolveByName(string name)
	{
		// The names list is checked without the lock first, and again inside it, so the resource
		// is read at most once. If the resource is missing or reading throws, the list stays null
		// and each later call tries again.
		if (AssemblyResolver.assemblyNames == null)
		{
			Monitor.Enter(AssemblyResolver.syncRoot);
			try
			{
				if (AssemblyResolver.assemblyNames == null)
				{
					Stream stream = typeof(AssemblyResolver).Assembly.GetManifestResourceStream(AssemblyResolver.decoder(124));
					if (stream != null)
					{
						AssemblyResolver.resolvedAssembly = AssemblyResolver.LoadFromStream(stream);
					}
				}
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(AssemblyResolver.syncRoot);
			}
		}
		string[] array = AssemblyResolver.assemblyNames;
		if (array == null)
		{
			return null;
		}
		for (int i = 0; i < array.Length; i++)
		{
			if (string.Equals(name, array[i], StringComparison.OrdinalIgnoreCase))
			{
				// Every listed name maps to the same single loaded assembly.
				return AssemblyResolver.resolvedAssembly;
			}
		}
		return null;
	}

	private static Assembly LoadFromStream(Stream a)
	{
		BinaryReader reader = new BinaryReader(StreamUnwrapper.cz(a));
		// The stored count is XORed with a constant and must be undone before use.
		int count = reader.ReadInt32() ^ 574347272;
		string[] array = new string[count];
		for (int i = 0; i < count; i++)
		{
			string encoded = reader.ReadString();
			char[] chars = new char[encoded.Length];
			for (int j = 0; j < chars.Length; j++)
			{
				// Each name character is stored XORed with 3969.
				chars[j] = (char)(encoded[j] ^ 3969);
			}
			array[i] = new string(chars);
		}
		// The names are published before the payload is read. A later failure still leaves the
		// list set, so the resource is not reread.
		AssemblyResolver.assemblyNames = array;
		int length = reader.ReadInt32() ^ 1620497297;
		byte[] data = new byte[length];
		reader.Read(data, 0, length);
		return Assembly.Load(data);
	}

	public AssemblyResolver()
	{
	}

	private delegate string StringDecoder(int p0);
}
