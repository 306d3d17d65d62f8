/*
 * Defines the schedule group entity, which reuses the shared schedule fields and forms a tree
 * through IDG: a group points to an optional parent and lists its child groups and member
 * schedules. Its CopyTo runs the base normalization, then copies IDC and both enabled flags and
 * subtracts the offset from SD and ED, as the schedule copy does. IDG itself is not copied.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
    [Table("ReportScheduleGroup")]
    public class DBReportScheduleGroup : DBReportScheduleBase
    {
        public int? IDG { get; set; }

        public bool PeriodEnabled { get; set; }

        public bool WhenEnabled { get; set; }

        [ForeignKey("IDC")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBOrg Org { get; set; }

        [ForeignKey("IDG")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBReportScheduleGroup Group { get; set; }

        [InverseProperty("Group")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBReportScheduleGroup> Childs { get; set; }

        [InverseProperty("Group")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBReportSchedule> Items { get; set; }

        public DBReportScheduleGroup CopyTo(DBReportScheduleGroup to, TimeSpan utcoffset)
        {
            base.CopyTo(to);
            to.IDC = IDC;
            to.PeriodEnabled = PeriodEnabled;
            to.WhenEnabled = WhenEnabled;
            to.ED = ED?.Subtract(utcoffset);
            to.SD = SD.Subtract(utcoffset);
            return to;
        }
    }
}
