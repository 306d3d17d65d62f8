/*
 * Builds a read-only record of an image name, text, colour and kind from one of several source
 * types. Each constructor maps its own source. Colours come out as hex strings, with fixed
 * fallbacks where the source gives no colour or image.
 */
using GarraTix;
using GarraTix.Classes;
using Map.Extensions.Extenders;
using System.Linq;
using BrariNo;


namespace Map.Extensions.Models
{
    public class JObjectImage
    {
        public string img { get; }
        public string text { get; }
        public StatusesDefinedType kind { get; }
        public string color { get; }

        /// <summary>
        /// Only text is set; img and color stay null and kind keeps the enum's zero value.
        /// </summary>
        public JObjectImage(string text)
        {
            this.text = text;
        }

        public JObjectImage(DevSwitchPrmStatusInfo from)
        {
            kind = StatusesDefinedType.Param;
            // A colour of 0 is written as black "000000" without going through Helpers.ToHtml.
            color = from.color == 0 ? "000000" : Helpers.ToHtml(System.Drawing.Color.FromArgb(from.color), true);
            // A null imageNames gives a null img; an empty array passes null into FormatImageName.
            img = from.imageNames?.FirstOrDefault().FormatImageName();
            text = from.description == null ? "" : from.description;
        }

        public JObjectImage(GroupOrElementInfo from, StatusesDefinedType type, MainImageProps mip)
        {
            kind = type;
            text = from.Name;
            // Without main image properties, the item falls back to red "FF0000" and the "default"
            // image name.
            if(mip != null)
            {
                color = Helpers.ToHtml(System.Drawing.Color.FromArgb(mip.hue), true);
                img = mip.image;
            } else
            {
                color = "FF0000";
                img = "default";
            }
        }

        public JObjectImage(ZennoDor.Modules.DeviceDataHandler.GFTypeDescription from, StatusesDefinedType type)
        {
            kind = type;
            // The description is preferred, and the caption is used only when the description is
            // null.
            text = (from.description == null ? from.caption : from.description.ToString());
            color = "000000";
            img = from.image.FormatImageName();
        }
    }
}
