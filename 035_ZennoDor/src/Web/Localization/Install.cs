using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The Install section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class Install
    {
        public static readonly Install Default = new Install();
        [Translatable]
        public string NotFound = "Not found";
    }
}
