/*
 * Resolves arrays of signed integer IDs into distinct GUID arrays for reports. PelriMexToCarUIDs
 * handles two kinds of ID. It expands the selected virtual-tree items through
 * getVirtualTreeObjects, which recurses over the loaded tree items and hands group nodes to
 * getInnerCars. It expands the positive IDs through getInnerCars as well. Both paths filter by
 * organization, billing state and, optionally, user visibility. PelriMexToUIDs<T> does a similar
 * expansion over any organization item set, without billing or visibility checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using GarraTix;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;
using Shared;

namespace AutoGRAPH.Extensions.Extenders
{
	public static class ReportExtenders
	{
		/// <summary>
		/// Negative PelriMex select virtual-tree items (negated, so -7 means item 7) and positive PelriMex
		/// select cars or groups; zero is ignored. The result is distinct, limited to IDC, active
		/// org billing and, when currentUser is set, visible cars.
		/// </summary>
		public static Guid[] PelriMexToCarUIDs(this int[] pelrimex, int IDC, DBStorage stg, IUserInfo currentUser, Billing.IBillingManager billingManager)
		{
            // Empty input returns before any query is built.
            if (pelrimex.Length == 0)
            {
                return new Guid[]{};
            }

            // Negatives become virtual-tree item IDs, e.g. {-7, 3, 0} gives {7}.
            int[] _pelrimex = pelrimex.Where(p => p < 0).Select(p => -p).ToArray();
            DBVirtualTreeCarItem[] virtualItems = stg.VirtualTreeCarItems.Where(p => _pelrimex.Contains(p.ID)).ToArray();
            List<SimpleObjectItem> targetObjects = new List<SimpleObjectItem>();
            if (virtualItems.Any())
            {
	            _pelrimex = virtualItems.Select(p => p.IDTREE).Distinct().ToArray();

	            // Loads every item of the affected trees once, so the recursion below filters in
	            // memory instead of querying per level.
	            DBVirtualTreeCarItem[] allVirtualItems = stg.VirtualTreeCars.Where(p => _pelrimex.Contains(p.ID)).ToDictionary(p => p.ID)
		            .SelectMany(p => stg.VirtualTreeCarItems.Where(c => c.IDTREE == p.Key).ToArray()).ToArray();
	            foreach(DBVirtualTreeCarItem vItem in virtualItems)
	            {
		            // Only descendants of the selected item are gathered, because
		            // getVirtualTreeObjects matches children by IDP; object nodes reached this way
		            // are not filtered by IDC or billing here.
		            getVirtualTreeObjects(stg, vItem.ID, allVirtualItems, targetObjects, currentUser, billingManager);
	            }
            }

            // Zero passes neither the negative nor the positive filter, so it is dropped.
            _pelrimex = pelrimex.Where(p => p > 0).ToArray();
            List<Guid> uids = new List<Guid>();
            // Item1 entries are later expanded as hierarchy roots through getInnerCars, while
            // Item2 entries are used as they are.
            var en = stg.Cars.Where(p => _pelrimex.Contains(p.ID)).Convert().SplitByType<SimpleObjectItem>();
            SimpleObjectItem[] cars = en.Item1;
            SimpleObjectItem[] notCars = en.Item2;
            if (notCars.Any())
            {
                if (currentUser != null)
                {
                    notCars = currentUser.Restrictions.VisibleCars(notCars).ToArray();
                }

                // After the IDC filter, GroupBy yields at most one group, so the org state is
                // checked once and device state per item.
                IEnumerable<SimpleObjectItem> obj = notCars.Where(p => p.IDC == IDC).GroupBy(p => p.IDC).Where(p => billingManager.GetOrgState(p.Key) == BObjectState.Active).SelectMany(p => p).Where(p => billingManager.GetDeviceState(currentUser, p) == BObjectState.Active);
                uids.AddRange(obj.ToUIDs());
            }

            if (cars.Any())
            {
	            uids.AddRange(cars.Where(p => p.IDC == IDC).GroupBy(p=>p.IDC)
		            .Where(p => billingManager.GetOrgState(p.Key) == BObjectState.Active).SelectMany(p => p).SelectMany(g => getInnerCars(stg, g.ID, currentUser, billingManager).ToUIDs()));
            }

			// Combines both paths; Distinct removes GUIDs reached through more than one route.
			return uids.Concat(targetObjects.ToUIDs()).Distinct().ToArray();
		}

		private static SimpleObjectItem[] getInnerCars(DBStorage stg, int groupID, IUserInfo currentUser, Billing.IBillingManager billingManager)
		{
			// Collects the hierarchy keys under groupID, with the predicate selecting Object
			// nodes.
			int[] keys = stg.Cars.HierarchyKeys(groupID, c => c.Type == GroupNodeType.Object);
			// Device billing state is filtered before visibility, which applies only when a user
			// is given.
			IEnumerable<SimpleObjectItem> innersCars = stg.Cars.Where(p => keys.Contains(p.ID)).Convert().Elements().Where(p=> billingManager.GetDeviceState(currentUser, p) == BObjectState.Active);
			if (currentUser!=null)
			{
				innersCars = currentUser.Restrictions.VisibleCars(innersCars);
			}
			return innersCars.ToArray();
		}

		private static void getVirtualTreeObjects(DBStorage stg, int virtualTreeItemID, DBVirtualTreeCarItem[] virtualItems, List<SimpleObjectItem> targetObjects, IUserInfo currentUser, Billing.IBillingManager billingManager)
		{
			// Children with IDITEM refer to a car or group, and those without are folders that are
			// recursed into; an IDITEM not found in Cars is skipped.
			foreach (DBVirtualTreeCarItem virtualItem in virtualItems.Where(p => p.IDP == virtualTreeItemID))
			{
				if (virtualItem.IDITEM != null)
				{
					DBCar car = stg.Cars.Find(virtualItem.IDITEM.Value);
					if (car!=null)
					{
						if (car.Type == GroupNodeType.Object)
						{
							targetObjects.Add(car.Convert());
						}
						else
						{
							targetObjects.AddRange(getInnerCars(stg, car.ID, currentUser, billingManager ));
						}
					}
				}
				else
				{
					getVirtualTreeObjects(stg, virtualItem.ID, virtualItems, targetObjects, currentUser, billingManager);
				}
			}
		}

		/// <summary>
		/// Only positive IDs are used, and there are no billing or visibility filters.
		/// </summary>
		public static Guid[] PelriMexToUIDs<T>(this int[] pelrimex, int IDC, DBStorage stg) where T : BaseOrganizationItem
		{
            if (pelrimex.Length == 0)
            {
                return new Guid[]{};
            }

            var dbSet = stg.Set<T>();
			List<Guid> uids = new List<Guid>();
            
			int[] _pelrimex = pelrimex.Where(p => p > 0).ToArray();

			var cars = dbSet.Where(p => _pelrimex.Contains(p.ID)).Convert().SplitByType<SimpleObjectItem>();

            SimpleObjectItem[] _cars = cars.Item1;
            SimpleObjectItem[] notCars = cars.Item2;
            if (notCars.Any())
            {
                // Only Item2 entries are limited to IDC; the GroupBy/SelectMany pair leaves their
                // order and content unchanged.
                uids.AddRange(notCars.Where(p => p.IDC == IDC).GroupBy(p => p.IDC).SelectMany(p => p).ToUIDs());
            }

            if (_cars.Any())
            {
                // Item1 entries are not limited to IDC; their flattened hierarchy keys are looked
                // up 2000 at a time, which bounds the size of each Contains list.
                uids.AddRange(dbSet.HierarchyKeys(_cars.ToPelriMex(), c => c.Type == GroupNodeType.Object).Flatten().ProcessBatch(batch => dbSet.Where(p => batch.Contains(p.ID)).ToUIDs(), 2000));
			}

			return uids.Distinct().ToArray();
		}
	}
}
