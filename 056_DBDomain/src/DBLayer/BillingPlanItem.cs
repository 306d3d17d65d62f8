using System;

namespace DBLayer
{
    /// <summary>
    /// A car and its current payment plan, as AdapterMSSQL.GetDevicePlanItems selects it; the plan
    /// fields are null for a car without a plan.
    /// </summary>
    public class BillingPlanItem
    {
        public int ID { get; set; }
        public Guid UID { get; set; }
        public string Name { get; set; }
        public int Serial { get; set; }
        public DateTime? ActiveFrom { get; set; }
        public int? IDPP { get; set; }
        public string PlanName { get; set; }
        public bool IsOwn { get; set; }
    }
}
