// Parts 015/016: the finder searches the selected devices' data in the period for the selected geofences; a device whose
// report holds a geofence status is listed (its group path and name), one without is not; Enter on a result picks its
// device in the device selector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using AutoGRAPHFinder;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part016
{
	public class FinderFindTests
	{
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

		private static object Field(object target, string name) =>
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

		private static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
	}
}
