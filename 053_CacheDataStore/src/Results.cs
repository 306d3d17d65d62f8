/*
 * Returns the outcome of a cache run: one item per successful organization, the period, and the
 * time taken.
 */
using System;
using GarraTix;

namespace CacheDataStore
{
    public class CDSResult {
        public CDSResultItem[] Orgs { get; }
        public ReportTimeSpan Period { get; }
        public TimeSpan OperationDuration { get; }

        public CDSResult(CDSResultItem[] orgs, ReportTimeSpan periodUTC, TimeSpan operationDuration) {
            Orgs = orgs;
            Period = periodUTC;
            OperationDuration = operationDuration;
        }
    }

    public class CDSResultItem {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Processed { get; set; }
        public int Skipped { get; set; }

        /// <summary>
        /// From processOrg, processed plus skipped equals the organization's device-equipped unit
        /// car count.
        /// </summary>
        public CDSResultItem(int orgID, string orgName, int processed, int skipped) {
            ID = orgID;
            Name = orgName;
            Processed = processed;
            Skipped = skipped;
        }
    }
}
