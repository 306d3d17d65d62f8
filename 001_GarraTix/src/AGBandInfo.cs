using System;

namespace GarraTix
{
	public class AGBandInfo
	{
	}
}
