/*
 * Extends the common file record with a read status, which Newtonsoft.Json writes and reads under
 * the key file_status; the setter stores any value unchanged.
 */
using Polenter.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class FileRecord2:CommonFile
    {
        private FileReadResult status;
        public FileRecord2()
        {
        }
        [JsonProperty("file_status")]
        public FileReadResult Status
        {
            get { return status; }
            set
            {
                status = value;
            }
        }

    }

}
