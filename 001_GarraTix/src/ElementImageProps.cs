using System;

namespace GarraTix
{
	public class ElementImageProps
	{
	}
}
