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
    }
}
