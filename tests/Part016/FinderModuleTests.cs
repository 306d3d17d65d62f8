// Parts 015/016: the finder. It searches the selected devices' data in the period for the selected geofences; a device
// whose report holds a geofence status is listed (its group path and name), one without is not; Enter on a result picks
// its device in the device selector; closing the finder's UI module cancels the search its panel is running.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHFinder;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part016
{
	public class FinderModuleTests
	{
		/// <summary>016: closing the finder's UI module cancels the search its panel is running (the report the
		/// search waits on sees the cancellation).</summary>
		[Fact]
		public void Closing_the_finder_module_cancels_the_search_of_its_panel()
		{
			var started = new ManualResetEventSlim();
			bool cancelled = false;
			var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetReportInfo"] = a =>
				{
					started.Set();
					var pending = a.OfType<CancellationPending>().Single();
					cancelled = SpinWait.SpinUntil(() => pending(), 5000);
					return null;
				},
			});
			using (var form = new Form())
			{
				var panel = new ucFinderViewer();
				form.Controls.Add(panel);
				form.Show();
				var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
				{
					["get_Viewer"] = _ => viewer,
					["GetMyPanels"] = _ => new ModuleControl[] { panel },
				});
				panel.Shell = shell;
				typeof(ucFinderViewer).GetMethod("btnLoadData_Click", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(panel, new object[] { new[] { Guid.NewGuid() }, new[] { Guid.NewGuid() }, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow });
				Assert.True(started.Wait(5000));

				var module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(
					Assembly.Load("AutoGRAPH_016_part").GetTypes().Single(t => t.Name == "FinderModule"), true);
				module.Close(shell);

				Assert.True(SpinWait.SpinUntil(() => cancelled, 5000));
			}
		}

		[Fact]
		public void TheDeviceThatEnteredAGeofenceIsFoundAndEnterPicksIt()
		{
			var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", null);
			var car1 = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
			var car2 = new GroupOrElementInfo(GroupNodeType.Element, "Car1002", group);
			var fence = Guid.NewGuid();
			var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetReportInfo"] = a =>
				{
					var statuses = new Dictionary<Quadro<Guid>, int>();
					if ((Guid)a[1] == car1.GUID)
						statuses.Add(new Quadro<Guid>(fence, car1.GUID, Guid.Empty, Guid.Empty), 1);
					a.OfType<DataArrays>().Single().computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { gfStatuses = statuses } };
					return null;
				},
			});
			var picked = new List<Guid>();
			var deviceSelector = Fake<IDeviceSelector>.Create(new Dictionary<string, Func<object[], object>>
			{
				["SetCurrentGroupOrDevice"] = a => { picked.Add((Guid)a[1]); return null; },
			});
			var selectorGuid = Guid.NewGuid();
			var selectorShell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_module"] = _ => deviceSelector });
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				["GetElementNodeInfo"] = a => new[] { car1, car2 }.SingleOrDefault(n => n.GUID == (Guid)a[1]),
				["GetModulesGuidArray"] = a => ((Func<IAutoGRAPHModule, bool>)a[0])(deviceSelector) ? new[] { selectorGuid } : new Guid[0],
				["ExecuteByAnotherProvider"] = a => ((Func<IZennoDor, object>)a[0])(selectorShell),
			});
			using (var form = new Form())
			{
				var panel = new ucFinderViewer { Shell = shell };
				form.Controls.Add(panel);
				form.Show();
				// the search the find button starts (its worker's work and completion, run here in turn)
				var arguments = Activator.CreateInstance(typeof(ucFinderViewer).GetNestedType("WorkerArguments", BindingFlags.NonPublic),
					BindingFlags.Instance | BindingFlags.NonPublic, null,
					new object[] { new[] { car1.GUID, car2.GUID }, new[] { fence }, DateTime.Today, DateTime.Today.AddDays(1), shell }, null);
				var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
				var work = new DoWorkEventArgs(arguments);
				Call(panel, "worker_DoWork", worker, work);
				Call(panel, "worker_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(work.Result, null, false));

				var found = (FindResult[])((DevExpress.XtraGrid.GridControl)Field(panel, "gridControlFindResult")).DataSource;
				Assert.Equal("Group1" + System.IO.Path.AltDirectorySeparatorChar + "Car1001 (Track)", Assert.Single(found).driverAndDevInfo);

				Call(panel, "gridView_KeyDown", Field(panel, "gvFindResult"), new KeyEventArgs(Keys.Enter));
				Assert.Equal(new[] { car1.GUID }, picked);
			}
		}

		/// <summary>016: the timed worker's body takes its cancel token as soon as it starts; the cancel asked for then reaches
		/// that token (on each of 50 runs).</summary>
		[Fact]
		public void The_timed_worker_cancels_the_token_its_body_took_at_its_start()
		{
			var type = Assembly.Load("AutoGRAPH_016_part").GetType("TimedProgressWorker");
			var tokenOf = type.GetProperty("CancelToken", BindingFlags.Instance | BindingFlags.NonPublic).GetGetMethod(true);
			for (int i = 0; i < 50; i++)
			{
				var worker = (BackgroundWorker)Activator.CreateInstance(type, true);
				worker.WorkerSupportsCancellation = true;
				var tokenNow = (Func<CancellationToken>)Delegate.CreateDelegate(typeof(Func<CancellationToken>), worker, tokenOf);
				var took = new ManualResetEventSlim();
				var ended = new ManualResetEventSlim();
				bool cancelled = false;
				worker.DoWork += (s, e) =>
				{
					var token = tokenNow();
					took.Set();
					cancelled = token.WaitHandle.WaitOne(2000);
					ended.Set();
				};

				Call(worker, "Start", null, 0);
				took.Wait(5000);
				Call(worker, "RequestCancel");
				ended.Wait(5000);

				Assert.True(cancelled);
			}
		}

		private static object Field(object target, string name) =>
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

		private static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
	}
}
