using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5.Scheme;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    /// <summary>
    /// An item of a scheme on the server: a section or a file. ContentId and ContentFilename
    /// name the content the server keeps for it (a section by its own id, a file by its section
    /// and name); Content holds it once downloaded.
    /// </summary>
    public abstract class SchemeItem
    {
        [JsonProperty("parent_guid", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Guid ParentId { get; set; }

        [JsonProperty("content", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public byte[] Content { get; set; }

        [JsonIgnore]
        public SchemeItemContent ContentObj { get; set; }

        [JsonIgnore]
        public abstract Guid ContentId { get; }

        [JsonIgnore]
        public abstract string ContentFilename { get; }

        internal SchemeItemContentRequest ToContentRequest()
        {
            return ContentFilename == null
                ? new SchemeItemContentRequest(ContentId)
                : new SchemeItemContentRequest(ContentId, ContentFilename);
        }

        public SchemeItem Clone()
        {
            return (SchemeItem)MemberwiseClone();
        }
    }

    public partial class SchemeSection : SchemeItem
    {
        [JsonProperty("guid")]
        public Guid Id { get; set; }

        [JsonProperty("rights", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<UserRight> Rights { get; set; } = new List<UserRight>();

        // the section's name and kind, which 036's scheme rights manager and sync show and keep
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public SectionType SectionType { get; set; }

        public override Guid ContentId => Id;

        public override string ContentFilename => null;
    }

    public partial class SchemeFile : SchemeItem
    {
        [JsonProperty("name")]
        public string Filename { get; set; }

        public override Guid ContentId => ParentId;

        public override string ContentFilename => Filename;
    }

    public partial class SchemeInfo : IUniqueObject, ISchemeRevisionNumberProvider, IHasOwnerName
    {
        [JsonProperty("guid")]
        public Guid Id { get; set; }

        [JsonProperty("revision", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Revision { get; set; }

        [JsonProperty("header", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Header { get; set; }

        [JsonProperty("owner", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string OwnerName { get; set; }

        [JsonProperty("rights", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<UserRight> Rights { get; set; } = new List<UserRight>();
    }

    public class SchemeStructure : SchemeItemCollectionBase
    {
        [JsonProperty("sections")]
        public List<SchemeSection> Sections { get; set; } = new List<SchemeSection>();

        [JsonProperty("files")]
        public List<SchemeFile> Files { get; set; } = new List<SchemeFile>();
    }

    public class SchemeRevision : ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName
    {
        [JsonProperty("revision")]
        public int Revision { get; set; }

        [JsonProperty("owner_name")]
        public string OwnerName { get; set; }

        [JsonProperty("modified")]
        public DateTime ModificationDateTime { get; set; } = DateTime.MinValue;

        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("is_key_revision")]
        public bool IsKeyRevision { get; set; }
    }

    /// <summary>
    /// The rights one user or group holds on a scheme or section.
    /// </summary>
    public partial class MivotixObjectRights : MivotixObject
    {
        [JsonProperty("rights")]
        public List<UserRight> Rights { get; set; } = new List<UserRight>();
    }

    /// <summary>
    /// Reads and sets a right in a list of rights: a right that is not listed is inherited.
    /// </summary>
    public static class SchemeItemRightsHolderImplements
    {
        public static RightStateAdvanced May(this IEnumerable<UserRight> rights, RightType rightType)
        {
            UserRight right = rights?.LastOrDefault(r => r.RightType == rightType);
            if (right == null)
                return RightStateAdvanced.Inherited;
            return right.RightState == RightState.Allowed ? RightStateAdvanced.Allowed : RightStateAdvanced.Forbidden;
        }

        public static void SetRight(List<UserRight> rights, RightType rightType, RightStateAdvanced rightState)
        {
            rights.RemoveAll(r => r.RightType == rightType);
            if (rightState == RightStateAdvanced.Allowed)
                rights.Add(new UserRight(rightType, RightState.Allowed));
            else if (rightState == RightStateAdvanced.Forbidden)
                rights.Add(new UserRight(rightType, RightState.Forbidden));
        }
    }
}
