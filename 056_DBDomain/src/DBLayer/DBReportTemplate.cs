/*
 * Defines the report template entity, which holds a named, localized binary body with a type and
 * flags. It also defines the link rows that attach a template to an organization group, an
 * organization, a user or a report schedule. Every link inherits IDPARENT and IDRT from one
 * abstract base, and IDRT always points at the template. The template reaches its links per owner
 * kind through inverse navigation lists, all hidden from JSON and MessagePack.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
    [Table("ReportTemplate")]
    public class DBReportTemplate : BaseLoggableEntity
    {
        public string Name { get; set; }

        public string Locale { get; set; }

        public byte[] Body { get; set; }

        public ReportTemplateType Type { get; set; }

        public ReportTemplateFlags Flags { get; set; }

        /// <summary>
        /// Each list holds the link rows whose ReportTemplate navigation points back to this
        /// template.
        /// </summary>
        [InverseProperty("ReportTemplate")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBOrgGroupRTPL> OrgGroupLinks { get; set; }

        [InverseProperty("ReportTemplate")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBOrgRTPL> OrgLinks { get; set; }

        [InverseProperty("ReportTemplate")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBUserRTPL> UserLinks { get; set; }

        [InverseProperty("ReportTemplate")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBReportScheduleRTPL> ReportScheduleLinks { get; set; }
    }

    /// <summary>
    /// The abstract base holds the two key columns that every link table stores. Only IDRT gets a
    /// foreign key here, because IDPARENT points at a different owner table in each subclass.
    /// </summary>
    public abstract class DBBaseRTPL : BaseLoggableEntity
    {
        public int IDPARENT { get; set; }

        public int IDRT { get; set; }

        [ForeignKey("IDRT")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBReportTemplate ReportTemplate { get; set; }
    }

    /// <summary>
    /// Each link subclass maps IDPARENT to its own owner type, so the same column holds pelrimex from
    /// different tables.
    /// </summary>
    [Table("OrgGroupRTPL")]
    public class DBOrgGroupRTPL : DBBaseRTPL
    {
        [ForeignKey("IDPARENT")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBOrgGroup OrgGroup { get; set; }
    }

    [Table("OrgRTPL")]
    public class DBOrgRTPL : DBBaseRTPL
    {
        [ForeignKey("IDPARENT")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBOrg Org { get; set; }
    }

    [Table("UserRTPL")]
    public class DBUserRTPL : DBBaseRTPL
    {
        [ForeignKey("IDPARENT")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBUser User { get; set; }
    }

    [Table("ReportScheduleRTPL")]
    public class DBReportScheduleRTPL : DBBaseRTPL
    {
        [ForeignKey("IDPARENT")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBReportSchedule ReportSchedule { get; set; }
    }
}
