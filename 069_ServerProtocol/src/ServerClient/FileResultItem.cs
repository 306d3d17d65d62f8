/*
 * Reports the write outcome for one named file: the name under file_name and a FileWriteResult in
 * Result.
 */
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileResultItem
    {
        private string filename;
        private FileWriteResult result;

        public FileResultItem()
        {
        }

        [JsonProperty("file_name")]
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        /// <summary>
        /// Carries no JsonProperty attribute, so no explicit key is given for it here.
        /// </summary>
        public FileWriteResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }
}
