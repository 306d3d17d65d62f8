using DryIoc;
using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One state of a switch parameter: it holds while the value meets oper against value, and is
    /// shown with its caption, colour and image.
    /// </summary>
    public class SwitchStatusProps : ColorProps
    {
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        internal string CurrentLocale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        /// <summary>The caption in every language; null when it has none.</summary>
        public StoreMultiCaption description { get; set; }

        /// <summary>The caption in the current language.</summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        public string caption { get => description.get(string.Empty, CurrentLocale); set { if (description == null) description = new StoreMultiCaption(); description.set(string.Empty, value, CurrentLocale); if (description.IsEmpty()) description = null; } }

        /// <summary>Path of the image file.</summary>
        public string image { get; set; }

        public ImagePosition imagePosition { get; set; }

        public Operator oper { get; set; }
        /// <summary>The bit of the value that stands for this status (a status of a mask of bits).</summary>
        public int bit { get; set; }

        /// <summary>Where the image stands against its place.</summary>
        public Alignment2D imageAlignment { get; set; }


        public SwitchStatusProps()
        {
        }

        public SwitchStatusProps(StoreMultiCaption description, int color, string image, ImagePosition imagePosition, Operator oper, double value)
        {
            this.description = description;
            this.color = color;
            this.image = image;
            this.imagePosition = imagePosition;
            this.oper = oper;
            this.value = value;
        }
    }
}
