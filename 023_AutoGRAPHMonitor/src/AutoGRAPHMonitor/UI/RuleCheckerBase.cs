/*
 * Checks monitoring rules against incoming device data and turns rule hits into notifications.
 * processCheckRule is the entry point. It stores the online info on the item container and runs
 * the single-value ("final") rules first. Then, unless the source is final-only, it fills in
 * missing coordinates, finds where the new tabular rows begin and runs the tabular rules from that
 * row. Both paths look up the rule's parameter through getDevPrmInfo, get switch points from
 * GetSwitchIndexes_Extenders and pass them to processCheckRuleResult, which builds a NotifyInfo
 * for each kept point and hands it to processNotify. The item container keeps state between calls:
 * accumulators, last data time and coordinates, and the event times already notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SRP = GarraTix.SwitchPointType;
using SPI = GarraTix.SwitchPointInfo;
using RSComparers = AutoGRAPHMonitor.RuleSettingComparers;

using TKHelpers;
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarraTix;

namespace AutoGRAPHMonitor.UI
{
	/// <summary>
	/// Subclasses supply logging, address lookup and notify delivery. They may also replace ID,
	/// which prefixes the log lines.
	/// </summary>
	public abstract class RuleCheckerBase
	{
		/// <summary>
		/// Arguments in order: rule ID, list name ("tabular" or "final"), parameter name.
		/// </summary>
		private const string E_PARM_NOT_FOUND = "Rule={0}, can't find parameter [{1}]: {2}";
		protected const string DT_FORMAT = "dd.MM.yyyy HH:mm:ss";
		const string INFO_SKIP = "{0}: schedule enabled & active, rule skipped ({1} / {2})";
		const string LOG2_TOO_FAST = "{0}: too fast, ignored ({1}, point={2})";
		/// <summary>
		/// {3} takes the event duration in whole seconds, which is passed after the point.
		/// </summary>
		const string LOG2_TOO_SHORT_EVENT = "{0}: too short event (less than minDuration, {3} seconds), ignored ({1}, point={2})";
		const string LOG2_ENQUEUE_NOTIFY = "{0}: Enqueue notify [{1}/{2}/{3}] {4} messages";
		/// <summary>
		/// The two call sites fill these placeholders with different values: rule data in
		/// processCheckRuleResult, and the time range and serial in processCheckRule.
		/// </summary>
		private const string PROC_DATA = "checkRules [{4}]: {0} - {1}, items={2}, lastDT={3}";

		protected abstract void Log(bool isDEBUG, string formatString, params object[] values);
		protected string ID = "RuleCheckerBase";
		public abstract string GetAddress(Coordinates c);
		protected abstract void processNotify(ItemContainer itemContainer, GroupOrElementInfo elementInfo, RuleContainer ruleContainer, NotifyInfo ni);

		/// <summary>
		/// Returns the total item count that processCheckRuleResult reports for the enabled tabular
		/// rules, not the number of notifications sent.
		/// </summary>
		protected int checkParamTabular(DataArrays arr, ItemContainer itemContainer,
			ReportTimeSpan rts, int startFromIndex, GetValueHelpers helpers, IDataViewerFormatters dataViewerFormatters)
		{
			var tuplesResult = 0;
			var listTable = itemContainer.RulesTabular.Where(c => c.Value.State).ToArray();
			if (!listTable.Any())
				return tuplesResult;

			bool debug_mode = false;
			// A single SwitchIndexesParams over the container's tabular accumulator serves every
			// rule in the loop. The false flag marks it as not final; the final path passes true.
			var swIndexesPrms = new SwitchIndexesParams(itemContainer.tabularAccumulator, arr, false);

			for (int ti = 0; ti < listTable.Length; ti++)
			{
				var dt = listTable[ti];
				try
				{
					var ruleST = dt.Value.Rule;

					var al = this.getDevPrmInfo(ruleST, arr.tabularPrmsGroupInfoArray, "tabular");
					if (al == null)
						continue;

					// The parameter's data sits at creationIndex and its companion array at
					// creationIndex + 1. The final path reads oi.final with the same pair layout.
					var res = GetSwitchIndexes_Extenders.GetSwitchIndexesTabular(
						ruleST, swIndexesPrms,
						arr.tabular[al.creationIndex], arr.tabular[al.creationIndex + 1], startFromIndex, new ComparerParams(dt.Value, al, helpers),
						new ValidatorDelegate[0], false, current: null);

					if (res == null)
						continue;

					if (res.Items.Length > 0)
					{
						tuplesResult += processCheckRuleResult(res, dt.Value, itemContainer, arr, rts, dataViewerFormatters);
					}
				}
				catch (Exception e_)
				{
					// The catch is inside the loop, so a rule that throws is logged and the
					// remaining rules still run.
					Log(debug_mode, "Rule={0}, {1}/{2}, Exception occurs: {3}", dt.Key, dt.Value, dt.Value.Rule.Value1, e_.Message);
				}
			}

			return tuplesResult;
		}

		/// <summary>
		/// Returns null, so the caller skips the rule, in three cases: the rule has neither
		/// comparerIn nor comparerOut, it is schedule-restricted, or its parameter matches no entry
		/// by name and then by alias.
		/// </summary>
		private DevPrmInfo getDevPrmInfo(
			RuleSetting pcr, DevPrmsGroupInfo[] prmsArr, string listNameForLog)
		{
			{
				RSComparers.ComparerDelegate comparer = pcr.comparerIn;

				if (comparer == null && null == pcr.comparerOut)
				{
					Log(true, "RuleCheckerBase::getDevPrmInfo, " +
						"empty condition or condition without switch off, this rule skipped [{0}], execType={1}",
						pcr, pcr.ExecType);
					return null;
				}
			}

			if (pcr.IsScheduleRestricted())
			{
				Log(isDEBUG: true, formatString: INFO_SKIP, values: new object[] { this.ID, pcr.ID, pcr.Parameter });
				return null;
			}

			var res = ExtendersCommon.getByName(prmsArr, pcr.Parameter) ??
				ExtendersCommon.getByAlias(prmsArr, pcr.Parameter);

			if (res == null)
			{
				Log(isDEBUG: true, formatString: E_PARM_NOT_FOUND, values: new object[] { pcr.ID, listNameForLog, pcr.Parameter });
			}
			return res;
		}

		protected int checkParamFinal(DataArrays arr, OnlineInfo oi,
			ReportTimeSpan rts, ItemContainer itemContainer,
			RuleContainer ruleContainer,
			GetValueHelpers helpers,
			IDataViewerFormatters dataViewerFormatters)
		{
			// Runs only the rule bound to the event source. Unlike the overload below, it has no
			// accumulator seeding step and uses GetSwitchIndexesFinal.
			var al = this.getDevPrmInfo(ruleContainer.Rule, arr.finalPrmsGroupInfoArray, "final");
			if (al == null)
				return 0;

			var res = GetSwitchIndexes_Extenders.GetSwitchIndexesFinal(ruleContainer.Rule, oi, arr, new ComparerParams(ruleContainer, al, helpers), arr.finalPrmsGroupInfoArray);


			if (res == null || !res.Items.Any()) return 0;

			return processCheckRuleResult(res, ruleContainer, itemContainer,
				arr, rts, dataViewerFormatters);
		}

		/// <summary>
		/// Вызывается даже если в одиночном Data Package-е нет ни слова о текущем параметре
		/// </summary>
		/// <param name="oi">so = SELECT * FROM ONLINE_INFO WHERE CONTROLLER_ID = serialNum</param>
		protected int checkParamFinal(DataArrays arr, OnlineInfo oi,
			ReportTimeSpan rts, ItemContainer itemContainer,
			GetValueHelpers helpers,
			IDataViewerFormatters dataViewerFormatters)
		{
			// Runs every enabled final rule as a comparison between the previous and current
			// values held in the container's final accumulator.
			var tuplesResult = 0;

			var listTuples = itemContainer.RulesFinal.Where(c => c.Value.State).ToArray();
			if (!listTuples.Any())
			{
				return tuplesResult;
			}

			// Если в пакете одиночного формата нет параметров для текущего правила
			// То результат = 0
			if (itemContainer.finalAccumulator.IsEmpty())
			{
				// With an empty accumulator there is nothing to compare against. Each rule's
				// current value is stored, and 0 is returned, so comparisons begin on the next
				// package.
				foreach (var dt in listTuples)
				{ // обновление значений в аккумуляторе, условие будет вычисляться по этому аккумулятору
					var al = ExtendersCommon.getByName(arr.finalPrmsGroupInfoArray, dt.Value.Rule.Parameter) ??
						ExtendersCommon.getByAlias(arr.finalPrmsGroupInfoArray, dt.Value.Rule.Parameter);

					if (al != null)
					{
						itemContainer.finalAccumulator.SetValue(dt.Value.Rule.ID, oi.final[al.creationIndex].GetValue(0), oi.finalFields.LastUDT);
					}
				}
				return tuplesResult;
			}

			// WARNING: temporary
			var savedCrds = arr.crds;
			// arr.crds and arr.udt are replaced by two-entry arrays (previous, current). Their
			// positions then match the two-entry values array below. The originals are put back
			// before returning.
			var savedUdt = arr.udt;
			// When the package has no coordinates, the last known coordinates stand in for the
			// current point.
			arr.crds = new Coordinates[2] { itemContainer.LastCoords,
				oi.finalFields.Coords == Coordinates.Empty ? itemContainer.LastCoords : oi.finalFields.Coords };
			arr.udt = new DateTime[2] { itemContainer.LastUDT, oi.finalFields.LastUDT };

			// final condition в любом случае проверяется по аккумулятору
			var tabularAcc_ = new SwitchIndexesParams(itemContainer.finalAccumulator, arr, true);

			foreach (var dt in listTuples)
			{
				var ruleST = dt.Value.Rule;

				// (1) Проверка условий по одиночным параметрам
				var al = this.getDevPrmInfo(ruleST, arr.finalPrmsGroupInfoArray, "final");

				if (al == null)
					continue;

				// A rule added after seeding has no stored previous value. It is seeded here and
				// first compared on the next call.
				if (!itemContainer.finalAccumulator.GetValue(ruleST.ID, null, out object prevValue))
				{
					itemContainer.finalAccumulator.SetValue(ruleST.ID, oi.final[al.creationIndex].GetValue(0), oi.finalFields.LastUDT);
					continue;
				}

				// Example: stored 10, new reading 25 gives values {10, 25}. Index 0 pairs with the
				// container's LastUDT and index 1 with the package time.
				var values = new object[] { prevValue, oi.final[al.creationIndex].GetValue(0) };
				var keyValues = oi.final[al.creationIndex + 1];
				if (keyValues == null)
				{
					Log(true, "checkParamFinal: value array is missing, rule={0}", ruleST);
					continue;
				}

				var tabularRes = GetSwitchIndexes_Extenders.GetSwitchIndexesTabular(
					ruleST, tabularAcc_,
					values, keyValues,
					startFromIndex: 0,
					new ComparerParams(dt.Value, al, helpers),
					new ValidatorDelegate[0],
					isFinal: true, current: null);

				if (tabularRes != null && tabularRes.Items.Any())
				{
					tuplesResult += this.processCheckRuleResult(tabularRes, dt.Value, itemContainer, arr, rts, dataViewerFormatters);
				}
			}

			// These become the "previous" entries of the two-entry arrays on the next call.
			itemContainer.LastUDT = oi.finalFields.LastUDT;
			itemContainer.LastCoords = oi.finalFields.Coords;
			arr.crds = savedCrds;
			arr.udt = savedUdt;
			return tuplesResult;
		}

		/// <summary>
		/// Вычисление глобальных индексов срабатываний - GetSwitchIndexesResult;
		/// </summary>
		private int processCheckRuleResult(GetSwitchIndexesResult res,
			RuleContainer ruleContainer,
			ItemContainer itemContainer,
			DataArrays arr, ReportTimeSpan rts,
			IDataViewerFormatters dataViewerFormatters)
		{
			// If the device element cannot be found, nothing is notified and 0 is returned, even
			// when points exist.
			if (!ruleContainer.shellProvider.GetElementGuids(ElementType.Device).TryGetValue(itemContainer.ElementID, out var elementInfo))
			{
				Log(false, "{0}: element not found, ElementID={1}", this.ID, itemContainer.ElementID);
				return 0;
			}
			var getValueHelpers = new GetValueHelpers(shellProvider: ruleContainer.shellProvider,
				GetAddress, dataViewerFormatters, initComputeInfo: arr.computeInfo, addrBase: null);

			// ANY keeps every point, EVENT keeps only BeginIndex points and INTERVAL keeps only
			// TimeAdjacentEvent points. Any other execution type keeps none.
			foreach (var point in res.Items
				.Where(pp => ruleContainer.Rule.ExecType == RuleExecuteType.ANY ||
					(ruleContainer.Rule.ExecType == RuleExecuteType.EVENT && pp.PointType == SRP.BeginIndex) ||
					(ruleContainer.Rule.ExecType == RuleExecuteType.INTERVAL && pp.PointType == SRP.TimeAdjacentEvent)))
			{
				// The raw info is lazy, so it is built only when a point passes every check in the
				// inner method. It is then shared by the later points of this result.
				var ni = processCheckRuleResult(res, point, ruleContainer.Rule, itemContainer, getValueHelpers,
					new Lazy<NotifyInfoRaw>(valueFactory: () =>
					{
						var ntfInfoRoot = new NotifyInfoRaw(rts, itemContainer.LastDataTime, files: null)
						{
							Files = arr.loadersInfo?.Select(c => new NotifyInfoRawFile(c)).ToArray()
						};
						return ntfInfoRoot;
					}));
				if (ni == null) continue;

				this.processNotify(itemContainer, elementInfo, ruleContainer, ni);
			}
			this.Log(isDEBUG: true, PROC_DATA, this.ID, ruleContainer.Rule.ID, ruleContainer.Rule.Parameter,
				ruleContainer.Rule.Severity, res.Items.Length);

			// Counts all switch points, including those filtered out or rejected.
			return res.Items.Length;
		}

		/// <summary>
		/// Получить объект извещения (созданный из Rule и Condition Point)
		/// </summary>
		private NotifyInfo processCheckRuleResult(GetSwitchIndexesResult res, SPI point,
			RuleSetting currentRule, ItemContainer currentItemContainer,
			GetValueHelpers helpers, Lazy<NotifyInfoRaw> valueFactory)
		{
			// Checks run in order, and the first that fails drops the point: age, minimum
			// duration, ignore period, then duplicate event time.
			var dtn = DateTime.UtcNow;

			var B_L = dtn;

			// Events more than seven days before the current UTC time are dropped; an event eight
			// days old never notifies.
			var B_U = B_L.AddDays(-7);

			if (point.DTEvent < B_U)
				return null;

			// Points without a duration skip this check. With MinDuration 30, a 12-second event is
			// dropped.
			if (point.Duration.HasValue)
			{
				var dur = point.Duration.Value;

				if (dur.TotalSeconds < currentRule.MinDuration)
				{ // ignore too short alerts
					Log(isDEBUG: true, formatString: LOG2_TOO_SHORT_EVENT, this.ID, point.DTEvent.ToLocalTime().ToString(DT_FORMAT), point.Point, (int)point.Duration.Value.TotalSeconds);
					return null;
				}
			}

			// Only the time-of-day part of IgnorePeriod is passed as the period.
			if (currentItemContainer.isTooFast(currentRule.ID, currentRule.Action.IgnorePeriod.TimeOfDay))
			{
				Log(isDEBUG: false, formatString: LOG2_TOO_FAST, values: new object[] { this.ID, point.DTEvent.ToLocalTime().ToString(DT_FORMAT), point.Point });
				return null;
			}

			// EventPoints is keyed by event time across all rules of this container, so a second
			// point at the same instant is dropped. Recording it here makes any later point with
			// that time a duplicate.
			if (currentItemContainer.EventPoints.ContainsKey(point.DTEvent))
			{
				return null;
			}
			currentItemContainer.EventPoints.Add(point.DTEvent, res.Parm.name);

			return new NotifyInfo(swResult: res,
				spi: point,
				parameterReplacements: new Dictionary<string, string>(),
				helpers: helpers,
				rawInfo: valueFactory.Value);
		}

		/// <summary>
		/// основная логическая функция из главного цикла FormMain
		/// </summary>
		protected bool processCheckRule(IZennoDor shellProvider,
			EventSource eventSource,
			DataArrays arr, OnlineInfo oi, GarraTix.ReportTimeSpan rts,
			IDataViewerFormatters dataViewerFormatters)
		{

			var itemContainer = eventSource.ItemContainer;
			// The container keeps this online info from here on.
			itemContainer.OnlineInfo = oi;


			Log(isDEBUG: true, PROC_DATA,
				rts.startDateTime.ToString(DT_FORMAT), rts.endDateTime.ToString(DT_FORMAT),
				arr.udt == null ? "NULL" : arr.udt.Length.ToString(),
				arr.udt == null || arr.udt.Length == 0 ? "NULL" : arr.udt[arr.udt.Length - 1].ToLocalTime().ToString(DT_FORMAT),
				itemContainer.Serial);


			/***********************************************************************************************************
			 * Обработка параметров ВСЕХ форматов
			 * **/
			var helpers = new GetValueHelpers(shellProvider, GetAddress, dataViewerFormatters, initComputeInfo: arr.computeInfo, addrBase: null);


			// The final-rule results are not used here; only the tabular path decides the return
			// value.
			if (oi.final != null && arr.finalPrmsGroupInfoArray != null) // null при получении по FTP
			{
				if (!ReferenceEquals(eventSource.Rule, null))
					this.checkParamFinal(arr, oi, rts, itemContainer,
						ruleContainer: eventSource.Rule,
						helpers: helpers, dataViewerFormatters: dataViewerFormatters);
				else
					this.checkParamFinal(arr, oi, rts, itemContainer,
						helpers: helpers, dataViewerFormatters: dataViewerFormatters);
			}


			/***********************************************************************************************************
			 * Обработка параметров ТАБЛИЧНЫХ форматов
			 * **/
			if (eventSource.IsFinalOnly)
				return true;

			// Final-only sources have already returned true. Otherwise, missing timestamps or
			// tabular data ends the call with false.
			if ((arr.udt == null || arr.udt.Length <= 0 || arr.tabular == null || arr.tabularPrmsGroupInfoArray == null))
				return false;

			// Without coordinates, each timestamp gets one shared value: the package coordinates,
			// or the last known ones when those are absent or empty. This keeps crds the same
			// length as udt.
			if (arr.crds == null)
			{
				Log(isDEBUG: true, formatString: "Created empty coord array[{2}], itemContainer.Serial={1}", ID, itemContainer.Serial, itemContainer.LastCoords);

				Coordinates crdLast = oi.finalFields == null ||
					oi.finalFields.Coords == Coordinates.Empty ? itemContainer.LastCoords : oi.finalFields.Coords;

				// данные отсортированы ASC
				arr.crds = new Coordinates[arr.udt.Length];
				for (int i = 0; i < arr.crds.Length; i++)
					arr.crds[i] = crdLast;
			}

			if (arr.crds.Length <= 0)
			{
				Log(isDEBUG: true, formatString: "[{0}] Length(crds)=0, itemContainer.Serial={1}", values: new object[] { ID, itemContainer.Serial });
				return false;
			}

			// LastDataTime is stored as local time and converted back to UTC to compare with udt.
			// If no timestamp reaches it, skipStep stays 0 and every row is scanned.
			var lastT = itemContainer.LastDataTime.ToUniversalTime();
			int skipStep = 0;
			for (int i = 0; i < arr.udt.Length; i++)
			{
				if (arr.udt[i] >= lastT)
				{
					skipStep = i;
					break;
				}
			}

			if (skipStep > 0)
			{
				// Moves past the rows that share the matched timestamp. Example: udt {t1, t2, t2,
				// t3} with lastT = t2 gives 1 from the first loop, then 3. If the match is at
				// index 0, this loop does not run.
				for (int i = skipStep; i < arr.udt.Length; i++)
				{
					if (arr.udt[skipStep] == arr.udt[i])
					{ }
					else
					{ /* при равенстве таймстампов используем старый logID */
						skipStep = i;
						break;
					}
				}
			}
			// All rows go to the sliding values, together with the index where the unprocessed
			// rows start.
			itemContainer.SlidingValues.Add(arr.tabular, arr.udt, arr.crds, arr.tabularPrmsGroupInfoArray.Flatten(), skipStep);

			// The formatters come from shellProvider here, not from the dataViewerFormatters
			// argument.
			checkParamTabular(arr, itemContainer, rts, skipStep, helpers, shellProvider.GetFormatters());

			// The last row sets the starting point for the next call's skip search.
			itemContainer.LastDataTime = arr.udt[arr.udt.Length - 1].ToLocalTime();
			itemContainer.LastCoords = arr.crds[arr.crds.Length - 1];

			return true;
		}
	}
}
