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
		// the parameter tree's images (24 or 25 pixels wide)
		Width24or25 = Px24,
		Tiny,
		Width120,
		Width300,
		Medium,
		// the large status images (the device data handler keeps small, medium and large ones)
		Large = Big,
	}
}
