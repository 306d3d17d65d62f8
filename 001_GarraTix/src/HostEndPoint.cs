using System;

namespace GarraTix
{
	public class HostEndPoint
	{
	}
}
