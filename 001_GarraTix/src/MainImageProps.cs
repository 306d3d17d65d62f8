namespace GarraTix
{
	/// <summary>
	/// The main image of an element: the image key, its opacity (percent) and its hue.
	/// </summary>
	public class MainImageProps
	{
		public string image;
		public int opaque = 100;
		public int hue;

		public MainImageProps()
		{
		}

		public MainImageProps(string image)
		{
			this.image = image;
		}
	}
}
