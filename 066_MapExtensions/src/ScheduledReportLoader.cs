/*
 * Loads a report schedule by ID together with its group, organization and car list. It builds a
 * ScheduledReport only when the schedule exists, has a car list and belongs to an enabled
 * organization; otherwise it returns a failed Maybe with a message. The organization's properties
 * are read in the same read-only context, and the ScheduledReport is built before that context is
 * disposed.
 */
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;
using ZennoDor.Classes;
using DBLayer;
using static DBLayer.DBStorage_Properties_Extenders;
using DBLayer.Interfaces;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using NLog;
using Shared;
using BrariNo;

namespace Map.Extensions {
    public class ScheduledReportLoader {
        
        private const string LOG_REPORT_ITEM = "{0}";
        
        public static Maybe<ScheduledReport> Load(int id, ILogger logger) {
            using (var db = GlobalSettings.Container.Resolve<DBStorageReadonly>()) {
                var item = db.ReportSchedules
                    .Include(p => p.Group)
                    .Include(p => p.Org).Include(p => p.CarList).Where(p => p.ID == id).FirstOrDefault();

                // A missing schedule is reported with the generic cannot-find-organization text
                // plus the rule label.
                if (item == null) 
                    return Maybe<ScheduledReport>.Failed(string.Format(LOG_REPORT_ITEM, Common.CantFindOrg + " (" + Common.Rule + ")"));

                if (item.CarList == null) 
                    return Maybe<ScheduledReport>.Failed(string.Format(LOG_REPORT_ITEM, "No car list found: " + item.IDCL));
                
                if (!item.Org.State)
                    return Maybe<ScheduledReport>.Failed(string.Format(LOG_REPORT_ITEM, Common.Disabled + ": " + item.Org.Name));

                var orgProps = db.GetOrgProperties(new[] { item.Org.ID }).FirstOrDefault().Value;
                return Maybe<ScheduledReport>.Success(new ScheduledReport(item, orgProps, logger, GlobalSettings.Container.Resolve<IReportFactory>()));
            }
        }
    }
}
