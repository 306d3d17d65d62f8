/*
 * Holds default display text for two groups of interface labels, one for the introductory screen
 * tour and one for billing. Each group is a class of public string fields marked with the
 * Translatable attribute. Each class exposes a static Default instance built from the field
 * initializers, so code reading Default fields gets the text written here unless a field of that
 * shared instance is reassigned. The fields are mutable instance fields rather than constants, so
 * a separate instance can carry different text.
 */
using GarraTix;

namespace Web.Localization
{
	#region Localization objects

	/// <summary>
	/// wizard element
	/// </summary>
	[Translatable]
	public class Intro
	{
		/// <summary>
		/// Built once, when the class is first used. Readonly fixes only the reference, so
		/// assigning a field through Default changes the text seen by every reader of Default.
		/// </summary>
		public static readonly Intro Default = new Intro();

		/// <summary>
		/// Each field's initializer is its default text; a field added without an initializer would
		/// start as null.
		/// </summary>
		[Translatable]
		public string Orgs = "Initial screen - orgs";
		[Translatable]
		public string Cars = "Initial screen - cars";
		/// <summary>
		/// list of tabs
		/// </summary>
		[Translatable]
		public string SwitchTabs = "Initial screen - switch tabs";
		/// <summary>
		/// trip tab
		/// </summary>
		[Translatable]
		public string Trips = "Initial screen - trips tab";
		[Translatable]
		public string Stages = "Initial screen - states tab";
		[Translatable]
		public string Map = "Initial screen - maps element";
		[Translatable]
		public string MapSelector = "Initial screen - select maps";
		[Translatable]
		public string TrackSettings = "Initial screen - tracks settings filter";
		[Translatable]
		public string GFSettings = "Initial screen - events filter";
		[Translatable]
		public string StageSettings = "Initial screen - states of   filter";
		[Translatable]
		public string RunReports = "Initial screen - run reports";
		[Translatable]
		public string FastReports = "Initial screen - fast reports";
		[Translatable]
		public string ReportSchedule = "Initial screen - report scheduler";
		[Translatable]
		public string Charts = "Initial screen - charts";
		[Translatable]
		public string LastInfo = "Initial screen - last info";
		[Translatable]
		public string ShowHideWindows = "Initial screen - show-hide windows";
		[Translatable]
		public string UserSettings = "Initial screen - user settings";
		[Translatable]
		public string SettingsEditor = "Initial screen - settings editor";
		/// <summary>
		/// button "Next"
		/// </summary>
		[Translatable]
		public string ButtonNext = "Button - next";
		/// <summary>
		/// button "Previous"
		/// </summary>
		[Translatable]
		public string ButtonPrev = "Button - prev";
		/// <summary>
		/// button "Skip tour"
		/// </summary>
		[Translatable]
		public string ButtonSkip = "Button - skip";
		/// <summary>
		/// button "Finish"
		/// </summary>
		[Translatable]
		public string ButtonThanks = "Button - thank";
		[Translatable]
		public string Hello = "Button - hello";
		/// <summary>
		/// The last group of fields covers the cars toolbar, map clustering, map tools and the demo
		/// tour. Each is a separate string, so each can get its own text.
		/// </summary>
		[Translatable]
		public string CarsToolbar = "Initial screen - cars toolbar";
		[Translatable]
		public string MapClustering = "Initial screen - map clustering";
		[Translatable]
		public string MapTools = "Initial screen - map tools";
		[Translatable]
		public string DemoTour = "Demo tour element";
	}

	[Translatable]
	public class Billing
	{
		/// <summary>
		/// Same pattern as Intro.Default: one shared instance whose fields start with the default
		/// values below.
		/// </summary>
		public static readonly Billing Default = new Billing();

		[Translatable]
		public string BalanceBegin = "Billing - balance begin";
		[Translatable]
		public string BalanceCurrent = "Billing - balance current";
		[Translatable]
		public string Payments = "Billing - payments";
		[Translatable]
		public string Withdrawals = "Billing - withdrawals";
		[Translatable]
		public string ActivePromises = "Billing - activePromises";
		[Translatable]
		public string ActivePromisesAmount = "Billing - activePromises Amount";
		[Translatable]
		public string DevicesEnabled = "Billing - devices enabled";
		[Translatable]
		public string DevicesDisabled = "Billing - devices disabled";
		[Translatable]
		public string Plans = "Billing - Plans";
		/// <summary>
		/// BillingCaption starts with the same text as Plans, but the two are separate fields, so
		/// changing one leaves the other as it is.
		/// </summary>
		[Translatable]
		public string BillingCaption = "Billing - Plans";
		[Translatable]
		public string DeviceAccess = "Billing - Access to device";
		[Translatable]
		public string Journal = "Billing - Journal";
		[Translatable]
		public string Enabled = "Billing - enable";
		[Translatable]
		public string Period = "Billing - period";
		[Translatable]
		public string PeriodDaily = "Billing - daily period";
		[Translatable]
		public string PeriodMonthly = "Billing - monthly period";
		[Translatable]
		public string PeriodDayOfMonth = "Billing - day of month";
		[Translatable]
		public string PeriodLastDay = "Billing - last day of month";
		[Translatable]
		public string CantChangePlanUse = "Billing - can not change plan to cug";
		[Translatable]
		public string SelectDevice = "Select device";
		/// <summary>
		/// The next three texts name device events: a change of state, of plan and of SIM card.
		/// </summary>
		[Translatable]
		public string ObjectStateChanged = "Device state changed";
		[Translatable]
		public string ObjectPlanChanged = "Device plan changed";
		[Translatable]
		public string SIMInfoChanged = "SIM card for devuce changed";
		/// <summary>
		/// The two balance messages differ by threshold, one for the warning value and one for the
		/// minimum value.
		/// </summary>
		[Translatable]
		public string MessageBalanceWarning = "Account balance reached warning value";
		[Translatable]
		public string MessageMaxCreditReached = "Account balance reached minimum value";
		/// <summary>
		/// Acquirer percent text comes in a general form and in separate forms for the customer and
		/// the owner.
		/// </summary>
		[Translatable]
		public string AcquirerPercent = "Acquirer Percent";
		[Translatable]
		public string OnlinePaymentsVia = "Online payment over";
		[Translatable]
		public string AcquirerPercentCustomer = "Acquirer Percent for customer";
		[Translatable]
		public string AcquirerPercentOwner = "Acquirer Percent for owner";
		[Translatable]
		public string ChangePaymentSystem = "Request for change merchant";
		/// <summary>
		/// PaymentSystemChanged and InstalledSIMCards start with a bare identifier as their text
		/// rather than a descriptive phrase.
		/// </summary>
		[Translatable]
		public string PaymentSystemChanged = "PaymentSystem";
		[Translatable]
		public string InstalledSIMCards = "InstalledSIMCards";
		/// <summary>
		/// The last two texts concern clearing a plan or a state back to the parent.
		/// </summary>
		[Translatable]
		public string ClearPlanToParent = "Clear plan to parent";
		[Translatable]
		public string ClearStateToParent = "Clear state to parent";
	}
	#endregion
}
