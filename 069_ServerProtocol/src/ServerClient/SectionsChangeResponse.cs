/*
 * Change response whose per-section items arrive under sections. They are exposed through the base
 * Responses property as SchemeChangeItemResponse values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ServerProtocol.Universal.Version5.Scheme;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class SectionsChangeResponse : SchemeChangeItemsResponse
    {
        private ReadOnlyCollection<SchemeChangeItemResponse> responses;
        private List<SectionChangeItem> sections;

        public SectionsChangeResponse()
        {
        }

        [JsonProperty("sections")]
        internal List<SectionChangeItem> Sections
        {
            get
            {
                return sections;
            }
            set
            {
                sections = value;
            }
        }

        public override ReadOnlyCollection<SchemeChangeItemResponse> Responses
        {
            get
            {
                // Built on first read and then cached. A null Sections gives an empty collection;
                // otherwise the items are copied into a new list, so sections assigned or added
                // after that first read never appear.
                return
                    responses ?? (responses = (Sections == null ? new List<SchemeChangeItemResponse>(0) : new List<SchemeChangeItemResponse>(Sections)).AsReadOnly());
            }
        }
    }
}
