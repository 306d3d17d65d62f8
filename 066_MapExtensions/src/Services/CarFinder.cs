/*
 * Searches one organization's cars for a text value on behalf of the current user and returns the
 * matches as JCarNode results. Find first checks the user's access to the organization and that
 * its billing state is Active. It then calls getPropsAndCars, which loads the candidate cars and
 * their property strings inside one DBStorage context. A car matches when any loaded property
 * value or its name contains the value, ignoring case, or its device number starts with it. At
 * most maxResults matches are kept, and each gets its last position, image and statuses attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix.Logger;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using AutoGRAPH.Extensions;
using Shared;

namespace Map.Extensions.Services {
    public class CarFinder {

        readonly IResolver resolver;
        readonly IUserInfo currentUser;

        readonly IBillingManager billingManager;
        readonly ILogger logger;
        readonly IGlobalSettingsContainer settingsContainer;
        readonly IUrlFactory urlFactory;
        readonly IDataViewerFormatters dataViewerFormatters;
        readonly TimeZoneInfo timeZone;

        /// <summary>
        /// Caps how many matching cars Find returns; the default is 30.
        /// </summary>
        readonly int maxResults;

        public CarFinder(IResolver resolver, IUrlFactory urlFactory, IDataViewerFormatters dataViewerFormatters, IUserInfo currentUser, TimeZoneInfo timeZone, int maxResults = 30) {
            this.resolver = resolver;

            billingManager = resolver.GetService<IBillingManager>();
            // Every log line carries the current user's string in its prefix.
            logger = new ConstPrefixLogger(resolver.GetService<ILogger>(), $"CarFinder[{currentUser.AsString()}]");
            settingsContainer = resolver.GetService<IGlobalSettingsContainer>();
            this.urlFactory = urlFactory;
            this.currentUser = currentUser;
            this.dataViewerFormatters = dataViewerFormatters;
            this.timeZone = timeZone;
            this.maxResults = maxResults;
        }

        /// <summary>
        /// Collects the keys of cars where at least one property string contains value, using
        /// current-culture, case-insensitive comparison. An empty value matches every car that has
        /// at least one property, because IndexOf returns 0 for it.
        /// </summary>
        Guid[] findCarsByProperty(Dictionary<Guid, Dictionary<string, string>> propsAll, string value) {
            var res = new List<Guid>();
            res.AddRange(propsAll.Where(p => p.Value.Any(x => x.Value.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) >= 0)).Select(p => p.Key).ToArray());
            return res.Distinct().ToArray();
        }

        /// <summary>
        /// Returns an empty array, never null, when the organization is not allowed, billing is not
        /// Active or rights are missing.
        /// </summary>
        public JCarNode[] Find(int idorg, string _value, int? virtualTreeId, bool isMobileApplication) {
            var orgItem = currentUser.AllowedOrg(RoleRights.CarView, idorg);
            if(orgItem == null) {
                return new JCarNode[0];
            }
            var state = billingManager.GetOrgState(idorg);
            // Any billing state other than Active, including unknown ones, blocks the search.
            if (state != BObjectState.Active) {
                logger.Warn("Find: Disabled by billing, IDORG={0}", idorg);
                return new JCarNode[0];
            }

            (Dictionary<Guid, Dictionary<string, string>> propsAll, SimpleObjectItem[] carItems, string[] visibleProperties, string value) = getPropsAndCars(orgItem, virtualTreeId, _value);
            // A null carItems only comes from the missing-CarView-right path in getPropsAndCars,
            // where all four tuple members are null.
            if (carItems == null) { return new JCarNode[0];
}
            Guid[] findedUIDs = findCarsByProperty(propsAll, value);
            // Uses the value returned by getPropsAndCars, with any leading "*" removed. For
            // example, "12" keeps a car with IDDEV 123 through StartsWith. Take runs after
            // filtering, so the first maxResults matches are kept in their loaded order.
            carItems = carItems.Where(p => findedUIDs.Contains(p.UID) || p.Name.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) >= 0 || p.IDDEV.ToString() is var c && (string.Compare(c, value) == 0 || c.StartsWith(value))).Take(maxResults).ToArray();
            var settings = settingsContainer.Get(orgItem.UID);
            var useAnyDT = orgItem.Flags.HasFlag(BCFlags.UseDTLastRecord);


            var carItemsArray = carItems.ToArray();
            var uids = carItemsArray.ToUIDs();
            // Narrows the property map to the cars that survived the filter, so nodes only see
            // their own properties.
            var props = propsAll.Where(p => uids.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);

            var lastPositions = settings.GetLastPositions(uids, false, timeZone);
            var states = orgItem.CarStates;


            var res =
                carItemsArray
                    .Select(p => {
                        // A car with no last position leaves os null, so a null OnlineInfo is
                        // passed to the node.
                        lastPositions.TryGetValue(p.UID, out var os);
                        var node = new JCarNode(p, states, os?.OnlineInfo, useAnyDT, false, props, visibleProperties);
                        // For mobile clients a non-empty VehicleRegNumber is appended to the name.
                        // For example, "Truck 5" with "AB123" becomes "Truck 5 (AB123)".
                        if (isMobileApplication && node.PropsDictionary.TryGetValue("VehicleRegNumber", out var regNum) && !string.IsNullOrEmpty(regNum)) {
                            node.ForceName = node.Item.Name + $" ({regNum})";
                        }
                        return node;
                        }
                    )
                    .ToArray()
                    .updateImages((uid) => settings.GetImage(ElementType.Car, uid));
            res = new LastStatusesUpdater<JCarNode>(urlFactory, dataViewerFormatters).Update(res, orgItem.Columns.Statuses);
            return res;
        }

        private (Dictionary<Guid, Dictionary<string, string>> propsAll, SimpleObjectItem[] carItems, string[] visibleProperties, string value)
            getPropsAndCars(AllowedOrgItem org, int? virtualTreeId, string value) {
            var visibleProperties = org.Columns[ElementType.Car].Select(p => p.Name).ToArray();
            Dictionary<Guid, Dictionary<string, string>> propsAll;
            SimpleObjectItem[] carItems;
            // All database reads, including the property load below, happen before this context is
            // disposed at the end of the block.
            using (var context = resolver.GetService<DBStorage>()) {
                // When restrictions are on, the car set comes only from the user's allowed cars.
                // The CarView right check in the else branch is not applied here, and no CarType
                // filter is used.
                if (currentUser.Restrictions.PeriodOn) {
                    if (virtualTreeId != null) {
                        carItems = new CarSubNodesVirtualBuilder(settingsContainer, currentUser, 0, org.ID, SubNodesMode.Linear, virtualTreeId.Value).GetAllCars(context).Where(p => currentUser.Restrictions.AllowedCars.IsVisible(p.ID)).ToArray();
                    } else {
                        // Allowed car IDs are the keys of PelriMex; cars must also belong to this
                        // organization.
                        var allowedCarPelriMex = currentUser.Restrictions.AllowedCars.PelriMex.Keys.ToArray();
                        carItems = context.Cars.Where(p => allowedCarPelriMex.Contains(p.ID) && p.IDC == org.ID).Convert();
                    }
                } else {
                    // Without restrictions, the CarView right on this organization is required.
                    // Without it the caller gets an all-null tuple.
                    if (!currentUser.HasRight(RoleRights.CarView, org.ID)) {
                        logger.Error("Find: RoleRights.CarView - NO RIGHTS, value='{0}', idc={1}", value, org.ID);
                        return (null, null, null, null);
                    }

                    if (virtualTreeId != null)
                        carItems =
                            new CarSubNodesVirtualBuilder(settingsContainer, currentUser,0, org.ID, SubNodesMode.Linear, virtualTreeId.Value)
                                .GetAllCars(context);
                    else
                        carItems = context.Cars.Where(p => p.IDC == org.ID && p.Type == CarType.Regular).Convert();

                }
                var settings = settingsContainer.Get(org.UID);
                // A leading "*" switches to loading all properties, template ones included, each
                // taken at its value as of the current UTC time. The star is stripped, so "*ABC"
                // is matched as "ABC". Otherwise only the properties named by the organization's
                // visible car columns are loaded.
                if (value.StartsWith("*")) {
                    value = value.Substring(1);
                    //получаем все свойства, включая шаблонные
                    var dtUTC = DateTime.UtcNow;
                    propsAll = context.GetPropertiesAll(org.ID, carItems.ToUIDs())
                        .GroupBy(p => p.UID).ToDictionary(p => p.Key,
                            p => p.GroupBy(t => t.Name).ToDictionary(t => t.Key, t => t.ToArray().GetValueAt(dtUTC)))
                        .AsStrings(settings);
                } else {
                    propsAll = context.GetProperties(org.ID, carItems.ToUIDs(), visibleProperties).AsStrings(settings);
                }


            }
            // The possibly stripped value is returned so Find matches against the same text used
            // here.
            return (propsAll, carItems, visibleProperties, value);
        }

        

    }
}
