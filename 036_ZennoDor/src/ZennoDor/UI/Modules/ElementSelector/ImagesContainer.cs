/*
 * Holds public ImageCollection fields with no logic of its own, so callers must fill and read each
 * one directly.
 */
using GarraTix.Extenders;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public class ImagesContainer
    {
        public ImageCollection mediumStateImages;
        public ImageCollection mediumAddStateImages;

        // back and fore group elements.
        public string backFolder;
        public ImageCollection smallBackImages;
        public ImageCollection mediumBackImages;
        public ImageCollection largeBackImages;

        /// <summary>
        /// The fore group mirrors the back group: one folder string plus three sized collections.
        /// </summary>
        public string foreFolder;
        public ImageCollection smallForeImages;
        public ImageCollection mediumForeImages;
        public ImageCollection largeForeImages;
    }
}
