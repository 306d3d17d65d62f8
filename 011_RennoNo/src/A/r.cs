using GarraTix.Extenders;

namespace A
{
    /// <summary>
    /// Helper of this assembly: the settings object of type T that a settings getter handed over (as such or
    /// as the first of a list), or null.
    /// </summary>
    internal static class r
    {
        public static T ov<T>(object settings) where T : class
        {
            return settings.To<T>();
        }
    }
}
