using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using GarraTix.Extenders;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The icons of the devices, read by name from the Images folder beside the program (as the main form reads its
    /// images) and tinted with the device's hue.
    /// </summary>
    internal static class DeviceImageResources
    {
        private static readonly string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Images");

        /// <summary>The named icon tinted with the hue (an ARGB colour; 0: as it is); null when there is no such image.</summary>
        public static Image GetDeviceIcon(string imageName, int hue)
        {
            string path = string.IsNullOrEmpty(imageName) ? null : Path.Combine(folder, imageName);
            if (path == null || !File.Exists(path))
                return null;
            using (Image image = Image.FromFile(path))
            {
                var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (var attributes = new ImageAttributes())
                {
                    if (hue != 0)
                        attributes.SetColorMatrix(Color.FromArgb(hue).getColorMatrix());
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
                return bitmap;
            }
        }
    }
}
