/*
 * Maps a billing payment plan row to the PaymentPlan table. Created is marked for UTC kind
 * conversion and ValidUntil for local kind, so the two timestamps carry different DateTime kinds.
 * PPD is a double kept through decimal conversion.
 */
using System;
using GarraTix;
using GarraTix.Extenders;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;
using Shared;

namespace DBLayer
{
	[Table("PaymentPlan")]
	public class DBBillingPaymentPlan : BaseUIDEntity, INameItem
	{
		public string Name { get; set; }

		public bool State { get; set; }

		[ConvertKind(DateTimeKind.Utc)]
		public DateTime Created { get; set; }

		[ConvertKind(DateTimeKind.Local)]
		public DateTime? ValidUntil { get; set; }

		public int? IDPlanThan { get; set; }

		[ConvertFromDecimal]
		public double PPD { get; set; }

		public int? IDUSER { get; set; }

		public string Comment { get; set; }

		public int VisibleDays { get; set; }

		public BillingPeriod BillingPeriod { get; set; }
	}
}
