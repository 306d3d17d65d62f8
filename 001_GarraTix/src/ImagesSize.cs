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
		// images at the trips' start positions only (053's cache processor, which reads ranges only)
		OnlyStartPositions,
		// the 225x25 images the web service API asks the viewer for
		As225x25,
		// the large status images (the device data handler keeps small, medium and large ones)
		Large = Big,
		// the parameter tree's images (24 or 25 pixels wide)
		Width24or25 = Px24,
		// the 16x16 images of an image list, as the trips selector's provider names them
		Size16x16 = ImageList16x16,
		// the medium images, as the viewer provider and the report name them
		Normal = Medium,
		// the 16x16 images, as 004's settings service names them
		_16x16 = ImageList16x16,
		// the 16-pixel images the graphs viewer asks the parameters with
		BIG_16 = ImageList16x16,
		// the device icons of the values indicator's tree
		DeviceIcon16x16 = ImageList16x16,
		// the small images, as the stages viewer's column presets name them
		SMALL = Small,
		// the sizes under the names 036's element selector and device data handler use
		Standart = Small, Larg = Large, Size24 = Px24, Thumb = Small, TreeImages16 = ImageList16x16, bigImage = Big,
		// as 036's stages viewer and trips selector ask for images
		DefaultSize = Small, Size16 = ImageList16x16,
	}
}
