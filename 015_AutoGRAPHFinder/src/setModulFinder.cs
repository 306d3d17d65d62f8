using System;
using GarraTix;

namespace AutoGRAPHFinder
{
    /// <summary>
    /// The finder panel's saved state: the period, how it is chosen and the splitter position (-1:
    /// none stored).
    /// </summary>
    public sealed class setModulFinder : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => null;

        public DateTime startDateTime { get; set; }
        public DateTime endDateTime { get; set; }
        public TimeSpanModeFinder timeSpanModeFinder { get; set; }
        public int SplitterPosition { get; set; } = -1;
    }
}
