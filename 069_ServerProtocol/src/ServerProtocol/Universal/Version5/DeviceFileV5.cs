/*
 * Holds the per-file entries of a device file response. The base holds the date, status and
 * old-format flag. The info variant reports an offset and a size, while the content variant
 * carries bytes and computes its size from them.
 */
using System;
using Newtonsoft.Json;
using ServerClient;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.Version5.Files;

namespace ServerProtocol.Universal.Version5
{
    abstract class BinaryFileV5Base
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("result")]
        public FileStatus Result { get; set; }

        [JsonProperty("old_bin_format")]
        public bool IsOldBinFormat { get; set; }
    }

    class BinaryFileInfoV5 : BinaryFileV5Base
    {
        [JsonProperty("offset", NullValueHandling = NullValueHandling.Ignore)]
        public int Offset { get; set; }

        [JsonProperty("size", NullValueHandling = NullValueHandling.Ignore)]
        public int Size { get; set; }
    }

    class BinaryFileV5 : BinaryFileV5Base
    {
        [JsonProperty("offset", NullValueHandling = NullValueHandling.Ignore)]
        public int Offset { get; set; }
        
        /// <summary>
        /// Gives the end position of the received bytes: offset 100 plus 50 bytes of content gives
        /// 150, and with no content Size equals Offset.
        /// </summary>
        public int Size { get { return Offset + (MissingData?.Length ?? 0); } }

        /// <summary>
        /// Newtonsoft reads and writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("content")]
        public byte[] MissingData { get; set; }
    }
}
