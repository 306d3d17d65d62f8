// Part 023: a rule's popup alert, shown through the monitor's alert control (window under Xvfb).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHMonitor.UI;
using Xunit;

namespace Tests.Part023
{
	public class CustomAlertTests
	{
		[Fact]
		public void AlertIsFilledWithItsSeverityColourInsideTheBorder()
		{
			using (var owner = new Form())
			{
				owner.Show();
				var control = new CustomAlertControl { AutoFormDelay = 0 };
				control.Show(owner, new CustomAlertInfo("Speed", "Speed above 90") { BackColor = Color.Red });

				var alert = owner.OwnedForms.OfType<CustomAlertForm>().Single();
				using (var bitmap = new Bitmap(alert.Width, alert.Height))
				{
					alert.DrawToBitmap(bitmap, new Rectangle(Point.Empty, alert.Size));
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(alert.Width / 2, alert.Height - 10).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
					// the caption is drawn over the fill
					Assert.Contains(Enumerable.Range(8, 40).SelectMany(x => Enumerable.Range(6, 14).Select(y => bitmap.GetPixel(x, y).ToArgb())), argb => argb != Color.Red.ToArgb());
				}
				alert.Close();
			}
		}
	}
}
