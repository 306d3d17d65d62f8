/*
 * Holds one scheme item's bytes, together with the section Guid and file name that locate it and a
 * SchemeAccessResult.
 */
using System;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeItemContent : ISchemeResult
    {
        private Guid parentId;
        private string filename;
        private SchemeAccessResult result;
        private byte[] content;

        public SchemeItemContent()
        {
        }

        [JsonProperty("section_guid")]
        public Guid ParentId
        {
            get
            {
                return parentId;
            }
            set
            {
                parentId = value;
            }
        }

        [JsonProperty("name")]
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
        /// Carries no JsonProperty attribute, so no explicit key is given for it here, unlike the
        /// other three members.
        /// </summary>
        public SchemeAccessResult Result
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

        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("content")]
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
    }
}
