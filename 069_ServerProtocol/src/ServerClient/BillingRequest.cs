/*
 * Response shapes for a device's data-file listing. A generic base holds the list-level result and
 * a typed list of file entries. Two entry types describe either file segments, by offset and size,
 * or missing bytes, by offset and content. The list-level result also decides the billing state
 * the client reports.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using System;
using System.Collections.Generic;

namespace ServerClient
{
    /// <summary>
    /// TInfo fixes which entry type the "datafiles" array is read into.
    /// </summary>
    abstract class DataFilesResponseBase<TInfo> : DeviceId
        where TInfo : DataFileInfoBase
    {
        private FileListResult result;
        private List<TInfo> files;

        protected DataFilesResponseBase()
        {
            // Starts empty, so a response that omits "datafiles" leaves an empty list rather than
            // null.
            this.Files = new List<TInfo>();
        }

        /// <summary>
        /// StringEnumConverter makes this result travel as the enum member name rather than its
        /// number.
        /// </summary>
        [JsonProperty("result"), JsonConverter(typeof(StringEnumConverter))]
        public FileListResult Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        [JsonProperty("datafiles")]
        public List<TInfo> Files
        {
            get { return this.files; }
            set { this.files = value; }
        }

        /// <summary>
        /// Only Disabled maps to Off; every other result maps to On.
        /// </summary>
        public BillingState CurrentBillingState
        {
            get
            {
                if (this.Result == FileListResult.Disabled)
                    return BillingState.Off;

                return BillingState.On;
            }
        }
    }

    #region DataFilesResponseBase Types

    abstract class DataFileInfoBase
    {
        private DateTime date;
        private FileReadResult result;
        private bool useOldBinFormat;

        protected DataFileInfoBase()
        {
        }

        [JsonProperty("date")]
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        /// <summary>
        /// Per-file result, written without a string converter, so it uses Newtonsoft's default
        /// numeric enum form.
        /// </summary>
        [JsonProperty("result")]
        public FileReadResult Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        [JsonProperty("old_bin_format")]
        public bool IsOldBinFormat
        {
            get { return this.useOldBinFormat; }
            set { this.useOldBinFormat = value; }

        }
    }

    class FileSegmentInfo : DataFileInfoBase
    {
        private int offset;
        private int size;

        public FileSegmentInfo()
        {
        }

        [JsonProperty("offset", NullValueHandling = NullValueHandling.Ignore)]
        public int Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        [JsonProperty("size", NullValueHandling = NullValueHandling.Ignore)]
        public int Size
        {
            get { return this.size; }
            set { this.size = value; }
        }
    }

    class FileMissingDataInfo : DataFileInfoBase
    {
        private int offset;
        private byte[] data;

        public FileMissingDataInfo()
        {
        }

        [JsonProperty("offset", NullValueHandling = NullValueHandling.Ignore)]
        public int Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Offset plus the content length, or just Offset when the content is null; offset 512 with
        /// 128 bytes gives 640.
        /// </summary>
        public int EndOffset
        {
            get { return this.Offset + (this.MissingData == null ? 0 : this.MissingData.Length); }
        }

        /// <summary>
        /// Newtonsoft writes and reads a byte array as a base64 string.
        /// </summary>
        [JsonProperty("content")]
        public byte[] MissingData
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }
    #endregion
}
