using System.Collections;

namespace GarraTix.Extenders
{
	public static class SettingsExtenders
	{
		/// <summary>The first of the settings as T; null when there are none or it is of another type.</summary>
		public static T To<T>(this IAutoGRAPHSettings[] settings) where T : class
		{
			return settings != null && settings.Length > 0 ? settings[0] as T : null;
		}

		/// <summary>
		/// A settings object the shell hands over as such or as the first of a list: as T, or null
		/// when there is none of that type.
		/// </summary>
		public static T To<T>(this object settings) where T : class
		{
			if (settings is T value)
				return value;
			if (settings is IList list && list.Count > 0)
				return list[0] as T;
			return null;
		}
	}
}
