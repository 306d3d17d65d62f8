// Part 034: the schedule control's module and its rule check, through the shell as the program joins them.
using System;
using System.Collections.Generic;
using AutoGRAPHScheduleControl;
using AutoGRAPHScheduleControl.UI;
using GarraTix;
using GarraTix.ModuleProviders;
using Tests.Common;
using Xunit;

namespace Tests.Part034
{
	public class ScheduleRuleCheckTests
	{
		private static readonly Guid ZoneA = Guid.NewGuid(), ZoneB = Guid.NewGuid(), ZoneC = Guid.NewGuid();

		private static DateTime At(int hour, int minute = 0) => new DateTime(2024, 3, 1, hour, minute, 0, DateTimeKind.Utc);

		/// <summary>The trips selector gives the vehicle's "Zone" column: the geofence it is in at each time.</summary>
		private sealed class ZoneTrips : ITripsSelectorProvider
		{
			public MultiTripInfo GetReportInfo(Guid selectorGuid, Guid guid, MultiTripInfo curMultiTripInfo, bool fullUpdate, DataArrays arrays,
				SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray, Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans,
				ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending,
				ReportProgress reportProgress, ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids, bool emptyImplFiltrExists,
				Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode)
			{
				arrays.udt = new[] { At(9), At(10, 30), At(11, 30), At(12, 30), At(13, 10), At(13, 50), At(14, 30) };
				arrays.tabular = new Array[] { new[] { Guid.Empty, ZoneA, ZoneA, Guid.Empty, ZoneB, ZoneB, Guid.Empty } };
				arrays.final = new Array[0];
				return null;
			}
		}

		private static GarraTix.UI.IZennoDor Shell()
		{
			GarraTix.UI.IZennoDor shell = null;
			var module = Guid.NewGuid();
			shell = FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetModulesGuidArray"] = a => new[] { module },
				["GetModuleInfo"] = a => new ModuleInfo { GUID = (Guid)a[0], shellProvider = shell },
				["get_TripsSelector"] = a => new ZoneTrips(),
				["GetDeviceDataHandlersDevPrmInfo"] = a => new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>
				{
					[new ModuleInfo()] = new DevPrmsGroupInfo[] { new DevPrmInfo { name = "Zone", creationIndex = 0 } },
				},
			});
			return shell;
		}

		private static SCRuleSimple Rule(Guid zone, int from, int to) =>
			new SCRuleSimple { RuleGuid = zone, StartDate = At(from), EndDate = At(to) };

		/// <summary>
		/// A rule is fulfilled when the vehicle's zone column shows a run in its geofence over its window, and
		/// failed when none does; a batch takes the worst state of its rules.
		/// </summary>
		[Fact]
		public void The_check_marks_rules_with_a_run_in_their_geofence_fulfilled_and_the_others_failed()
		{
			var inA = Rule(ZoneA, 10, 12);
			var inC = Rule(ZoneC, 15, 16);
			var inB = Rule(ZoneB, 13, 14);
			var container = new SCContainer { IDDevice = Guid.NewGuid() };
			container.Rules.Add(new SCRuleBatch { Rules = new List<SCRuleSimple> { inA, inC } });
			container.Rules.Add(inB);

			var done = new RuleChecker(Shell()).UpdateStatesAsync(new List<SCContainer> { container }, At(0), At(23, 59), "Zone").Result;

			Assert.True(done);
			Assert.Equal(RuleState.OK, inA.State);
			Assert.Equal(RuleState.OK, inB.State);
			Assert.Equal(RuleState.Fail, inC.State);
			Assert.Equal(RuleState.Fail, ((SCRuleBatch)container.Rules[0]).State);
			Assert.Equal(At(10, 30), inA.LocalStart.Value.ToUniversalTime());
			Assert.Equal(At(12, 30), inA.LocalEnd.Value.ToUniversalTime());
		}

		/// <summary>A run in the rule's geofence that ended before the rule's window does not fulfil the rule.</summary>
		[Fact]
		public void A_run_before_the_rules_window_leaves_it_failed()
		{
			var late = Rule(ZoneB, 15, 16);
			var container = new SCContainer { IDDevice = Guid.NewGuid() };
			container.Rules.Add(late);

			Assert.True(new RuleChecker(Shell()).UpdateStatesAsync(new List<SCContainer> { container }, At(0), At(23, 59), "Zone").Result);
			Assert.Equal(RuleState.Fail, late.State);
		}

		/// <summary>An undated rule keeps the run the check gave it, though a start-only rule takes that run later.</summary>
		[Fact]
		public void An_undated_rule_keeps_its_run()
		{
			var undated = new SCRuleSimple { RuleGuid = ZoneA };
			var container = new SCContainer { IDDevice = Guid.NewGuid() };
			container.Rules.Add(new SCRuleSimple { RuleGuid = ZoneA, StartDate = At(10) });
			container.Rules.Add(undated);

			Assert.True(new RuleChecker(Shell()).UpdateStatesAsync(new List<SCContainer> { container }, At(0), At(23, 59), "Zone").Result);
			Assert.Equal(At(10, 30), undated.LocalStart.Value.ToUniversalTime());
		}

		/// <summary>A batch with an untimed rule sorts by the earliest time of its other rules.</summary>
		[Fact]
		public void A_batch_sorts_by_its_earliest_rule()
		{
			var container = new SCContainer();
			container.Rules.Add(Rule(ZoneB, 9, 10));
			container.Rules.Add(new SCRuleBatch { Rules = new List<SCRuleSimple> { new SCRuleSimple { RuleGuid = ZoneA }, Rule(ZoneA, 10, 11), Rule(ZoneC, 8, 9) } });
			container.ResortRules();
			Assert.IsType<SCRuleBatch>(container.Rules[0]);
		}

		/// <summary>A progress handler that answers false stops the check before any rule is judged.</summary>
		[Fact]
		public void A_progress_handler_can_stop_the_check()
		{
			var rule = Rule(ZoneA, 10, 12);
			var container = new SCContainer { IDDevice = Guid.NewGuid() };
			container.Rules.Add(rule);
			var checker = new RuleChecker(Shell());
			checker.OnUpdateStateProgress += (c, value, maximum) => false;

			Assert.False(checker.UpdateStatesAsync(new List<SCContainer> { container }, At(0), At(23, 59), "Zone").Result);
			Assert.Equal(RuleState.Unknown, rule.State);
		}
	}
}
