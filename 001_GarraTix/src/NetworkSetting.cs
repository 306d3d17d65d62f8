using System;

namespace GarraTix
{
	public class NetworkSetting
	{
	}
}
