// Parts 020/021: the TELSAFEN synchronizer. Its connection sheet, as the program gets it from the module, tests the
// connection its settings give and shows the result in a message box (window under Xvfb): the server's version lines of
// the TELSAFEN database its settings name (the Oracle stand-in runs the query on this machine's PostgreSQL, given
// telsafen.sql), or the failure of a login the database server refuses (see stubs/Oracle.ManagedDataAccess), the inputs
// freed again. The module gives its settings (the connection the sheet tests) where the host asks for a module's, Common
// at Module; its panel is given where the host asks a module's panels; its sync loads the database's route lists, stops
// and vehicles and pulls them into the scheme's geofences and vehicles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using GarraTix.ModuleProviders;
using Npgsql;
using SelriMex;
using SelriMex.Settings;
using Tests.Common;
using Xunit;

namespace Tests.Part021
{
	[Collection("PostgreSQL")]
	public class SelriMexTests
	{
		// the module's settings naming the TELSAFEN database, made on this machine's PostgreSQL from telsafen.sql
		static ModComSettings TelsafenDatabase()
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
			return new ModComSettings { ConnectionString = $"{pg.Host}:{pg.Port}/{pg.Database}", Login = pg.Username, Password = pg.Password };
		}

		// the module's connection sheet for the settings, shown, its test button pressed: check gets the sheet and the text of
		// the message box the result comes in (read, the box closed)
		static void TestTheConnection(ModComSettings settings, Action<ModComConnectionSheet, string> check)
		{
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

				check(sheet, shown);
			}
		}

		[Fact]
		public void TestingTheConnectionReportsTheFailureOfAnUnreachableDatabaseAndFreesTheInputs()
		{
			var settings = new ModComSettings { ConnectionString = "(DESCRIPTION=(ADDRESS=(HOST=localhost)))", Login = "ag", Password = "pw" };
			TestTheConnection(settings, (sheet, shown) =>
			{
				Control Find(string name) => sheet.Controls.Find(name, true).Single();
				Assert.Contains(sheet.str_ConnectionFailed, shown);
				Assert.True(Find("btnTest").Enabled && Find("txtHost").Enabled && Find("txtLogin").Enabled && Find("txtKatalog").Enabled);
			});
		}

		[PostgresFact]
		public void TestingTheConnectionShowsTheVersionLinesOfTheNamedDatabase()
		{
			var settings = TelsafenDatabase();

			TestTheConnection(settings, (sheet, shown) =>
			{
				Assert.Contains(sheet.str_ConnectionOK, shown);
				Assert.Contains("TELSAFEN database", shown);
				Assert.Contains("TNS for Linux: local", shown);
			});
		}

		[Fact]
		public void TheModuleGivesItsSettingsWhereTheHostAsks()
		{
			GarraTix.IAutoGRAPHModule module = new SelriMex.UI.TELSAFENSynchronizer();
			Assert.IsType<ModComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Common, ElementType.Module)));
			Assert.Null(module.GetSettingsObject(null, SettingsType.Common, ElementType.Device));
		}

		[PostgresFact]
		public void TheSyncPullsTheDatabasesRoutesAndVehiclesIntoTheScheme()
		{
			var settings = TelsafenDatabase();

			var vehicleRoot = new GroupOrElementInfo(GroupNodeType.Group, "Vehicles", null);
			var gfRoot = new GroupOrElementInfo(GroupNodeType.Group, "Geofences", null);
			var set = new Dictionary<ElementType, GroupOrElementInfo[]>();
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>());
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodes"] = a => new[] { (ElementType)a[0] == ElementType.Vehicle ? vehicleRoot : gfRoot },
				["GetElementNodeInfo"] = a => (ElementType)a[0] == ElementType.Vehicle ? vehicleRoot : gfRoot,
				["get_PropertiesRegistry"] = a => registry,
				["SetElementNodes"] = a => { set[(ElementType)a[0]] = (GroupOrElementInfo[])a[1]; return true; },
				["DeleteElementNodes"] = a => true,
			});

			var module = new SelriMex.UI.TELSAFENSynchronizer();
			// the host asks a module's panels as Panel: the synchronizer's log, whose start runs the worker's two steps below
			Assert.IsType<SynchronizerPanel>(Assert.Single(((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(shell, SettingsType.Panel, ElementType.Device, default, null, null, null, null)));
			var loaded = module.LoadFromDB(settings, null);
			module.Pull(shell, loaded, settings);

			var geofences = set[ElementType.Geofence];
			var route = geofences.Single(n => n.Name == "Route 1" && n.Type == GroupNodeType.Group);
			Assert.Contains(geofences, n => n.Name == "Depot - Market" && n.Parent?.Parent == route);
			Assert.Contains(geofences, n => n.Name == "Depot stop" && n.Type == GroupNodeType.Item);
			var vehicles = set[ElementType.Vehicle];
			Assert.Equal(route.Name, vehicles.Single(n => n.Name == "BUS-101").Parent.Name);
			Assert.Contains(vehicles, n => n.Name == "BUS-102" && n.Type == GroupNodeType.Item);
		}
	}
}
