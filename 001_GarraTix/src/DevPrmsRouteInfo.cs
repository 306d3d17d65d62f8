using System;

namespace GarraTix
{
	public class DevPrmsRouteInfo
	{
	}
}
