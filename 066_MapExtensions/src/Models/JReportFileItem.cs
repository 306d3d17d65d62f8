/*
 * Holds one report file for JSON output. The public constructor copies it from a ReportFileItem
 * and takes the group label from the caller. The parameterless constructor exists only for
 * deserializers.
 */
using DBLayer;
using DBLayer.Interfaces;
using System;
using System.IO;

namespace Map.Extensions.Models
{
    public class JReportFileItem
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Group
        {
            get; set;
        }

        public bool HasForm => !string.IsNullOrEmpty(this.FormName);
        public string FormName { get; set; }

        public string File { get; set; }

        /// <summary>
        /// ONLY FOR DESERIALIZE
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JReportFileItem()
        {
        }

        public JReportFileItem(ReportFileItem from, string group)
        {
            Value = from.ID;
            Name = from.Name;
            FormName = from.FormName;
            Group = group;
            // Only the file name reaches the client, because Path.GetFileName drops the directory:
            // "reports\a.frx" gives "a.frx".
            File = Path.GetFileName(from.FullPath);
        }
    }
}
