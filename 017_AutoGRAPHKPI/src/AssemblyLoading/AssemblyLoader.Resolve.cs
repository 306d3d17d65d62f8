using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace AssemblyLoading
{
    internal partial class AssemblyLoader
    {
        /// <summary>
        /// Serves the load of an assembly stored in this one as a resource named after it
        /// ("Name.dll"); null when there is none.
        /// </summary>
        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name).Name + ".dll";
            var assembly = Assembly.GetExecutingAssembly();
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(name, StringComparison.OrdinalIgnoreCase));
            if (resource == null)
                return null;
            using (var stream = assembly.GetManifestResourceStream(resource))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return Assembly.Load(bytes.ToArray());
            }
        }

        /// <summary>
        /// Serves a resource asked of this assembly from the one it loaded, when that one holds it.
        /// </summary>
        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            return loadedAssembly != null && loadedAssembly.GetManifestResourceNames().Contains(args.Name) ? loadedAssembly : null;
        }

        /// <summary>
        /// The name of the assembly stored in this one (its first "*.dll" resource), to load by.
        /// </summary>
        static string GetEmbeddedAssemblyName(Assembly assembly)
        {
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".dll", StringComparison.OrdinalIgnoreCase));
            return resource == null ? null : Path.GetFileNameWithoutExtension(resource);
        }
    }
}
