/*
 * Collects the parameters and properties of a car, a virtual tree of cars or a car list for the
 * rule editor, returned as JGetNodeParams. Each public method finds its record, then resolves the
 * organisation's settings through getSettings, which also checks access. It then gathers the car
 * UIDs and passes them to both NodeParamsLoader and getNodeProps. The constructor resolves the
 * services once, and every call shares them.
 */
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using DBLayer;
using DryIoc;
using GarraTix;
using Map.Extensions.Builders;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using D = DBLayer;
using M = AutoGRAPHMonitor;

namespace Map.Extensions.Models
{
    public class MRuleHelper
    {
        readonly DBStorage stg;
        readonly IGlobalSettingsContainer settingsContainer;
        readonly NLog.ILogger logger;
        readonly IUrlFactory urlFactory;
        readonly ICacheStore cache;
        readonly TimeZoneInfo timeZone;

        readonly DBLayer.Interfaces.IAllowedOrgStore allowedOrgStore;
        readonly DBLayer.Interfaces.IUserInfo currentUser;

        readonly HashSet<AutoGRAPHService.RPropType> includeProps;

        /// <summary>
        /// The services come from the resolver; no file lists the property types the editor shows, so none are (only the
        /// organisation's properties are).
        /// </summary>
        public MRuleHelper(DBStorage stg, IResolverContext resolver, DBLayer.Interfaces.IUserInfo currentUser, IUrlFactory urlFactory, TimeZoneInfo timeZoneInfo)
        {
            this.stg = stg;
            this.currentUser = currentUser;
            this.urlFactory = urlFactory;
            timeZone = timeZoneInfo;
            settingsContainer = resolver.Resolve<IGlobalSettingsContainer>();
            cache = resolver.Resolve<ICacheStore>();
            allowedOrgStore = resolver.Resolve<DBLayer.Interfaces.IAllowedOrgStore>();
            logger = NLog.LogManager.GetCurrentClassLogger();
            includeProps = new HashSet<AutoGRAPHService.RPropType>();
        }

        /// <summary>
        /// With a current user, the organisation must be allowed for the MRuleChange right; without
        /// one, the first organisation from the store is taken. The result goes to ThrowIfNull with
        /// the access-denied text before its UID selects the settings.
        /// </summary>
        IGlobalSettings getSettings(int idc)
        {
            var org = this.currentUser != null
                ? this.currentUser.AllowedOrg(RoleRights.MRuleChange, idc)
                : this.allowedOrgStore.Get(idc).FirstOrDefault();

            org.ThrowIfNull(Localizer.Common.AccessDenied);
            return this.settingsContainer.Get(org.UID);
        }

        public JGetNodeParams GetParamsNode(int id)
        {
            var car = stg.Cars.Find(id).ThrowIfNull(Localizer.Common.CantFindObject);
            var settings = getSettings(car.IDC);

            // A car whose UID is not among the settings' devices logs a warning and returns null,
            // so callers must handle null.
            if (!settings.Devices.TryGetElement(car.UID, out var node))
            {
                logger.Warn("GetParamsNode: device {0}/{1} not found", car.IDC, id);
                return null;
            }

            var glProps = stg.GetOrgProperties(settings.UID);

            // A group node contributes the GUIDs of every node its Flatten returns, and any other
            // node contributes its own GUID. The parameter loader still gets only the car's UID.
            return new JGetNodeParams(
                        new NodeParamsLoader(settings, urlFactory, cache).Get(car.UID),
                        getNodeProps(
                            settings,
                            node.Type == GarraTix.GroupNodeType.Group
                                ? node.Flatten().Select(p => p.GUID).ToArray()
                                : new Guid[] { node.GUID },
                            glProps));
        }

        public JGetNodeParams GetParamsVTC(int id)
        {
            var vtc = stg.VirtualTreeCars.Find(id).ThrowIfNull(Localizer.Common.CantFindObject);
            var settings = getSettings(vtc.IDC);
            var glProps = stg.GetOrgProperties(settings.UID);

            // The tree's item ids drive the car lookup, so an item with no matching car adds no
            // UID.
            var carPelriMex = stg.VirtualTreeCarItems.Where(p => p.IDTREE == id).Select(p => p.IDITEM);
            var carUIDs = stg.Cars.Where(p => carPelriMex.Contains(p.ID)).Select(p => p.UID).ToArray();

            return new JGetNodeParams(
                        new NodeParamsLoader(settings, urlFactory, cache).Get(carUIDs),
                        getNodeProps(settings, carUIDs, glProps));
        }

        public JGetNodeParams GetParamsCarList(int id)
        {
            var vtc = stg.CarLists.Find(id).ThrowIfNull(Localizer.Common.CantFindObject);
            var carUIDs = vtc.GetCars(stg).UIDs;
            var settings = getSettings(vtc.IDC);
            var glProps = stg.GetOrgProperties(settings.UID);

            return new JGetNodeParams(
                        new NodeParamsLoader(settings, urlFactory, cache).Get(carUIDs),
                        getNodeProps(settings, carUIDs, glProps));
        }

        /// <summary>
        /// Service properties are kept only when their type is in includeProps, then grouped by key
        /// across all cars. A key seen once shows its value, with null shown as "". A key seen on
        /// three cars shows "(3)" even when the values agree. Organisation properties are added
        /// afterwards only for keys not yet present, so a service value wins over the
        /// organisation's.
        /// </summary>
        GetNodeProperty[] getNodeProps(IGlobalSettings settings, Guid[] carUIDs, Dictionary<string, string> orgProps)
        {
            var lst = GlobalSettings.Container.Resolve<IServiceAPIWrapper>()
                        .With(settings, currentUser, timeZone)
                        .GetProperties(carUIDs, GarraTix.ElementType.Car)
                        .SelectMany(p => p.Value.Properties
                                                .Where(c => includeProps.Contains(p.Value.PropertyTypes[c.Key])))
                        .GroupBy(p => p.Key)
                        .Select(p => new GetNodeProperty(p.Key, p.Key,
                                                         p.Count() != 1
                                                            ? $"({p.Count()})"
                                                            : p.First().Value?.ToString() ?? ""))
                        .ToList();

            foreach (var op in orgProps)
            {
                if (!lst.Any(c => c.id == op.Key))
                    lst.Add(new GetNodeProperty(op.Key, op.Key, op.Value));
            }

            return lst.ToArray();
        }
    }
}
