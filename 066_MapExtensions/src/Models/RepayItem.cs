/*
 * One repay target as produced by PaymentHelper.GetRepays.
 */
namespace Map.Extensions.Models
{
    public class RepayItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double Rest { get; set; }
    }
}
