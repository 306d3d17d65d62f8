using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// Механизм сохраняет и загружает непредусмотренные фреймворком параметры из хранимой схемы. Что чудно можно 
    /// использовать для хранения(и переопределения, как вариант) стандартных параметров модуля(или не модуля)
    /// </summary>
    // В данном случае, результат сериализации не юзает аттрибут. ключ сгенеричен
    [Serializable]
    public class CustomStoreModuleClass : StoreSettingsBase
    {
        /// <summary>
        /// ClassName and FileName are serialized separately and combined into Key only for the
        /// binary header.
        /// </summary>
        public String ClassName { get; set; }
        public String FileName { get; set; }

        // The desktop stores of the modules of this class that a scheme being rebuilt hands on; not stored in the file.
        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public CustomStoreModule[] Modules { get; set; }

        #region MessagePack fake property

        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public override String Key
        {
            // For example ClassName "A.B" and FileName "x.dll" give the key "A.B||x.dll"; without
            // a file name the key is just "A.B".
            get { return String.IsNullOrEmpty(this.FileName)? this.ClassName : (this.ClassName+"||"+this.FileName); }
            set 
            {
                // RemoveEmptyEntries drops empty parts, so a key starting with "||" puts the file
                // name into ClassName; an empty key makes parts[0] throw.
                String[] parts = value.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                this.ClassName = parts[0];
                // FileName is left unchanged when the key has no file part.
                if (parts.Length > 1)
                    this.FileName = parts[1];
            }
        }

        #endregion

        public CustomStoreModuleClass() { }

        public CustomStoreModuleClass(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> pair)
        {
            this.ClassName = pair.Key.TypeFullName;
            this.FileName = pair.Key.FileName;
            this.NewSettings = pair.Value?.Select(s => new AutoGRAPHSettings(s)).ToArray();
        }

        public CustomStoreModuleClass(String key, AutoGRAPHSettings[] settings)
        {
            this.Key = key;
            this.NewSettings = settings;
        }

        /// <summary>
        /// Only the class identity is set; NewSettings stays null.
        /// </summary>
        public CustomStoreModuleClass(InstalledModule iModule)
        {
            this.ClassName = iModule.ModuleInfo.TypeFullName;
            this.FileName = iModule.ModuleInfo.FileName;
        }

        public CustomStoreModuleClass(SchemeStorage.IElementSettingsSerializer serializer, byte[] data) : base(serializer, data) { }

        public CustomStoreModuleClass(SchemeStorage.IElementSettingsSerializer serializer, MemoryStream stream) : base(serializer, stream) { }
    }
}
