using System;

namespace GarraTix
{
	public class ColoringSettings
	{
	}
}
