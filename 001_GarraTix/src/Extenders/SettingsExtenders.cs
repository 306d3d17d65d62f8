namespace GarraTix.Extenders
{
	public static class SettingsExtenders
	{
		/// <summary>The first of the settings as T; null when there are none or it is of another type.</summary>
		public static T To<T>(this IAutoGRAPHSettings[] settings) where T : class
		{
			return settings != null && settings.Length > 0 ? settings[0] as T : null;
		}
	}
}
