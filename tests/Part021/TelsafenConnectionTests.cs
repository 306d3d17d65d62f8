// Part 021: the synchronizer's connection sheet tests the TELSAFEN database its settings name and shows the
// server's version lines (the Oracle stand-in runs the query on this machine's PostgreSQL, given telsafen.sql); the
// module gives its settings (the connection the sheet tests) where the host asks for a module's, Common at Module.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using Npgsql;
using SelriMex;
using SelriMex.Settings;
using Tests.Common;
using Xunit;

namespace Tests.Part021
{
	[Collection("PostgreSQL")]
	public class TelsafenConnectionTests
	{
		[PostgresFact]
		public void TestingTheConnectionShowsTheVersionLinesOfTheNamedDatabase()
		{
			MigratedDatabase.EnsureDatabase();
			var root = AppDomain.CurrentDomain.BaseDirectory;
			while (root != null && !File.Exists(Path.Combine(root, "All.sln")))
				root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
			var pg = new NpgsqlConnectionStringBuilder(PostgresFactAttribute.ConnectionString);
			using (var c = new NpgsqlConnection(pg.ConnectionString))
			{
				c.Open();
				using (var cmd = new NpgsqlCommand(File.ReadAllText(Path.Combine(root, "stubs", "Oracle.ManagedDataAccess", "telsafen.sql")), c))
					cmd.ExecuteNonQuery();
			}

			var settings = new ModComSettings { ConnectionString = $"{pg.Host}:{pg.Port}/{pg.Database}", Login = pg.Username, Password = pg.Password };
			GarraTix.UI.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			var sheet = module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Module, default, settings, null, null, null).OfType<ModComConnectionSheet>().Single();
			using (var form = new Form())
			using (var timer = new Timer { Interval = 100 })
			{
				form.Controls.Add(sheet);
				sheet.bs.DataSource = settings;
				form.Show();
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
				((Button)sheet.Controls.Find("btnTest", true).Single()).PerformClick();

				Assert.Contains(sheet.str_ConnectionOK, shown);
				Assert.Contains("TELSAFEN database", shown);
				Assert.Contains("TNS for Linux: local", shown);
			}
		}

		[Fact]
		public void TheModuleGivesItsSettingsWhereTheHostAsks()
		{
			GarraTix.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			Assert.IsType<ModComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Common, ElementType.Module)));
			Assert.Null(module.GetSettingsObject(null, SettingsType.Common, ElementType.Device));
		}
	}
}
