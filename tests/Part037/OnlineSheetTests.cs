using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part037
{
	public class OnlineSheetTests
	{
		// the device-data handler's online sheet shows the settings' recent-data mode on its radio buttons and writes
		// the chosen one back (037's three choices are the modes 035's sheet gives in the same order)
		[Theory]
		[InlineData(RecentDataPreviewMode.FixedPeriod)]
		[InlineData(RecentDataPreviewMode.FromTime)]
		[InlineData(RecentDataPreviewMode.ByEntriesNumber)]
		public void OnlineSheetKeepsTheRecentDataMode(RecentDataPreviewMode mode)
		{
			var formatters = Fake<IDataViewerFormatters>.Create(new Dictionary<string, Func<object[], object>>());
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["GetFormatters"] = _ => formatters });
			using var sheet = new DeviceDataHandlerGrpComOptOnlineSheet();

			sheet.GetSettings(shell, new OnlineCalcSettings { previewMode = mode, fromTime = TimeSpan.FromHours(7) }, ElementType.None, Guid.Empty);
			var saved = new OnlineCalcSettings { previewMode = mode == RecentDataPreviewMode.FixedPeriod ? RecentDataPreviewMode.FromTime : RecentDataPreviewMode.FixedPeriod };
			sheet.SetSettings(shell, saved, ElementType.None, Guid.Empty);

			Assert.Equal(mode, saved.previewMode);
			Assert.Equal(TimeSpan.FromHours(7), saved.fromTime);
		}
	}
}
