/*
 * Builds path strings that encode an image name, color, size and opacity as slash-separated
 * segments. Image names are first flattened by turning both kinds of slash into @, so a whole path
 * fits in one segment.
 */
using BrariNo;
using DBLayer;
using System.Drawing;
using System.Runtime.CompilerServices;
using GarraTix;
using System.IO;

namespace Map.Extensions.Extenders
{
    public static class ImageUrl
    {
        static internal string stripQueryString(this string s1)
        {
            // Null or empty input gives an empty string. A question mark after the first character
            // cuts the string there, so a.png?v=2 gives a.png. Otherwise the text before the first
            // slash is kept, so car/21 gives car, and a leading slash returns the string whole.
            if (string.IsNullOrEmpty(s1))
                return "";
            var i = s1.IndexOf('?');
            if (i > 0)
                return s1.Substring(0, i);

            i = s1.IndexOf('/');
            return i<=0?s1:s1.Substring(0,i);
        }

        public static string ImplementImage(this MainImageProps mip, int opacity = 100)
        {
            if (!string.IsNullOrEmpty(mip?.image))
                return mip.image.FormatImageName() + "/" + Color.FromArgb(mip.hue).ToHtml(true) + "/" + opacity.ToString();
            else
                return "";
        }

        public static string DriverImage(this MainImageProps mip, int opacity = 100)
        {
            if (!string.IsNullOrEmpty(mip?.image))
                return mip.image.FormatImageName() + "/" + Color.FromArgb(mip.hue).ToHtml(true) + "/" + opacity.ToString();
            else
                return "";
        }

        public static string TaskImage(this MainImageProps mip, int opacity = 100)
        {
            if (!string.IsNullOrEmpty(mip?.image))
                return mip.image.FormatImageName() + "/" + Color.FromArgb(mip.hue).ToHtml(true) + "/" + opacity.ToString();
            else
                return "";
        }

        public static string GeoImage(this MainImageProps mip, int opacity = 100)
        {
            // Unlike the methods above, the color here is the raw hue integer in uppercase hex;
            // for example, 255 gives FF.
            var s1 = string.IsNullOrEmpty(mip?.image) ? "" : mip.image.FormatImageName() + "/" + mip.hue.ToString("X") + "/" + opacity.ToString();
            return s1.StartsWith("@") ? s1.Substring(1) : s1;
        }

        /// <summary>
        /// On a mobile device the size segment is doubled, so 21 becomes 42. The name keeps its
        /// flattened folders but loses its extension, so cars/truck.png gives cars@truck.
        /// </summary>
        public static string CarImageBacklayer(this MainImageProps imageProps, int size, bool isMobileDevice)
        {
            //"car/21/33FF33/60/-1/FF0000.png"
            return $"{(string.IsNullOrEmpty(imageProps?.image) ? "default" : Path.GetFileNameWithoutExtension(imageProps?.image.FormatImageName()))}/default/{imageProps?.ToHtmlColor()}/{(isMobileDevice ? size*2 : size)}/backlayer/FF0000";
        }

        public static string CarImage(this MainImageProps imageProps, int size, bool withReplaceToTransparent = true)
        {
            return $"{(string.IsNullOrEmpty(imageProps?.image) ? "default" : Path.GetFileNameWithoutExtension(imageProps?.image.FormatImageName()))}/default/{imageProps?.ToHtmlColor(withReplaceToTransparent)}/{size}/-1/FF0000";
        }

        public static string ToHtmlColor(this MainImageProps imageProps, bool withReplaceToTransparent = true)
        {
            if (imageProps!=null)
            {
                // Without replacement, a hue of 0 is drawn as red. With it, any hue whose alpha
                // byte is 0, including 0 itself, becomes transparent.
                if (!withReplaceToTransparent)
                    return Color.FromArgb(imageProps.hue==0 ? Color.Red.ToArgb(): imageProps.hue).ToHtml(true);

                return Color.FromArgb(imageProps.hue).A==0 ? "transparent" : Color.FromArgb(imageProps.hue).ToHtml(true);
            }
            return "FF0000";
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FormatImageName(this string   s1)
        {
            return (s1??"").Replace("/", "@").Replace(@"\", "@")??"";
        }

    }
}
