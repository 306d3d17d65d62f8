/*
 * Registers resource and assembly resolve handlers on the current AppDomain, then loads the
 * assembly named by GetEmbeddedAssemblyName for the executing assembly and keeps it in a static
 * read-only field.
 */
using System;
using System.Reflection;
using System.Resources;

namespace AssemblyLoading
{
    internal partial class AssemblyLoader
    {
        static readonly Assembly loadedAssembly;

        static AssemblyLoader()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);

            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string resource = GetEmbeddedAssemblyName(thisAssembly);
            loadedAssembly = Assembly.Load(resource);
        }
    }
}
