using System;

namespace ServerProtocol.Universal
{
	/// <summary>
	/// Flag values may combine, for example Inherited | Allowed = 5.
	/// </summary>
	[Flags]
	public enum RightStateAdvanced
	{
		None = 0,
		Inherited = 1,
		Forbidden = 2,
		Allowed = 4
	}
}
