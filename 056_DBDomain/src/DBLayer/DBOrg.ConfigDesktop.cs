using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    public partial class DBOrg
    {
        /// <summary>
        /// The desktop layout column of the old schema (created 2015-06-18, dropped 2020-09-17): read and
        /// written only by the conversion steps between those migrations (055's Converter_ToLZ4), through Dapper.
        /// </summary>
        [NotMapped, JsonIgnore, MessagePackIgnore]
        public byte[] ConfigDesktop { get; set; }
    }
}
