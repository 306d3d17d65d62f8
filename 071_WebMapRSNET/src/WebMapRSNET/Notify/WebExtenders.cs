/*
 * Builds the icon URL for a device image, where the image path becomes a bare file name, e.g.
 * "icons/bin/truck.svg" gives "truck", or "default" when the path is empty.
 */
using System;
using System.Drawing;

namespace WebMapRSNET.Notify
{
    static class WebExtenders
    {
        static string getColor(this GarraTix.MainImageProps imageProps, bool zeroIsTransparent = false)
        {
            // Null props, or a zero hue when zeroIsTransparent is set, give "transparent";
            // otherwise the hue is rendered as an HTML color.
            return imageProps == null ? "transparent" : !zeroIsTransparent || imageProps.hue != 0 ? BrariNo.Helpers.ToHtml(Color.FromArgb(imageProps.hue), true) : "transparent";
        }

        internal static string carImage(this GarraTix.MainImageProps imageProps, Int32 size, bool zeroIsTransparent = false)
        {
            return String.Format("http://server/pic/icons/{0}/{1}/{2}/32.32.png", String.IsNullOrEmpty(imageProps?.image) ? "default" : System.IO.Path.GetFileNameWithoutExtension((imageProps?.image ?? "").Replace(".svg", ".png").Replace("/bin/", "/"))
                , "default", imageProps.getColor(zeroIsTransparent), size, "color", "transparent");
        }
    }

}
