using System.IO;
using BrariNo;
using KML;

namespace AutoGRAPH.Extensions.Extenders
{
    public static partial class ExtendersCommon
    {
        /// <summary>The KML file of a CHP route file's text (063's CHP and ZIP converters): 058's CheckPoint reading; null when the text doesn't read.</summary>
        public static KMLFile importFromCHP(this string text)
        {
            return CheckPoint.ImportChp(new StringReader(text), "CHP");
        }
    }
}
