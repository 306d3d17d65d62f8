// Part 033: the reader's list fills its grid from a feed; the icon column (a picture editor, unbound, given the
// module's bitmap) shows that bitmap as an image, not its type's name.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHRSSReader;
using AutoGRAPHRSSReader.UI;
using GarraTix;
using Xunit;

namespace Tests.Part033
{
	public class RSSReaderIconColumnTests
	{
		[Fact]
		public void TheIconCellShowsAnImage()
		{
			string feed = Path.GetTempFileName();
			File.WriteAllText(feed, @"<?xml version=""1.0""?><rss version=""2.0""><channel><title>Depot</title><description>News</description>
<item><title>Bypass</title><link>http://localhost/1</link><description>a</description><pubDate>" + DateTime.UtcNow.ToString("R") + @"</pubDate></item>
</channel></rss>");
			try
			{
				GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
				var panel = (RSSReaderPanel)module.GetModuleControls(null, SettingsType.ViewItem, ElementType.Indicator, default, null, new ModIndSettings { Url = feed }, null, null).Single();
				using (var form = new Form())
				{
					form.Controls.Add(panel);
					form.Show();
					var grid = panel.Controls.OfType<DevExpress.XtraLayout.LayoutControl>().Single().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
					var clock = Stopwatch.StartNew();
					while (grid.Rows.Count < 1 && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();

					Assert.IsAssignableFrom<Image>(grid.Rows[0].Cells["colIcon"].FormattedValue);
				}
			}
			finally
			{
				File.Delete(feed);
			}
		}
	}
}
