/*
 * Abstract base for one item in a change response: a section Guid under guid, an access result
 * under result, and a file name that each subclass supplies.
 */
using System;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public abstract class SchemeChangeItemResponse
    {
        private Guid sectionId;
        private SchemeAccessResult result;

        protected SchemeChangeItemResponse()
        {
        }

        /// <summary>
        /// Abstract, so each subclass decides how the name is stored; the section variant always
        /// reports null.
        /// </summary>
        [JsonProperty("name")]
        public abstract string Filename { get; set; }

        /// <summary>
        /// Virtual, so subclasses can move it to another key, as the file variant does with
        /// section_guid.
        /// </summary>
        [JsonProperty("guid")]
        public virtual Guid SectionId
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

        [JsonProperty("result")]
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
    }
}
