using System.Windows.Forms;

namespace ZennoDor
{
    /// <summary>
    /// Хранит информацию о пользовательских security-модулях для выгрузки их в схему
    /// </summary>
    [System.Serializable]
    public sealed class CustomSecurityStoreModule : CustomSecurityStoreModuleClass
    {
        /// <summary>
        /// Поле длы ознакомления со схемой
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Создает экземпляр хранилища
        /// </summary>
        public CustomSecurityStoreModule() { }

        /// <summary>
        /// Создает экземпляр хранилища на базе загруженного модуля безопасности
        /// </summary>
        public CustomSecurityStoreModule(InstalledModule iModule)
        {
            // Reads through ModuleInfo without a null check, so the installed module must already
            // carry its module info.
            ClassName = iModule.ModuleInfo.TypeFullName;
            FileName = iModule.ModuleInfo.FileName;
            SecurityLevels = iModule.SecurityLevels;
            // ModuleName is only a readable label in the saved scheme; class and file names
            // identify the module.
            ModuleName = iModule.Name;
        }
    }
}
