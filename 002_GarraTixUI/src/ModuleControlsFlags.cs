using System;

namespace GarraTix.UI
{
	/// <summary>
	/// Flags can be combined; None means no flags.
	/// </summary>
	[Flags]
	public enum ModuleControlsFlags
	{
		/// <summary>
		/// нет никаких флагов
		/// </summary>
		None = 0,

		/// <summary>
		/// необходимость страницы "Настройки безопасности"
		/// </summary>
		SecuritySettings = 0x01

	}
}
