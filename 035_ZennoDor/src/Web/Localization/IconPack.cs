using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The IconPack section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class IconPack
    {
        public static readonly IconPack Default = new IconPack();
    }
}
