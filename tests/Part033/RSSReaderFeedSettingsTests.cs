// Parts 032/033: the reader's feed address as the program sets it: the host asks a module's individual settings at
// Module when it installs it, and the options window asks their sheet at the module level (IndividualSettings, Form).
using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHRSSReader;
using AutoGRAPHRSSReader.UI;
using GarraTix;
using Xunit;

namespace Tests.Part033
{
	public class RSSReaderFeedSettingsTests
	{
		[Fact]
		public void OptionsWindowSheetSetsTheFeedOfTheModulesIndividualSettings()
		{
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
			var settings = (ModIndSettings)((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.Individual, ElementType.Module).Single();
			var sheet = (RSSReaderModIndOptSheet)module.GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Form, default, settings, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(null, settings, ElementType.Form, Guid.Empty);
				var url = sheet.Controls.Find("URLText", true).Single();
				Assert.Equal("http://4pda.ru/feed/", url.Text);

				url.Text = "http://127.0.0.1:8039/feed.xml";
				sheet.SetSettings(null, settings, ElementType.Form, Guid.Empty);
			}

			Assert.Equal("http://127.0.0.1:8039/feed.xml", settings.Url);
			Assert.Equal(7200, settings.CheckInterval);
		}
	}
}
