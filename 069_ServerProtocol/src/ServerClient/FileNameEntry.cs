/*
 * Names one file in a file-name list, with a size that defaults to -1.
 */
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileNameEntry
    {
        private string name;
        private int size;

        /// <summary>
        /// Size is -1 until it is set, so an entry built only from a name is written with file_size
        /// -1.
        /// </summary>
        public FileNameEntry(string name)
        {
            Size = -1;
            Name = name;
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
    }
}
