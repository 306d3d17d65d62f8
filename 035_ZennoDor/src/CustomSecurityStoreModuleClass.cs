using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor
{
    /// <summary>
    /// The security levels of a module class as the scheme keeps them, found again by the class's name and file.
    /// </summary>
    [Serializable]
    public class CustomSecurityStoreModuleClass
    {
        public string ClassName { get; set; }

        public string FileName { get; set; }

        public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels { get; set; }

        public CustomSecurityStoreModuleClass() { }

        public CustomSecurityStoreModuleClass(ModuleClassInfo moduleClass)
        {
            ClassName = moduleClass.TypeFullName;
            FileName = moduleClass.FileName;
            SecurityLevels = moduleClass.SecurityLevels;
        }
    }
}
