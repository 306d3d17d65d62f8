namespace Map.Extensions
{
    internal static class ArrayExtenders
    {
        /// <summary>The items, or the other ones when there are none (null).</summary>
        public static T[] Or<T>(this T[] items, T[] otherwise) => items ?? otherwise;
    }
}
