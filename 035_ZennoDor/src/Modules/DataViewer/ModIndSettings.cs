/*
 * Holds the indication settings for the records list, that is, which grid bands stay fixed. A new
 * instance fixes four bands to the left: trip, file, position and entry description.
 */
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DataViewer
{
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => null;
        public List<FixedPrm> fixedBands { get; set; }

        public ModIndSettings()
        {
            fixedBands = new List<FixedPrm>
            {
                new FixedPrm("tripGridBand", AGFixedStyle.Left),
                new FixedPrm("fileGridBand", AGFixedStyle.Left),
                new FixedPrm("positionGridBand", AGFixedStyle.Left),
                new FixedPrm("entryDescGridBand", AGFixedStyle.Left)
            };
        }
    }
}
