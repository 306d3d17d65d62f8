using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor
{
    /// <summary>
    /// Represents the security settings for the application, including module and class-specific configurations.
    /// </summary>
    /// <remarks>It is marked as serializable.  The class also
    /// provides a constructor  for initializing settings from a list of installed modules.</remarks>
    [Serializable]
    public sealed class SecurityStore
    {
        /// <summary>
        /// Gets or sets the collection of security store modules and their associated settings.
        /// </summary>
        public CustomSecurityStoreModule[] ModulesSettings { get; set; }

        /// <summary>
        /// Gets or sets the collection of security store module classes and their associated settings.
        /// </summary>
        public CustomSecurityStoreModuleClass[] ClassesSettings { get; set; }

        /// <summary>
        /// Represents the security settings for the application, including module and class-specific configurations.
        /// </summary>
        public SecurityStore() { }

        /// <summary>
        /// Represents the security settings for the application, including module and class-specific configurations.
        /// </summary>
        /// <remarks>This class is used to store security-related settings for installed modules, ensuring
        /// that only modules with security levels are included in the settings store.</remarks>
        /// <param name="installedModules">A list of installed modules that includes their security levels. Modules and module classes
        /// without security levels are excluded from the settings.</param>
        public SecurityStore(List<InstalledModule> installedModules)
        {
            var modSettings = new List<CustomSecurityStoreModule>();
            var classSettings = new List<CustomSecurityStoreModuleClass>();

            // Tracks classes already stored so each is added once. SortedSet matches by
            // comparison, not Equals, so ModuleClassInfo must be comparable or adding a second
            // item throws.
            var settingsSet = new SortedSet<ModuleClassInfo>();
            foreach (var ins in installedModules)
            {
                var m = ins.ModuleInfo;
                // Several installed modules can share one class; only the first occurrence adds a
                // class entry, so classSettings keeps first-seen order.
                if (m.SecurityLevels != null && !settingsSet.Contains(m))
                {
                    classSettings.Add(new CustomSecurityStoreModuleClass(m));
                    settingsSet.Add(m);
                }
                // Checked apart from the class check, so a module's own settings are kept even
                // when its class has none or was already stored.
                if (ins.SecurityLevels != null)
                    modSettings.Add(new CustomSecurityStoreModule(ins));
            }
            // With no matching items the properties stay null rather than empty arrays.
            if (modSettings.Any())
                ModulesSettings = modSettings.ToArray();
            if (classSettings.Any())
                ClassesSettings = classSettings.ToArray();
        }
    }
}
