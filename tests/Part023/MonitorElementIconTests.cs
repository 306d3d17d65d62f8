// Part 023: element icons drawn in their hue (ShellExtensions.ApplyHueToImage with the core's hue matrix).
using System.Drawing;
using System.Drawing.Imaging;
using GarraTix;
using Xunit;

namespace Tests.Part023
{
	public class MonitorElementIconTests
	{
		[Fact]
		public void AnIconTakesItsHueByBrightness()
		{
			var extensions = typeof(AutoGRAPHMonitor.UI.ScheduleEditorControl).Assembly.GetType("ShellExtensions");
			var icon = new Bitmap(2, 1);
			icon.SetPixel(0, 0, Color.White);
			icon.SetPixel(1, 0, Color.Black);
			var props = new MainImageProps("car") { hue = Color.FromArgb(255, 200, 100, 0).ToArgb() };

			var tinted = (Bitmap)extensions.GetMethod("ApplyHueToImage").Invoke(null,
				new object[] { props, new ImageAttributes(), icon, null, new Rectangle(0, 0, 2, 1) });

			var white = tinted.GetPixel(0, 0);
			Assert.InRange(white.R, 198, 202);
			Assert.InRange(white.G, 98, 102);
			Assert.InRange(white.B, 0, 2);
			Assert.Equal(Color.FromArgb(255, 0, 0, 0).ToArgb(), tinted.GetPixel(1, 0).ToArgb());
		}
	}
}
