// Part 033: a feed set in the options window reaches the open reader: the host's FireChanges (individual settings)
// makes the panel read the feed the module's settings now name.
using System;
using System.Collections.Generic;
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
	public class RSSReaderFeedChangeTests
	{
		[Fact]
		public void TheOpenPanelReadsTheFeedSetInTheOptionsWindow()
		{
			string feed = Path.GetTempFileName();
			File.WriteAllText(feed, @"<?xml version=""1.0""?><rss version=""2.0""><channel><title>Depot</title><description>News</description>
<item><title>Bypass</title><link>http://localhost/1</link><description>a</description><pubDate>" + DateTime.UtcNow.ToString("R") + @"</pubDate></item>
</channel></rss>");
			try
			{
				var module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
				var panel = (RSSReaderPanel)((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(null, SettingsType.ViewItem, ElementType.Indicator, default, null, new ModIndSettings { Url = "" }, null, null).Single();
				var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
				{
					["GetMySettings"] = _ => new IAutoGRAPHSettings[] { new ModIndSettings { Url = feed } },
				});
				using (var form = new Form())
				{
					form.Controls.Add(panel);
					form.Show();
					var grid = panel.Controls.OfType<DevExpress.XtraLayout.LayoutControl>().Single().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
					module.FireChanges(shell, SettingsType.IndividualSettings, ElementType.Module, new PrevSettingsDelegates(), Guid.Empty);
					var clock = Stopwatch.StartNew();
					while (grid.Rows.Count < 1 && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();

					Assert.Equal(1, grid.Rows.Count);
				}
			}
			finally
			{
				File.Delete(feed);
			}
		}
	}
}
