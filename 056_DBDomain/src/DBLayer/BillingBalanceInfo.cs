namespace DBLayer
{
    /// <summary>
    /// An organisation's balance for the current month, as AdapterMSSQL.GetBalanceInfo selects it.
    /// </summary>
    public class BillingBalanceInfo
    {
        public int ID { get; set; }
        public int MaxCredit { get; set; }
        public int WarningBalance { get; set; }
        public double BalanceBegin { get; set; }
        public double BalanceCurrent { get; set; }
        public double Payments { get; set; }
        public double ActivePromiseAmount { get; set; }
        public int ActivePromiseCount { get; set; }
        public double Withdrawals { get; set; }
    }
}
