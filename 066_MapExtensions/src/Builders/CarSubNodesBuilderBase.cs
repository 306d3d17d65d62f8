/*
 * Works out which vehicles a user may see for a tree node, or for a given list of vehicle ids, and
 * returns them with their organization in a GetObjectsResult. Each node branch checks access
 * rights first, then the organization's billing state, then narrows the candidates with the user's
 * Restrictions.VisibleCars. It finally maps each vehicle to whether its device billing state is
 * Active. A failure returns a result that holds only a localized message, and most failures also
 * log a warning. The billing manager is resolved once in the constructor, while the logger is
 * resolved from GlobalSettings.Container on every access.
 */
using ZennoDor.Classes;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;

namespace Map.Extensions.Builders
{
  /// <summary>
  /// Derived builders supply the current user, whose rights and restrictions gate every lookup made
  /// here.
  /// </summary>
  public abstract class CarSubNodesBuilderBase
  {
    private NLog.ILogger logger => Resolver.Resolve<NLog.ILogger>(GlobalSettings.Container);
    private const string LOG_COBJECTS_NOTFOUND = "Track/getCarObjects: CObject {0}/{1} not found";
    private const string LOG_COBJECTS = "Track/getCarObjects: {0}";
    private const string LOG_NO_CARS = "No cars (VisibleCars)";
    private const string LOG_TYPE_NOT_FOUND = "Type of object unknown: {0}/{1}";
    protected readonly IBillingManager billingManager;
    protected readonly IUserInfo currentUser;

    protected CarSubNodesBuilderBase(IUserInfo currentUser)
    {
      this.currentUser = currentUser;
      this.billingManager = Resolver.Resolve<IBillingManager>(GlobalSettings.Container);
    }

    /// <summary>
    /// The Group, Organization and Car branches differ in how they gather candidates: a group uses
    /// its hierarchy keys, an organization takes all vehicles whose IDC matches, and a car uses
    /// only itself. Any other node type throws NotImplementedException.
    /// </summary>
    public GetObjectsResult GetObjects(DBStorage stg, int id, JSTreeNodeType type)
    {
      switch (type)
      {
        case JSTreeNodeType.Group:
          // For a group, the id is looked up in stg.Cars, and that record's IDC gives the
          // organization used for the rights and billing checks. A missing record is reported as
          // AccessDenied, not as not found.
          SimpleObjectItem simpleObjectItem1 = stg.Cars.Where(p => p.ID == id).Convert().FirstOrDefault<SimpleObjectItem>();
          if (simpleObjectItem1 == null)
          {
            logger.Warn("Track/getCarObjects: CObject {0}/{1} not found", type, id);
            return new GetObjectsResult(Common.AccessDenied);
          }
          if (!currentUser.HasRight(RoleRights.OrgView, simpleObjectItem1.IDC, false))
          {
            logger.Warn("Track/getCarObjects: {0}", (object) Common.AccessDenied);
            return new GetObjectsResult(Common.AccessDenied);
          }
          AllowedOrgItem org1;
          // Passing HasRight is not enough: a null AllowedOrg for the same organization still ends
          // in NoOrganizations.
          if ((org1 = currentUser.AllowedOrg(RoleRights.OrgView, simpleObjectItem1.IDC, false)) == null)
          {
            logger.Warn("Track/getCarObjects: CObject {0}/{1} not found", type, id);
            return new GetObjectsResult(Account.NoOrganizations);
          }
          // Any organization state other than Active blocks the whole node.
          if (this.billingManager.GetOrgState(org1.ID) != BObjectState.Active)
          {
            logger.Warn("Track/getCarObjects: {0}", (object) (Common.DisabledByBilling + " [" + Common.Organization + "]"));
            return new GetObjectsResult(Common.DisabledByBilling + " [" + Common.Organization + "]");
          }
          // Collects the hierarchy keys under the group, filtered by c.Type == CarType.Car_Gate,
          // then loads them 2000 pelrimex at a time so each Contains query gets a bounded list; 4500
          // keys make three queries (2000, 2000, 500).
          SimpleObjectItem[] source1 = Processors.ProcessBatch<int, SimpleObjectItem>(stg.Cars.HierarchyKeys<DBCar, int>(((BaseEntity) simpleObjectItem1).ID, (System.Linq.Expressions.Expression<Func<DBCar, bool>>) (c => c.Type == CarType.Car_Gate)), (Func<int[], SimpleObjectItem[]>) (batch => stg.Cars.Where(p => ((IEnumerable<int>) batch).Contains<int>(p.ID)).Convert()), 2000);
          SimpleObjectItem[] array = currentUser.Restrictions.VisibleCars<SimpleObjectItem>(source1).ToArray<SimpleObjectItem>();
          // An empty visible set returns NothingFound here, while the other two branches return
          // the literal "No cars (VisibleCars)".
          if (!array.Any<SimpleObjectItem>())
            return new GetObjectsResult(Common.NothingFound);
          // The value is true only when the device billing state is Active; disabled vehicles
          // stay in the result but are marked false. Duplicate items would make ToDictionary
          // throw.
          Dictionary<SimpleObjectItem, bool> dictionary1 = array.ToDictionary<SimpleObjectItem, SimpleObjectItem, bool>(p => p, p => this.billingManager.GetDeviceState(currentUser, p) == BObjectState.Active);
          return array.Any<SimpleObjectItem>() ? new GetObjectsResult(org1, dictionary1) : new GetObjectsResult(Common.DisabledByBilling);
        case JSTreeNodeType.Organization:
          // Here the id is the organization itself, so rights are checked on it directly, without
          // a database lookup.
          if (!currentUser.HasRight(RoleRights.OrgView, id, false))
          {
            logger.Warn("Track/getCarObjects: {0}", (object) Common.AccessDenied);
            return new GetObjectsResult(Common.AccessDenied);
          }
          AllowedOrgItem org2;
          if ((org2 = currentUser.AllowedOrg(RoleRights.OrgView, id, false)) == null)
          {
            logger.Warn("Track/getCarObjects: CObject {0}/{1} not found", type, id);
            return new GetObjectsResult(Account.NoOrganizations);
          }
          // Unlike the group branch, this billing failure is returned without a log entry.
          if (this.billingManager.GetOrgState(org2.ID) != BObjectState.Active)
            return new GetObjectsResult(Common.DisabledByBilling + " [" + Common.Organization + "]");
          // All vehicles of the organization are loaded in one query, with no type filter and no
          // batching.
          SimpleObjectItem[] array1 = stg.Cars.Where(p => p.IDC == ((BaseEntity) org2).ID).Convert().ToArray<SimpleObjectItem>();
          SimpleObjectItem[] array2 = currentUser.Restrictions.VisibleCars<SimpleObjectItem>(array1).ToArray<SimpleObjectItem>();
          if (!array2.Any<SimpleObjectItem>())
            return new GetObjectsResult("No cars (VisibleCars)");
          Dictionary<SimpleObjectItem, bool> dictionary2 = array2.ToDictionary<SimpleObjectItem, SimpleObjectItem, bool>(p => p, p => this.billingManager.GetDeviceState(currentUser, p) == BObjectState.Active);
          return new GetObjectsResult(org2, dictionary2);
        case JSTreeNodeType.Car:
          SimpleObjectItem simpleObjectItem2 = stg.Cars.Where(p => p.ID == id).Convert().FirstOrDefault<SimpleObjectItem>();
          if (simpleObjectItem2 == null)
          {
            logger.Warn("Track/getCarObjects: CObject {0}/{1} not found", type, id);
            return new GetObjectsResult(Common.AccessDenied);
          }
          // A single vehicle needs CarTrackView rather than OrgView, and both a failed right
          // and a missing organization give the same NoOrganizations message.
          AllowedOrgItem org3 = currentUser.AllowedOrg(RoleRights.OrgView, simpleObjectItem2.IDC, false);
          if (!currentUser.HasRight(RoleRights.CarTrackView, simpleObjectItem2.IDC, false) || org3 == null)
          {
            logger.Warn("Track/getCarObjects: {0}", (object) Account.NoOrganizations);
            return new GetObjectsResult(Account.NoOrganizations);
          }
          if (this.billingManager.GetOrgState(org3.ID) != BObjectState.Active)
            return new GetObjectsResult(Common.DisabledByBilling + " [" + Common.Organization + "]");
          // The single car is wrapped in a one-element array so that the same restriction filter
          // applies to it. An empty result means the restrictions hide this car.
          SimpleObjectItem[] array3 = currentUser.Restrictions.VisibleCars<SimpleObjectItem>(new SimpleObjectItem[1]
          {
            simpleObjectItem2
          });
          if (!array3.Any<SimpleObjectItem>())
            return new GetObjectsResult("No cars (VisibleCars)");
          Dictionary<SimpleObjectItem, bool> dictionary3 = array3.ToDictionary<SimpleObjectItem, SimpleObjectItem, bool>(p => p, p => this.billingManager.GetDeviceState(currentUser, p) == BObjectState.Active);
          if (!array3.Any<SimpleObjectItem>())
          {
            logger.Warn("Track/getCarObjects: {0}", (object) Common.DisabledByBilling);
            return new GetObjectsResult(Common.DisabledByBilling);
          }
          return new GetObjectsResult(org3, dictionary3);
        default:
          throw new NotImplementedException(string.Format("Type of object unknown: {0}/{1}", type, id));
      }
    }

    /// <summary>
    /// Builds a result from explicit vehicle ids without checking device billing. An empty idcars
    /// skips the query and ends in NoOrganizations.
    /// </summary>
    public GetObjectsResult GetObjects(DBStorage stg, int[] idcars)
    {
      SimpleObjectItem[] simpleObjectItemArray = ((IEnumerable<int>) idcars).Any<int>() ? stg.Cars.Where(p => ((IEnumerable<int>) idcars).Contains<int>(p.ID)).Convert().ToArray<SimpleObjectItem>() : new SimpleObjectItem[0];
      // Each car is kept only when the user holds CarTrackView on its organization and that
      // organization is allowed.
      simpleObjectItemArray = simpleObjectItemArray.Where<SimpleObjectItem>(p => currentUser.HasRight(RoleRights.CarTrackView, p.IDC, false) && currentUser.AllowedOrg(RoleRights.OrgView, p.IDC, false) != null).ToArray<SimpleObjectItem>();
      if (!simpleObjectItemArray.Any<SimpleObjectItem>())
      {
        logger.Warn("Track/getCarObjects: {0}", (object) Account.NoOrganizations);
        return new GetObjectsResult(Account.NoOrganizations);
      }
      // The returned organization comes from the first kept vehicle only. With ids from two
      // organizations, for example IDC 5 and then 8, Org is 5 while Objects holds vehicles of
      // both.
      AllowedOrgItem org = currentUser.AllowedOrg(RoleRights.OrgView, simpleObjectItemArray[0].IDC, false);
      if (!currentUser.HasRight(RoleRights.CarTrackView, simpleObjectItemArray[0].IDC, false) || org == null)
      {
        logger.Warn("Track/getCarObjects: {0}", (object) Account.NoOrganizations);
        return new GetObjectsResult(Account.NoOrganizations);
      }
      // Every value is true here, because device billing state is not consulted in this overload.
      Dictionary<SimpleObjectItem, bool> objects = simpleObjectItemArray.ToDictionary<SimpleObjectItem, SimpleObjectItem, bool>(p => p, p => true);
      return new GetObjectsResult(org, objects);
    }
  }
}
