/*
 * Holds billing view models and JSON row types: assigning a plan to devices, settings and plan
 * edit forms, and lists of payments, device-access journal entries and plans. The payment and
 * journal loaders first narrow the organizations to those the current user may reach with
 * subscriber rights. They then query DBStorage and turn each record into display strings through a
 * constructor. Dates and amounts become text at build time, so callers get preformatted values
 * rather than DateTime or numeric fields.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;

namespace Map.Extensions.Models
{
	public class PlanSetModel
	{
		public string ElementList { get; }
		public int IDC { get; }
		public string Object { get; set; }
		public int Devices { get; set; }
		public string From { get; }
		public NameItem[] Plans { get; }

		public PlanSetModel(DBStorage stg, int idorg, int[] idcars)
		{
			IDC = idorg;
			// The PelriMex are joined with commas, so [3,7] gives "3,7".
			ElementList = string.Join(",", idcars.Select(p => p.ToString()));
			// Only plans whose State is set are offered. The period label is part of the name, as
			// in "(daily) Basic", so OrderBy groups plans by period label first and by plan name
			// second.
			Plans = stg.BillingPlans.Where(p => p.State).ToArray()
				.Select(p => new NameItem(p.ID, "(" + (p.BillingPeriod == DBLayer.BillingPeriod.Day ? Localizer.Billing.PeriodDaily : Localizer.Billing.PeriodMonthly) + ") " + p.Name))
				.OrderBy(p => p.Name)
				.ToArray();
			// With several devices the label is a count, so 3 IDs give the Objects text plus ":
			// 3". With one, it is that car's name, so this branch needs at least one ID that Cars
			// can find.
			Object = idcars.Length > 1
				? Common.Objects + ": " + idcars.Length
				: stg.Cars.Find(idcars[0]).Name;
			// Uses local time, not UTC.
			From = DateTime.Now.ToString(Common.FMT_DateTime);
		}
		/// <summary>
		/// Fills only the organization, element list and start time, leaving Plans and Object null
		/// and Devices 0.
		/// </summary>
		public PlanSetModel(int idc, int[] pelrimex)
		{
			IDC = idc;
			ElementList = string.Join(",", pelrimex.Select(p => p.ToString()));
			From = DateTime.Now.ToString(Common.FMT_DateTime);
		}
	}
	public class BillingSettingsModel
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public int WarningBalance { get; set; }
		public int MaxCredit { get; set; }

		public bool WBSendMail { get; set; }
		public string WBMail { get; set; }

		public bool MCSendMail { get; set; }
		public string MCMail { get; set; }

		public string WBTemplate { get; set; }
		public string MCTemplate { get; set; }
	}
	public class PaymentPlanEditModel
	{
		public DBBillingPaymentPlan Item { get; set; }
		public NameItem[] Plans { get; set; }
		public NameItem[] BillingTypes { get; set; }

		public string ValidUntil { get; set; }
		public PaymentPlanEditModel() { }
		/// <summary>
		/// When no plan has this id, starts a new unsaved plan owned by the current user, with a
		/// fresh UID, UTC creation time and the unnamed label.
		/// </summary>
		public PaymentPlanEditModel(DBStorage stg, int id, IUserInfo currentUser)
		{
			var item = stg.BillingPlans.Find(id);
			if (item == null) {
				item = new DBBillingPaymentPlan();
				item.IDUSER = currentUser.ID;
				item.UID = Guid.NewGuid();
				item.Created = DateTime.UtcNow;
				item.Name = Common.Unnamed;
			}
			Item = item;
			// A null comment becomes empty so the form never shows null.
			if (Item.Comment == null) Item.Comment = "";
			ValidUntil = Item.ValidUntil.HasValue ? Item.ValidUntil.Value.ToString(Common.FMT_DateTime) : "";
			// Choices start with "-" at ID -1, then every plan except this one, so a plan is never
			// offered as its own choice. For a new plan, no ID matches, so all plans appear.
			Plans = new[] { new NameItem(-1, "-") }
				.Concat(stg.BillingPlans.Where(p => p.ID != id).ToArray().ToNameItems())
				.ToArray();
			// Only daily and monthly periods are offered, each keyed by its enum value.
			BillingTypes = new NameItem[]
			{
				new NameItem((int)BillingPeriod.Day, Localizer.Billing.PeriodDaily),
				new NameItem((int)BillingPeriod.Month, Localizer.Billing.PeriodMonthly),
			};
		}
	}

	public class JBillingPayment
	{
		public int ID { get; }
		public string D { get; }
		public string T { get; }
		public int IDORG { get; }
		public string Org { get; }
		public double? APLUS { get; }
		public double? AMINUS { get; }
		public int IDT { get; }
		public string Type { get; }
		public string Comments { get; }
		public bool CanEdit { get; }
		public string OPSIcon { get; }
		public string OPSName { get; }
		public double? OPSAmount { get; }


		/// <summary>
		/// Both dictionaries must contain the record's IDORG and IDT, since the indexers throw
		/// KeyNotFoundException on a missing key.
		/// </summary>
		public JBillingPayment(DBBillingPayment p, Dictionary<int, string> orgs, Dictionary<BillingPaymentType, string> typeNames)
		{
			ID = p.ID;
			IDORG = p.IDORG;
			D = p.DT.ToShortDateString();
			T = p.DT.ToShortTimeString();
			Comments = p.Comment;
			Org = orgs[p.IDORG];
			Type = typeNames[p.IDT];
			IDT = (int)p.IDT;
			CanEdit = p.CanEdit;
			OPSAmount = p.OPSAmount;
			// Splits the amount into credit and debit columns. Normal and Repay credit, and Device
			// debits. Correct credits when positive and otherwise debits the negation, so -50
			// shows AMINUS 50 and 0 shows AMINUS 0. Promise fills both columns, and any other type
			// leaves both null.
			switch (p.IDT) {
			case BillingPaymentType.Normal:
				APLUS = p.Amount;
				// Icon and name both carry the online payment type's enum name, or null when
				// online payment is disabled.
				OPSIcon = p.OPSType != OnlinePaymentType.Disabled ? p.OPSType.ToString() : null;
				OPSName = p.OPSType != OnlinePaymentType.Disabled ? p.OPSType.ToString() : null;
				break;
			case BillingPaymentType.Device:
				AMINUS = p.Amount;
				break;
			case BillingPaymentType.Correct:
				if (p.Amount > 0)
					APLUS = p.Amount;
				else
					AMINUS = -p.Amount;
				break;
			case BillingPaymentType.Repay:
				APLUS = p.Amount;
				break;
			case BillingPaymentType.Promise:
				APLUS = AMINUS = p.Amount;
				break;
			}
		}

		/// <summary>
		/// A negative id means every accessible organization whose State is set. A non-negative id
		/// is kept only if it is in that set, otherwise an empty ID array is queried. Rows come
		/// back ordered by DT ascending.
		/// </summary>
		public static JBillingPayment[] Load(DBStorage stg, int id, DateTime sdLOCAL, DateTime edLOCAL, BillingPaymentType? type, IUserInfo CurrentUser, Dictionary<BillingPaymentType, string> TypeNames)
		{
			var okPelrimex = CurrentUser.AllowedOrgs(RoleRights.Subscribers).ToPelriMex(p => p.State);
			var items = stg.GetPayments(id < 0 ? okPelrimex : okPelrimex.Contains(id) ? new int[] { id } : new int[0], sdLOCAL, edLOCAL, type);
			var orgs = CurrentUser.AllowedOrgs(RoleRights.Subscribers).ToNameDictionary();
			return items.OrderBy(p => p.DT).Select(p => new JBillingPayment(p, orgs, TypeNames)).ToArray();
		}
	}

	public class JBillingDeviceAccess
	{
		/// <summary>
		/// Kept as a DateTime only so Load can order the merged rows.
		/// </summary>
		internal DateTime DT;
		public int ID { get; }
		public string D { get; }
		public string T { get; }
		public int IDO { get; }
		public string O { get; }
		public string Type { get; }
		public string A { get; }
		public string U { get; }
		public string Icon { get; }
		public string N { get; }
		public JBillingDeviceAccess()
		{
		}
		/// <summary>
		/// O starts as the stored object name. When the car is known and is a device, the icon is
		/// its 32-pixel image and N is its VehicleRegNumber property if present. For a non-device
		/// node, the name is taken from the car record with no icon.
		/// </summary>
		private JBillingDeviceAccess(DBBillingDeviceAccess item, Dictionary<int, DBCar> cars, Func<Guid, MainImageProps> getImage, Dictionary<int, DBBillingPaymentPlan> plans, Dictionary<Guid, string> props)
		{
			ID = item.ID;
			DT = item.DT;
			D = item.DT.ToShortDateString();
			T = item.DT.ToShortTimeString();
			IDO = item.IDCAR ?? 0;
			O = "";
			Icon = "";
			if (item.IDCAR.HasValue) {
				O = item._Object;
				if (cars.TryGetValue(item.IDCAR.Value, out var obj)) {
					if (obj.Type == GroupNodeType.Device) {
						Icon = ImageUrl.CarImage(getImage(obj.UID), 32, true);
						if (props.TryGetValue(obj.UID, out var alias)) {
							N = alias;
						}
					} else {
						Icon = "";
						O = obj.Name;
					}
				}
			}
			switch ((BillingAccessAction)item.Action) {
			case BillingAccessAction.SetPlan:
				Type = Localizer.Account.SetPlan;
				if (item.IDPP.HasValue) {
					// The plans dictionary must hold this ID. A reads like "Basic, PPD=1.50", or
					// PPM for a non-daily plan, with invariant culture so the separator is always
					// a dot.
					var plan = plans[item.IDPP.Value];
					A = plan.Name + ", " + (plan.BillingPeriod == BillingPeriod.Day ? "PPD" : "PPM") + "=" + plan.PPD.ToString("F2", CultureInfo.InvariantCulture);
				}
				break;
			case BillingAccessAction.State:
				Type = Localizer.Account.ChangeState;
				switch ((BillingAccessOperation)item.Value) {
				case BillingAccessOperation.Inherited: A = Localizer.Account.SetToParent; break;
				case BillingAccessOperation.Off: A = Localizer.Common.Disabled; break;
				case BillingAccessOperation.On: A = Localizer.Common.Enabled; break;
				}
				break;
			case BillingAccessAction.SIM:
				Type = "SIM";
				break;
			}
			// The comment is appended to the action text, as in "Enabled, note". With no action
			// text the comment alone is used, or an empty string.
			if (!string.IsNullOrEmpty(A)) {
				if (!string.IsNullOrEmpty(item.Comment)) {
					A += ", " + item.Comment;
				}
			} else A = item.Comment ?? "";
			// U is empty when no user is recorded, and "unknown" when a user ID exists but its
			// login is null.
			U = item.IDUSER.HasValue ? item._UserLogin ?? "unknown" : "";
		}


		/// <summary>
		/// Without idorg, every accessible organization with billing enabled is used; with idorg,
		/// only that one if the user may reach it. An object outside those organizations' cars
		/// returns no rows.
		/// </summary>
		public static JBillingDeviceAccess[] Load(DBStorage stg, int? idorg, DateTime sdLOCAL, DateTime edLOCAL, int idobject, IGlobalSettingsContainer settingsContainer, IUserInfo CurrentUser)
		{
			var orgPelriMex = !idorg.HasValue
				? CurrentUser.AllowedOrgs(RoleRights.Subscribers).ToPelriMex(p => p.Billing.IsEnabled)
				: CurrentUser.AllowedOrg(RoleRights.Subscribers, idorg.Value, false) != null ? new[] { idorg.Value } : new int[0];
			var cars = stg.Cars.Where(p => orgPelriMex.Contains(p.IDC)).ToDictionary(p => p.ID);
			if (!cars.TryGetValue(idobject, out var car)) {
				return new JBillingDeviceAccess[0];
			}
			// A device selects its group and itself, so device 42 in group 7 gives idg 7 and idc
			// 42. Group 7 itself gives idg 7 and idc null.
			var idg = car.Type == GroupNodeType.Device ? car.IDG : idobject;
			var idc = car.Type != GroupNodeType.Device ? null : (int?)idobject;
			var plans = stg.BillingPlans.ToDictionary(p => p.ID);
			var items = stg.GetJournalItems(orgPelriMex, sdLOCAL, edLOCAL, idg, idc);
			return items
				.GroupBy(p => p.IDORG)
				.SelectMany(item => {
					var orgID = item.Key;
					var settings = settingsContainer.Get(CurrentUser.AllowedOrg(RoleRights.Subscribers, orgID, true).UID);
					var ouids = cars.Values.ToUIDs(p => p.IDC == orgID);
					var props = stg.GetProperties(orgID,ouids, "VehicleRegNumber").AsStrings("VehicleRegNumber");
					var res = items
						.Where(p => p.IDORG == orgID)
						.Select(p => new JBillingDeviceAccess(p, cars, uid => settings.GetImage(ElementType.Device, uid), plans, props));
					return res
						.ToArray();
				})
				.OrderBy(p => p.DT)
				.ToArray();
		}

	}


	public class JBillingPlanItem
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public bool State { get; set; }
		public string Period { get; set; }
		public string PPD { get; set; }
		public string Comment { get; set; }
		public string ValidUntil { get; set; }
		public int AffectedExp { get; set; }
		public int AffectedImp { get; set; }
		public JBillingPlanItem() { }
		private JBillingPlanItem(DBBillingPaymentPlan from)
		{
			ID = from.ID;
			Name = from.Name;
			State = from.State;
			// Invariant culture with two decimals, so 1.5 becomes "1.50".
			PPD = from.PPD.ToString("F2", CultureInfo.InvariantCulture);
			Comment = from.Comment ?? "";
			ValidUntil = from.ValidUntil?.ToShortDateTimeString() ?? "";
			switch (from.BillingPeriod) {
			case BillingPeriod.Day: Period = Localizer.Billing.PeriodDaily; break;
			case BillingPeriod.Month: Period = Localizer.Billing.PeriodMonthly; break;
			// Periods other than day and month fall back to the enum name.
			default: Period = from.BillingPeriod.ToString(); break;
			}
		}
		/// <summary>
		/// Counts each plan's device entries for the organization, ignoring entries with no plan.
		/// Own entries go to AffectedImp and others to AffectedExp, so 3 own and 1 other give 3 and
		/// 1. Every plan is listed regardless of State, and unused ones show 0 and 0.
		/// </summary>
		public static JBillingPlanItem[] Load(DBStorage stg, int idorg)
		{
			var planItems = stg.GetDevicePlanItems(idorg).Where(p => p.Value.IDPP.HasValue)
				.GroupBy(p => p.Value.IDPP.Value)
				.ToDictionary(p => p.Key, p => (Own: p.Count(c => c.Value.IsOwn), NonOwn: p.Count(c => !c.Value.IsOwn)));
			return stg.BillingPlans
				.ToArray()
				.Select(p => new JBillingPlanItem(p) {
					AffectedImp = planItems.TryGetValue(p.ID, out var v) ? v.Own : 0,
					AffectedExp = planItems.TryGetValue(p.ID, out v) ? v.NonOwn : 0
				})
				.ToArray();
		}
	}
}
