// Part 021: the synchronizer's connection sheet, as the program gets it from the module, tests the connection
// its settings give (window under Xvfb; a login the database server refuses, see stubs/Oracle.ManagedDataAccess).
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using SelriMex;
using SelriMex.Settings;
using Xunit;

namespace Tests.Part021
{
	public class SelriMexTests
	{
		[Fact]
		public void TestingTheConnectionReportsTheFailureOfAnUnreachableDatabaseAndFreesTheInputs()
		{
			var settings = new ModComSettings { ConnectionString = "(DESCRIPTION=(ADDRESS=(HOST=localhost)))", Login = "ag", Password = "pw" };
			GarraTix.UI.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			var sheet = module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Module, default, settings, null, null, null).OfType<ModComConnectionSheet>().Single();
			using (var form = new Form())
			using (var timer = new Timer { Interval = 100 })
			{
				form.Controls.Add(sheet);
				sheet.bs.DataSource = settings;
				form.Show();
				Control Find(string name) => sheet.Controls.Find(name, true).Single();

				// The result comes in a message box: its text is read and the box closed.
				string shown = null;
				timer.Tick += (s, e) =>
				{
					var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
					if (box == null)
						return;
					timer.Stop();
					shown = string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
						.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
					box.Close();
				};
				timer.Start();
				((Button)Find("btnTest")).PerformClick();

				Assert.Contains(sheet.str_ConnectionFailed, shown);
				Assert.True(Find("btnTest").Enabled && Find("txtHost").Enabled && Find("txtLogin").Enabled && Find("txtKatalog").Enabled);
			}
		}
	}
}
