/*
 * Carries billing figures for the home page; billing counts as enabled only for the built-in type,
 * and a null org leaves Balance, WarningThreshold and MaxCredit at zero.
 */
using DBLayer;

namespace Map.Extensions.Models
{
	public class HomeIndexBillingSettings
	{
		public bool Enabled { get; }
		public BillingType Type { get; }

		public double Balance { get; }
		public double WarningThreshold { get; }
		public double MaxCredit { get; }

		public HomeIndexBillingSettings(BillingType type, AllowedOrgItem org)
		{
			Enabled = type == BillingType.Builtin;
			Type = type;
			if (org == null)
			{
				return;
			}
			Balance = org.Billing.Balance;
			WarningThreshold = org.Billing.WarningBalance;
			MaxCredit = org.Billing.MaxCredit;
		}
	}
}
