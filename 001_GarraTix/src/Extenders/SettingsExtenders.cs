using System.Collections;

namespace GarraTix.Extenders
{
	/// <summary>
	/// Reads a settings object of one type from what the shell hands over: the object itself, or
	/// the first of a settings array.
	/// </summary>
	public static class SettingsExtenders
	{
		/// <summary>The object as T, or the first element of a list when it is a T; else null.</summary>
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
