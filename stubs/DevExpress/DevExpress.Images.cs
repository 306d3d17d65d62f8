// Stand-in for DevExpress.Images (DevExpress is not served by NuGet here): the image gallery that forms
// take their images from by path. Its images can't be had: each path gives a blank 16x16 placeholder
// (32x32 for a path naming 32x32). Only the members the code calls.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Images
{
	public class ImageResourceCache
	{
		private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

		public static ImageResourceCache Default { get; } = new ImageResourceCache();

		/// <summary>A blank placeholder of the size the path names (one per path).</summary>
		public Image GetImage(string path)
		{
			path = path ?? string.Empty;
			lock (images)
			{
				if (!images.TryGetValue(path, out var image))
				{
					int size = path.Contains("32x32") ? 32 : 16;
					images[path] = image = new Bitmap(size, size);
				}
				return image;
			}
		}
	}
}
