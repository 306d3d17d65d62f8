using System;

namespace GarraTix
{
	public class MainImageProps
	{
	}
}
