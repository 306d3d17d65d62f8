// Parts 030/031: the reports module's pages in the options window, which asks a module's common pages as CommonSettings at
// the module level (the element kind it opens with, Form): the general page shows the module's user templates folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGraphReports;
using AutoGraphReports.UI;
using GarraTix;
using Xunit;

namespace Tests.Part031
{
	public class ReportsOptionsPagesTests
	{
		[Fact]
		public void TheOptionsWindowGetsTheModulesPages()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_UserDataFolder"] = a => "/data",
				["GetAbsoluteFileName"] = a => Path.Combine((string)a[0], (string)a[1]),
			});
			GarraTix.UI.IAutoGRAPHModule module = new AutoGraphReports.UI.Reporter();
			var settings = Assert.IsType<ModComSettings>(((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.Common, ElementType.Module).Single());
			var pages = module.GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Form, default, settings, null, null, null);
			Assert.NotNull(pages);
			try
			{
				var general = pages.OfType<UCSettings>().Single();
				using (var form = new Form())
				{
					form.Controls.Add(general);
					form.Show();
					general.GetSettings(shell, settings, ElementType.Form, Guid.Empty);
					Assert.Contains(Path.Combine("/data", "Templates"), general.Controls.Cast<Control>().Select(c => c.Text));
				}
			}
			finally
			{
				foreach (var page in pages)
					page.Dispose();
			}
		}

		[Fact]
		public void ThePaperPageShowsTheReportMarginsOfTheSettings()
		{
			var settings = new ModComSettings { LeftMargin = 2.5f, BottomMargin = 1.5f };
			using (var page = new UCDyncSettings())
			using (var form = new Form())
			{
				// as the options window hands a page its settings
				page.GetSettings(null, settings, ElementType.Form, Guid.Empty);
				page.bs.DataSource = settings;
				form.Controls.Add(page);
				form.Show();
				Assert.Equal(2.5m, Convert.ToDecimal(((DevExpress.XtraEditors.SpinEdit)page.Controls.Find("numLeft", true).Single()).EditValue));
				Assert.Equal(1.5m, Convert.ToDecimal(((DevExpress.XtraEditors.SpinEdit)page.Controls.Find("numBottom", true).Single()).EditValue));
			}
		}

		[Fact]
		public void TheSchedulesPageListsTheTasksOfTheSettings()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> 
			{
				["get_UserDataFolder"] = a => Path.GetTempPath(),
				["GetMySettings"] = a => new IAutoGRAPHSettings[1], // the page's report list is not asked for here
			});
			var settings = new ModComSettings();
			var task = new AutoGraphReports.SheduleTask { TaskName = "Nightly", SheduleDTType = AutoGraphReports.SheduleDTTypes.ByRepeatRate, RepeatRate = 1 };
			task.SheduledTimes.Add(new TimeSpan(3, 0, 0));
			settings.SheduledTasksList.TasksList.Add(task);
			GarraTix.UI.IAutoGRAPHModule module = new AutoGraphReports.UI.Reporter();
			var pages = module.GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Form, default, settings, null, null, null);
			var page = pages.OfType<SheduledTasksForm>().Single();
			using (var form = new Form())
			{
				form.Controls.Add(page);
				form.Show();
				page.GetSettings(shell, settings, ElementType.Form, Guid.Empty);
				var grid = page.Controls.Find("gridControl1", true).OfType<DevExpress.XtraGrid.GridControl>().Single();
				Assert.Equal(new[] { "Nightly" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((AutoGraphReports.SheduleTask)r.DataBoundItem).TaskName));
			}
			foreach (var control in pages)
				control.Dispose();
		}
	}
}
