using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part037
{
	public class FiltrationSheetTests
	{
		// the filtration sheet shows a channel's time filtration flags and writes them back, making the time filtration
		// settings of a channel that has none
		[Fact]
		public void FiltrationSheetWritesTheTimeFiltrationFlags()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			using var sheet = new DeviceDataHandlerGrpIndOptFiltrationSheet();
			var shown = new FltrCorrSettings { timeFiltrationSettings = new TimeFiltrationSettings { timeFiltrationByFCT = true, experimentalFiltration = true } };

			sheet.GetSettings(shell, shown, ElementType.None, Guid.Empty);
			var saved = new FltrCorrSettings { timeFiltrationSettings = null };
			sheet.SetSettings(shell, saved, ElementType.None, Guid.Empty);

			Assert.Equal(shown.timeFiltrationSettings, saved.timeFiltrationSettings);
		}
	}
}
