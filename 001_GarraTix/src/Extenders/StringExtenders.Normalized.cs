namespace GarraTix.Extenders
{
    public static partial class StringExtenders
    {
        /// <summary>The text in Unicode's composed form (036's task sheets store their captions so).</summary>
        public static string normalizedString(this string s) => s?.Normalize();
    }
}
