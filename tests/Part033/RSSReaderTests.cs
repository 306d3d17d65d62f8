// Parts 032/033: the RSS reader as the program gets it from the module (windows under Xvfb): the view panel shows the feed of
// its settings newest first, each item's icon as an image (a picture editor's column), its age when "Use exact time" is
// unchecked (RssItem.ApproximatePubDate, in the column the panel's designer binds to it); a feed set in the options window
// reaches the open panel (the host's FireChanges, individual settings); the options window's sheet sets the feed address of
// the module's individual settings (asked at Module on install, its sheet at the module level); a click on an item's alert
// or a link followed in the item's pane has the shell open it only when it is a web address; the pane loads the item's text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHRSSReader;
using AutoGRAPHRSSReader.UI;
using GarraTix;
using Xunit;

namespace Tests.Part033
{
	public class RSSReaderTests
	{
		private static string Item(string title, int link, string published) =>
			$@"<item><title>{title}</title><link>http://localhost/{link}</link><description>a</description><pubDate>{published}</pubDate></item>";

		/// <summary>Shows the module's view panel for the settings in a form, runs <paramref name="start"/>, waits until its grid
		/// holds <paramref name="rows"/> rows (20 s at most) and hands the grid to <paramref name="check"/>; the feed file holds the items.</summary>
		private static void WithPanel(string items, Func<string, ModIndSettings> settings, int rows, Action<DataGridView> check, Action<AutoGRAPHRSSReader.UI.RSSReaderModule, string> start = null)
		{
			string feed = Path.GetTempFileName();
			File.WriteAllText(feed, @"<?xml version=""1.0""?><rss version=""2.0""><channel><title>Depot</title><description>News</description>" + items + "</channel></rss>");
			try
			{
				var module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
				var panel = (RSSReaderPanel)((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(null, SettingsType.ViewItem, ElementType.Indicator, default, null, settings(feed), null, null).Single();
				using (var form = new Form())
				{
					form.Controls.Add(panel);
					form.Show();
					var grid = panel.Controls.OfType<DevExpress.XtraLayout.LayoutControl>().Single().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
					start?.Invoke(module, feed);
					var clock = Stopwatch.StartNew();
					while (grid.Rows.Count < rows && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();

					check(grid);
				}
			}
			finally
			{
				File.Delete(feed);
			}
		}

		[Fact]
		public void ViewPanelShowsTheFeedOfItsSettingsNewestFirst()
		{
			WithPanel(Item("Old", 1, "Mon, 01 Jan 2024 10:00:00 GMT") + Item("New", 2, "Tue, 02 Jan 2024 10:00:00 GMT"), feed => new ModIndSettings { Url = feed }, 2, grid =>
			{
				Assert.Equal(new[] { "New", "Old" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((RssItem)r.DataBoundItem).Title));
				// the icon column (a picture editor, unbound, given the module's bitmap) shows the bitmap as an image, not its type's name
				Assert.IsAssignableFrom<Image>(grid.Rows[0].Cells["colIcon"].FormattedValue);
			});
		}

		[Fact]
		public void WithoutExactTimeTheListShowsEachItemsAge()
		{
			WithPanel(Item("Bypass", 1, DateTime.UtcNow.AddDays(-10).ToString("R")), feed => new ModIndSettings { Url = feed, ExactTime = false }, 1, grid =>
			{
				Assert.False(grid.Columns.Contains("colPubDateShort"));
				Assert.EndsWith("Days ago", (string)grid.Rows[0].Cells["colPubDateFull"].Value);
			});
		}

		[Fact]
		public void TheOpenPanelReadsTheFeedSetInTheOptionsWindow()
		{
			WithPanel(Item("Bypass", 1, DateTime.UtcNow.ToString("R")), feed => new ModIndSettings { Url = "" }, 1, grid => Assert.Equal(1, grid.Rows.Count), (module, feed) =>
			{
				var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
				{
					["GetMySettings"] = _ => new IAutoGRAPHSettings[] { new ModIndSettings { Url = feed } },
				});
				module.FireChanges(shell, SettingsType.IndividualSettings, ElementType.Module, new PrevSettingsDelegates(), Guid.Empty);
			});
		}

		[Fact]
		public void AClickOnTheAlertOfAnItemWhoseLinkIsNoWebAddressStartsNothing()
		{
			string url = null;
			string item = $"<item><title>Bypass</title><link>news/1.html</link><description>a</description><pubDate>{DateTime.UtcNow.AddMinutes(-1):R}</pubDate></item>";
			WithPanel(item, feed => new ModIndSettings { Url = url = feed }, 1, grid =>
			{
				var panel = (RSSReaderPanel)grid.Parent.Parent;
				// the host hands the panel its view settings (the last check a day ago): the next read alerts the item
				panel.GetSettings(null, new ViewSettings { LastCheckTime = DateTime.Now.AddDays(-1) }, ElementType.Indicator, Guid.Empty);
				panel.RefreshNews(url, true);
				var alert = Application.OpenForms.OfType<DevExpress.XtraBars.Alerter.AlertForm>().Single(f => f.AlertInfo.Caption == "Bypass");
				// the relative link is no web address: handed to the shell it would be started as a local file (which,
				// as there is none of that name here, fails)
				var error = Record.Exception(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alert, new object[] { EventArgs.Empty }));
				alert.Close();
				Assert.Equal("news/1.html", alert.AlertInfo.HotTrackedText);
				Assert.Null(error);
			});
		}

		[Fact]
		public void ThePaneOfTheItemStartsNoLocalFileItNavigatesTo()
		{
			WithPanel(Item("Bypass", 1, DateTime.UtcNow.ToString("R")), feed => new ModIndSettings { Url = feed }, 1, grid =>
			{
				var panel = (RSSReaderPanel)grid.Parent.Parent;
				var pane = (WebBrowser)typeof(RSSReaderPanel).GetField("webBrowser1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
				// a link in the item's text to a file of this machine: handed to the shell it would be started (which, as
				// there is no such file here, fails); the pane does not follow it either
				var navigation = new WebBrowserNavigatingEventArgs(new Uri(Path.Combine(Path.GetTempPath(), "news", "1.html")), "");
				var error = Record.Exception(() => typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pane, new object[] { navigation }));
				Assert.Null(error);
				Assert.True(navigation.Cancel);
			});
		}

		[Fact]
		public void ThePaneLoadsTheItemItShows()
		{
			WithPanel(Item("Bypass", 1, DateTime.UtcNow.ToString("R")), feed => new ModIndSettings { Url = feed }, 1, grid =>
			{
				var panel = (RSSReaderPanel)grid.Parent.Parent;
				var pane = (WebBrowser)typeof(RSSReaderPanel).GetField("webBrowser1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
				// the item's text set into the pane (DocumentText) is loaded through about:blank: the pane goes on with it
				// and the shell is not asked to open it (which fails here)
				var navigation = new WebBrowserNavigatingEventArgs(new Uri("about:blank"), "");
				var error = Record.Exception(() => typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pane, new object[] { navigation }));
				Assert.Null(error);
				Assert.False(navigation.Cancel);
			});
		}

		[Fact]
		public void OptionsWindowSheetSetsTheFeedOfTheModulesIndividualSettings()
		{
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
			var settings = (ModIndSettings)((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.Individual, ElementType.Module).Single();
			var sheet = (RSSReaderModIndOptSheet)module.GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Form, default, settings, null, null, null).Single();
			// the options window gives the sheet its settings before it shows it (OptionsForm.LoadSelectedPage)
			sheet.GetSettings(null, settings, ElementType.Form, Guid.Empty);
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				var url = sheet.Controls.Find("URLText", true).Single();
				Assert.Equal("http://4pda.ru/feed/", url.Text);

				url.Text = "http://127.0.0.1:8039/feed.xml";
				sheet.SetSettings(null, settings, ElementType.Form, Guid.Empty);
			}

			Assert.Equal("http://127.0.0.1:8039/feed.xml", settings.Url);
			// the stored check interval (the module's default, an hour) is kept, not replaced by the list's preselected 2 hours
			Assert.Equal(3600, settings.CheckInterval);
		}
	}
}
