using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Modules.PropertiesRegistry
{
    /// <summary>
    /// The tares of a downloaded device's settings (written from the import, which reads it when the settings hold the
    /// inputs' pulse thresholds): the "DWpulseThreshold" record lists, for each of the 4 inputs, its mode and the
    /// tables of its 4 directions (1-based, 0 for none), then the flags of each table (bit 7: the table depends on the
    /// supply; the low bits: the approximation, 0 linear). Tables 3-8 are the CAN ones; each table's rows stand in
    /// their own record and go into the registry under their own property.
    /// </summary>
    internal sealed class TareSettingsDecoder
    {
        internal const int ChannelsCount = 4, DirectionsCount = 4, TablesCount = 8;

        internal static readonly string[] TableValueKeys = Enumerable.Range(0, TablesCount + 1).Select(i => "DWtareTable" + i).ToArray();
        internal static readonly string[] TablePropertyNames = Enumerable.Range(0, TablesCount + 1).Select(i => "tareTable" + i).ToArray();

        /// <summary>Each input's mode (-1 when the record lacks it).</summary>
        internal readonly int[] ChannelStates = Enumerable.Repeat(-1, ChannelsCount).ToArray();
        /// <summary>The table each input uses in each direction (1-based, 0 for none).</summary>
        internal readonly int[,] TableIndexes = new int[ChannelsCount, DirectionsCount];
        /// <summary>The flags of each table (table n at n - 1).</summary>
        internal readonly int[] TableFlags = new int[TablesCount];

        internal TareSettingsDecoder(Dictionary<string, ElementImportData> downloadedSequence)
        {
            if (!downloadedSequence.TryGetValue("DWpulseThreshold", out ElementImportData record) || record.Value == null)
                return;
            var values = new List<int>();
            int pos = 0, value = 0;
            do
            {
                if (record.Value.ScanNumber(ref pos, ref value))
                    values.Add(value);
                else
                    break;
            }
            while (record.Value.PassComma(ref pos));
            int next = 0;
            for (int channel = 0; channel < ChannelsCount && next < values.Count; channel++)
            {
                ChannelStates[channel] = values[next++];
                for (int dir = 0; dir < DirectionsCount && next < values.Count; dir++)
                {
                    int index = values[next++];
                    TableIndexes[channel, dir] = index >= 0 && index <= TablesCount ? index : 0;
                }
            }
            for (int table = 0; table < TablesCount && next < values.Count; table++)
                TableFlags[table] = values[next++];
        }
    }
}
