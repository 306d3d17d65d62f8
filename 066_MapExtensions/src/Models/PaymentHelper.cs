/*
 * Lists an org's normal payments as repay targets, each labelled with its date, amount and what
 * remains after the repays linked to it.
 */
using System.Linq;
using DBLayer;

namespace Map.Extensions.Models
{
    public class PaymentHelper
    {
        public static RepayItem[] GetRepays(DBStorage stg, int id, int idc)
        {
            // Excluding id keeps the payment being edited out of both the targets and the repay
            // sums.
            var pays = stg.BillingPayments.Where(p => p.IDORG == idc && (p.IDT == BillingPaymentType.Normal || p.IDT == BillingPaymentType.Repay) && p.ID != id).ToArray();
            // A payment of 100 with repays of 30 and 20 gets the label "date  /  100.00, Rest =
            // 50.00", and its Rest property is set to the repay sum, 50.
            return pays.Where(p => p.IDT == BillingPaymentType.Normal).Select(p => new { item = p, repays = pays.Where(r => p.ID == r.IDREPAY) }).Select(p => new { p.item, alreadyPaid = p.repays.Sum(s => s.Amount) }).Select(p => new RepayItem() { ID = p.item.ID, Name = p.item.DT.ToShortDateString() + "  /  " + p.item.Amount.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ", Rest = " + (p.item.Amount - p.alreadyPaid).ToString("F2", System.Globalization.CultureInfo.InvariantCulture), Rest = p.alreadyPaid }).ToArray();


        }
    }
}
