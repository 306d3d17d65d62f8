/*
 * Request listing scheme sections: each one is turned into a SectionItem and written under
 * sections. It also carries the transaction Guid from TransactionResponseBase.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class SectionsRequest : TransactionResponseBase
    {
        private readonly List<SectionItem> requests;

        public SectionsRequest(IEnumerable<SchemeSection> sections)
        {
            // The field is readonly and has no setter, but the list it holds can still be changed
            // through Requests.
            requests = sections.Select(section => new SectionItem(section)).ToList();
        }

        [JsonProperty("sections")]
        public List<SectionItem> Requests
        {
            get
            {
                return requests;
            }
        }
    }
}
