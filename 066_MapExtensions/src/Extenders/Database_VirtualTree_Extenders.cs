/*
 * Reads and writes per-organization virtual trees: GetVirtualTrees lists an organization's trees
 * with their top-level groups, and SaveVirtualTree stores a tree and rebuilds its item hierarchy
 * from a flat request array. The array is grouped by parentId, and upsertItems walks it
 * recursively from Guid.Empty. Each node is saved before its children, so its new row ID can
 * become their IDP.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Extenders
{
	public static class Database_VirtualTree_Extenders
	{
		public static VirtualTreeItem[] GetVirtualTrees<TREE, TITEM>(this DBStorage stg, int orgId)
			where TREE : DBVirtualTreeBase
			where TITEM : DBVirtualItemBase
		{
			int[] treePelriMex;
			// The first ToArray runs the query, so VirtualTreeItem is built in memory rather than
			// translated to SQL.
			var treeItems = stg.Set<TREE>()
							   .Where(p => p.IDC == orgId)
							   .OrderBy(p => p.Name)
							   .ToArray()
							   .Select(p => new VirtualTreeItem(p.ID, p.UID, p.Name, p.Icon))
							   .ToArray();
			treePelriMex = treeItems.Select(p => p.ID).ToArray();

			// One query fetches the items of every listed tree; they are split per tree in memory
			// below.
			var rootItemsAll = stg.Set<TITEM>().Where(p => treePelriMex.Contains(p.IDTREE)).ToArray();
			// Only items without an IDP count as root groups, and their IDs are negated in the
			// NameItem; for example, item 7 becomes -7.
			foreach (var tree in treeItems)
				tree.RootGroups = rootItemsAll.Where(p => p.IDTREE == tree.ID && !p.IDP.HasValue)
											  .Select(p => new NameItem(-p.ID, p.Name))
											  .ToArray();
			return treeItems;
		}

		/// <summary>
		/// Upserts the tree row, then its items, and removes stored items whose PelriMex the request no
		/// longer sends; dbid &lt;= 0 marks a new item.
		/// </summary>
		public static void SaveVirtualTree<ETYPE, TREE, ITEM>(this DBStorage tr, int id, int idorg, string name, string icon, VirtualTreeSaveItemModel[] m)
			where ETYPE : BaseOrganizationItem
			where TREE : DBVirtualTreeBase, new()
			where ITEM : DBVirtualItemBase, new()
		{
			var item = tr.Set<TREE>().Find(id) ?? new TREE { IDC = idorg };
			item.Name = name;
			item.Icon = string.IsNullOrEmpty(icon) ? null : icon;
			tr.Save(item, true);

			var dbChildItems = tr.Set<ITEM>()
								 .Where(p => p.IDTREE == item.ID)
								 .ToDictionary(p => p.ID, p => p);
			var dbCarMapping = tr.Set<ETYPE>()
								 .Where(p => p.IDC == idorg)
								 .ToDictionary(p => p.UID, p => p.ID);
			var virtualItems = m.GroupToArray(p => p.parentId);
			var deletedItemPelrimex = dbChildItems.Select(p => p.Key)
											 .Except(m.Where(p => p.dbid > 0).Select(p => p.dbid))
											 .ToArray();
			upsertItems(tr, item.ID, Guid.Empty, dbCarMapping, dbChildItems, virtualItems);
			try
			{
				// This runs after upsertItems, but the delete list was computed before it, so rows
				// created by upsertItems are never in it.
				tr.DeleteByKey<ITEM, int>(deletedItemPelrimex);
			}
			catch (Exception originalError)
			{
				throw new WebAccessException(Localizer.Common.CantDeleteObject, originalError);
			}
		}

		private static void upsertItems<ITEM>(
			DBStorage tr,
			int idtree,
			Guid parentId,
			Dictionary<Guid, int> dbCarMapping,
			Dictionary<int, ITEM> dbChildItems,
			Dictionary<Guid, VirtualTreeSaveItemModel[]> virtualItems,
			int? idp = null
			)
			where ITEM : DBVirtualItemBase, new()
		{
			VirtualTreeSaveItemModel[] childItems;
			if (!virtualItems.TryGetValue(parentId, out childItems))
				return;
			foreach (var childItem in childItems)
			{
				ITEM dbItem;
				// A dbid that is zero, negative or not among this tree's stored items finds
				// nothing, and a new row is created instead.
				var saved = dbChildItems.TryGetValue(childItem.dbid, out dbItem);
				if (!saved)
					dbItem = new ITEM { IDTREE = idtree };
				dbItem.Name = childItem.text;
				dbItem.IDP = idp;
				if (!childItem.virt)
					dbItem.IDITEM = dbCarMapping[childItem.uid];
				tr.Save(dbItem, true);
				if (!saved)
					dbChildItems.Add(dbItem.ID, dbItem);
				// Only virtual nodes recurse: their request id is the parentId key of their
				// children, and the just-saved row's ID becomes the children's IDP.
				if (childItem.virt)
					upsertItems(tr, idtree, childItem.id, dbCarMapping, dbChildItems, virtualItems, dbItem.ID);
			}
		}
	}
}
