// Part 035: a scheme whose device settings hold no calculated parameters (null, as the synchronizer stores them)
// opens: the load's check of the data handler's settings took the missing list as none (it threw, and the scheme's
// opening stopped half way: the elements form and the selector then had nothing).
using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
	public class NoParametersLoadTests
	{
		[Fact]
		public void SavedSettingsWithoutParametersAreCheckedAsNone()
		{
			var corr = new CorrByPrmsSettings();
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { new CalcPrmsSettings(), new OnlineCalcSettings(), new RoutesSettings(), corr },
			});
			var calc = new CalcPrmsSettings { parameters = null };
			IAutoGRAPHModule handler = new DeviceDataHandler();

			handler.SettingsObjectValidate(shell, new IAutoGRAPHSettings[] { calc, new OnlineCalcSettings(), new RoutesSettings(), corr, null, null },
				new List<string>(), Guid.NewGuid());

			Assert.Empty(calc.parameters);
		}
	}
}
