using System;

namespace GarraTix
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
		SecuritySettings = 0x01,
		// the controls are asked for their pages only (the administrative window reads their rights sheets): the module
		// may leave out its event subscriptions
		SubscribeForEvents = 0x02

	}
}
