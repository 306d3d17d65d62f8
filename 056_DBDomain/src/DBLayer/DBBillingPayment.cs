using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
	/// <summary>
	/// A payment or a withdrawal of an organisation (table "Payment").
	/// </summary>
	[Table("Payment")]
	public class DBBillingPayment : BaseUIDEntity
	{
		public int IDORG { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime DT { get; set; }

		[ConvertFromDecimal]
		public double Amount { get; set; }

		public BillingPaymentType IDT { get; set; }

		public string Comment { get; set; }

		public int? IDUSER { get; set; }

		// the payment this one repays (004's UpdateBillingPayment sets it)
		public int? IDREPAY { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime Created { get; set; }

		// an online payment's system and the amount it reported (the columns OPSType and OPSAmount the migrations add)
		public OnlinePaymentType? OPSType { get; set; }

		[ConvertFromDecimal]
		public double? OPSAmount { get; set; }

		/// <summary>A payment entered here may be edited; one an online payment system made may not.</summary>
		[NotMapped]
		public bool CanEdit => OPSType.GetValueOrDefault() == OnlinePaymentType.Disabled;
	}
}
