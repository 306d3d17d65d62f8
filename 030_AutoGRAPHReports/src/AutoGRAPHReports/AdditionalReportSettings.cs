/*
 * Holds three report options: the parameterless constructor sets defaults, the other stores given
 * values, and static strings give a parameter name for each option.
 */
using GarraTix;
using System.Drawing.Printing;
using FastReport;
using FastReport.Export.Image;
using FastReport.Export.Svg;

namespace AutoGraphReports
{
    public class AdditionalReportSettings
    {
        public bool Optimization{ get; set;}
        public int FixedTripSplitterIndex { get; set; }
        public int FixedLoadMaps { get; set; }

        /// <summary>
        /// These names are static fields rather than constants, so any code can reassign them for
        /// all users.
        /// </summary>
        public static string OptimizationParameterName = "OptimizeSplits";
        public static string FixedTripSplitterIndexParameterName = "FixedTripSplitterIndex";
        public static string FixedLoadMapsParameterName = "FixedLoadMaps";

        public AdditionalReportSettings()
        {
            Optimization = true;
            // Both integer settings default to -1; the other constructor stores its arguments
            // unchecked.
            FixedTripSplitterIndex = -1;
            FixedLoadMaps = -1;
        }

        public AdditionalReportSettings(bool optimization, int fixedTripSplitter, int fixedLoadMaps)
        {
            Optimization = optimization;
            FixedTripSplitterIndex = fixedTripSplitter;
            FixedLoadMaps = fixedLoadMaps;
        }
    }
}
