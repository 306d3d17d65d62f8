/*
 * One-off database conversion that cleans geofence references in car configuration stores, limited
 * to the organisation with ID 36 and run inside a transaction the caller supplies. For that org it
 * loads the cars and geo objects and builds the geo-object tree. It then unpacks each car's group
 * and element stores with MessagePack, finds the calc-parameter designer expressions of geofence
 * type, and rewrites their UID lists. A rewrite drops UIDs that match no geo object, and when a
 * group's whole subtree is listed it drops the subtree members and keeps the group's own UID. Only
 * cars whose lists changed are packed again and written back with an UPDATE.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using Dapper;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using DryIoc;
using MsgPack.Serialization;

namespace Map.Extensions.SerializationConverters
{
	public class Converter_CalcPrms_FlatGeofences : ISerializationConverter
	{
		/// <summary>
		/// Convert assigns this before any query runs, and c reads its connection, so processOrg
		/// depends on Convert having set it first.
		/// </summary>
		private IDbTransaction tr;
		IDbConnection c => tr.Connection;

		//for Org 36

		public void Convert(IDbTransaction _tr, Action<string> progress)
		{
			var dt0 = System.DateTime.Now;
			tr = _tr;
			// The query is fixed to ID=36; an empty result ends the conversion without any
			// progress message.
			var orgs0 = c.Query<DBOrg>("select \"ID\", \"UID\", \"Name\", \"ConfigStore\" from \"Org\" where ID=36", transaction: tr).ToArray();
			if(!orgs0.Any())
				return;
			foreach(var org in orgs0)
				processOrg(org, progress);
			// Elapsed seconds with one decimal in the invariant culture, for example "12.3".
			var s = System.DateTime.Now.Subtract(dt0).TotalSeconds.ToString("F1", CultureInfo.InvariantCulture);
			progress($"Converted  {orgs0.Length} organizations, {s} seconds");
		}

		//убрать дубликаты гео списков с одинаковыми уидами. поправить определения групп геообъектов
		void processOrg(DBOrg dbOrg, Action<string> progress)
		{
			var ser =  GlobalSettings.Container.Resolve<SerializationContext>();
			try
			{
				var cars = c.Query<DBCar>("select \"ID\", \"UID\", \"Type\", \"Name\", \"ConfigStore\" from \"Cars\" where \"IDC\"=@IDC", new {IDC = dbOrg.ID}, tr).ToArray();
				var geoObjects = c.Query<DBGeoObject>("select \"ID\", \"UID\", \"Type\", \"Name\", \"IDG\" from \"GeoObject\" where \"IDC\"=@IDC", new {IDC = dbOrg.ID}, tr).ToArray();
                // Set of every geo-object UID in the org, used to drop references to geo objects
                // that do not exist.
                var gUids = new HashSet<Guid>(geoObjects.ToUIDs());

				// The tree hangs from the first parentless group; if there is none, First throws,
				// and the catch below reports the org as not converted.
				var geoTree = TempOrganizationItem<DBGeoObject>.BuildTree(geoObjects);
				
                progress($"Process: [{dbOrg.ID}] {dbOrg.Name} ({cars.Length} cars)");
				
				// Groups and elements are converted separately, each with the serializer that
				// matches its store type.
				var modifiedGroups = convertSettings<GroupStore>(cars.Groups(), geoTree, gUids, ser.GetSerializer<GroupStore>());
                var modifiedElements = convertSettings<ElementStore>(cars.Elements(), geoTree, gUids, ser.GetSerializer<ElementStore>());

				foreach(var dbCar in modifiedGroups)
					c.Execute("update \"Cars\" set \"ConfigStore\" = @ConfigStore where ID=@ID", dbCar, tr);
				foreach(var dbCar in modifiedElements)
					c.Execute("update \"Cars\" set \"ConfigStore\" = @ConfigStore where ID=@ID", dbCar, tr);
			}
			catch(Exception ex)
			{
				// A failing org is reported through progress rather than thrown, so the caller's
				// transaction is not aborted from here.
				progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: {ex.Message}");
			}
		}

        DBCar[] convertSettings<T>(DBCar[] _dbItems, TempOrganizationItem<DBGeoObject>[] geofencesTree, HashSet<Guid> geofencesList, MessagePackSerializer<T> serializer)
            where T : GroupStore
	    {
	        if(!_dbItems.Any())
	            return new DBCar[] { };

	        // Result slots line up with input indexes, and each worker writes only inside its own
	        // range. Slots left untouched stay null and are filtered out at the end.
	        var dbItems = new DBCar[_dbItems.Length];
	        // Ranges hold 30 items each; for example, 100 cars give 0-30, 30-60, 60-90 and 90-100,
	        // run on up to 4 threads. The final ToArray forces the lazy query to run.
	        Partitioner.Create(0, dbItems.Length, 30)
	            .AsParallel()
	            .WithDegreeOfParallelism(4)
	            .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
	            .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
	            .Select(range =>
	            {
	                var errorCount = 0;
	                for(int i = range.Item1; i < range.Item2; i++)
	                {
	                    var item = _dbItems[i];
	                    try
	                    {
                            // Cars with no stored config are skipped and never returned.
                            if(item.ConfigStore == null) 
                                continue;

	                        var store = serializer.UnpackSingleObject(item.ConfigStore);
                            // Only the CalcPrmsSettings registered under "DeviceDataHandler" are
                            // examined.
                            var designerSettings = store.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>("DeviceDataHandler");
                            if(designerSettings?.designerParamsList == null) 
                                continue;
                            var designerParams = designerSettings.designerParamsList.OfType<DesignerParamExpression>().Where(p => p.ParamGroupType == ParamGroupType.GeoFence).ToArray();

	                        if(!designerParams.Any()) 
                                continue;
	                        
                            var isUpdated = false;
	                        foreach(var designerParam in designerParams)
	                        {
                                switch(designerParam.Settings)
	                            {
	                                // Only geofence settings with a non-empty UID list are
	                                // checked, and isUpdated stays true once any list has changed.
	                                case GeoFenceSettings geo when geo.GFGuidList != null && geo.GFGuidList.Any():
	                                    isUpdated |= fixSettings(geo.GFGuidList, geofencesTree, geofencesList);
	                                    break;
	                            }
	                        }
	                        
	                        if(!isUpdated) 
                                continue;
	                        
                            // The DBCar instance is modified in place and put in the result. A car
                            // whose unpack or pack throws is counted as an error and left out.
                            item.ConfigStore = serializer.PackSingleObject(store);
	                        dbItems[i] = item;
	                    }
	                    catch(Exception) 
                        {
	                        errorCount++;
	                    }
	                }
	                return errorCount;
	            })
	            .ToArray();
	        return dbItems.Where(p => p != null).ToArray();
	    }

	    /// <summary>
	    /// Проверить/исправить связи с геообъектами.
	    /// </summary>
	    /// <param name="uidList">перечень УИДов, которые надо исправить</param>
	    /// <param name="geofencesTree">иерархическое дерево с геообъектами</param>
	    /// <param name="geofencesList">перечень УИДов геообъектов</param>
	    /// <returns>true, если исправлены какие либо связи</returns>
	    private bool fixSettings(List<Guid> uidList, TempOrganizationItem<DBGeoObject>[] geofencesTree, HashSet<Guid> geofencesList)
	    {
	        // Working on a set also removes duplicate UIDs, and that counts as a change; for
	        // example, [A, A, B] with both existing becomes {A, B}, giving a count of 2 against 3.
	        var uidSet = new HashSet<Guid>(uidList);
	        uidSet.IntersectWith(geofencesList); // удалить несуществующие геообъекты
            var changed = uidSet.Count != uidList.Count;
	        walkByTree(geofencesTree, uidSet);
	        // The set is compared against the original count again, so removals made by the tree
	        // walk also count as a change.
	        changed |= uidSet.Count != uidList.Count;
            if(changed)
	        {
	            // The list is edited in place, so the change shows up in the unpacked store that
	            // the caller repacks; after a rewrite the order follows the set.
	            uidList.Clear();
                uidList.AddRange(uidSet);
	        }
	        return changed;
	    }
        
        /// <summary>
        /// если видим группу, целиком включенную в уникальный список, то убираем из списка все дочерние
        /// </summary>
        void walkByTree<T>(TempOrganizationItem<T>[] items, HashSet<Guid> hSource) where T : BaseOrganizationItem
	    {
	        // One scratch set is reused for every group and cleared before each check, so UIDs
	        // collected during a failed check are never removed.
	        var hForExclude = new HashSet<Guid>();
	        foreach(var item in items)
	        {
	            if(item.Type != GroupNodeType.Group)
                    continue;

	            // A listed group whose every descendant is listed loses those descendants from the
	            // set and is not walked further. For example, group G with items a and b turns {G,
	            // a, b} into {G}. Otherwise the walk goes on into its children.
	            if(hSource.Contains(item.ID))
	            {
                    hForExclude.Clear();
	                if(isAllInnerNodesIncluded(hSource, item, hForExclude))
	                {
	                    hSource.ExceptWith(hForExclude);
	                    continue;
	                }
	            }
	            
                if(item.Childs != null)
	                walkByTree(item.Childs, hSource);
	        }
	    }

	    /// <summary>
	    /// проверяет, все ли геообъекты в заданной группе с вложенными группами находятся в заданном списке
	    /// </summary>
	    /// <param name="hSource">список УИДов геообъектов</param>
	    /// <param name="group">группа с вложенными геообъектами</param>
	    /// <param name="forExclude">список уидов на исключение, список будет заполняться в результате проверки</param>
	    /// <returns>true, если все геообъекты в заданной группе с вложенными присутствуют в переданном списке</returns>
	    private bool isAllInnerNodesIncluded<T>(HashSet<Guid> hSource, TempOrganizationItem<T> group, HashSet<Guid> forExclude) where T : BaseOrganizationItem
	    {
	        // A group with no children counts as fully included.
	        if(group.Childs != null)
	        {
	            foreach(var item in group.Childs)
	            {
	                switch(item.Type)
	                {
	                    // A nested group does not need to be listed itself, but all of its
	                    // contents must be, and the recursive call has already queued its
	                    // descendants.
	                    case GroupNodeType.Group:
	                        if(!isAllInnerNodesIncluded(hSource, item, forExclude))
	                            return false;
	                        break;

	                    case GroupNodeType.Item:
                            if(!hSource.Contains(item.ID))
	                            return false;
	                        break;
	                }
	                // This is reached only for a child that passed its check, so the child's UID,
	                // whether item or group, is queued for removal; children of any other type are
	                // queued without a check.
	                forExclude.Add(item.ID);
	            }
	        }
	        return true;
	    }
	}

}
