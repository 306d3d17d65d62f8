/*
 * Removes the raw assembly stored in the DeviceDataHandler calculation settings of car
 * configurations, one organization at a time, inside the caller's transaction. For each org,
 * processOrg reads its scheme and skips orgs stamped with a newer version. It then splits the
 * org's cars into groups and elements and lets clearAssemblies unpack, clear and repack the
 * MessagePack blobs in parallel. Only the changed cars are written back, followed by the org with
 * a fresh version stamp. A failure in one org is reported through progress, and the next org is
 * still processed.
 */
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using Dapper;
using DryIoc;
using MsgPack.Serialization;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Globalization;

namespace Map.Extensions.SerializationConverters
{
	public class Converter_ClearAssemblies : ISerializationConverter
	{
		/// <summary>
		/// Set by Convert from its argument; c and every query in processOrg read it, so Convert
		/// must assign it before anything else runs.
		/// </summary>
		IDbTransaction tr;
		IDbConnection c => tr.Connection;

		public void Convert(IDbTransaction _tr, Action<string> progress)
		{
			var dtStart = DateTime.Now;
			tr = _tr;
			var orgs = c.Query<DBOrg>("select \"ID\", \"UID\", \"Name\", \"ConfigStore\" from \"Org\"", null, tr).ToArray();
			if (!orgs.Any())
				return;

			foreach (var org in orgs)
				processOrg(org, progress);

			var totalSec = DateTime.Now.Subtract(dtStart).TotalSeconds.ToString("F1", CultureInfo.InvariantCulture);
			progress($"Converted  {orgs.Length} organizations, {totalSec} seconds");
		}

		private void processOrg(DBOrg dbOrg, Action<string> progress)
		{
			var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();

			try
			{

				var scheme = dbOrg.ConfigStore.Deserialize<SchemeStore>();
				if (scheme == null)
				{
					progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: SchemeStore is null");
					return;
				}
				// Orgs whose scheme records a parseable creating version above 2019.10.15.288 are
				// left untouched; a missing or unparseable version falls through to conversion.
				if(!string.IsNullOrEmpty(scheme.CreatedByVersion) && Version.TryParse(scheme.CreatedByVersion, out var version) && version>Version.Parse("2019.10.15.288"))
					return;

				var cars = c.Query<DBCar>("select \"ID\", \"UID\", \"Type\", \"Name\", \"ConfigStore\" from \"Cars\" where \"IDC\"=@IDC", new { IDC = dbOrg.ID }, tr).ToArray();

				progress($"Process: [{dbOrg.ID}] {dbOrg.Name} ({cars.Length} cars)");

				var (groups, elements) = cars.SplitByType();

				var groupsCleared = this.clearAssemblies<GroupStore>(groups, serializationContext.GetSerializer<GroupStore>());
				var elementsCleared = this.clearAssemblies<ElementStore>(elements, serializationContext.GetSerializer<ElementStore>());

				// The scheme gets the current version stamp and is written last, after the car
				// updates, all within the same transaction.
				scheme.CreatedByVersion = WebConsts.CurrentVersionText;
				dbOrg.ConfigStore = scheme.Serialize();

				foreach (var car in groupsCleared)
					c.Execute("update \"Cars\" set \"ConfigStore\" = @ConfigStore where ID=@ID", car, tr);

				foreach (var car in elementsCleared)
					c.Execute("update \"Cars\" set \"ConfigStore\" = @ConfigStore where ID=@ID", car, tr);
				c.Execute("update \"Org\" set \"ConfigStore\" = @ConfigStore where ID=@ID", dbOrg, tr);
			}
			catch (Exception ex)
			{
				// An error in any step above stops the remaining updates for this org but not the
				// loop in Convert.
				progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: {ex.Message}");
			}
		}
		private DBCar[] clearAssemblies<T>(DBCar[] _dbItems, MessagePackSerializer<T> serializer) where T : GroupStore
		{
			if (!_dbItems.Any())
				return new DBCar[0];

			// Slots stay null unless a row was actually rewritten, so rows with no ConfigStore, no
			// DeviceDataHandler settings or a failed repack drop out at the end.
			var dbItems = new DBCar[_dbItems.Length];

			// Ranges hold at most 30 indices, e.g. 75 cars give [0,30), [30,60) and [60,75); the
			// four workers each write only their own indices of dbItems.
			var indexPartitionerGp = Partitioner.Create(0, dbItems.Length, 30);
			var partitionsGp = indexPartitionerGp.AsParallel().WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism)
				.WithMergeOptions(ParallelMergeOptions.FullyBuffered);
			var errorsCount = partitionsGp.Select(range =>
			{
				var errCnt = 0;
				for (int i = range.Item1; i < range.Item2; i++)
				{
					var dbItem = _dbItems[i];
					try
					{
						if (dbItem.ConfigStore == null)
							continue;
						var item = serializer.UnpackSingleObject(dbItem.ConfigStore);
						var prmSettings = item.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>("DeviceDataHandler");
						if (prmSettings == null)
							continue;

						prmSettings.RawAssembly = null;
						dbItem.ConfigStore = serializer.PackSingleObject(item);
						dbItems[i] = dbItem;
					}
					catch (Exception)
					{
						errCnt++;
					}
				}

				return errCnt;
			}).ToArray();


			return dbItems.Where(p => p != null).ToArray();
		}
	}
}
