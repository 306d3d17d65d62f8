/*
 * Integer range helpers that check or clamp a value; a null maximum leaves the upper end
 * unbounded.
 */
namespace RennoNo.Module
{
    internal static class IntExtensionMethods
    {
        internal static bool CheckRange(this int value, int min, int? max = null)
            => (value >= min) && (max == null || value <= max);
        /// <summary>
        /// Clamps into range, e.g. 12.FixRange(0, 10) yields 10.
        /// </summary>
        internal static int FixRange(this int value, int min, int? max = null)
            => value < min ? min : (max != null && value > max ? (int)max : value);
    }
}
