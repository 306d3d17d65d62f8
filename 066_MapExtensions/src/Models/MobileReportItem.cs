using System;

namespace Map.Extensions.Models
{
    /// <summary>
    /// A report template in the mobile login's list: its id and name, and for a group of templates the templates in it
    /// (MobileLoginResult builds them).
    /// </summary>
    public sealed class MobileReportItem
    {
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileReportItem() { }

        public MobileReportItem(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public MobileReportItem[] Childs { get; set; }
    }
}
