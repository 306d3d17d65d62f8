// Part 021: the synchronizer's connection sheet, as the program gets it from the module (window under Xvfb).
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using SelriMex;
using SelriMex.Settings;
using Xunit;

namespace Tests.PluginUI4
{
	public class SelriMexTests
	{
		[Fact]
		public void ConnectionSheetEditsTheSettingsTheConnectionIsMadeFrom()
		{
			var settings = new ModComSettings { ConnectionString = "(DESCRIPTION=(ADDRESS=(HOST=localhost)))", Login = "ag", Password = "pw" };
			GarraTix.UI.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			var sheet = module.GetModuleControls(null, SettingsType.ModuleSettings, ElementType.Global, default, settings, null, null, null).OfType<ModComConnectionSheet>().Single();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				sheet.bs.DataSource = settings;
				form.Show();
				Control Find(string name) => sheet.Controls.Find(name, true).Single();

				Assert.Equal(settings.ConnectionString, Find("txtHost").Text);
				Assert.Equal("ag", Find("txtLogin").Text);
				Find("txtKatalog").Text = "secret";
				foreach (Binding binding in Find("txtKatalog").DataBindings)
					binding.WriteValue();
				Assert.Equal("secret", settings.Password);
			}
		}
	}
}
