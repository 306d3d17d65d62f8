/*
 * Cuts one piece out of a common file's bytes and records where it sits: the file name, the
 * starting offset, the byte count, the bytes themselves and whether the piece reaches the end of
 * the file. Each is serialized under a file_ key.
 */
using ServerProtocol.Universal;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileChunk
    {
        private string name;
        private int offset;
        private int size;
        private byte[] content;
        private bool completed;

        /// <summary>
        /// Size is the count actually taken, not length. A 10-byte file with offset 8 and length 4
        /// gives 2 bytes, Size 2, and Completed true since 8 + 4 &gt;= 10. Offset 0 with length 4
        /// gives Size 4 and Completed false. An offset past the end gives empty content, Size 0,
        /// and Completed true.
        /// </summary>
        public FileChunk(ICommonFile file, int offset, int length)
        {
            Name = file.Name;
            Offset = offset;
            Content = System.Linq.Enumerable.ToArray<byte>(System.Linq.Enumerable.Take<byte>(System.Linq.Enumerable.Skip<byte>(file.Content, offset), length));
            Size = Content.Length;
            Completed = offset + length >= file.Content.Length;
        }

        [JsonProperty("file_name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [JsonProperty("file_offset")]
        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        [JsonProperty("file_size")]
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("file_content")]
        public byte[] Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        [JsonProperty("file_complete")]
        public bool Completed
        {
            get
            {
                return completed;
            }
            set
            {
                completed = value;
            }
        }
    }
}
