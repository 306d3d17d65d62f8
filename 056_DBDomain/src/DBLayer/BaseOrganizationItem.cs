using System.ComponentModel.DataAnnotations.Schema;
using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// An item of an organisation's tree: IDC is the organisation, IDG the parent group (null at
    /// the top), Type tells a group from an element.
    /// </summary>
    public class BaseOrganizationItem : BaseConfigurableItem, IBaseOrganizationItem
    {
        public int IDC { get; set; }

        public int? IDG { get; set; }

        public GroupNodeType Type { get; set; }

        public int? _OLDID { get; set; }

        [ForeignKey("IDC"), JsonIgnore, MessagePackIgnore]
        public DBOrg Org { get; set; }
    }
}
