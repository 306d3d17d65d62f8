/*
 * Holds the data of a rule file for XML serialization: an identifier, a start and end date, a UTC
 * offset and the list of per-device containers, each with its own rules.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Represents the xml file of rules
    /// </summary>
    public class SCFile
    {
        Guid id;
        DateTime startDate;
        DateTime endDate;
        TimeSpan utcOffset;
        List<SCContainer> containers;

        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// XmlSerializer writes and reads this property under the element name SD, so renaming that
        /// name changes the file format.
        /// </summary>
        [XmlElement("SD")]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [XmlElement("ED")]
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        public TimeSpan UTCOffset
        {
            get { return utcOffset; }
            set { utcOffset = value; }
        }
        public List<SCContainer> Containers
        {
            get { return containers; }
            set { containers = value; }
        }
    }
}
