/*
 * Pairs a group name with its report file items for JSON output. The public constructor sets both,
 * and the parameterless one exists only for deserializers.
 */
using System;

namespace Map.Extensions.Models
{
    public class JReportFileItemGroup
    {
        public string Name { get; set; }

        public JReportFileItem[] Items { get; set; }

        /// <summary>
        /// ONLY FOR DESERIALIZE
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JReportFileItemGroup() 
        {
        }

        public JReportFileItemGroup(string name, JReportFileItem[] items)
        {
            Name = name;
            Items = items;
        }
    }
}
