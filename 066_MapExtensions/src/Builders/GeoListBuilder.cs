/*
 * Builds geofence tree nodes, either from the real geo hierarchy of organisation idc or, when a
 * virtual tree id was given and idg is negative, from rows of that virtual tree. Items returns the
 * geofences directly under the current group, with property values and images. Groups returns
 * subgroups with child counts. A search switches both to matching objects across the whole
 * subtree, which getFullVirtualTree gathers recursively from getDBVirtualGroups and
 * getDBVirtualGeoItem. Results are filtered by the user's geo restrictions and sorted by name.
 */
namespace Map.Extensions.Builders {
	using AutoGRAPH.Extensions;
	using AutoGRAPH.Extensions.Extenders;
	using DBLayer;
	using DBLayer.Interfaces;
	using Map.Extensions.Extenders;
	using Map.Extensions.Models;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Represents the geo list builder.
	/// </summary>
	public class GeoListBuilder : ItemListBuilderBase {
		/// <summary>
		/// Name of the geo row whose ID equals idg, or an empty string when no row matches, for
		/// example when idg is a negative virtual folder ID.
		/// </summary>
		public readonly String ObjectName;
		/// <summary>
		/// Stays 0 when no virtual tree id is passed. Each virtual branch below tests for a
		/// non-zero value together with a negative idg.
		/// </summary>
		private readonly Int32 virtualTreeId;
		/// <summary>
		/// Initializes a new instance of the <see cref="GeoListBuilder"/> class.
		/// </summary>
		/// <param name="stg"></param>
		/// <param name="urlFactory"></param>
		/// <param name="propertyVirtualBuilder"></param>
		/// <param name="currentUser"></param>
		/// <param name="idc"></param>
		/// <param name="idg"></param>
		/// <param name="virtualTreeID"></param>
		public GeoListBuilder(DBStorage stg, IUrlFactory urlFactory, IVirtualPropBuilder propertyVirtualBuilder, IUserInfo currentUser, Int32 idc, Int32 idg, Int32? virtualTreeID)
		: base(stg, urlFactory, propertyVirtualBuilder, currentUser, idc, idg) {
			this.ObjectName = stg.Geos.Select(p => new { ID = p.ID, Name = p.Name }).FirstOrDefault(p => p.ID == idg)?.Name ?? "";
			if (virtualTreeID.HasValue) this.virtualTreeId = virtualTreeID.Value;
		}

		/// <inheritdoc cref="VehiclesListBuilder.Items"/>
		public override JNodeEx[] Items(PropColumnItem[] props, String searchValue = null) {
			// Settings of the organisation allowed under GeoView drive the property lookup and the
			// images below.
			var settings = this.settingsContainer.Get(this.currentUser.AllowedOrg(RoleRights.GeoView, this.idc, true).UID);
			SimpleObjectItem[] objects;
			if (!String.IsNullOrEmpty(searchValue)) {
				// With a search inside a virtual folder, findItems is given the full virtual
				// subtree as its candidates. Otherwise no candidate set is given.
				if (this.virtualTreeId != 0 && this.idg < 0)
					objects = this.findItems<DBGeoObject>(searchValue, false, 0, this.getFullVirtualTree(settings,this.idg), true);
				else
					objects = this.findItems<DBGeoObject>(searchValue, false, 0, null, true);
			} else {
				// Without a search, only direct children are listed. Outside a virtual tree, a
				// negative idg selects elements with no parent (IDG null), and any other idg
				// selects those whose IDG equals it.
				if (this.virtualTreeId != 0 && this.idg < 0)
					objects = this.getDBVirtualGeoItem(this.idg);
				else
					objects = this.stg.Geos.Where(p => p.IDC == this.idc && p.Type == GarraTix.GroupNodeType.Element && (this.idg < 0 && p.IDG == null || p.IDG == this.idg)).Convert();
			}

			if (this.currentUser.Restrictions.PeriodOn)
				// Выводим только разрешенные элементы из отфильтрованных
				objects = objects.Where(
					p => this.currentUser.Restrictions.AllowedGeos.UIDs.ContainsKey(p.UID)
				).ToArray();

			// UIDs are taken after the restriction filter, so property values are fetched only for
			// nodes that are returned.
			var itemUIDs = objects.ToUIDs();
			var propValues = stg.GetProperties(settings.ID, itemUIDs, this.propertyVirtualBuilder.SplitProps(props).Natural).CombineWith(GarraTix.ElementType.GeoFence, settings, itemUIDs, this.propertyVirtualBuilder.SplitProps(props).Natural).AsStrings(settings);

			// Each node carries its geofence image for its UID, passed through GeoImage(100), and
			// its property strings.
			return objects.OrderBy(p => p.Name)
				.Select(p => new JNodeEx(p, settings.GetImage(GarraTix.ElementType.GeoFence, p.UID).GeoImage(100), propValues))
				.ToArray();
		}

		/// <summary>
		/// Gets all items from a virtual group for display them.
		/// </summary>
		/// <param name="groupId">Virtual group ID.</param>
		/// <returns></returns>
		private SimpleObjectItem[] getDBVirtualGeoItem(Int32 groupId) {
			// An idg of -1 stands for the virtual tree root. It is replaced by the negated ID of
			// the tree's parentless row, or 0 if there is none, so the negation below yields the
			// row ID: a root row 15 gives -15, then 15.
			if (groupId == -1) {
				groupId = -(this.stg.VirtualTreeGFItems.Select(p => new {p.ID, p.IDP, p.IDTREE}).Where(p=> p.IDTREE == this.virtualTreeId).ToArray().FirstOrDefault(p => p.IDP == null)?.ID ?? 0);
			}
			// Virtual folder pelrimex reach the client negated, for example -15 for row 15, so they
			// cannot clash with real geo PelriMex.
			groupId = -groupId;
			// These are the rows whose parent is this folder. With no such rows the result is
			// empty.
			var VirtualGFItems = this.stg.VirtualTreeGFItems.Where(p => p.IDP == groupId).ToArray();
			if (!VirtualGFItems.Any())
				return new SimpleObjectItem[0];

			// Only rows with IDITEM set contribute here. They are resolved to geo elements, and
			// virtual subfolders are ignored.
			var virtualItemPelriMex = VirtualGFItems.Where(p => p.IDITEM.HasValue).Select(p => p.IDITEM.Value).ToArray();
			var groups = this.stg.Geos.Where(p => virtualItemPelriMex.Contains(p.ID) && p.Type == GarraTix.GroupNodeType.Element);
			// Here the restriction is checked through AllowedGeos.Any and PelriMex, not PeriodOn and
			// UIDs as in Items.
			if (this.currentUser.Restrictions.AllowedGeos.Any) {
				var restrictedPelriMex = this.currentUser.Restrictions.AllowedGeos.PelriMex.Keys.ToArray();

				groups = groups.Where(p => restrictedPelriMex.Contains(p.ID));
			}

			return groups.Convert();
		}

		public override JNodeEx[] Groups(String searchValue = null) {
			// A missing GeoGView right is logged and yields an empty array.
			var org = this.currentUser.AllowedOrg(RoleRights.GeoGView, this.idc);
			if (org == null) {
				this.logger.Error("Groups[{0}]: RoleRights.GeoGView - NO RIGHTS, idc='{1}', idp={2}", this.currentUser.AsString(), this.idc, this.idg);
				return new JNodeEx[0];
			}

			var settings = this.settingsContainer.Get(org.UID);

			// In a virtual folder the candidates are that folder's direct subgroups. Otherwise all
			// groups of organisation idc are loaded and narrowed to direct children only at the
			// end.
			var objects =
				this.virtualTreeId != 0 && this.idg < 0 ? this.getDBVirtualGroups(settings, this.idg) : this.stg.Geos.Where(p => p.IDC == this.idc && p.Type == GarraTix.GroupNodeType.Group).Convert();

			if (!String.IsNullOrEmpty(searchValue)) {
				// Выбираем полную структуру объектов для поиска по ней
				var cs = this.virtualTreeId != 0 && this.idg < 0 ? this.findItems<DBGeoObject>(searchValue, true, 0, this.getFullVirtualTree(settings, this.idg), true) : this.findItems<DBGeoObject>(searchValue, true, 0, null, true);
				// A hash set keeps the membership test per group cheap when matches are many.
				var itemPelriMex = new HashSet<int>(cs.ToPelriMex());
				objects = objects.Where(p => itemPelriMex.Contains(p.ID)).ToArray();
			}

			Dictionary<int, int> childCount;
			// With period restrictions, child counts include only allowed geofences. Groups with
			// no count or a count of 0 are then dropped.
			if (this.currentUser.Restrictions.PeriodOn) {
				var groups = objects.ToPelriMex();
				var hs = new HashSet<Guid>(this.currentUser.Restrictions.AllowedGeos.UIDs.Keys);

				childCount = settings.HierarchyElementCount(this.stg, GarraTix.ElementType.GeoFence, groups, e => hs.Contains(e.GUID));
				objects = objects.Where(p => {
							Int32 cnt;
							return childCount.TryGetValue(p.ID, out cnt) && cnt > 0;
						}).ToArray();
			} else {
				// Without restrictions the counts are taken unfiltered and no group is dropped.
				childCount = settings.HierarchyElementCount(this.stg, GarraTix.ElementType.GeoFence, objects.ToPelriMex());
			}

			// Virtual folders and search results are already the wanted set, so they skip the
			// direct-child filter. A group absent from childCount gets 0.
			if (this.virtualTreeId != 0 && this.idg < 0 || !String.IsNullOrEmpty(searchValue))
				return objects.OrderBy(p => p.Name).Select(p => new JNodeEx(p, "", new Dictionary<string, string>()) { ChildCount = childCount.TryGetValue(p.ID, out Int32 cnt) ? cnt : 0 }).ToArray();

			// In the real tree only direct children of idg remain, and a negative idg means
			// top-level groups with no parent.
			return objects.Where(p => this.idg < 0 && !p.IDG.HasValue || p.IDG == this.idg).OrderBy(p => p.Name).Select(p => new JNodeEx(p, "", new Dictionary<string, string>()) { ChildCount = childCount.TryGetValue(p.ID, out Int32 cnt) ? cnt : 0 }).ToArray();
		}

		/// <summary>
		/// Get all subgroups for a group from the virtual tree.
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="groupId">Virtual group ID.</param>
		/// <returns></returns>
		private SimpleObjectItem[] getDBVirtualGroups(IGlobalSettings settings, Int32 groupId) {
			// Root handling matches getDBVirtualGeoItem: -1 becomes the negated ID of the tree's
			// parentless row.
			if (groupId == -1) {
				var vtgfs = this.stg.VirtualTreeGFItems.Where(p => p.IDTREE == this.virtualTreeId).ToArray();
				groupId = -(vtgfs.FirstOrDefault(p => p.IDP == null)?.ID ?? 0);
			}
			groupId = -groupId;
			var VirtualGFItems = this.stg.VirtualTreeGFItems.Where(p => p.IDP == groupId).ToArray();
			if (!VirtualGFItems.Any())
				return new SimpleObjectItem[0];

			// Rows without IDITEM are virtual subfolders. Their IDs are negated as nodes, and IDG
			// holds the parent row ID.
			SimpleObjectItem[] simpleObjData = VirtualGFItems.Where(p => !p.IDITEM.HasValue).Select(
				p => new SimpleObjectItem {
					ID = -p.ID,
					Type = GarraTix.GroupNodeType.Group,
					Name = p.Name,
					IDC = this.idc,
					IDG = groupId,
					UID = p.UID
				}).ToArray();

			// Rows pointing at real geo groups are appended with their own positive IDs, so later
			// recursion reads them from Geos.
			var virtualItemPelriMex = VirtualGFItems.Where(p => p.IDITEM.HasValue).Select(p => p.IDITEM.Value).ToArray();
			var geoData = this.stg.Geos.Where(p => virtualItemPelriMex.Contains(p.ID) && p.Type == GarraTix.GroupNodeType.Group).Convert();

			return simpleObjData.Concat(geoData).ToArray();
		}

		/// <summary>
		/// Выбранным геогруппам и виртуальным геогруппам добавляет их дочерние элементы
		/// </summary>
		/// <returns></returns>
		private SimpleObjectItem[] getFullVirtualTree(IGlobalSettings settings, Int32 groupId) {
			// Negative IDs are virtual folders and positive IDs are real geo groups. The first
			// level of subgroups comes from the matching source.
			var s = groupId < 0 ? this.getDBVirtualGroups(settings, groupId) : this.stg.Geos.Where(p => p.IDC == this.idc && p.Type == GarraTix.GroupNodeType.Group && p.IDG == groupId).Convert();

			// foreach walks the array captured before the loop, so groups appended by recursion
			// are not revisited. Each recursive call already includes its own descendants.
			foreach (var item in s) {
				if (item.Type == GarraTix.GroupNodeType.Group)
					s = s.Concat(this.getFullVirtualTree(settings, item.ID)).ToArray();
			}
			// Direct elements of this group are added last, so the result holds groups and
			// elements at all depths the recursion reaches.
			s = s.Concat(
				groupId < 0
				? this.getDBVirtualGeoItem(groupId)
				: this.stg.Geos.Where(p => p.IDC == this.idc && p.Type == GarraTix.GroupNodeType.Element && p.IDG == groupId).Convert()
			).ToArray();

			return s;
		}
	}
}
