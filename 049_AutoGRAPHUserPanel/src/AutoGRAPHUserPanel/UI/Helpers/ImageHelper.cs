namespace AutoGRAPHUserPanel.UI.Helpers
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public static class ImageHelper
    {
        /// <summary>
        /// Draws the image into a new picture of the given size: with keepProportions it is scaled
        /// to fit inside and centred, else stretched over the whole. A null image gives null.
        /// </summary>
        public static Image Inscribe(Image image, Size size, bool keepProportions)
        {
            if (image == null)
                return null;

            var bounds = new Rectangle(Point.Empty, size);
            if (keepProportions)
            {
                double scale = Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height);
                int width = Math.Max(1, (int)Math.Round(image.Width * scale));
                int height = Math.Max(1, (int)Math.Round(image.Height * scale));
                bounds = new Rectangle((size.Width - width) / 2, (size.Height - height) / 2, width, height);
            }

            var result = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, bounds);
            }

            return result;
        }
    }
}
