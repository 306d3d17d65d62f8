using System;

namespace GarraTix
{
	public class PrevSettingsDelegates
	{
	}
}
