using System;

namespace GarraTix.UI
{
	/// <summary>
	/// Уведомления о применении и сохранении настроек
	/// </summary>
	public interface ISettingsEventNotifier
	{
		/// <summary>
		/// Raised after settings are applied; they may not be saved yet.
		/// </summary>
		event EventHandler SettingsApplied;

		/// <summary>
		/// Raised after settings are written to storage.
		/// </summary>
		event EventHandler SettingsSaved;
	}
}
