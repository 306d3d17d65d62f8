/*
 * Resolves assembly names against assemblies already loaded in the current domain. Lookup uses a
 * dictionary keyed by simple name that is built on first use and then kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoGRAPH.Extensions
{
    internal class AssemblyResolver
    {
        private static Dictionary<string, Assembly> _assemblies;

        private static Dictionary<string, Assembly> assemblies
        {
            get
            {
                if (_assemblies != null) return _assemblies;
                // Assemblies loaded later are not found. Names compare case-insensitively, and the
                // first assembly of a duplicated name wins.
                return _assemblies = AppDomain.CurrentDomain.GetAssemblies()
                            .GroupBy(p => p.GetName().Name, StringComparer.InvariantCultureIgnoreCase)
                            .ToDictionary(p => p.Key, p => p.First(), StringComparer.InvariantCultureIgnoreCase);
            }
        }

        public static Assembly GetByName(string fullName)
        {
            var assemblyShortName = getAssemblyShortName(fullName);
            if (assemblyShortName.EndsWith(".resources", StringComparison.InvariantCultureIgnoreCase))
                return null;
            return assemblies.TryGetValue(assemblyShortName, out Assembly d) ? d : null;
        }

        private static string getAssemblyShortName(string fullName)
        {
            int subIndex = fullName.IndexOf(',');
            return subIndex < 0 ? fullName : fullName.Substring(0, subIndex);
        }
    }
}
