/*
 * Public data holder: a reportTimeSpan plus string-keyed prmsValues doubles and prmsIntervals
 * spans.
 */
using System;
using System.Collections.Generic;

namespace GarraTix.UI
{
    public class TechControlPrmsInfo
    {
        public ReportTimeSpan reportTimeSpan;
        public Dictionary<String, double> prmsValues;
        public Dictionary<String, ReportTimeSpan> prmsIntervals;
    }
}
