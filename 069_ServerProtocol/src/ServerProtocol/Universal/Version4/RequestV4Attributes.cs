/*
 * Byte-sized flag set for request attributes; bit 1 marks compressed data.
 */
using System;

namespace ServerProtocol.Universal.Version4
{
    [Flags]
    internal enum RequestV4Attributes : byte
    {
        None = 0,

        /// <summary>
        /// Данные сжаты
        /// </summary>
        Compression = 1,
    }
}
