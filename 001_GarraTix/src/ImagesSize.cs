using System;

namespace GarraTix
{
	public enum ImagesSize
	{
		Small,
		Big,
		ImageList16x16,
		NotNecessary,
		Px24,
		Tiny,
		Width120,
		Width300,
		Medium,
		// the large status images (the device data handler keeps small, medium and large ones)
		Large = Big,
		// the 16x16 images of an image list, as the trips selector's provider names them
		Size16x16 = ImageList16x16,
	}
}
