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
		Allowed = 4,
		// the names 036's scheme rights manager and sync give the same states
		Granted = Allowed,
		Allow = Allowed,
		Prohibited = Forbidden,
		Deny = Forbidden,
		Denied = Forbidden,
		Inherit = Inherited,
		Unknown = Inherited,
		Undefined = Inherited
	}
}
