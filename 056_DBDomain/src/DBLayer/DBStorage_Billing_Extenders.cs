/*
 * Extension methods on DBStorage that read billing rows for a set of organizations within the
 * half-open local window from SDLOCAL up to but not including EDLOCAL. GetJournalItems builds its
 * queries by car group and car and runs them in one round trip that also reads the car, parent and
 * user names. It then copies those names onto each entity in memory and keeps one row per ID.
 * GetPayments is a single filtered query.
 */
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Linq;

namespace DBLayer
{
    public static class DBStorage_Billing_Extenders
    {
        #region journal
        public static DBBillingDeviceAccess[] GetJournalItems(this DBStorage db,
            int[] idorg, DateTime SDLOCAL, DateTime EDLOCAL,
            int? idg, int? idcar)
        {
            var i1 = db.BillingDeviceAccesses.Where(p => idorg.Contains(p.IDORG) && SDLOCAL <= p.DT && p.DT < EDLOCAL);
            // Stays null when neither idg nor idcar is given, so the method then returns an empty
            // array rather than every row in the window.
            IQueryable<DBBillingDeviceAccess> i2 = null;

            if (idg.HasValue)
            {
                var idcars = db.Cars.GetPath(idg.Value).ToPelriMex();

                i2 = i1.Where(p => p.IDCAR.HasValue && idcars.Contains(p.IDCAR.Value));

                if(!idcar.HasValue)
                {
                    var idInnerCars = db.Cars.HierarchyKeys(idg.Value, p => p.Type == CarType.Device);

                    // Concat keeps duplicates, so a row matching both car sets comes back twice;
                    // the GroupBy on ID below keeps one of them.
                    i2 = i2.Concat(i1.Where(p => p.IDCAR.HasValue && idInnerCars.Contains(p.IDCAR.Value)));
                }
            }

            if(idcar.HasValue)
                i2 = i2 != null ? i2.Concat(i1.Where(p => p.IDCAR == idcar.Value)) : i1.Where(p => p.IDCAR == idcar.Value);

            if (i2 == null)
                return new DBBillingDeviceAccess[0];

            // The names are read inside the query; ToArray runs it, and only then are they written
            // onto the tracked-side properties in memory.
            return i2
                .Select(p => new
                {
                    item = p,
                    objectName = p.Car.Name,
                    groupName = p.Car.Parent.Name,
                    userLogin = p.User.Login
                })
                .ToArray()
                .Select(p =>
                {
                    p.item._Object = p.objectName;
                    p.item._Group = p.groupName;
                    p.item._UserLogin = p.userLogin;
                    return p.item;
                })
                .GroupBy(p => p.ID)
                .Select(p => p.First())
                .ToArray();
        }
        #endregion

        #region payment
        public static DBBillingPayment[] GetPayments(this DBStorage db,
            int[] idorg, DateTime SDLOCAL, DateTime EDLOCAL,
            BillingPaymentType? type)
        {
            // A null type leaves the payment type unfiltered, so payments of every type in the
            // window are returned.
            return db.BillingPayments
                .Where(p => idorg.Contains(p.IDORG) && SDLOCAL <= p.DT && p.DT < EDLOCAL && (!type.HasValue || (p.IDT == type.Value)))
                .ToArray();
        }
        #endregion
    }
}
