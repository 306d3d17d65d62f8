using System;

namespace GarraTix
{
	public class ImagingSettings
	{
	}
}
