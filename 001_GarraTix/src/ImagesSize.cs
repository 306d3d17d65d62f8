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
	}
}
