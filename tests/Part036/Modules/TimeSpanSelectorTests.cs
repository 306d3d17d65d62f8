using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.TimeSpanSelector;
using UiTimeSpanSelector = ZennoDor.UI.Modules.TimeSpanSelector.TimeSpanSelector;

namespace Tests.Part036.Modules
{
	public class TimeSpanSelectorTests : IDisposable
	{
		private readonly List<(UiTimeSpanSelector, GarraTix.UI.IZennoDor, System.Windows.Forms.Form)> opened = new List<(UiTimeSpanSelector, GarraTix.UI.IZennoDor, System.Windows.Forms.Form)>();

		// closed as the program closes the module (its refresh timer stops), so no tick comes after the test
		public void Dispose()
		{
			foreach (var (module, shell, form) in opened)
			{
				module.Close(shell);
				form.Dispose();
			}
		}

		private (UiTimeSpanSelector, ModuleControl, GarraTix.UI.IZennoDor) Open()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var module = new UiTimeSpanSelector();
			var panel = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, ModuleControlsFlags.None, null, null, null, null)[0];
			// shown as the program shows it (the panel fills its list of periods when it loads)
			var form = new System.Windows.Forms.Form();
			form.Controls.Add(panel);
			form.Show();
			opened.Add((module, shell, form));
			return (module, panel, shell);
		}

		// the mode kept in the settings picks the action that sets the period: 10 is the previous day
		[Fact]
		public void ModeInTheSettingsSetsItsPeriod()
		{
			var (module, panel, shell) = Open();
			panel.GetSettings(shell, new ViewSettings { mode = (ZennoDor.Modules.TimeSpanSelector.TimeSpanMode)10 }, ElementType.None, Guid.Empty);

			ReportTimeSpan span = module.GetTimeSpan(shell);

			Assert.Equal(DateTime.Today.AddDays(-1), span.startDateTime);
			Assert.Equal(DateTime.Today, span.endDateTime);
		}

		// a period given from outside becomes a period of its own, which the settings keep with its bounds
		[Fact]
		public void PeriodSetFromOutsideIsKeptAsItsOwnPeriod()
		{
			var (module, panel, shell) = Open();
			panel.GetSettings(shell, new ViewSettings { mode = (ZennoDor.Modules.TimeSpanSelector.TimeSpanMode)10 }, ElementType.None, Guid.Empty);
			var period = new ReportTimeSpan(new DateTime(2026, 3, 1, 8, 0, 0), new DateTime(2026, 3, 2, 17, 30, 0));

			module.SetTimeSpan(shell, period);
			var saved = new ViewSettings();
			panel.SetSettings(shell, saved, ElementType.None, Guid.Empty);

			Assert.Equal(period, module.GetTimeSpan(shell));
			Assert.Equal(ZennoDor.Modules.TimeSpanSelector.TimeSpanMode.Fixed, saved.mode);
			Assert.Equal(period.startDateTime, saved.startDateTime);
			Assert.Equal(period.endDateTime, saved.endDateTime);
		}
	}
}
