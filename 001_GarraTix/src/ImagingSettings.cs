using System;

namespace GarraTix
{
	/// <summary>
	/// How a cursor is drawn: the background and foreground images its parameters choose from.
	/// </summary>
	public class ImagingSettings
	{
		public ElementImageProps[] backgroundImages;
		public ElementImageProps[] foregroundImages;

		public ImagingSettings(ElementImageProps[] backgroundImages, ElementImageProps[] foregroundImages)
		{
			this.backgroundImages = backgroundImages;
			this.foregroundImages = foregroundImages;
		}
	}
}
