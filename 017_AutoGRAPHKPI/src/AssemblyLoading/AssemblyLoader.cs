using System;
using System.Reflection;
using System.Resources;

namespace AssemblyLoading
{
    internal partial class AssemblyLoader
    {
        static readonly Assembly bd;

        static AssemblyLoader()
        {
            // Both resolve handlers are registered before Assembly.Load, so that load can already
            // be served by them.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(bf);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(be);

            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string resource = be(thisAssembly);
            bd = Assembly.Load(resource);
        }
    }
}
