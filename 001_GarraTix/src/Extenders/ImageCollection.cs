using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix.Extenders
{
	/// <summary>
	/// Images of one size, each under a key, in the order they were added.
	/// </summary>
	public class ImageCollection
	{
		public ImageCollection()
		{
		}

		/// <summary>The callers (the shell, the element selectors) pass whether the images follow the screen's DPI: they are kept at ImageSize either way.</summary>
		public ImageCollection(bool dpiAware)
		{
		}

		public Size ImageSize { get; set; } = new Size(16, 16);

		public KeyedImages Images { get; } = new KeyedImages();

		public void AddImage(Image image, string key) => Images.Add(image, key);

		/// <summary>An image the callers reach by its index only (no key).</summary>
		public void AddImage(Image image) => Images.Add(image, null);
	}

	public class KeyedImages : IEnumerable<Image>
	{
		private readonly List<Image> images = new List<Image>();
		private readonly List<string> keys = new List<string>();

		public int Count => images.Count;

		public Image this[int index] => images[index];

		/// <summary>The image under the key (null when none is).</summary>
		public Image this[string key] => IndexOf(key) is int index && index >= 0 ? images[index] : null;

		public string KeyOf(int index) => keys[index];

		/// <summary>The image under the key; false (and null) when none is.</summary>
		public bool TryGetValue(string key, out Image image)
		{
			image = this[key];
			return image != null;
		}

		// the index of the image added under the key (-1 when none is)
		public int IndexOf(string key) => keys.IndexOf(key);

		public void Add(Image image, string key)
		{
			images.Add(image);
			keys.Add(key);
		}

		public IEnumerator<Image> GetEnumerator() => images.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => images.GetEnumerator();
	}
}
