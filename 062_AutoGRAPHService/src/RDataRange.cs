/*
 * RDataRange names a set with a serial number and a modification time. It lists its files as
 * RDataRangeItem entries, each with a file name, a length and its own modification time.
 */
using System;

namespace AutoGRAPHService
{
    public class RDataRange
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int Serial { get; set; }
        public DateTime LastModified { get; set; }
        public RDataRangeItem[] Files { get; set; }
    }
    public class RDataRangeItem
    {
        public string File { get; set; }
        public int Length { get; set; }
        public DateTime LastModified { get; set; }
    }
}
