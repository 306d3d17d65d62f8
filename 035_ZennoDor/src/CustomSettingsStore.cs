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
    public sealed class CustomSettingsStore : StoreSettingsBase
    {
        /// <summary>
        /// ModuleName is the only serialized identity; Key maps straight onto it.
        /// </summary>
        public string ModuleName { get; set; }

        #region MessagePack fake property

        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public override String Key { get { return this.ModuleName; } set { this.ModuleName = value; } }

        #endregion

        public CustomSettingsStore() { }

        /// <summary>
        /// A null settings array stays null instead of becoming empty.
        /// </summary>
        public CustomSettingsStore(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> pair)
        {
            this.ModuleName = pair.Key.Name;
            this.NewSettings = pair.Value?.Select(s => new AutoGRAPHSettings(s)).ToArray();
        }
                
        internal CustomSettingsStore(String key, AutoGRAPHSettings[] settings)
        {
            this.Key = key;
            this.NewSettings = settings;
        }

        public CustomSettingsStore(SchemeStorage.IElementSettingsSerializer serializer, byte[] data) : base(serializer, data) { }

        public CustomSettingsStore(SchemeStorage.IElementSettingsSerializer serializer, Stream stream) : base(serializer, stream) { }
    }
}
