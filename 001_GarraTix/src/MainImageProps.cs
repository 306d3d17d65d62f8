namespace GarraTix
{
	/// <summary>
	/// The main image of an element: an element image (the image key, its opacity in percent) with its hue.
	/// </summary>
	public class MainImageProps : ElementImageProps
	{
		public int hue { get; set; }

		public MainImageProps()
		{
		}

		public MainImageProps(string image)
		{
			this.image = image;
		}
	}
}
