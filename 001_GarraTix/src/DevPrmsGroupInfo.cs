using System;

namespace GarraTix
{
	public class DevPrmsGroupInfo
	{
	}
}
