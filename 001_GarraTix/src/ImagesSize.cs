using System;

namespace GarraTix
{
	public enum ImagesSize
	{
		Small,
	}
}
