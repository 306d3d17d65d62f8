/*
 * Holds a batch of parsed device records with a length value and the source's last write time in
 * UTC, plus the read request set after construction.
 */
using GarraTix;
using BINParser;
using System;
using System.Collections.Generic;

namespace AutoGRAPH.Extensions.Storage
{
    public sealed class RecordContainer
    {
        internal readonly List<DeviceRecord> Items;
        internal readonly int Length;

        public readonly DateTime LastWriteUTC;

        internal ReadRecordRequest Request;

        public RecordContainer(List<DeviceRecord> items, int length, DateTime lastWriteUTC)
        {
            Items = items;
            Length = length;
            LastWriteUTC = lastWriteUTC;
        }

        /// <summary>
        /// Shows NULL when Items is null and formats the time in universal sortable form.
        /// </summary>
        public override string ToString() => $"Items={Items?.Count.ToString() ?? "NULL"}, LastWriteUTC={LastWriteUTC:u}, Length={Length}";
    }
}
