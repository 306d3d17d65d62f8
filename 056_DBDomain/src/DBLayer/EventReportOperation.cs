/*
 * Message-bus event for a report operation on an organization. The constructor used determines
 * Phase and which extra fields are filled: Target and the error fields stay null when not set.
 */
using System;
using BrariNo;
using GarraTix;
using Dapper;

using GarraTix.Classes;

namespace DBLayer
{
    public class EventReportOperation : MessageBusEvent
    {
        public readonly OperationPhase Phase;
        public readonly NameItem Org;
        public readonly Guid OrgUID;
        public readonly string CarListName;
        public readonly string ReportNames;
        public readonly string Period;
        public readonly string Target;
        public readonly string ReportName;
        public readonly string Error;

        public EventReportOperation(DBOrg org, string carListName, string reportNames, string period)
        {
            // The base constructor fills the shared fields and sets Started; the other two chain
            // to it and then overwrite Phase.
            Phase = OperationPhase.Started;
            Org = new NameItem(org.ID, org.Name);
            OrgUID = org.UID;
            CarListName = carListName;
            ReportNames = reportNames;
            Period = period;
        }

        public EventReportOperation(DBOrg org, string carListName, string reportNames, string period, string target)
            : this(org, carListName, reportNames, period)
        {
            // The success form records where the result went, in Target.
            Phase = OperationPhase.Success;
            Target = target;
        }

        public EventReportOperation(DBOrg org, string carListName, string reportNames, string period, string reportName, string error)
            : this(org, carListName, reportNames, period)
        {
            // The failure form names the report that failed and gives the error text.
            Phase = OperationPhase.Failed;
            ReportName = reportName;
            Error = error;
        }
    }
}
