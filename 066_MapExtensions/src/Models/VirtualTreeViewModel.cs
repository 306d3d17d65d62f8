/*
 * View models for editing virtual trees of cars or geofences that belong to one organization.
 * BuildForCars and BuildForGeofences load the stored tree by id, or an unnamed placeholder for the
 * organization when it is missing. They fill Source with every object of that type, limited to the
 * user's allowed set when the restriction period is on. They fill Target with the saved tree built
 * from its items, or with one empty root node. VirtualTreeItemModel is a node of that tree,
 * VirtualTreeSaveItemModel is a flat node linked to its parent by id, and VirtualTreeItem holds a
 * tree together with its root groups.
 */
namespace Map.Extensions.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GarraTix;
    using GarraTix.Classes;
    using AutoGRAPH.Extensions;
    using ZennoDor;
    using DBLayer;
    using DBLayer.Interfaces;
    using static Map.Extensions.Builders.TreeItemsBuilder_Extenders;
    using Map.Extensions.Builders;

    public class VirtualTreeViewModel
    {
        public int ID { get; set; }
        public int IDC { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public MRuleTargetEx[] Source { get; set; } // for all cars
        public VirtualTreeItemModel[] Target { get; set; } // for chosen cars

        /// <summary>
        /// Don't use this contructor!
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public VirtualTreeViewModel() { }

        /// <summary>
        /// Copies only the header fields from the stored tree; a null icon becomes an empty string.
        /// Source and Target are filled by the builder methods.
        /// </summary>
        VirtualTreeViewModel(DBLayer.DBVirtualTreeBase treeItem)
        {
            Name = treeItem.Name;
            Icon = treeItem.Icon ?? "";
            IDC = treeItem.IDC;
            ID = treeItem.ID;
        }

        public static VirtualTreeViewModel BuildForCars(DBStorage stg, int id, int idorg, AllowedOrgItem org, IGlobalSettings settings, IUserInfo currentUser, IUrlFactory urlFactory)
        {
            // Find returns null for an unknown id, so a new placeholder named Unnamed is used. It
            // keeps the organization id and the default ID.
            var vtree = stg.VirtualTreeCars.Find(id) ?? new DBVirtualTreeCar { Name = AutoGRAPH.Extensions.Localizer.Common.Unnamed, IDC = idorg };
            var treeItem = new VirtualTreeViewModel(vtree);
            // hash is null when the restriction period is off, which means no filtering. Otherwise
            // only the user's allowed car UIDs are included. The choose callback hides numbers
            // according to the organization's HideNumber flag.
            treeItem.Source = settings.Devices.TreeObjectsEx(
                urlFactory: urlFactory,
                allowed: null, // this is for general tree, allow all
                elementType: ElementType.Device,
                choose: e => settings.TreePropertiesDevice<TreePropertiesItem>(e.GUID, org.Flags.HasFlag(BCFlags.HideNumber)),
                optimize: false, // only full devices collection must be optimized
                hash: currentUser.Restrictions.PeriodOn ? new HashSet<Guid>(currentUser.Restrictions.AllowedCars.UIDs.Keys) : null,
                comparer: MRuleTargetFactory.GetComparer(currentUser.SortType));
            // Only the items that belong to this tree are loaded.
            var itemsArray = stg.VirtualTreeCarItems.Where(p => p.IDTREE == id).ToArray();

            // The builder gets the organization's cars keyed by database ID, so it can match
            // stored tree items to cars.
            var carsVtree = stg.Cars.Where(p => p.IDC == idorg).ToDictionary(p => p.ID);
            var builder = new VirtualTreeBuilderCar(settings, urlFactory, carsVtree, org.Flags.HasFlag(BCFlags.HideNumber));

            // A tree with no stored items gets one virtual root with the Guid.Empty id and the
            // name of the first device node that has no parent. First throws if no such node
            // exists.
            treeItem.Target = itemsArray.Any() ?
                builder.Build(itemsArray) :
                new[] { new VirtualTreeItemModel(Guid.Empty.ToString(), settings.Devices.Nodes.First(p => p.Parent == null).Name) { items = new VirtualTreeItemModel[0] } };

            return treeItem;
        }

        /// <summary>
        /// Works like BuildForCars, but over geofences. It does not use the HideNumber flag and
        /// attaches empty tree properties to each geofence.
        /// </summary>
        public static VirtualTreeViewModel BuildForGeofences(DBStorage stg, int id, int idorg, IGlobalSettings settings, IUserInfo currentUser, IUrlFactory urlFactory)
        {
            var vtree = stg.VirtualTreeGFs.Find(id) ?? new DBVirtualTreeGF { Name = AutoGRAPH.Extensions.Localizer.Common.Unnamed, IDC = idorg };
            VirtualTreeViewModel treeItem = new VirtualTreeViewModel(vtree);
            treeItem.Source = settings.GeoFences.TreeObjectsEx(
                urlFactory: urlFactory,
                allowed: null, // this is for general tree, allow all
                elementType: ElementType.GeoFence,
                choose: e => new TreePropertiesItem(), // we DONT NEED ANY ADDITIONAL PARAMATERS FOR GEOFENCES !!!
                optimize: false,
                hash: currentUser.Restrictions.PeriodOn ? new HashSet<Guid>(currentUser.Restrictions.AllowedGeos.UIDs.Keys) : null,
                comparer: MRuleTargetFactory.GetComparer(currentUser.SortType));

            // The builder receives the organization's geofences keyed by database ID, just as cars
            // are passed to the car builder.
            var builder = new VirtualTreeBuilderGF(settings, urlFactory, stg.Geos.Where(p => p.IDC == idorg).ToDictionary(p => p.ID));
            var itemsArray = stg.VirtualTreeGFItems.Where(p => p.IDTREE == id).ToArray();
            // With no stored items, the single root is named after the first parentless geofence
            // node.
            treeItem.Target = itemsArray.Any() ?
                builder.Build(itemsArray) :
                new[] { new VirtualTreeItemModel(Guid.Empty.ToString(), settings.GeoFences.Nodes.First(p => p.Parent == null).Name) { items = new VirtualTreeItemModel[0] } };

            return treeItem;
        }
    }

    /// <summary>
    /// One node of the editable tree. dbid holds a database id, virt marks virtual nodes, and items
    /// holds the children.
    /// </summary>
    public class VirtualTreeItemModel : MRuleTargetEx
    {
        public int dbid { get; set; }
        public bool virt { get; set; }
        public VirtualTreeItemModel[] items { get; set; }


        /// <summary>
        /// Don't use this contructor!
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public VirtualTreeItemModel() : base("", "", false) { }

        /// <summary>
        /// Nodes made through this constructor are always marked virtual.
        /// </summary>
        public VirtualTreeItemModel(string _id, string _text) : base(_id, _text, false)
        {
            virt = true;
        }
    }

    /// <summary>
    /// Flat form of a tree node: parentId links it to its parent by Guid, and uid and dbid identify
    /// the object it refers to.
    /// </summary>
    public class VirtualTreeSaveItemModel
    {
        public Guid id { get; set; }
        public Guid parentId { get; set; }
        public Guid uid { get; set; }
        public bool virt { get; set; }
        public string text { get; set; }
        public int dbid { get; set; }

        public VirtualTreeSaveItemModel() { }
    }

    /// <summary>
    /// Элемент итоговой модели данных виртуального дерева объектов
    /// </summary>
    public class VirtualTreeItem : NameItem
    {
        public Guid UID { get; set; }
        public string Icon { get; set; }
        public NameItem[] RootGroups { get; set; }

        /// <summary>
        /// Adds the tree's UID and icon to the base id and name; a null icon is stored as an empty
        /// string. RootGroups is left for the caller to set.
        /// </summary>
        public VirtualTreeItem(int id, Guid uid, string name, string icon) : base(id, name)
        {
            UID = uid;
            Icon = icon ?? "";
        }
    }

}
