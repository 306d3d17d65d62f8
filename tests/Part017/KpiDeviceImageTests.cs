using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using GarraTix;
using GarraTix.Extenders;
using Xunit;

namespace Tests.Part017
{
	/// <summary>
	/// 017's run (MainPanel) asks the trips selector for each device's arrays with the main image as ImagesSize.Px24, which
	/// the trips run hands to 036's data handler: it takes the device's collection of 24-pixel images (it threw
	/// IndexOutOfRangeException on the size, swallowed by the panel's run, so no bar was ever totalled).
	/// </summary>
	public class KpiDeviceImageTests
	{
		[Fact]
		public void ThePx24Size_TakesTheDevices24PixelImages()
		{
			ImageCollection Images(int size)
			{
				var c = new ImageCollection { ImageSize = new Size(size, size) };
				c.AddImage(new Bitmap(size, size), string.Empty);
				return c;
			}
			var collections = new[] { Images(16), Images(24), Images(32) };
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => (SettingsType)a[0] == SettingsType.ModCom ? new IAutoGRAPHSettings[] { new ZennoDor.Modules.DeviceDataHandler.ModComSettings() } : null,
				["GetModuleImages"] = a => collections,
			});
			var arrays = new DataArrays();

			new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler().GetInitComputeInfo(shell, Guid.NewGuid(), arrays, null, null,
				ImagesSize.Px24, ImagesSize.Px24, null, null, null, null, CancellationToken.None, null, false, null, null, null);

			Assert.Same(collections[1].Images[string.Empty], arrays.image);
		}
	}
}

namespace Tests.Part017
{
	/// <summary>
	/// 017's run takes its period from the time span module through the core interface (GarraTix.ITimeSpanSelector); the
	/// module keeps the period on its panel, which only the UI interface read: the run got an empty period and loaded nothing.
	/// </summary>
	public class KpiTimeSpanTests
	{
		[Fact]
		public void TheCoreRequest_ReadsThePanelsPeriod()
		{
			var module = new ZennoDor.UI.Modules.TimeSpanSelector.TimeSpanSelector();
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null);
			var period = new ReportTimeSpan(new DateTime(2026, 12, 13), new DateTime(2026, 12, 15));
			module.SetTimeSpan(shell, period);

			var read = ((GarraTix.ITimeSpanSelector)module).GetTimeSpan(shell);
			// the panel's refresh timer stops with the module, as the program's close does
			module.Close(shell);

			Assert.Equal((period.startDateTime, period.endDateTime), (read.startDateTime, read.endDateTime));
		}
	}
}
