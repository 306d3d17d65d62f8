/*
 * Bundles a name, a hue number and a large and a small Image into one immutable record; the fields
 * are set once by the constructor and are read-only afterwards.
 */
using GarraTix;
using DBDomain;
using System.Windows.Forms;
using System.Drawing;
using BrariNo;

namespace AutoGRAPHMonitor
{
    public class ElementImage
    {
        public readonly string ImageName;
        public readonly int ImageHue;
        public readonly Image ImageBig;
        public readonly Image ImageSmall;

        /// <summary>
        /// Only code in this assembly can create instances; the arguments are stored as given, with
        /// no null checks.
        /// </summary>
        internal ElementImage(string imageName, int imageHue, Image imageBig, Image imageSmall)
        {
            ImageName = imageName;
            ImageHue = imageHue;
            ImageBig = imageBig;
            ImageSmall = imageSmall;
        }
    }
}
