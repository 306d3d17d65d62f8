/*
 * Rewrites stored configuration blobs to the current formats within one caller-supplied
 * transaction. Org schemes are re-serialized, and the ConfigStore of Cars, GeoObject, Implement
 * and Driver rows is repacked as MessagePack by group or element type. Convert sets the
 * transaction field first, handles the orgs, then each table through processBatch, then clears
 * MRuleLog payloads and rewrites BinaryFileCache. Each table is loaded whole, converted in
 * parallel in memory, and only then written back row by row.
 */
using GarraTix;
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
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Map.Extensions.SerializationConverters
{
	public class Converter_ToMsgPack : ISerializationConverter
	{
		IDbTransaction tr;
		private readonly string templateFileName;
		IDbConnection c => tr.Connection;

		public Converter_ToMsgPack(string templatePath)
		{
			// Fallback scheme used when an org's ConfigStore cannot be read, resolved as
			// <templatePath>/Schemes/Template.xml.
			templateFileName = Path.Combine(templatePath, "Schemes", "Template.xml");
		}

		public void Convert(IDbTransaction _tr, Action<string> progress)
		{
			var dtStart = DateTime.Now;
			tr = _tr;

			var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();
			var orgs = c.Query<DBOrg>("select * from \"Org\"", null, tr).ToArray();
			progress(string.Format("Orgs: {0} items", orgs.Length));
			var cnt = 0;
			// Orgs are converted in memory in parallel ranges of 100. Progress is invoked from
			// worker threads with a running total that Interlocked keeps consistent.
			if (orgs.Length > 0)
				_ = Partitioner.Create(0, orgs.Length, 100).AsParallel().WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism)
					.WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(p =>
					{
						for (int i = p.Item1; i < p.Item2; i++)
							processOrganization(orgs[i]);

						Interlocked.Add(ref cnt, p.Item2 - p.Item1);
						progress(string.Format("Orgs: processed {0} from {1}", cnt, orgs.Length));
						return 0;
					}).ToArray();

			progress(string.Format("Orgs: processed {0} from {1}", orgs.Length, orgs.Length));
			progress(string.Format("Orgs: saving {0} items", orgs.Length));
			// Writes run only after the parallel stage, on the calling thread, so worker threads
			// never touch the transaction.
			foreach (var org in orgs)
				c.Execute("update Org set \"ConfigStore\" = @ConfigStore, \"State\" = @State, _Updated = getutcdate() where \"ID\" = @ID", org, tr);
			progress(string.Format("Orgs: converted {0} items", orgs.Length));

			processBatch<GroupStore, ElementStore>("Cars", "select * from \"Cars\"", "update \"Cars\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", serializationContext, progress);
			// The Cars rows are no longer referenced once processBatch returns, so these
			// collections can reclaim them before GeoObject is loaded in full.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			var serializerPNT = serializationContext.GetSerializer<PNT[]>();
			var serializerPNTPNT = serializationContext.GetSerializer<PNT[][]>();
			processBatch<GroupSettingsStore, ElementSettingsStore>("GeoObject", "select * from \"GeoObject\"",
				"update \"GeoObject\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate(), Value = @Value, ValueBuffer = @ValueBuffer where ID = @ID", serializationContext, progress,
				afterConversion: it =>
				{
					// Only element rows carry coordinates: Value holds a PNT[] and ValueBuffer a
					// PNT[][], both read from the XML binary format and repacked as MessagePack. A
					// null Value also clears ValueBuffer, and a failed read leaves the old bytes.
					if (it.Type != GroupNodeType.Element)
						return;

					if (it.Value == null)
					{
						it.ValueBuffer = null;
						return;
					}

					try
					{
						var coordinates = it.Value.deserializeFromXmlBinary<PNT[]>();
						it.Value = serializerPNT.PackSingleObject(coordinates);

						if (it.ValueBuffer != null)
							try
							{
								var coordinatesHole = it.ValueBuffer.deserializeFromXmlBinary<PNT[][]>();
								it.ValueBuffer = serializerPNTPNT.PackSingleObject(coordinatesHole);
							}
							catch (Exception) { }
					}
					catch (Exception) { }
				});
			GC.Collect();
			GC.Collect();
			processBatch<GroupStore, ElementStore>("Implement", "select * from \"Implement\"", "update \"Implement\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", serializationContext, progress);
			processBatch<GroupStore, ElementStore>("Driver", "select * from \"Driver\"", "update \"Driver\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", serializationContext, progress);

			// Every log row with Content gets Content and PreviousData nulled in the database; the
			// assignments to o only change the in-memory copy.
			foreach (var o in c.Query<DBMRuleLog>("select * from \"MRuleLog\" where \"Content\" is NOT NULL", null, tr))
			{
				o.Content = null;
				o.PreviousData = null;
				c.Execute("update \"MRuleLog\" set \"Content\" = null, \"PreviousData\" = null where ID=@ID", new { ID = o.ID }, tr);
			}

			try
			{
				// If any row fails to convert, the whole BinaryFileCache table is deleted,
				// including rows already rewritten in this loop.
				foreach (var o in c.Query<DBBinaryFileCache>("select * from \"BinaryFileCache\"", null, tr))
				{
					o.Data = o.Data.deserializeFromXLZ<FileTimeSpanCache>().Serialize();
					c.Execute("update \"BinaryFileCache\" set \"Data\" = @Data where \"ID\" = @ID", new { ID = o.ID, Data = o.Data }, tr);
				}
			}
			catch
			{
				c.Execute("delete from \"BinaryFileCache\"", null, tr);
			}

			var totalSec = DateTime.Now.Subtract(dtStart).TotalSeconds.ToString("F1", CultureInfo.InvariantCulture);
			progress($"Converted  {orgs.Length} organizations, {totalSec} seconds");
		}

		private void processBatch<GST, EST>(string table, string querySelect, string queryUpdate, SerializationContext serializationContext, Action<string> progress,
			int partitionLength = 1000, Action<DBSimpleObject> afterConversion = null)
		{
			// Reads the whole table and converts ConfigStore by Type in parallel ranges of
			// partitionLength rows. It then saves every row with queryUpdate, whether it changed
			// or not.
			var serializerGroups = serializationContext.GetSerializer<GST>();
			var serializerElements = serializationContext.GetSerializer<EST>();
			var items = c.Query<DBSimpleObject>(querySelect, null, tr).ToArray();
			progress(string.Format("{0}: converting {1} items", table, items.Length));
			var cnt = 0;
			if (items.Length > 0)
				_ = Partitioner.Create(0, items.Length, partitionLength).AsParallel().WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism)
					.WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(p =>
					{
						var errCnt = 0;
						for (int i = p.Item1; i < p.Item2; i++)
						{
							var item = items[i];
							try
							{
								// Rows of any other Type are saved unchanged but still pass
								// through afterConversion.
								switch (item.Type)
								{
									// XLZ is tried first and the plain Deserialize format on
									// failure. If both fail, the row keeps its original bytes,
									// counts as an error, skips afterConversion and is still
									// saved.
									case GroupNodeType.Group: try { item.ConfigStore = serializerGroups.PackSingleObject(item.ConfigStore.deserializeFromXLZ<GST>()); }
										catch { item.ConfigStore = serializerGroups.PackSingleObject(item.ConfigStore.Deserialize<GST>()); }
										break;
									case GroupNodeType.Element: try { item.ConfigStore = serializerElements.PackSingleObject(item.ConfigStore.deserializeFromXLZ<EST>()); }
										catch { item.ConfigStore = serializerElements.PackSingleObject(item.ConfigStore.Deserialize<EST>()); }
										break;
								}

								afterConversion?.Invoke(item);
							}
							catch (Exception)
							{
								errCnt++;
							}
						}
						// cnt grows by each finished range, e.g. 2500 rows with length 1000 report
						// three cumulative totals, in completion order, ending at 2500.
						Interlocked.Add(ref cnt, p.Item2 - p.Item1);
						progress(string.Format("{0}: processed {1} from {2}", table, cnt, items.Length));
						return errCnt;
					}).ToArray();

			progress(string.Format("{0}: processed {1} from {2}", table, items.Length, items.Length));
			progress(string.Format("{0}: saving {1} items", table, items.Length));
			foreach (var item in items)
				c.Execute(queryUpdate, item, tr);
			progress(string.Format("{0}: converted {1} items", table, items.Length));
		}

		private DBOrg processOrganization(DBOrg org)
		{
			SchemeStore schemeStore = null;
			// Three readers are tried in turn: XLZ with false, XLZ with defaults, then
			// Deserialize; the first non-null result wins.
			try { schemeStore = org.ConfigStore.deserializeFromXLZ<SchemeStore>(false); }
			catch { }
			if (schemeStore == null)
				try { schemeStore = org.ConfigStore.deserializeFromXLZ<SchemeStore>(); }
				catch { }
			if (schemeStore == null)
				try { schemeStore = org.ConfigStore.Deserialize<SchemeStore>(); }
				catch { }
			// An unreadable scheme, or one without Modules, marks the org State false and swaps in
			// the template when the file exists; if reading the template throws, State is left as
			// it was.
			if (schemeStore == null || schemeStore.Modules == null)
			{
				try
				{
					if (File.Exists(templateFileName))
						schemeStore = File.ReadAllBytes(templateFileName).deserializeFromXLZ<SchemeStore>(false);
					org.State = false;
				}
				catch { }
			}

			// When no scheme could be produced, ConfigStore keeps its original bytes.
			if (schemeStore != null)
				org.ConfigStore = schemeStore.Serialize();
			return org;
		}
	}


	public class DBSimpleObject
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public Guid UID { get; set; }
		public byte[] ConfigStore { get; set; }
		public GroupNodeType Type { get; set; }
		public int IDC { get; set; }
		public byte[] Value { get; set; }
		public byte[] ValueBuffer { get; set; }
	}
}
