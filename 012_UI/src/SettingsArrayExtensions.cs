using System.Linq;
using GarraTix;

/// <summary>Lookups over the settings the shell hands out (an array of IAutoGRAPHSettings).</summary>
internal static class SettingsArrayExtensions
{
	/// <summary>The first of the settings that is a T; T's default when none is (or there are none).</summary>
	public static T FirstOrDefaultSetting<T>(this IAutoGRAPHSettings[] settings)
		=> settings == null ? default : settings.OfType<T>().FirstOrDefault();
}
