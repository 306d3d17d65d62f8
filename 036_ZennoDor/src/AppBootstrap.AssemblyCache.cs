using System.Collections.Generic;
using System.Reflection;

internal static partial class AppBootstrap
{
    // The cache of assemblies loaded from disk that OnAssemblyResolve (037's MainForm.Helpers.cs) reads and fills.
    private static readonly object AssemblyLoadLock = new object();

    private static readonly IDictionary<string, Assembly> LoadedAssemblies = new Dictionary<string, Assembly>();
}
