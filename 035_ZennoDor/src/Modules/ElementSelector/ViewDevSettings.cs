/*
 * Plain property bag extending ViewSettings with view, sort, grouping, paths, the last grouping
 * Guid, a date, a source kind and a binary format; it holds no logic.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    public sealed class ViewDevSettings : ViewSettings
    {
        public View view { get; set; }
        public Sort sort { get; set; }
        public Grouping grouping { get; set; }
        public string groupPath { get; set; }
        public string path { get; set; }
        public Guid lastGroupingGuid { get; set; }

        public DateTime dateTime { get; set; }
        public SourceType sourceType { get; set; }
        public BinFormatType binFormatType { get; set; }
    }
}
