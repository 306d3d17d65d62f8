using System;

namespace GarraTix
{
	public class OnlineInfo
	{
	}
}
