using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Modules.GraphsViewer;
using Xunit;

namespace Tests.Part036.Modules
{
	/// <summary>
	/// The program shows its splash before any module: the splash right-aligned its lines by changing the generic
	/// default string format, which under Mono is one shared format, also the one every DrawString without a format
	/// uses; the graphs viewer's lines ("ElementNode.Type ...") were then drawn ending at the panel's left edge, so only
	/// its grid lines were seen. The splash now aligns a copy.
	/// </summary>
	public class GraphsViewerTextTests
	{
		[Fact]
		public void AfterTheSplash_TheGraphsViewerDrawsItsDeviceLinesFromTheLeft()
		{
			using (var splash = new ZennoDor.UI.SplashForm())
				splash.RenderSplash(false, false);
			var device = Guid.NewGuid();
			var viewer = Fake<GarraTix.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
				{ ["GetCurrentDSGroupOrDevice"] = a => device });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = a => viewer,
				["GetElementNodeInfo"] = a => new GroupOrElementInfo { GUID = device, Name = "Car1001", Type = GroupNodeType.BottomNode },
				["GetSerialNumber"] = a => (int?)1001,
			});
			using (var form = new Form { Size = new Size(300, 300) })
			{
				var panel = new GraphsViewerPanel { Shell = shell, Dock = DockStyle.Fill };
				form.Controls.Add(panel);
				form.Show();
				panel.RedrawPanel(shell);
				int right = -1;
				using (var bitmap = new Bitmap(panel.Width, panel.Height))
				{
					panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
					for (int x = 0; x < bitmap.Width; x++)
						for (int y = 0; y < bitmap.Height; y++)
						{
							Color c = bitmap.GetPixel(x, y);
							if (c.G > 100 && c.R < 60 && c.B < 60)
								right = x;
						}
				}
				Assert.True(right > 60, "the lime device lines end at x " + right);
			}
		}
	}
}
