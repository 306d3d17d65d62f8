/*
 * Turns a flat array of virtual tree records into nested VirtualTreeItemModel trees, linking each
 * record to its parent through IDP matching the parent's ID. A record with IDITEM takes the
 * matching database object's UID as its id. Element objects get an image and properties from the
 * subclass's getProperties, while group objects get their direct database children as items.
 * Siblings are ordered with groups first, then by text.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Map.Extensions.Models;
using Shared;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Builders
{
    public abstract class VirtualTreeBuilder<OBJ> : IVirtualTreeBuilder where OBJ : BaseOrganizationItem
    {
        protected readonly IGlobalSettings settings;
        protected readonly IUrlFactory urlFactory;
        protected readonly Dictionary<int, OBJ> dbObjects;

        protected readonly ILookup<int, OBJ> dbObjectsByGroups;

        protected VirtualTreeBuilder(IGlobalSettings settings, IUrlFactory urlFactory, Dictionary<int, OBJ> dbObjects)
        {
            this.settings = settings;
            this.urlFactory = urlFactory;
            this.dbObjects = dbObjects;

            // Indexes objects by IDG so buildChilds can find a group's children by its ID; objects
            // without IDG fall under key 0.
            this.dbObjectsByGroups = this.dbObjects.ToLookup(c => c.Value.IDG.GetValueOrDefault(), c => c.Value);
        }

        public VirtualTreeItemModel[] Build(DBVirtualItemBase[] items)
        {
            // Each record without IDP becomes a root tree; the final sort puts groups first, then
            // orders by text.
            return items.Where(p => p.IDP == null)
                .OrderBy(p => p.Name)
                .Select(p => this.buildTargetTree(p, items))
                .OrderByDescending(p => p.isGroup)
                .ThenBy(p => p.text)
                .ToArray();
        }

        protected abstract TreePropertiesItem getProperties(System.Guid uid);

        protected virtual VirtualTreeItemModel buildTargetTree(DBVirtualItemBase item, DBVirtualItemBase[] treeItems)
        {
            // The parent's UID is found among the same records; First throws if IDP names a record
            // missing from treeItems.
            var parentGuid = item.IDP == null ? (System.Guid?)null : treeItems.First(p => p.ID == item.IDP.Value).UID;

            // virt is true for records that point to no database object; dbid keeps the record's
            // own ID even though id may be replaced below.
            VirtualTreeItemModel treeItemModel = new VirtualTreeItemModel(item.UID.ToString(), item.Name)
            {
                parentId = parentGuid.HasValue ? parentGuid.GetValueOrDefault().ToString() : null,
                virt = item.IDITEM == null,
                dbid = item.ID
            };

            if (item.IDITEM != null)
            {
                // The dictionary indexer throws KeyNotFoundException if IDITEM has no entry in
                // dbObjects.
                var db = dbObjects[item.IDITEM.Value];

                treeItemModel.id = db.UID.ToString();
                if (db.Type == GarraTix.GroupNodeType.Element)
                {
                    treeItemModel.imageUrl = this.settings.GetImage(ElementType.Device, db.UID, this.urlFactory);
                    treeItemModel.data = this.getProperties(db.UID);
                    treeItemModel.type = DBLayer.JSTreeNodeType.Object;
                }
                else
                {
                    treeItemModel.isGroup = true;
                    // These database children are replaced below if the record also has virtual
                    // children.
                    treeItemModel.items = buildChilds(db).OrNull();
                    treeItemModel.type = DBLayer.JSTreeNodeType.Group;
                }
            }
            else
            {
                treeItemModel.isGroup = true;
            }

            // Virtual children are found by scanning every record for each node. When any exist,
            // they overwrite items set from the database group.
            var childs = treeItems.Where(p => p.IDP == item.ID).ToArray();

            if(childs.Any())
            {                
                treeItemModel.items = childs.Select(p => this.buildTargetTree(p, treeItems))
                    .OrderByDescending(p => p.isGroup)
                    .ThenBy(p => p.text)
                    .ToArray();
            }

            return treeItemModel;
        }

        protected virtual VirtualTreeItemModel[] buildChilds(OBJ item)
        {
            // Lists only the direct database children of a group without recursing, ordered by
            // Type and then Name; child groups get no image, data or items.
            return this.dbObjectsByGroups[item.ID].OrderBy(p => p.Type).ThenBy(p => p.Name).Select(p => new VirtualTreeItemModel(p.UID.ToString(), p.Name)
            {
                virt = false,
                isGroup = p.Type == GroupNodeType.Group,
                imageUrl = p.Type != GroupNodeType.Element ? null :
                    this.settings.GetImage(ElementType.Device, p.UID, this.urlFactory),
                data = p.Type == GroupNodeType.Element ? 
                    this.getProperties(p.UID) : null                
            }).ToArray();
        }
    }
}
