// Part 033: the RSS reader's view panel, as the program gets it from the module (window under Xvfb).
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
	public class RSSReaderTests
	{
		[Fact]
		public void ViewPanelShowsTheFeedOfItsSettingsNewestFirst()
		{
			string feed = Path.GetTempFileName();
			File.WriteAllText(feed, @"<?xml version=""1.0""?><rss version=""2.0""><channel><title>Depot</title><description>News</description>
<item><title>Old</title><link>http://localhost/1</link><description>a</description><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate></item>
<item><title>New</title><link>http://localhost/2</link><description>b</description><pubDate>Tue, 02 Jan 2024 10:00:00 GMT</pubDate></item>
</channel></rss>");
			try
			{
				var settings = new ModIndSettings { Url = feed };
				GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
				var panel = (RSSReaderPanel)module.GetModuleControls(null, SettingsType.ViewItem, ElementType.Indicator, default, null, settings, null, null).Single();
				using (var form = new Form())
				{
					form.Controls.Add(panel);
					form.Show();
					var grid = panel.Controls.OfType<DevExpress.XtraLayout.LayoutControl>().Single().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
					var clock = Stopwatch.StartNew();
					while (grid.Rows.Count < 2 && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();

					Assert.Equal(new[] { "New", "Old" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((RssItem)r.DataBoundItem).Title));
				}
			}
			finally
			{
				File.Delete(feed);
			}
		}
	}
}
