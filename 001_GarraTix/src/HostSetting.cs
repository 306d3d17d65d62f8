using System;

namespace GarraTix
{
	public class HostSetting
	{
	}
}
