/*
 * Describes one file wanted from the server: its date, a byte offset, the size the server reported
 * and whether it uses the old binary format. Only the date, the offset and the format flag are
 * written to JSON. SizeOnServer is marked JsonIgnore and stays local.
 */
using System;
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Requests
{
    public class FileRequest
    {
        #region Fields

        private DateTime _date;
        private int _offset;
        private int _sizeOnServer;
        private bool _isOldBinFormat;
        #endregion

        #region Constructors
        public FileRequest() { }

        public FileRequest(DateTime date, int offset, int sizeOnServer)
        {
            Date = date;
            Offset = offset;
            SizeOnServer = sizeOnServer;
        }

        public FileRequest(DateTime date, int offset, int sizeOnServer, bool isOldBinFormat)
            : this(date, offset, sizeOnServer)
        {
            IsOldBinFormat = isOldBinFormat;
        }

        /// <summary>
        /// Builds the request from a file known to the client, passing the client-side size as the
        /// offset. The old-format flag is true only when the file's Type is FileType.Bin. For
        /// example, a Bin file holding 1024 bytes on the client gives offset 1024 and
        /// old_bin_format true.
        /// </summary>
        public FileRequest(IBinaryFile binaryFile)
            : this(
                binaryFile.Date, 
                binaryFile.SizeOnClient, 
                binaryFile.SizeOnServer, 
                binaryFile.Type == FileType.Bin)
        {
        }
        #endregion

        #region Properties
        [JsonProperty("date")]
        public DateTime Date
        {
            get { return _date; }
            protected set { _date = value; }
        }

        /// <summary>
        /// DefaultValueHandling.Ignore drops the offset from the JSON when it is 0, so a request
        /// from the start sends only date and format.
        /// </summary>
        [JsonProperty("offset", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Offset
        {
            get { return _offset; }
            protected set { _offset = value; }
        }

        [JsonIgnore]
        public int SizeOnServer
        {
            get { return _sizeOnServer; }
            set { _sizeOnServer = value; }
        }

        [JsonProperty("old_bin_format")]
        public bool IsOldBinFormat
        {
            get { return _isOldBinFormat; }
            protected set { _isOldBinFormat = value; }
        } 
        #endregion
    }
}
