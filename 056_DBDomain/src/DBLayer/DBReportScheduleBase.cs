/*
 * Defines the report schedule entities: an abstract base with the data period, time window and
 * recurrence fields, and the concrete schedule with format, delivery and archive settings, mapped
 * to its own table. Each concrete CopyTo first runs the base CopyTo, which normalizes the shared
 * fields. It then copies its own fields and shifts the start and end dates back by a
 * caller-supplied offset. Navigation properties are kept out of JSON and MessagePack output.
 */
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using MsgPack.Serialization;
using EntityFramework.Extensions;

namespace DBLayer
{
    public abstract partial class DBReportScheduleBase : BaseLoggableEntity, INameItem
    {
        public int IDC { get; set; }

        public string Name { get; set; }

        public RPeriodType DataPeriod { get; set; }

        public int DataPeriodFrom { get; set; }

        public int DataPeriodTo { get; set; }

        public int? TimeFrom { get; set; }

        public int? TimeTo { get; set; }

        public int UTCOffset { get; set; }

        [ConvertKind(DateTimeKind.Utc)]
        public DateTime SD { get; set; }

        [ConvertKind(DateTimeKind.Utc)]
        public DateTime? ED { get; set; }

        public RScheduleType SType { get; set; }

        public int SValue { get; set; }

        public int SDays { get; set; }

        /// <summary>
        /// Copies the shared fields into another entity and normalizes them. An empty Name becomes
        /// null, negative period bounds are raised to 0, and the bounds are swapped when needed so
        /// DataPeriodFrom is never below DataPeriodTo. IDC, SD and ED are not copied here.
        /// </summary>
        protected void CopyTo<T>(T to) where T : DBReportScheduleBase
        {
            to.Name = string.IsNullOrEmpty(Name) ? null : Name;
            to.SType = SType;
            to.SValue = SValue;
            to.SDays = SDays;
            to.TimeFrom = TimeFrom;
            to.TimeTo = TimeTo;
            to.UTCOffset = UTCOffset;
            to.DataPeriod = DataPeriod;
            to.DataPeriodFrom = Math.Max(DataPeriodFrom, 0);
            to.DataPeriodTo = Math.Max(DataPeriodTo, 0);
            // Example: From 2, To 5 becomes From 5, To 2. From -3, To 4 is first clamped to 0 and
            // 4, then swapped to 4 and 0.
            if (to.DataPeriodTo > to.DataPeriodFrom)
            {
                int x = to.DataPeriodFrom;
                to.DataPeriodFrom = to.DataPeriodTo;
                to.DataPeriodTo = x;
            }
        }
    }

    [Table("ReportSchedule")]
    public class DBReportSchedule : DBReportScheduleBase
    {
        public int IDCL { get; set; }

        public string RList { get; set; }

        public ROutFormat OutFormat { get; set; }

        public RDataType DataType { get; set; }

        public bool IncludeWeekend { get; set; }

        public bool ZipPack { get; set; }

        public bool ZipPassEnabled { get; set; }

        public string ZipPass { get; set; }

        public string Target { get; set; }

        public RTargetType TargetType { get; set; }

        public bool State { get; set; }

        public bool SplitToTrips { get; set; }

        public string Subject { get; set; }

        public int? _OLDID { get; set; }

        public bool StoreInDB { get; set; }

        [ConvertJson(false)]
        public ReportScheduleSaveDirSettings[] SaveToDir { get; set; }

        public String Lang { get; set; }

        public int? IDG { get; set; }

        [ConvertJson(false)]
        public JReportScheduleSettings ReportSettings { get; set; }

        public RScheduleInheritance Inheritance { get; set; }

        /// <summary>
        /// Navigation properties are resolved through the key column named in each ForeignKey
        /// attribute and are skipped by both serializers, so serialized schedules carry only the
        /// key values.
        /// </summary>
        [ForeignKey("IDCL")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBCarList CarList { get; set; }

        [ForeignKey("IDG")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBReportScheduleGroup Group { get; set; }

        [ForeignKey("IDC")]
        [JsonIgnore]
        [MessagePackIgnore]
        public DBOrg Org { get; set; }

        [InverseProperty("ReportSchedule")]
        [JsonIgnore]
        [MessagePackIgnore]
        public List<DBReportLog> Logs { get; set; }

        /// <summary>
        /// These properties have no table column and are excluded from MessagePack, but they still
        /// appear in JSON output.
        /// </summary>
        [NotMapped]
        [MessagePackIgnore]
        public DateTime? LastRunDT { get; set; }

        [NotMapped]
        [MessagePackIgnore]
        public bool LastRunResult { get; set; }

        [NotMapped]
        [MessagePackIgnore]
        public string CarListName { get; set; }

        [NotMapped]
        [MessagePackIgnore]
        public bool OrgState { get; set; }

        [NotMapped]
        [MessagePackIgnore]
        public string OrgName { get; set; }

        public DBReportSchedule()
            : base()
        {
        }

        /// <summary>
        /// Builds a new enabled schedule with defaults: daily, a PDF detail report on the previous
        /// day's data, weekends included, start set to now in UTC, a fresh UID, and empty target,
        /// subject, list and save-directory settings. A null locale throws NullReferenceException
        /// from ToLower.
        /// </summary>
        public DBReportSchedule(int idreport, int idc, string twoLettersLocale, int? idgroup)
            : base()
        {
            SType = RScheduleType.Daily;
            TargetType = RTargetType.UserList;
            Target = "";
            State = true;
            SD = DateTime.UtcNow;
            OutFormat = ROutFormat.PDF;
            IncludeWeekend = true;
            DataPeriod = RPeriodType.PrevDay;
            DataType = RDataType.Detail;
            SValue = 1;
            SDays = 255;
            RList = "";
            Subject = "";
            UID = Guid.NewGuid();
            SaveToDir = new ReportScheduleSaveDirSettings[0];
            IDCL = idreport;
            IDC = idc;
            Lang = twoLettersLocale.ToLower();
            IDG = idgroup;
        }

        /// <summary>
        /// Copies every schedule field except IDC into the target and returns it. SD and ED are
        /// shifted by subtracting the offset, so with +3 hours a start of 10:00 becomes 07:00.
        /// </summary>
        public DBReportSchedule CopyTo(DBReportSchedule to, TimeSpan currentUserUTCOffset)
        {
            base.CopyTo(to);

            to.IDCL = IDCL;
            to.SplitToTrips = SplitToTrips;
            // Only a positive group id is kept. Null, 0 or a negative value leaves the target
            // ungrouped.
            to.IDG = (IDG.GetValueOrDefault() > 0) ? IDG : null;
            to.DataType = DataType;
            to.ED = ED?.Subtract(currentUserUTCOffset);
            to.SD = SD.Subtract(currentUserUTCOffset);
            to.Lang = Lang;
            to.IncludeWeekend = IncludeWeekend;
            to.OutFormat = OutFormat;
            to.RList = RList;
            to.TargetType = TargetType;
            to.Target = Target;
            to.ZipPassEnabled = ZipPassEnabled;
            to.ZipPass = ZipPass;
            to.ZipPack = ZipPack;
            to.State = State;
            to.Subject = Subject;
            to.StoreInDB = StoreInDB;
            // A null array counts as empty, and entries whose Dir is null or whitespace are
            // dropped. The remaining entries are trimmed, with a null prefix or suffix turned into
            // an empty string. The lambda edits the entry objects themselves, so the source and
            // target share the same trimmed items.
            to.SaveToDir = (SaveToDir ?? new ReportScheduleSaveDirSettings[0]).Where(p => !string.IsNullOrWhiteSpace(p.Dir)).Select(p =>
            {
                p.Dir = p.Dir.Trim();
                p.FilePrefix = (p.FilePrefix ?? "").Trim();
                p.FileSuffix = (p.FileSuffix ?? "").Trim();
                return p;
            }).ToArray();

            return to;
        }
    }
    public class ReportScheduleSaveDirSettings
    {
        public string Dir { get; set; }
        public string FilePrefix { get; set; }
        public string FileSuffix { get; set; }
    }

    public class JReportScheduleSettings
    {
        public Dictionary<string, string[]> DynamicParams { get; set; }

        public int[] GeofencePelriMex { get; set; }

        public bool GeofenceFromSettings { get; set; }
    }
}
