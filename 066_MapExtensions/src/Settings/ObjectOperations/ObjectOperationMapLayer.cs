/*
 * Map layers can't be created or regrouped: Create and GroupChange throw NotSupportedException.
 * Delete publishes a MapLayerListChanged event for the organization and does nothing else.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Models;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Map.Extensions.Services;
using System;

namespace Map.Extensions.Settings.ObjectOperations
{
    public class ObjectOperationMapLayer : ObjectOperationBase
    {
        public ObjectOperationMapLayer(DBStorage stg, PreloadObjectResult r, IUserInfo currentUser, IUrlFactory urlFactory)
            : base(stg, r, currentUser, urlFactory)
        {

        }
     
        #region Public Functions
        public override void GroupChange(int newGroupID)
        {
            throw new NotSupportedException();
        }
        public override void Delete()
        {
            // Nothing is removed from storage here; publishing the event is the method's only
            // effect.
            Bus.Send(new EventObjectListChanged(ChangedListType.MapLayerListChanged, r.Org));
        }
        public override JNodeEx Create(JSTreeNodeType nType)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
