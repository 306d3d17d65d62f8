using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

internal sealed class StringResources
{
    public static string GetString(int e)
    {
        return Table.Instance.Get(e);
    }

    public static string DecodeName(int e)
    {
        // Each character is XORed with both 131 and e, so the decoded name depends on the
        // argument.
        char[] by = "åÄÄá".ToCharArray();
        for (int i = 0; i < by.Length; i++)
        {
            by[i] = (char)(by[i] ^ 131 ^ e);
        }
        return new string(by);
    }

    public StringResources() { }

    internal static int GetValue(int e)
    {
        // Only inputs 46 through 59 have entries; every other input yields -1.
        switch (e - 46)
        {
            case 0:
                return -24;
            case 7:
                return -5;
            case 8:
                return -4;
            case 12:
                return -3;
            case 4:
                return -29;
            case 1:
                return -19;
            case 11:
                return -28;
            case 3:
                return -22;
            case 9:
                return -21;
            case 5:
                return -6;
            case 10:
                return -2;
            case 2:
                return -14;
            case 13:
                return -25;
            default:
                return -1;
        }
    }

    private sealed class Table
    {
        private static readonly NameDecoder decoder;
        public static readonly Table Instance;
        private Dictionary<int, string> strings;

        static Table()
        {
            decoder = new NameDecoder(DecodeName);
            Instance = new Table();
        }

        private Table()
        {
            long length = default;
            BinaryReader reader = default;
            // If the resource is absent, the stream is null and construction fails, which surfaces
            // as a TypeInitializationException on every later GetString call.
            Stream stream = al.ms(Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
            length = stream.Length;
            reader = new BinaryReader(stream);
            strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Each key comes from the string's byte offset in the decoded stream, so keys
                // depend on the exact resource layout; a duplicate key would make Dictionary.Add
                // throw during construction.
                strings.Add(((int)stream.Position + 11) ^ 14952, reader.ReadString());
            }
        }

        public string Get(int e)
        {
            // Throws KeyNotFoundException for any key not produced while reading the resource;
            // there is no fallback value.
            return strings[e];
        }
    }

    private delegate string NameDecoder(int p0);
}

internal class ResourceAssemblyResolver
{
    private static Assembly assembly;
    private static object syncRoot;
    private static int initialized;
    private static string[] resourceNames;
    private static NameDecoder decoder;

    static ResourceAssemblyResolver()
    {
        syncRoot = new object();
        decoder = new NameDecoder(DecodeName);
    }

    public static void Initialize()
    {
        if ((initialized == 0 ? 0 : 1) == 0)
        {
            try
            {
                Monitor.Enter(syncRoot);
                // The second check under the lock keeps the handler from being subscribed twice
                // when callers race.
                if ((initialized == 0 ? 0 : 1) == 0)
                {
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
                    initialized = 1;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }
    }

    public static string DecodeName(int e)
    {
        char[] by = "¾²´\u008D\u009D".ToCharArray();
        for (int i = 0; i < by.Length; i++)
        {
            by[i] = (char)(by[i] ^ 108 ^ e);
        }
        return new string(by);
    }

    public static Assembly OnResourceResolve(object e, ResolveEventArgs a)
    {
        return Resolve(a.Name);
    }

    private static Assembly Resolve(string e)
    {
        if (resourceNames == null)
        {
            Monitor.Enter(syncRoot);
            try
            {
                // Checked again under the lock so that only one thread loads the packed assembly.
                if (resourceNames == null)
                {
                    Stream stream = typeof(ResourceAssemblyResolver).Assembly.GetManifestResourceStream(decoder(149));
                    if (stream != null)
                    {
                        assembly = LoadAssembly(stream);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        if (resourceNames == null)
        {
            return null;
        }

        string[] names = resourceNames;
        for (int i = 0; i < names.Length; i++)
        {
            // The name match ignores case, and every listed name maps to the one loaded assembly.
            if (string.Equals(e, names[i], StringComparison.OrdinalIgnoreCase))
            {
                return assembly;
            }
        }
        return null;
    }

    private static Assembly LoadAssembly(Stream e)
    {
        BinaryReader r = new BinaryReader(al.ms(e));
        // The stored count and length are XOR-masked, so they must be unmasked with these same
        // constants before use.
        int count = r.ReadInt32() ^ 893740006;
        string[] names = new string[count];
        for (int i = 0; i < count; i++)
        {
            string encoded = r.ReadString();
            char[] chars = new char[encoded.Length];
            for (int j = 0; j < chars.Length; j++)
            {
                chars[j] = (char)(encoded[j] ^ 3750);
            }
            names[i] = new string(chars);
        }
        // The names are published before the assembly bytes are read, so a failure after this
        // point leaves names set while the assembly stays null.
        resourceNames = names;

        int length = r.ReadInt32() ^ 358918098;
        byte[] data = new byte[length];
        // A short stream leaves the tail of the buffer zeroed because Read's return value is not
        // checked.
        r.Read(data, 0, length);
        return Assembly.Load(data);
    }

    public ResourceAssemblyResolver() { }

    private delegate string NameDecoder(int p0);
}
