using System;

namespace DBLayer
{
    /// <summary>
    /// The period a report covers: SD its start, ED its end.
    /// </summary>
    public class GetPeriodResult
    {
        public DateTime SD { get; set; }
        public DateTime ED { get; set; }
        /// <summary>The period as report file names show it (e.g. a zip of several reports).</summary>
        public string Value { get; set; }
    }
}
