using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The icons of parameter statuses, read by name from the StatusIcons folder beside the program.
    /// </summary>
    internal static class StatusIcons
    {
        private static readonly string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StatusIcons");

        /// <summary>
        /// The named icons side by side in one image; null when none of them is found.
        /// </summary>
        public static Image GetStatusIcon(string[] imageNames)
        {
            var images = new List<Image>();
            foreach (string name in imageNames)
            {
                string path = string.IsNullOrEmpty(name) ? null : Path.Combine(folder, name);
                if (path != null && File.Exists(path))
                    images.Add(Image.FromFile(path));
            }
            if (images.Count == 0)
                return null;
            if (images.Count == 1)
                return images[0];
            int width = 0, height = 0;
            foreach (Image image in images)
            {
                width += image.Width;
                height = Math.Max(height, image.Height);
            }
            var result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                int x = 0;
                foreach (Image image in images)
                {
                    g.DrawImage(image, x, 0, image.Width, image.Height);
                    x += image.Width;
                    image.Dispose();
                }
            }
            return result;
        }
    }
}
