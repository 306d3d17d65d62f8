using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    // The members 036's scheme sync names on the scheme items: the size and hash of the content, a file's kind and
    // rights, and a file's id (its name on the server is its id).
    public partial class SchemeSection
    {
        public SchemeSection() { }

        public SchemeSection(Guid parentId, Guid id, string name, SectionType sectionType, byte[] content)
        {
            ParentId = parentId;
            Id = id;
            Name = name;
            SectionType = sectionType;
            Content = content;
        }

        [JsonProperty("size", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Size { get; set; }

        [JsonProperty("hash", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Hash { get; set; }
    }

    public partial class SchemeFile
    {
        public SchemeFile() { }

        public SchemeFile(Guid parentId, Guid id, byte[] content)
        {
            ParentId = parentId;
            Id = id;
            Content = content;
        }

        [JsonIgnore]
        public Guid Id
        {
            get => Guid.TryParse(Filename, out var id) ? id : Guid.Empty;
            set => Filename = value.ToString();
        }

        [JsonProperty("type", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SectionType SectionType { get; set; }

        [JsonProperty("rights", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<UserRight> Rights { get; set; } = new List<UserRight>();

        [JsonProperty("size", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Size { get; set; }

        [JsonProperty("hash", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Hash { get; set; }
    }
}

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    // The user's right on a scheme, as 036's scheme sync asks it of the scheme's info
    public static class SchemeInfoRightsExtensions
    {
        public static RightStateAdvanced May(this SchemeInfo scheme, RightType rightType) => scheme.Rights.May(rightType);
    }
}
