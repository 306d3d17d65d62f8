/*
 * Per-section entry in a change response; it carries no file name.
 */
using ServerProtocol.Universal.Version5.Scheme;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class SectionChangeItem : SchemeChangeItemResponse
    {
        public SectionChangeItem()
        {
        }

        /// <summary>
        /// Left out of the JSON. Reads always return null, and writes are discarded.
        /// </summary>
        [JsonIgnore]
        public override string Filename
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }
}
