using System;

namespace GarraTix
{
	public class DevSwitchPrmStatusInfo
	{
	}
}
