// Parts 030/031: the reports list is the template folders (groups and reports, a taken name refused, only user
// templates deleted from disk); the running task list runs a due task and moves its next run on; the module gives its
// common settings (the template folder the panel's load reads) where the host asks for a module's, Common at Module.
using System;
using System.IO;
using System.Linq;
using AutoGraphReports;
using Xunit;

namespace Tests.Part030
{
	public class ReportsTests
	{
		[Fact]
		public void TemplateFoldersMakeTheListAndOnlyUserTemplatesLeaveTheDisk()
		{
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string basic = Path.Combine(root, "basic"), user = Path.Combine(root, "user");
			Directory.CreateDirectory(Path.Combine(basic, "Trips"));
			Directory.CreateDirectory(user);
			File.WriteAllText(Path.Combine(basic, "Trips", "Mileage.frx"), "<Report/>");
			File.WriteAllText(Path.Combine(user, "Mine.frx"), "<Report/>");
			try
			{
				ReportsList.ReFillReportsList(basic, user);
				ReportItem group = ReportsList.reports.Single(r => r.ReportName == "Trips");
				ReportItem mileage = ReportsList.reports.Single(r => r.ReportName == "Mileage");
				Assert.True(group.IsGroup);
				Assert.Equal(group.ReportID, mileage.ParentID);
				Assert.Equal(ReportType.BaseReport, mileage.reportType);
				Assert.Equal(ReportType.UserReport, ReportsList.reports.Single(r => r.ReportName == "Mine").reportType);

				Assert.Null(ReportsList.AddNewItem(string.Empty, "Mine", false, out string error));
				Assert.Equal(ReportsList.str_ReportAlreadyExists, error);
				string added = ReportsList.AddNewItem(string.Empty, "New", false, out error);
				Assert.True(File.Exists(added));

				ReportsList.DeleteRecByList(new[] { added, mileage.ReportID }.ToList());
				Assert.False(File.Exists(added));
				Assert.True(File.Exists(mileage.ReportID));
				Assert.Null(ReportsList.GetItemByID(mileage.ReportID));
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void ADueTaskRunsIntoItsFolderAndItsNextRunMovesOn()
		{
			string export = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			var settingsTasks = new SheduledTasksList();
			DateTime due = DateTime.Now.AddMinutes(-1);
			var task = new SheduleTask { TaskName = "Daily", SheduleDTType = SheduleDTTypes.ByRepeatRate, RepeatRate = 1, ExportDirectory = export };
			task.SheduledTimes.Add(new TimeSpan(3, 0, 0));
			var idle = new SheduleTask(task, task.SReportsList) { TaskName = "Idle", IsActive = false };
			settingsTasks.TasksList.Add(task);
			settingsTasks.TasksList.Add(idle);
			var running = new AutoGraphReports.UI.SheduledTasksList(settingsTasks);
			foreach (var t in running.TasksList)
				t.NextSheduledTime = due;
			try
			{
				running.Process();
				string[] runs = Directory.GetDirectories(export);
				Assert.Single(runs);
				Assert.StartsWith("Daily_" + due.ToString("yyyy-MM-dd_HH-mm-ss"), Path.GetFileName(runs[0]));
				Assert.True(running.TasksList[0].NextSheduledTime > DateTime.Now);
				Assert.Equal(due, running.TasksList[1].NextSheduledTime);
			}
			finally
			{
				if (Directory.Exists(export)) Directory.Delete(export, true);
			}
		}

		[Fact]
		public void TheModuleGivesItsCommonSettingsWhereTheHostAsks()
		{
			GarraTix.IAutoGRAPHModule module = new AutoGraphReports.UI.Reporter();
			var settings = Assert.Single(module.GetSettingsObject(null, GarraTix.SettingsType.Common, GarraTix.ElementType.Module));
			Assert.Equal("Templates", Assert.IsType<ModComSettings>(settings).UserTemplatesPath);
			Assert.Null(module.GetSettingsObject(null, GarraTix.SettingsType.Common, GarraTix.ElementType.Device));
		}
	}
}
