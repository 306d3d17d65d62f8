using ZennoDor.Classes;
using GarraTix;
using DryIoc;
using System.Drawing;
using Polenter.Serialization;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Класс основных настроек датчика
    /// </summary>
    public class SensorMainSettings : BasicMainSettings
    {
        /// <summary>
        /// Код текущей локали
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        internal string CurrentLocale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;
        /// <summary>
        /// Locale description text
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public string DescriptionCaption { get => Description.get(string.Empty, CurrentLocale); set { if (Description == null) Description = new StoreMultiCaption(); Description.set(string.Empty, value, CurrentLocale); if (Description.IsEmpty()) Description = null; } }
        /// <summary>
        /// Locale off description text
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public string OffDescriptionCaption { get => OffDescription.get(string.Empty, CurrentLocale); set { if (OffDescription == null) OffDescription = new StoreMultiCaption(); OffDescription.set(string.Empty, value, CurrentLocale); if (OffDescription.IsEmpty()) OffDescription = null; } }
        private int fixationTime;
        /// <summary>
        /// Время фиксации
        /// </summary>
        public int FixationTime { get => fixationTime; set => fixationTime = value; }
        /// <summary>
        /// JSON leaves this store out and writes only DescriptionCaption, the text for the current
        /// locale, so other languages are lost there and a JSON read files the text under whatever
        /// locale is current. MsgPack and SharpSerializer keep this full store instead. It becomes
        /// null once the caption setter clears the last language.
        /// </summary>
        private StoreMultiCaption description;
        /// <summary>
        /// Описание включения датчика
        /// </summary>
        [JsonIgnore]
        public StoreMultiCaption Description { get => description; set => description = value; }
        private string image;
        /// <summary>
        /// Путь к файлу изображения
        /// </summary>
        public string Image { get => image; set => image = value; }
        private int color;
        /// <summary>
        /// Цвет датчика по умолчанию
        /// </summary>
        public int Color { get => color; set => color = value; }
        private bool enableOffStatus;
        /// <summary>
        /// Доступ к выключенному состоянию
        /// </summary>
        public bool EnableOffStatus { get => enableOffStatus; set => enableOffStatus = value; }
        /// <summary>
        /// This follows the same split as Description: JSON carries only OffDescriptionCaption,
        /// while the other serializers keep this store. It is null after every language's off text
        /// has been cleared.
        /// </summary>
        private StoreMultiCaption offDescription;
        /// <summary>
        /// Описание выключения датчика
        /// </summary>
        [JsonIgnore]
        public StoreMultiCaption OffDescription { get => offDescription; set => offDescription = value; }
        private string offImage;
        /// <summary>
        /// Путь к файлу изображения в выключенном состоянии
        /// </summary>
        public string OffImage { get => offImage; set => offImage = value; }
        private int offColor;
        /// <summary>
        /// Цвет датчика в выключенном состоянии
        /// </summary>
        public int OffColor { get => offColor; set => offColor = value; }
    }
}
