using System;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    // the scheme list's last change and the owner's organization, as the rights manager's scheme revisions show them
    // (036 SchemeRevisionItem; named as the server's revision gives its time, SchemeRevision.ModificationDateTime)
    public partial class SchemeInfo
    {
        [JsonProperty("modified", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime ModificationDateTime { get; set; } = DateTime.MinValue;

        [JsonProperty("organization_name", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string OrganizationName { get; set; }
    }
}
