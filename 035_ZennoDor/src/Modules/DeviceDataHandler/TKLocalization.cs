using System.Threading;

namespace AGHelpers
{
    /// <summary>
    /// Texts given in Russian and English in the code: the one for the program's language.
    /// </summary>
    internal static class TKLocalization
    {
        public static string _(string russian, string english)
        {
            return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? russian : english;
        }
    }
}
