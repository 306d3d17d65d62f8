/*
 * Finds and loads localization XML embedded in this assembly. The static constructor groups
 * manifest resource names, with the namespace prefix removed, by module: names with more than one
 * dot go under the part before the first dot, and the rest go under the empty key as root files.
 * Load reads the root file for a locale and then merges each module's file for the same locale
 * into it, keeping root entries when keys clash. A missing root file gives null. Any failure while
 * loading the root or merging is logged and also gives null, while a module that fails alone is
 * logged and skipped.
 */
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace Localization
{
    public static class LocalizationResources
    {
        const string NS_PREFIX = "Localization.Files.";
        const string AUTOGRAPH_PREFIX = "ZennoDor-";
        const string LOG_CANT_LOAD = "LocalizationResources: Can't load ({0}) '{1}': {2}";
        const string LOG_LOADED = "LocalizationResources: loaded '{0}': {1}";
        const string LOG_CANT_LOAD_SHORT = "LocalizationResources: can't load ({0}): {1}";
        const string EXT = ".xml";

        static readonly Dictionary<string, string[]> resourceNames;
        /// <summary>
        /// For example "Orders.Orders-de.xml" is filed under key "Orders" as "Orders-de.xml", while
        /// "Main-de.xml", which has only one dot, is filed under the empty key.
        /// </summary>
        static LocalizationResources()
        {
            var allModuleKeys = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var resName in typeof(LocalizationResources).Assembly.GetManifestResourceNames())
            {
                var name = resName.Substring(NS_PREFIX.Length);
                if (name.Count(dot => dot == '.') > 1)
                {
                    var dotIndex = name.IndexOf('.');
                    var moduleKey = name.Substring(0, dotIndex);
                    if (!allModuleKeys.TryGetValue(moduleKey, out var moduleResources))
                        allModuleKeys.Add(moduleKey, moduleResources = new List<string>());
                    moduleResources.Add(name.Substring(dotIndex + 1));
                }
                else
                {
                    if (!allModuleKeys.TryGetValue("", out var moduleResources))
                        allModuleKeys.Add("", moduleResources = new List<string>());
                    moduleResources.Add(name);
                }
            }
            // Keys compare case-insensitively both while grouping and in the final map.
            resourceNames = allModuleKeys.ToDictionary(p => p.Key, p => p.Value.ToArray(), StringComparer.InvariantCultureIgnoreCase);
        }

        #region Load

        /// <summary>
        /// A root file "ZennoDor-de.xml" gives the locale "de"; none gives an empty array.
        /// </summary>
        public static string[] AvailableLocales()
        {
            // Each root file counts as a locale once its extension and the root prefix are
            // removed.
            if (!resourceNames.TryGetValue("", out var rootResources))
                return new string[0];

            return rootResources.Select(p => Path.GetFileNameWithoutExtension(p).Replace(AUTOGRAPH_PREFIX, ""))
                                .ToArray();
        }
        /// <summary>
        /// twoLetterLocale is put into file names as given, and the file list is compared
        /// ordinally, so its case must match the resource name.
        /// </summary>
        public static LocalizationStore Load(string twoLetterLocale, ILogger logger)
        {
            if (!resourceNames.TryGetValue("", out var rootResources))
                return null;

            string rootFileName = AUTOGRAPH_PREFIX + twoLetterLocale + EXT;
            if (rootResources.All(p => p != rootFileName))
                return null;

            try
            {
                LocalizationStore result;

                using (var stm = typeof(LocalizationResources).Assembly.GetManifestResourceStream(NS_PREFIX + rootFileName))
                {
                    result = LocalizationStore.FromStream(stm);
                }

                // Modules follow the dictionary's enumeration order; because Merge never
                // overwrites, an earlier module wins a key clash with a later one.
                foreach (var module in resourceNames.Where(p => p.Key != ""))
                {
                    var r = loadModule(module.Key, module.Value, twoLetterLocale, logger);
                    if (r != null)
                        result.Merge(r);
                }
                logger.Debug(LOG_LOADED, twoLetterLocale, rootFileName);
                return result;
            }
            catch (Exception ex)
            {
                logger.Warn(LOG_CANT_LOAD, twoLetterLocale, rootFileName, ex.Message);
                logger.Debug(LOG_CANT_LOAD, twoLetterLocale, rootFileName, ex.StackTrace);

                return null;
            }
        }
        /// <summary>
        /// Returns null when the module has no file for the locale. The resource name is rebuilt as
        /// prefix + module + "." + file name, the reverse of the split done in the static
        /// constructor.
        /// </summary>
        private static LocalizationStore loadModule(string moduleKey, string[] moduleResourceFiles, 
            string twoLetterLocale, ILogger logger)
        {
            var moduleFileName = moduleKey + "-" + twoLetterLocale + EXT;
            if (moduleResourceFiles.All(p => p != moduleFileName))
                return null;

            string moduleResourceName = NS_PREFIX + moduleKey + "." + moduleKey + "-" + twoLetterLocale + EXT;
            using (var stm = typeof(LocalizationResources).Assembly.GetManifestResourceStream(moduleResourceName))
                try
                {
                    // A missing stream is traced at low level and treated the same as having no
                    // file.
                    if (stm == null)
                    {
                        logger.Trace(LOG_CANT_LOAD_SHORT, moduleFileName, "file not found");
                        return null;
                    }
                    var r = LocalizationStore.FromStream(stm);
                    logger.Trace(LOG_LOADED, twoLetterLocale, moduleFileName);
                    return r;
                }
                catch (Exception ex)
                {
                    // Parse errors are logged and swallowed here, so one bad module does not stop
                    // Load.
                    logger.Warn(LOG_CANT_LOAD, twoLetterLocale, moduleFileName, ex.Message);
                    logger.Debug(LOG_CANT_LOAD, twoLetterLocale, moduleFileName, ex.StackTrace);
                }
            return null;
        }
        #endregion
    }
}
