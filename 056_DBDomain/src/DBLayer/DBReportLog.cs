/*
 * Maps one ReportLog row: the outcome of a run for the report schedule keyed by IDRS, with its
 * time, result flag, info text, output format, file name and content.
 */
using DBLayer;
using Newtonsoft.Json;
using Shared;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
    [Table("ReportLog")]
    public class DBReportLog:BaseUIDEntity
    {
        public int IDRS { get; set; }
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; }
        public bool Result { get; set; }
        public string Info { get; set; }
        public ROutFormat OutFormat { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Kept out of JSON, but not marked MessagePackIgnore, so it is still written by
        /// MessagePack.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public byte[] Content { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDRS")]
        public DBReportSchedule ReportSchedule { get; set; }
    }
}
