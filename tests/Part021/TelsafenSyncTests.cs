// Part 020/021: the synchronizer's panel is given where the host asks a module's panels; its sync: the module's
// settings name the TELSAFEN database (the Oracle stand-in on this machine's PostgreSQL, given telsafen.sql), its
// route lists, stops and vehicles are loaded and pulled into the scheme's geofences and vehicles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using GarraTix.ModuleProviders;
using Npgsql;
using SelriMex;
using Tests.Common;
using Xunit;

namespace Tests.Part021
{
	[Collection("PostgreSQL")]
	public class TelsafenSyncTests
	{
		[PostgresFact]
		public void TheSyncPullsTheDatabasesRoutesAndVehiclesIntoTheScheme()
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
