/*
 * Per-file entry in a change response: stores its own section Guid and file name to back the
 * abstract members of SchemeChangeItemResponse.
 */
using System;
using ServerProtocol.Universal.Version5.Scheme;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileChangeItem : SchemeChangeItemResponse
    {
        private Guid sectionId;
        private string filename;

        public FileChangeItem()
        {
        }

        /// <summary>
        /// Replaces the base guid key: this item's section Guid is read and written under
        /// section_guid.
        /// </summary>
        [JsonProperty("section_guid")]
        public override Guid SectionId
        {
            get
            {
                return sectionId;
            }
            set
            {
                sectionId = value;
            }
        }

        public override string Filename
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
    }
}
