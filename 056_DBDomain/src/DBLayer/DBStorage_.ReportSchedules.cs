/*
 * Loads report schedules for an optional organisation and user in one query, along with each
 * schedule's newest log time and result and its car list and organisation details, then copies
 * those values onto the schedule objects in memory.
 */
using System;
using System.Linq;
using FluentMigrator;

namespace DBLayer
{
    public static class DBStorage_ReportSchedules_Extenders
    {
        public static DBReportSchedule[] GetReportSchedules(this DBStorage db, int? idc, int? iduser)
        {           
            // A null idc matches every schedule; an own car list is shown only to its owner, or to
            // anyone when iduser is null.
            return db.ReportSchedules
                .Where(p => (!idc.HasValue || p.IDC == idc) && (!p.CarList.IsOwn || ((p.CarList.IsOwn && p.CarList.IDUSER == iduser)) || !iduser.HasValue))
                .Select(p=>new { item = p, lastRunDT = p.Logs.OrderByDescending(l=>l.DT).Select(l=>l.DT).FirstOrDefault(), lastRunResult = p.Logs.OrderByDescending(l => l.DT).Select(l => l.Result).FirstOrDefault(), carListName = p.CarList.Name, orgState = p.Org.State, orgName = p.Org.Name })
                .ToArray()
                .Select( p => {
                    var res = p.item;
                    // With no logs the first-or-default time comes back as DateTime.MinValue,
                    // which is stored as null.
                    res.LastRunDT = p.lastRunDT == DateTime.MinValue ? null : p.lastRunDT;
                    p.item.LastRunResult = p.lastRunResult;
                    // A missing car list name becomes an empty string.
                    p.item.CarListName = p.carListName ?? "";
                    p.item.OrgName = p.orgName;
                    p.item.OrgState = p.orgState;

                    return p.item;
                })
                .ToArray();                
        }
    }
}
