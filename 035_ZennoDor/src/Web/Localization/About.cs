using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The About section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class About
    {
        public static readonly About Default = new About();
    }
}
