using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using Xunit;
using UiViewersPlayer = ZennoDor.UI.Modules.ViewersPlayer.ViewersPlayer;

namespace Tests.Part036.Modules
{
	public class ViewersPlayerTests
	{
		// the viewers provider: hands out the periods and keeps the marks it is asked to set
		private sealed class Viewers : RealProxy
		{
			public Dictionary<Guid, ReportTimeSpanAndZone> Spans;
			public Dictionary<Guid, DateTime> CurrentSet;

			public Viewers() : base(typeof(IViewersPlayerProvider))
			{
			}

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				object result = null;
				if (call.MethodName == nameof(IViewersPlayerProvider.GetActivedTimeSpans))
					result = Spans;
				else if (call.MethodName == nameof(IViewersPlayerProvider.SetCurrentEntries))
					CurrentSet = (Dictionary<Guid, DateTime>)call.Args[0];
				else if (((MethodInfo)call.MethodBase).ReturnType == typeof(DateTime))
					result = DateTime.MinValue;
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}

		private static ReportTimeSpanAndZone Span(int fromHour, int fromMinute, int toHour, int toMinute)
		{
			var start = new DateTime(2026, 5, 4, fromHour, fromMinute, 0);
			return new ReportTimeSpanAndZone { span = new ReportTimeSpan(start, new DateTime(2026, 5, 4, toHour, toMinute, 0)), initDateTime = start };
		}

		// moving one viewer's mark moves the others by the same time from their own starts, held inside their periods
		[Fact]
		public void OtherViewersFollowByTheSameOffsetWithinTheirPeriods()
		{
			Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
			var viewers = new Viewers { Spans = new Dictionary<Guid, ReportTimeSpanAndZone> { [a] = Span(10, 0, 12, 0), [b] = Span(8, 0, 8, 30), [c] = Span(9, 0, 11, 0) } };
			ModuleControl[] panels = null;
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMyPanels"] = args => panels,
				["get_Viewers"] = args => (IViewersPlayerProvider)viewers.GetTransparentProxy(),
			});
			var module = new UiViewersPlayer();
			panels = module.GetModuleControls(shell, SettingsType.Panel, ElementType.None, ModuleControlsFlags.None, null, null, null, null);
			module.updateCurrTimeSpans(shell);

			module.SetCurrentEntry(shell, new DateTime(2026, 5, 4, 10, 45, 0), a);

			Assert.Equal(2, viewers.CurrentSet.Count);
			Assert.Equal(new DateTime(2026, 5, 4, 8, 30, 0), viewers.CurrentSet[b]);
			Assert.Equal(new DateTime(2026, 5, 4, 9, 45, 0), viewers.CurrentSet[c]);
		}
	}
}
