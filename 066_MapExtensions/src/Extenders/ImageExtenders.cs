/*
 * Draws images onto GDI+ surfaces with a color tint or reduced opacity, and makes a square resized
 * copy of a bitmap. Tinting parses a hex string into a color and applies the color matrix built
 * from it through ImageAttributes. An empty string draws the image untinted.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using GarraTix.Extenders;

namespace Map.Extensions.Extenders
{
    public static class ImageExtenders
    {
        /// <summary>
        /// The whole source image is stretched to fill gSize from the origin, whatever its own
        /// size.
        /// </summary>
        public static void DrawColoredImage(this Graphics g, Size gSize, string hexColor, Image image)
        {

            if (string.IsNullOrEmpty(hexColor))
                g.DrawImage(image, new Rectangle(0, 0, gSize.Width, gSize.Height),0,0,image.Width, image.Height, GraphicsUnit.Pixel);
            else
            {
                var ia = new ImageAttributes();
                // hexColor is expected without a leading hash, since one is prepended before
                // parsing; for example, FF0000 becomes #FF0000.
                ia.SetColorMatrix(ColorTranslator.FromHtml("#" + hexColor).getColorMatrix(), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(image, new Rectangle(0, 0, gSize.Width, gSize.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
            }

        }

        public static Bitmap DrawOpacityImage(this Bitmap img, double opacity)
        {
            // Create a new transparent image.
            var imgOpacity = new Bitmap(img.Width, img.Height);
            using (var graphics = Graphics.FromImage(imgOpacity))
            {
                // Create an ImageAttributes object and set its opacity.
                var attr = new ImageAttributes();

                // opacity is a percentage scaled onto the alpha channel. A value of 50 gives
                // Matrix33 = 0.5, so each pixel keeps half its alpha, and 100 leaves alpha
                // unchanged.
                var color = new ColorMatrix { Matrix33 = (float)(opacity / 100) };
                attr.SetColorMatrix(color);

                // Draw translucent image.
                graphics.DrawImage(image: img, destRect: new Rectangle(0, 0, img.Width, img.Height), srcX: 0, srcY: 0, srcWidth: img.Width, srcHeight: img.Height, srcUnit: GraphicsUnit.Pixel, imageAttr: attr);
                // The caller receives the new bitmap, and the source bitmap is not disposed here.
                img = imgOpacity;
            }
            return img;
        }
        public static void DrawColoredImage(this Graphics g, string hexColor, string file, Bitmap back, int x = 0, int y = 0)
        {
            // A missing file draws nothing and raises no error.
            if (!File.Exists(file))
                return;

            using (var map = Image.FromFile(file))
            {
                if (string.IsNullOrEmpty(hexColor))
                    g.DrawImage(map, new Rectangle(0, 0, back.Width, back.Height));
                else
                {
                    var ia = new ImageAttributes();
                    ia.SetColorMatrix(ColorTranslator.FromHtml("#" + hexColor).getColorMatrix(), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    // In the tinted path, x and y set the source offset inside the file image,
                    // which is stretched to the size of back.
                    g.DrawImage(map, new Rectangle(0, 0, back.Width, back.Height),x,y, map.Width, map.Height, GraphicsUnit.Pixel, ia);
                }
            }
        }

        public static Bitmap Resize(this Bitmap img, int w)
        {
            // https://stackoverflow.com/questions/4766902/resize-bitmap-to-specified-size-such-that-you-would-not-see-jagged-edges

            var destRect = new Rectangle(0, 0, w, w);
            // The result is always a w by w square, so a non-square source is stretched rather
            // than cropped.
            var destImage = new Bitmap(w, w);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.DrawImage(img, destRect);
                return destImage;
            }
        }
    }
}
