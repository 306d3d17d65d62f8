/*
 * Plain property bag grouping main image properties with a name, line width and colour, fill
 * colour and opacity.
 */
using GarraTix;

namespace AutoGRAPH.Extensions.MainImageSelector
{
    public class GrpElmComSettingsEx
    {
        public MainImageProps mainImage { get; set; }
        public string name { get; set; }
        public int lineWidth { get; set; }
        public int lineColor { get; set; }
        public int fillColor { get; set; }
        public double opacity { get; set; }
    }
}
