using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.PropertiesRegistry;

namespace Tests.Part036.Modules
{
	/// <summary>
	/// The properties registry's taring: the calibrator reads a level sensor's readings from the device's record files and
	/// finds the steps of a filling (a stretch whose reading holds still long enough), each with its reading.
	/// </summary>
	public class TareCalibratorTests : IDisposable
	{
		private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "tare_" + Guid.NewGuid().ToString("N"));

		public void Dispose() => Directory.Delete(dataFolder, true);

		[Fact]
		public void Taring_FindsTheStretchesThatHoldLongEnough_WithTheirReadings()
		{
			const int serial = 1234;
			var start = new DateTime(2024, 3, 14, 8, 0, 0, DateTimeKind.Utc);
			// the first sensor's level every 10 s: 100 for 100 s, 300 for 30 s (too short a step), 500 for 100 s
			int[] levels = Enumerable.Repeat(100, 10).Concat(Enumerable.Repeat(300, 3)).Concat(Enumerable.Repeat(500, 10)).ToArray();
			string folder = Path.Combine(dataFolder, serial.ToString("D7"));
			Directory.CreateDirectory(folder);
			using (var file = File.Create(Path.Combine(folder, serial.ToString("D7") + "-140324.sbin")))
				for (int i = 0; i < levels.Length; i++)
					new DeviceRecord { TypeId = RecordType.LLSData, DT = start.AddSeconds(10 * i), DATA_1 = levels[i], DATA_2 = 0x3FFF | 0x3FFF << 14, IsSBIN = true }
						.WriteEntireRecord(file);
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["GetDataFolder"] = a => dataFolder });
			var calibrator = new TareCalibrator(shell, serial);

			calibrator.UpdateDataItems(DeviceInput.LLS1, start, start.AddHours(1));
			TareStep[] steps = calibrator.Taring(1, TimeSpan.FromSeconds(60));

			Assert.Equal(levels.Length, calibrator.DataItems.Count);
			Assert.Equal(new[] { 100.0, 500.0 }, steps.Select(s => s.Value.AdcValue));
			Assert.Equal(new[] { start, start.AddSeconds(130) }, steps.Select(s => s.Start));
			Assert.Equal(new[] { start.AddSeconds(90), start.AddSeconds(220) }, steps.Select(s => s.End));
		}
	}
}
