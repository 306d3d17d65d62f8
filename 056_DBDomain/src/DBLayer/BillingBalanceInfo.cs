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
        public decimal BalanceBegin { get; set; }
        public decimal BalanceCurrent { get; set; }
        public decimal Payments { get; set; }
        public decimal ActivePromiseAmount { get; set; }
        public int ActivePromiseCount { get; set; }
        public decimal Withdrawals { get; set; }
    }
}
