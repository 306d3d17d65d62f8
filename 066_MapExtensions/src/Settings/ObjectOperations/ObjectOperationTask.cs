/*
 * Creates, deletes and regroups task records for an organization, mirroring the implement
 * operations. Create resolves the parent node from the task tree, builds a group or element node,
 * persists a DBTask keyed by that node's GUID, and registers the node with the shell provider
 * under ElementType.Task. After that it clears the "USER" cache entry, sends task-list and
 * organization change events, and returns the new node with its image. Delete and GroupChange
 * delegate to the base helpers typed to DBTask.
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
    public class ObjectOperationTask : ObjectOperationBase
    {
        internal ObjectOperationTask(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory)
            : base(stg, r, currentUser, urlFactory)
        {
        }

        #region Public Functions
        public override void GroupChange(int newGroupID)
        {
            groupChange<DBTask>(newGroupID);
        }
        public override void Delete()
        {
            delete<DBTask>();
        }

        public override JNodeEx Create(JSTreeNodeType nType)
        {
            // If r.Item is null or its UID is not in the task tree, oParent is null and the new
            // record's ParentGUID is saved as Guid.Empty.
            GroupOrElementInfo oParent = (r.Item != null && r.Settings.Tasks.TryGetElement(r.Item.UID, out GroupOrElementInfo ee)) ? ee : null;
            // Only Object and Group are accepted; any other type throws with its name before
            // storage is touched.
            DBTask dbElement = nType == JSTreeNodeType.Object ? createItem(r.Item, oParent)
                                  : nType == JSTreeNodeType.Group ? createGroup(r.Item, oParent)
                                  : throw new NotSupportedException(nType.ToString());

            Cache.Remove("USER");
            Bus.Send(new EventObjectListChanged(ChangedListType.TaskListChanged, r.Org));

            // Both events go out only after the new record has been saved and its node registered.
            Bus.Send(new EventOrgChanged(ActionType.Change, false, r.Org.ID));

            string sImage = ServiceExtenders.GetImage(r.Settings, r.ElementType, dbElement.UID, UrlFactory);

            return new JNodeEx(dbElement.Convert(), sImage, new Dictionary<Guid, Dictionary<string, string>>());
        }


        #endregion

        #region Private Functions
        private DBTask createGroup(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode)
        {
            // The numbered name counts every task row whose IDG equals the parent ID, groups and
            // elements alike; with 4 such rows the new group is named "<NewGroup> 5". A missing
            // parent or parent ID 0 uses the organization name.
            var oNode = new ElementNode((dbParentGroup == null || dbParentGroup.ID == 0
                            ? r.Org.Name
                            : $"{Localizer.Common.NewGroup} {stg.Tasks.Count(p => p.IDG == dbParentGroup.ID) + 1}"))
                            { Children = [], Type = GroupNodeType.Group, Parent = parentNode };

            var dbElement = new DBTask
            {
                Type = GroupNodeType.Group,
                IDC = r.Org.ID,
                UID = oNode.GUID,
                ConfigStore = new GroupStore(oNode) { ParentGUID = parentNode != null ? parentNode.GUID : Guid.Empty }.Serialize(),
                Name = oNode.Name,
                IDG = dbParentGroup?.ID
            };
            stg.Save(dbElement, true);
            r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Task, new GroupOrElementInfo[] { oNode });

            return dbElement;
        }

        private DBTask createItem(BaseOrganizationItem dbParentGroup, GroupOrElementInfo parentNode)
        {
            // Here only a null parent selects the organization name; a parent with ID 0 is still
            // counted and numbered.
            var oNode = new ElementNode(dbParentGroup == null ? r.Org.Name : $"{Localizer.Common.NewObject} {stg.Tasks.Count(p => p.IDG == dbParentGroup.ID) + 1}")
                            { Children = [], Type = GroupNodeType.Element, Parent = parentNode };
            // Missing task settings are added to element nodes before ElementStore serializes
            // them; createGroup does no such step.
            oNode.AddMissedSettings(true, r.Settings, ElementType.Task);

            var dbElement = new DBTask
            {
                Type = GroupNodeType.Element,
                IDC = r.Org.ID,
                UID = oNode.GUID,
                ConfigStore = new ElementStore(oNode) { ParentGUID = parentNode != null ? parentNode.GUID : Guid.Empty }.Serialize(),
                Name = oNode.Name,
                IDG = dbParentGroup?.ID
            };
            stg.Save(dbElement, true);
            r.Settings.CurrentDataHandler.ShellProvider.SetElementNodes(ElementType.Task, new GroupOrElementInfo[] { oNode });

            return dbElement;
        }
        #endregion
    }
}
