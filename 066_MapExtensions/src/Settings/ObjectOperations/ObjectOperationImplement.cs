/*
 * Creates, deletes and regroups implement records for an organization. Create looks up the parent
 * tree node, builds a new group or element node, saves a matching DBImplement whose UID is the
 * node's GUID, and hands the node to the shell provider. It then drops the "USER" cache entry,
 * publishes list and organization change events, and returns a JNodeEx carrying the element's
 * image. Delete and GroupChange run the shared generic helpers typed to DBImplement.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Map.Extensions.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Settings.ObjectOperations
{
    public class ObjectOperationImplement : ObjectOperationBase
    {
        internal ObjectOperationImplement(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory)
            : base(stg, r, currentUser, urlFactory)
        {
        }

        #region Public Functions
        public override void GroupChange(int newGroupID)
        {
            groupChange<DBImplement>(newGroupID);
        }
        public override void Delete()
        {
            delete<DBImplement>();
        }

        public override JNodeEx Create(JSTreeNodeType nType)
        {
            // A parent node is found only when r.Item is set and the implement tree holds an
            // element with its UID; otherwise it stays null and the stored ParentGUID becomes
            // Guid.Empty.
            GroupOrElementInfo oParent = (r.Item != null && r.Settings.Implements.TryGetElement(r.Item.UID, out GroupOrElementInfo ee)) ? ee : null;
            // Any node type other than Object or Group throws here, before anything is saved,
            // cached or published.
            DBImplement dbElement = nType == JSTreeNodeType.Object ? createItem(r.Item, oParent)
                                  : nType == JSTreeNodeType.Group ? createGroup(r.Item, oParent)
                                  : throw new NotSupportedException(nType.ToString());

            // The cache removal and both events come after the save, so a failed save skips them.
            Cache.Remove("USER");
            Bus.Send(new EventObjectListChanged(ChangedListType.ImplementListChanged, r.Org));

            Bus.Send(new EventOrgChanged(ActionType.Change, false, r.Org.ID));

            string sImage = ServiceExtenders.GetImage(r.Settings, r.ElementType, dbElement.UID, UrlFactory);

            return new JNodeEx(dbElement.Convert(), sImage, new Dictionary<Guid, Dictionary<string, string>>());
        }


        #endregion

        #region Private Functions
        private DBImplement createGroup(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode)
        {
            // With no parent group or a parent ID of 0 the name is the organization name;
            // otherwise it counts every implement with that IDG, groups and elements alike, and
            // adds one, so a parent with 2 children yields "<NewGroup> 3".
            var oNode = new ElementNode((dbParentGroup == null || dbParentGroup.ID == 0
                            ? r.Org.Name
                            : $"{Localizer.Common.NewGroup} {stg.Implements.Count(p => p.IDG == dbParentGroup.ID) + 1}"))
                            { Children = [], Type = GroupNodeType.Group, Parent = parentNode };

            var dbElement = new DBImplement
            {
                Type = GroupNodeType.Group,
                IDC = r.Org.ID,
                UID = oNode.GUID,
                ConfigStore = new GroupStore(oNode) { ParentGUID = parentNode != null ? parentNode.GUID : Guid.Empty }.Serialize(),
                Name = oNode.Name,
                IDG = dbParentGroup?.ID
            };
            stg.Save(dbElement, true);
            r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Implement, new GroupOrElementInfo[] { oNode });

            return dbElement;
        }

        private DBImplement createItem(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode)
        {
            // Unlike createGroup, only a null parent falls back to the organization name, so a
            // parent with ID 0 still gets a numbered name.
            var oNode = new ElementNode(dbParentGroup == null ? r.Org.Name : $"{Localizer.Common.NewObject} {stg.Implements.Count(p => p.IDG == dbParentGroup.ID) + 1}")
                            { Children = [], Type = GroupNodeType.Element, Parent = parentNode };
            // Only element nodes get missing settings filled in before serialization; groups skip
            // this step.
            oNode.AddMissedSettings(true, r.Settings, ElementType.Implement);

            var dbElement = new DBImplement
            {
                Type = GroupNodeType.Element,
                IDC = r.Org.ID,
                UID = oNode.GUID,
                ConfigStore = new ElementStore(oNode) { ParentGUID = parentNode != null ? parentNode.GUID : Guid.Empty }.Serialize(),
                Name = oNode.Name,
                IDG = dbParentGroup?.ID
            };
            stg.Save(dbElement, true);
            r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Implement, new GroupOrElementInfo[] { oNode });

            return dbElement;
        }
        #endregion
    }
}
