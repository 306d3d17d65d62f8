// Parts 032/033: the reader's date column as the options sheet's "Use exact time" leaves it: unchecked, the panel shows each
// item's age against the current time (RssItem.ApproximatePubDate), in the column the panel's designer binds to it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHRSSReader;
using AutoGRAPHRSSReader.UI;
using GarraTix;
using Xunit;

namespace Tests.Part033
{
	public class RSSReaderDateColumnTests
	{
		[Fact]
		public void WithoutExactTimeTheListShowsEachItemsAge()
		{
			string feed = Path.GetTempFileName();
			string published = DateTime.UtcNow.AddDays(-10).ToString("R");
			File.WriteAllText(feed, @"<?xml version=""1.0""?><rss version=""2.0""><channel><title>Depot</title><description>News</description>
<item><title>Bypass</title><link>http://localhost/1</link><description>a</description><pubDate>" + published + @"</pubDate></item>
</channel></rss>");
			try
			{
				var settings = new ModIndSettings { Url = feed, ExactTime = false };
				GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
				var panel = (RSSReaderPanel)module.GetModuleControls(null, SettingsType.ViewItem, ElementType.Indicator, default, null, settings, null, null).Single();
				using (var form = new Form())
				{
					form.Controls.Add(panel);
					form.Show();
					var grid = panel.Controls.OfType<DevExpress.XtraLayout.LayoutControl>().Single().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
					var clock = Stopwatch.StartNew();
					while (grid.Rows.Count < 1 && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();

					Assert.False(grid.Columns.Contains("colPubDateShort"));
					Assert.EndsWith("Days ago", (string)grid.Rows[0].Cells["colPubDateFull"].Value);
				}
			}
			finally
			{
				File.Delete(feed);
			}
		}
	}
}
