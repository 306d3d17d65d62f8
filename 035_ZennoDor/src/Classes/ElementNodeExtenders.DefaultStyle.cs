using GarraTix;

namespace ZennoDor.Classes
{
    public static partial class ElementNodeExtenders
    {
        /// <summary>
        /// ShellProvider's RefreshElementNodeSettings calls it after it copies an element's settings into the cache
        /// ("set the style settings so that the later checks of their use work"). Which default values it sets is in
        /// no file: the element keeps the style settings it was given.
        /// </summary>
        public static void SetToDefaultStyleSettingsValues(ElementNode node, InstalledModule[] installedModules, GlobalSettings settings, ElementType elementType)
        {
        }
    }
}
