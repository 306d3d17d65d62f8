// Part 035: a device's recent data shown "from a time of day": before that time is reached today, the window starts at
// that time of the day before (it started later today, after its end, and showed nothing).
using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
	public class RecentDataWindowTests
	{
		[Fact]
		public void FromTimeNotReachedTodayStartsTheDayBefore()
		{
			var online = new OnlineCalcSettings { previewMode = RecentDataPreviewMode.FromTime, fromTime = new TimeSpan(23, 59, 59) };
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { new CalcPrmsSettings(), online },
			});

			var now = DateTime.UtcNow;
			var window = ((IDeviceDataHandler)new DeviceDataHandler()).GetEntriesLimits(shell, Guid.NewGuid(), TimeZoneInfo.Utc, out _, out _);

			Assert.InRange(window.startDateTime, now.AddDays(-1), now);
			Assert.Equal(new TimeSpan(23, 59, 59), window.startDateTime.TimeOfDay);
		}
	}
}
