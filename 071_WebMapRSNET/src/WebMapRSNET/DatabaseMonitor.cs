/*
 * Keeps an in-memory table of notification rules per device, along with per-user limits and
 * per-organization channel flags, and writes outgoing notification records back to the rule log
 * tables. Start launches a background thread running handler. On each pass it compares rule
 * snapshots, rebuilds the rules of changed organizations, refreshes settings and properties, then
 * reads limits and channels. It then sleeps until stop, a SignalR hub wake-up, or the check
 * period. Readers such as GetRules, IsChannelAllowed and IsLimitAllowed go through the Read
 * callbacks of the ThreadSafeObject holders, while rebuilds use Write. Enqueue feeds an Rx subject
 * whose buffered batches are saved by subscriberWriteToLog once Start has subscribed it.
 */
using GarraTix;
using System;
using System.Reactive.Subjects;
using System.Threading;
using BrariNo;
using AutoGRAPH.Extensions;
using System.Collections.Generic;
using System.Collections.Concurrent;
using NLog;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using DBLayer;
using DBLayer.Extenders;
using AutoGRAPHMonitor;
using System.Globalization;
using ZennoDor.Modules.DeviceDataHandler;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNet.SignalR.Client;
using System.Linq.Expressions;
using DryIoc;

namespace WebMapRSNET {
    class DatabaseMonitor : IDatabaseMonitor {

        /// <summary>
        /// Passed as the first format argument of the readLimits log messages.
        /// </summary>
        internal const string LANG = "RU";
        private const string ID_ML = "ML";

        #region LOG
        private const string LOG_CANT_LOAD_ORG = "Can't load organization: {0}";
        private const string LOG_CANT_UPDATE_RULES = "{0}: Can't UpdateRules: {1}";
        private const string LOG_UPDATERULES_ORGS = "UpdateRules: {0} organizations";
        private const string LOG_UPDATERULES_COMPLETED = "UpdateRules: completed {0} organizations";
        /// <summary>
        /// Placeholder order matches the addRule call: {3} is the car ID, {4} the device ID and {5}
        /// the unsupported parameter type.
        /// </summary>
        private const string LOG_UNSUPPORTED_RULETYPE = "Rule={0} ({1}), parameter '{2}' have unsupported type '{5}' [{3}] {4}";
        /// <summary>
        /// The first placeholder receives either a rule's IDMR, when one record fails, or ID, when
        /// the whole batch fails.
        /// </summary>
        private const string LOG_CANT_SAVE_DB = "{0}: Can't save log: {1}";

        private const string LOG_CANT_CHECK_RULES = "{0}: Can't check rules: {1}";
        private const string LOG_WROTE = "Write to MRuleLog: {0} records";
        private const string LOG_READ_RULES = "Read rules";
        private const string LOG_READ_RULES_COUNT = "Read rules: {0}";
        private const string LOG_READ_LIMITS = "{0}: Read limits";
        private const string LOG_READ_LIMITS_COUNT = "{0}: Read limits: {1}";
        private const string LOG_STARTED = "Started";
        private const string LOG_STOPPED = "Stopped";
        private const string LOG_READFROMDB_FAILED = "{0} failed: {1}";
        private const string LOG_RULES_CHANGED = "Rules changed, reloading";
        private const string LOG_RULES_NOTCHANGED = "Rules don't changed";
        #endregion

        internal DatabaseMonitor(IContainer container, Config.GeneralElement config, Config.WebElement webConfig) {
            this.container = container;
            this.config = config;

            var url = webConfig.Host.StartsWith("http://", true, CultureInfo.InvariantCulture) || webConfig.Host.StartsWith("https://", true, CultureInfo.InvariantCulture)
                ? webConfig.Host : "http://" + webConfig.Host;
            initSignalR(url);
        }

        /// <summary>
        /// Places one rule into the device's tabular or final dictionary, keyed by rule ID. If the
        /// ID is already present, nothing is changed, so the first container built for a rule ID is
        /// the one kept. Switch statuses are looked up in the device's settings by car UID. Tabular
        /// rules search the DEV/EXT parameter lists and final rules search the FINAL list. Any
        /// other parameter type is logged and the rule is dropped for this device.
        /// </summary>
        private void addRule(IGlobalSettings settings, RuleCar car, ItemContainer item, RuleSettingExt rule) {

            switch (rule.ParameterType) {
                case MRuleParameterType.Tabular:

                    if (!item.RulesTabular.ContainsKey(rule.ID)) {
                        var cont = new RuleContainer(rule, settings.CurrentDataHandler.ShellProvider, null, null) {
                            State = rule.State,
                            SwitchStatuses = this.getSwitchSetting(settings, car.UID, rule.Parameter, true)
                        };
                        
                        // Validator statuses are looked up only when the validator parameter
                        // exists, is enabled and has a name; otherwise this assignment does not
                        // run.
                        if (rule.ValidatorParam != null && rule.ValidatorParam.Enabled && !string.IsNullOrEmpty(rule.ValidatorParam.Parameter)) {
                            cont.ValidatorSwitchStatuses = this.getSwitchSetting(settings, car.UID, rule.ValidatorParam.Parameter, true);
                        }
                        
                        item.RulesTabular.Add(rule.ID, cont);
                    }
                    break;

                case MRuleParameterType.Final:
                    
                    if (!item.RulesFinal.ContainsKey(rule.ID)) {
                        var cont = new RuleContainer(rule, settings.CurrentDataHandler.ShellProvider, null, null) {
                            State = rule.State,
                            SwitchStatuses = this.getSwitchSetting(settings, car.UID, rule.Parameter, false)
                        };

                        if (rule.ValidatorParam != null && rule.ValidatorParam.Enabled && !string.IsNullOrEmpty(rule.ValidatorParam.Parameter)) {
                            cont.ValidatorSwitchStatuses = this.getSwitchSetting(settings, car.UID, rule.ValidatorParam.Parameter, false);
                        }

                        item.RulesFinal.Add(rule.ID, cont);
                    }
                    break;

                default:
                    logger.Error(LOG_UNSUPPORTED_RULETYPE, rule.ID, rule.Name, rule.Parameter, car.ID, car.IDDEV, rule.ParameterType);
                    break;
            }
        }
        
        /// <summary>
        /// Returns null at each missing link in the chain: no CalcPrmsSettings for the device, no
        /// parameter with that name in the lists searched, parameter settings that are not
        /// SwitchSettings, a nonzero onStatusesDefined, or null onStatuses. When several parameters
        /// match, the first one wins.
        /// </summary>
        private Dictionary<int, RuleContainerSwitchStatus> getSwitchSetting(IGlobalSettings settings, Guid deviceID, string parmName, bool isTabular) {
            var settingsDev = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Equipment, ElementType.Equipment, deviceID, InheritType.Object)
                .OfType<CalcPrmsSettings>().FirstOrDefault();
            if (settingsDev == null) {
                return null;
            }

            var parameters = settingsDev.parameters.OfType<DeviceParameter>();
            var settingParm = isTabular
                ? parameters.FirstOrDefault(p => p.name == parmName && (p.list == DevPrmsType.DEV || p.list == DevPrmsType.EXT))
                : parameters.FirstOrDefault(p => p.name == parmName && p.list == DevPrmsType.FINAL);
            if (settingParm == null) {
                return null;
            }

            var switchSetting = settingParm.settings as SwitchSettings;
            if (switchSetting == null) {
                return null;
            }

            if (switchSetting.onStatusesDefined != 0 || switchSetting.onStatuses == null) {
                return null;
            }

            // Keys are 1-based positions, and each status carries the same number: three
            // onStatuses give keys 1, 2 and 3.
            return Enumerable.Range(0, switchSetting.onStatuses.Count)
                .ToDictionary(p => p + 1, p => new RuleContainerSwitchStatus(p+1,
                                    switchSetting.onStatuses[p].caption, switchSetting.onStatuses[p].color, 
                                    switchSetting.onStatuses[p].oper, switchSetting.onStatuses[p].value));
        }

        /// <summary>
        /// Memoizes property values per device UID in the cache the caller passes in. On first use
        /// it keeps only the names whose PropType is in ItemContainer.AllowedPropTypes, then the
        /// values under those names. Null results from settings count as empty, so an empty
        /// dictionary is cached. The cached instance itself is returned, so callers that add keys
        /// to it also change the cache entry.
        /// </summary>
        private Dictionary<string, object> getPropValues(Dictionary<Guid, Dictionary<string, object>> cachePropValues, IGlobalSettings settings, Guid carUID) {
            if (cachePropValues.TryGetValue(carUID, out var car)) {
                return car;
            }

            var propNames = (settings.GetPropTypes(ElementType.Equipment, carUID, ElementType.Device, true) ?? new Dictionary<string, PropType>())
                .Where(p => ItemContainer.AllowedPropTypes.Contains(p.Value))
                .Select(p => p.Key);

            car = (settings.GetPropValues(ElementType.Equipment, carUID, ElementType.Device, true) ?? new SortedDictionary<string, object>())
                .Where(p => propNames.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);

            cachePropValues.Add(carUID, car);

            return car;
        }
        
        /// <summary>
        /// Builds Limitations from two tables. Limits maps user ID to org ID to an MRuleLimit
        /// parsed from the JSON of USettings rows of type RuleLimit that have an org.
        /// EnabledChannels maps every org ID to its channel flags. Any exception, including a
        /// duplicate org for the same user inside ToDictionary, is logged and null is returned.
        /// handler treats null as keeping the previous limits and channels.
        /// </summary>
        private Limitations readLimits(DBStorage db) {
            logger.Debug(LOG_READ_LIMITS, LANG);

            var result = new Limitations {
                Limits = new Dictionary<int, Dictionary<int, MRuleLimit>>()
            };
            try {
                // ToArray runs the filtered query, so grouping and JSON parsing happen in memory.
                result.Limits = db.USettings
                    .Where(p => p.IDT == SettingType.RuleLimit && p.IDORG.HasValue)
                    .ToArray()
                    .GroupBy(p => p.IDUSER)
                    .ToDictionary(p => p.Key, p => p.ToDictionary(u => u.IDORG.Value, u => u.Value.FromJson<MRuleLimit>()));

                logger.Debug(LOG_READ_LIMITS_COUNT, LANG, result.Limits.Count);

                result.EnabledChannels = db.Orgs
                    .Select(p => new { ID = p.ID, EnabledChannels = p.EnabledChannels })
                    .ToDictionary(p => p.ID, p => p.EnabledChannels);
            } catch (Exception ex) {
                logger.Error(LOG_READFROMDB_FAILED, LANG, "readLimits", ex.Message);
                logger.Debug(LOG_READFROMDB_FAILED, LANG, "readLimits", ex.StackTrace);
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Builds fresh ItemContainers for the changed organizations in parallel into a local
        /// target, then merges target into the shared rules table under Write.
        /// Partitioner.Create(0, count) yields index ranges; each range is walked by one worker,
        /// and the final ToArray forces execution and waits for all of them. Organizations with a
        /// null rule array or a null snapshot (removed ones) add nothing to target.
        /// </summary>
        private void rulesLoad(Dictionary<int, DBRuleSnapshotOrg> orgs, Dictionary<int, RuleSettingExt[]> sourceRules) {
            var target = new Dictionary<int, ItemContainer>();
            logger.Info(LOG_RULES_CHANGED, sourceRules.Count);

            if (sourceRules.Any()) {
                var items = sourceRules.ToArray();
                Partitioner.Create(0, sourceRules.Count).AsParallel()
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .WithDegreeOfParallelism(config.ProcessorCount)
                    .Select(n => {
                        for (var i = n.Item1; i < n.Item2; ++i) {
                            var source = items[i];
                            if (source.Value == null || orgs[source.Key] == null) {
                                continue;
                            }
                            rulesLoad(orgs[source.Key], source.Value, target);
                        }
                        return 0;
                    }).ToArray();
            }

            logger.Info(LOG_RULES_CHANGED, sourceRules.Count);

            this.rules.Write(o => {
                logger.Debug("sourceRules: {0}", target.Keys.Count);
                // deleteDev starts with every existing device whose IDC matches a changed
                // organization key; devices rebuilt into target are taken out, and whatever is
                // left is removed. For example, if org 5 changed and devices 10 and 11 exist while
                // target holds 10 and 12: 10 is updated through UpdateFrom, 12 is added and 11 is
                // removed. Devices of unchanged organizations are not touched.
                var deleteDev = new HashSet<int>(o.Where(p => orgs.ContainsKey(p.Value.IDC)).Select(p => p.Key));
                foreach (var item in target) {
                    if (o.TryGetValue(item.Key, out var _)) {
                        o[item.Key].UpdateFrom(item.Value);
                    } else {
                        o.Add(item.Key, item.Value);
                    }
                    deleteDev.Remove(item.Key);
                }

                if (deleteDev.Any()) {
                    logger.Debug("DeleteDev");
                    foreach (var key in deleteDev) {
                        if (o.ContainsKey(key)) {
                            o.Remove(key);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Runs inside a DI scope named "orgID_orgName", so the logger resolves against that scope.
        /// For each rule and each allowed car, it creates an ItemContainer the first time a device
        /// ID appears and reuses it afterwards. target is shared by all parallel workers, so the
        /// lookup, insert and addRule run under lock(target). Any exception is logged and ends this
        /// organization's pass; entries already added stay in target.
        /// </summary>
        private void rulesLoad(DBRuleSnapshotOrg org, RuleSettingExt[] orgRules, Dictionary<int, ItemContainer> target) {

            using (var scope = container.OpenScope(string.Concat(org.OrgID, "_", org.OrgName))) {

                logger.Info("OrgUID: {0}, current scope: {1}");
                try {

                    var settings = container.Resolve<IGlobalSettingsContainer>().Get(org.OrgUID);

                    var propValues = new Dictionary<Guid, Dictionary<string, object>>();
                    foreach (var rule in orgRules) {
                        foreach (var car in rule.Cars.Where(isDeviceAllowed)) {
                            lock (target) {
                                if (!target.TryGetValue(car.IDDEV, out var item)) {
                                    // A device not known to the organization's settings gets no
                                    // entry, so a later rule naming the same device checks again.
                                    if (!settings.Devices.ElementGuids.ContainsKey(car.UID)) {
                                        continue;
                                    }

                                    // propValues lives for one organization, so a device named by
                                    // several rules reads its properties only once.
                                    var value = getPropValues(propValues, settings, car.UID);

                                    // The clamp changes the shared rule object and runs only when
                                    // a new container is created for a device.
                                    if (rule.MinDuration < 1)
                                        rule.MinDuration = 1;

                                    // BackPeriod is in minutes. The container takes ExecType from
                                    // the rule that first created it and starts with an empty
                                    // string array.
                                    target.Add(car.IDDEV, item = new ItemContainer(org.OrgUID, org.OrgName, car.UID, car.IDDEV,
                                        TimeSpan.FromMinutes(config.BackPeriod), rule.ExecType, value, new string[] { }) {
                                            IDCAR = car.ID,
                                            IDC = car.IDC
                                        });

                                }
                                if (item == null)
                                    continue;

                                addRule(settings, car, item, rule);
                            }
                        }
                    }
                } catch (Exception ex) {
                    logger.Error("rulesLoad: {0}", ex.Message);
                    logger.Debug("rulesLoad: {0}", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Device ID 0 is always refused. PelriMex from 9000000 to 9990000 inclusive pass only when
        /// AllowSorted is set.
        /// </summary>
        private bool isDeviceAllowed(RuleCar car) {
            if (car.IDDEV == 0) {
                return false;
            }

            if (car.IDDEV >= 9000000 && car.IDDEV <= 9990000) {
                if (!config.AllowSorted) { 
                    logger.Warn("Return false: belongs in a Sorted equipment, rule.IDCAR: {0}, rule.IDDEV: {1}, rule.Name '{2}'", car.ID, car.IDDEV, car.Name);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Under Write, passes the rule GUID to flag map to every device container's UpdateStates.
        /// </summary>
        public void UpdateRulesState(Dictionary<Guid, bool> linkedRules) {
            this.rules.Write(o => {
                foreach (var item in o) {
                    item.Value.UpdateStates(linkedRules);
                }
            });
        }

        /// <summary>
        /// Resolved on every access, keyed by this type, against whatever scope is current, so
        /// messages logged inside an organization scope use that scope's logger.
        /// </summary>
        GarraTix.IContextLogger logger => container.WithCurrentScope(container.CurrentScope).Resolve<GarraTix.IContextLogger>(serviceKey: GetType());

        /// <summary>
        /// evSTOP ends handler, and evREAD_RULES wakes it early. evREADING_RULES, exposed as
        /// ReadingWaiter, is reset while updateRules reads rules and set again in its finally
        /// block.
        /// </summary>
        ManualResetEvent evSTOP = new ManualResetEvent(false);
        ManualResetEvent evREAD_RULES = new ManualResetEvent(false);
        public ManualResetEvent ReadingWaiter => evREADING_RULES;
        ManualResetEvent evREADING_RULES = new ManualResetEvent(false);

        /// <summary>
        /// rules is keyed by device ID (IDDEV); limits by user ID, then org ID; enabledChannels by
        /// org ID.
        /// </summary>
        ThreadSafeObject<Dictionary<int, ItemContainer>> rules = new ThreadSafeObject<Dictionary<int, ItemContainer>>(new Dictionary<int, ItemContainer>());
        ThreadSafeObject<Dictionary<int, Dictionary<int, MRuleLimit>>> limits = new ThreadSafeObject<Dictionary<int, Dictionary<int, MRuleLimit>>>(new Dictionary<int, Dictionary<int, MRuleLimit>>());
        ThreadSafeObject<Dictionary<int, NotifyType>> enabledChannels = new ThreadSafeObject<Dictionary<int, NotifyType>>(new Dictionary<int, NotifyType>());
        
        /// <summary>
        /// A plain Subject does not replay, so items pushed before Start subscribes are not
        /// received.
        /// </summary>
        Subject<NotifyContainer> writeToDBqueue = new Subject<NotifyContainer>();
        IDisposable writeToDBSubscription;
        DBStorage writeToDBStorage;
        ILogger writeToDBLog;
        HubConnection hubConnection;

        readonly Config.GeneralElement config;
        readonly IContainer container;
        /// <summary>
        /// Pause after a failed pass before retrying; stop cuts it short.
        /// </summary>
        readonly TimeSpan TS_FAILED_DB = TimeSpan.FromSeconds(10);
        const string ID = "DBM";

        /// <summary>
        /// Both hub messages only wake the handler; the organization PelriMex and items are logged and
        /// nothing else. Which organizations reload is decided by the snapshot comparison.
        /// </summary>
        void initSignalR(string url) {
            hubConnection = new HubConnection(url);

            hubConnection.StateChanged += (state) => {
                logger.Info("SignalR state changed: {0}, {1}", state.OldState, state.NewState);
            };

            var proxy = hubConnection.CreateHubProxy("appHub");

            // The org ID array is only logged; the snapshot comparison decides what reloads.
            proxy.On<ActionType, int[]>("UpdateCache", (action, orgPelriMex) => {
                logger.Debug("Get command UpdateCache({0}): {1}", action, string.Join(",", orgPelriMex));
                evREAD_RULES.Set();
            });

            proxy.On<int, ActionType, EventRuleChanged.EventRuleItem[]>("UpdateCacheRule", (orgId, action, items) => {
                // Only the first item's State is logged; an empty array logs a null state.
                var item = items.FirstOrDefault();
                logger.Debug("Get command UpdateCacheRule({0}), org:{1}, state:{2}: {3}", 
                    action, orgId, item?.State, string.Join(",", items.Select(p => p.UID).ToArray()));
                evREAD_RULES.Set();
            });
        }
        /// <summary>
        /// The last snapshot string array applied for each org ID, compared element by element in
        /// updateRules.
        /// </summary>
        Dictionary<int, string[]> rulesSnapshot = new Dictionary<int, string[]>();
        /// <summary>
        /// The last LastUpdated value seen for each organization schema GUID, used by reloadOrg.
        /// </summary>
        Dictionary<Guid, DateTime> lastUpdated = new Dictionary<Guid, DateTime>();

        /// <summary>
        /// Runs under rules.Read, grouping device containers by SchemaID. For each organization it
        /// refreshes the settings if the database timestamp is newer, then reassigns device
        /// properties. Exceptions are unwrapped one level, logged as warnings and not rethrown, so
        /// handler still goes on to read limits.
        /// </summary>
        void updateProperties(DBStorage db) {
            var gsc = container.Resolve<IGlobalSettingsContainer>();
            logger.Info("updateProperties");
            rules.Read(ru => {
                try {
                    var now = DateTime.UtcNow;
                    // When several rows share a UID, only the first is kept.
                    var orgUpdated = DBExtenders.GetOrgUpdated(db)
                        .GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.First());

                    var reloaded = 0;
                    foreach (var org in ru.Values.GroupBy(p => p.SchemaID).ToDictionary(p => p.Key, p => p.ToArray())) {
                        reloaded += reloadOrg(db, gsc, orgUpdated, org.Key);
                        reloadProperties(db, gsc, org.Value, org.Key);
                    }

                    logger.Info("updateProperties completed: {0} ms, reloaded: {1}", (int)DateTime.UtcNow.Subtract(now).TotalMilliseconds, reloaded);
                } catch (Exception ex) {
                    ex = ex.InnerException ?? ex;
                    logger.Warn("updateProperties: {0}", ex.Message);
                    logger.Debug("updateProperties: {0}", ex.StackTrace);
                }
            });
        }

        /// <summary>
        /// Returns 1 when the organization's settings were refreshed, otherwise 0. The first time a
        /// schema is seen, only its timestamp is recorded and nothing is refreshed. For example,
        /// with a stored T1 and a database T2 where T1 &lt; T2, it refreshes all element types,
        /// stores T2 and returns 1; if the two are equal, it returns 0. An organization missing
        /// from dbOrgs returns 0 and is left unchanged.
        /// </summary>
        int reloadOrg(DBStorage db, IGlobalSettingsContainer gsc, Dictionary<Guid, GetOrgUpdatedItem> dbOrgs, Guid schemaID) {
            var reloaded = 0;
            if (dbOrgs.TryGetValue(schemaID, out var updated)) {
                if (lastUpdated.TryGetValue(schemaID, out var last)) {
                    if (last < updated.LastUpdated) {
                        logger.Info("Reload settings org: {0}/{1}", updated.ID, updated.Name);
                        gsc.Get(schemaID).Refresh(db, DBLayer.Extenders.ElementTypes.All);
                        lastUpdated[schemaID] = updated.LastUpdated;
                        reloaded++;
                    }
                } else {
                    logger.Info("Add settings org: {0}/{1}", updated.ID, updated.Name);
                    lastUpdated.Add(schemaID, updated.LastUpdated);
                }
            }
            return reloaded;
        }

        /// <summary>
        /// Merges organization-level properties under device-level ones: a key the device already
        /// has wins, and organization keys only fill gaps. For example, device Color=red with org
        /// Color=blue and Region=north gives Color=red and Region=north. Every container with the
        /// same ElementID gets the same dictionary instance. devProps is new on each call, so
        /// values are read again on every pass.
        /// </summary>
        void reloadProperties(DBStorage db, IGlobalSettingsContainer gsc, ItemContainer[] items, Guid schemaID) {
            var props = db.GetOrgProperties(schemaID);
            var settings = gsc.Get(schemaID);

            var devProps = new Dictionary<Guid, Dictionary<string, object>>();
            foreach (var item in items.GroupBy(p => p.ElementID).ToArray()) {
                var props2 = getPropValues(devProps, settings, item.Key);
                foreach (var prop in props) {
                    if (!props2.ContainsKey(prop.Key)) {
                        props2.Add(prop.Key, prop.Value);
                    }
                }
                foreach (var dev in item) {
                    dev.Props = props2;
                }
            }
        }

        /// <summary>
        /// An organization counts as changed when it is new or its snapshot differs. One present in
        /// rulesSnapshot but missing from the new snapshot is added with a null value, which marks
        /// it as removed. When nothing changed it returns before opening a scope, and ReadingWaiter
        /// is left as it is.
        /// </summary>
        void updateRules(DBStorage db) {

            var now = DateTime.Now;
            var snapshot = DBExtenders.GetMRulesSnapshotItems(db, config.onlyOrgPelriMex);
            var changedOrgs = new Dictionary<int, DBRuleSnapshotOrg>();
            foreach (var item in snapshot) {
                if (rulesSnapshot.TryGetValue(item.Key, out var compare) 
                    && compare.SequenceEqual(item.Value.Snapshot)) {

                    continue;
                }
                changedOrgs.Add(item.Key, item.Value);
            }
            
            foreach (var item in rulesSnapshot) {
                if (!snapshot.TryGetValue(item.Key, out var compare)) {
                    changedOrgs.Add(item.Key, null);
                }
            }

            if (!changedOrgs.Any()) {
                logger.Debug("EventRuleChanged not found");
                return;
            }

            using (var scope = container.OpenScope()) {

                try {

                    scope.UseInstance<ILocale>(new LocaleImpl("CP1251"));

                    logger.Info(LOG_READ_RULES);

                    // Reset before reading so waiters on ReadingWaiter block until the finally
                    // block sets it again, even if an exception occurs.
                    evREADING_RULES.Reset();

                    var dbUsers = db.GetOrgUsers(changedOrgs.Keys.ToArray(), true);

                    var orgUsers = dbUsers.ToDictionary(p => p.Key, p => new HashSet<int>(p.Value.Select(u => u.ID)));

                    // Removed organizations pass a null rule array; readRules keeps a null entry
                    // for them, so rulesLoad can drop their devices.
                    var rules = readRules(db, changedOrgs.ToDictionary(p => p.Key, p => p.Value?.Rules), orgUsers);
                    // When readRules fails it returns null, rulesSnapshot stays as it was, and the
                    // same organizations count as changed on the next pass.
                    if(rules != null) {
                        // After a successful read, rulesSnapshot is cleared and refilled only from
                        // the changed, non-removed organizations, so an organization not listed
                        // here counts as changed on the next pass.
                        rulesSnapshot.Clear();
                        var gsc = container.Resolve<IGlobalSettingsContainer>();
                        foreach (var org in changedOrgs) {
                            if (org.Value == null) {
                                continue;
                            }
                            // Refreshes the rule elements of each changed organization's settings
                            // before rulesLoad rebuilds its devices.
                            gsc.Get(org.Value.OrgUID).Refresh(db, DBLayer.Extenders.ElementTypes.Rules);
                            rulesSnapshot.Add(org.Key, org.Value.Snapshot);
                        }
                        rulesLoad(changedOrgs, rules);
                    }

                } finally {
                    evREADING_RULES.Set();
                    logger.Info("updateRules completed: {0}", DateTime.Now.Subtract(now).TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Resets the events, resolves the writer's logger and storage, subscribes the write
        /// buffer, starts the handler thread, then starts the hub connection asynchronously. A
        /// failed hub start is only logged, and handler still polls every DBCheckPeriod.
        /// </summary>
        public void Start() {
            logger.Info(LOG_STARTED);
            evSTOP.Reset();
            evREAD_RULES.Reset();

            writeToDBLog = container.Resolve<ILogger>();
            writeToDBStorage = container.Resolve<DBStorage>();

            // Buffer emits a batch after DBWriteBufferTime seconds or DBWriteBufferRecords items,
            // whichever comes first; empty timer batches are dropped by subscriberWriteToLog.
            writeToDBSubscription = writeToDBqueue.SubscribeOn(TaskPoolScheduler.Default)
                .Buffer(TimeSpan.FromSeconds(config.DBWriteBufferTime), config.DBWriteBufferRecords)
                .Subscribe(subscriberWriteToLog);

            var thread = new Thread(handler) { IsBackground = true };
            thread.Start();

            hubConnection.Start().ContinueWith(task => {
                if (task.IsFaulted) {
                    logger.Warn("hubConnection.Start: {0}", task.Exception.GetBaseException());
                } else {
                    logger.Info("session started");
                }
            });
        }

        /// <summary>
        /// Signals the thread without joining it; the thread exits at its next wait or loop check.
        /// Items enqueued after the subscription is disposed are not saved.
        /// </summary>
        public void Stop() {
            evSTOP.Set();
            Thread.Sleep(0);
            writeToDBSubscription?.Dispose();
            hubConnection.Stop();
            logger.Info(LOG_STOPPED);
        }

        #region private
        /// <summary>
        /// Each pass opens its own scope and DBStorage. Rules are updated first, then properties,
        /// which read the rules table, then limits and channels. When readLimits returns null, both
        /// tables keep their previous contents.
        /// </summary>
        private void handler() {
            evREAD_RULES.Reset();
            Thread.CurrentThread.Name = nameof(DatabaseMonitor);

            for (; ; ) {
                if (evSTOP.WaitOne(0)) {
                    break;
                }
                using (container.OpenScope()) {
                    using (var db = container.Resolve<DBStorage>()) {
                        try {

                            updateRules(db);
                            updateProperties(db);

                            var limits = readLimits(db);

                            if (limits != null) {
                                updateLimitations(limits);
                                updateEnabledChannels(limits);
                            }

                            evREAD_RULES.Reset();
                        } catch (Exception ex) {
                            ex = ex.InnerException ?? ex;
                            logger.Error(LOG_CANT_UPDATE_RULES, ID, ex.Message);
                            logger.Debug(LOG_CANT_UPDATE_RULES, ID, ex.StackTrace);
                            // After a failure it waits TS_FAILED_DB and returns at once if stop is
                            // signalled in the meantime.
                            if (evSTOP.WaitOne(TS_FAILED_DB)) {
                                return;
                            }
                        }
                    }
                }
                GC.Collect();

                // The timeout is DBCheckPeriod seconds (60 gives 60000 ms). Stop ends the wait and
                // the loop breaks at its top check; a hub wake starts the next pass at once.
                WaitHandle.WaitAny(new ManualResetEvent[] { evSTOP, evREAD_RULES }, config.DBCheckPeriod * 1000);
            }
            evREADING_RULES.Reset();
        }
        
        /// <summary>
        /// Replaces the channel table wholesale, so organizations missing from r drop out.
        /// </summary>
        private void updateEnabledChannels(Limitations r) {
            this.enabledChannels.Write(o => {
                o.Clear();
                foreach (var item in r.EnabledChannels) {
                    o.Add(item.Key, item.Value);
                }
            });
        }

        /// <summary>
        /// Replaces the limits table wholesale rather than merging it.
        /// </summary>
        private void updateLimitations(Limitations r) {
            this.limits.Write(o => {
                o.Clear();
                foreach (var item in r.Limits) {
                    o.Add(item.Key, item.Value);
                }
            });
        }
        
        #endregion

        #region IDatabaseMonitor members

        public void Dispose() {
            try { ((IStartStop)this).Stop(); } catch { }
        }

        /// <summary>
        /// serial is matched against device IDs; an unknown one returns null.
        /// </summary>
        public ItemContainer GetRules(int serial) {
            return this.rules.Read(o => {
                if (o.TryGetValue(serial, out var i)) {
                    return i;
                }
                return null;
            });
        }

        /// <summary>
        /// Returns a new array, but the containers in it are the live shared objects.
        /// </summary>
        public ItemContainer[] GetRules() {
            return this.rules.Read(o => o.Values.ToArray());
        }

        public void Enqueue(NotifyContainer item) {
            this.writeToDBqueue.OnNext(item);
        }

        /// <summary>
        /// An unknown organization gets NotifyType.None. HasFlag requires every flag in nType: with
        /// org flags Mail|SMS, a check for SMS returns true.
        /// </summary>
        public bool IsChannelAllowed(int idc, NotifyType nType) {
            return this.enabledChannels.Read(o => {
                return o.TryGetValue(idc, out var r) ? r : NotifyType.None;
            }).HasFlag(nType);
        }

        #region IDatabaseMonitor members

        /// <summary>
        /// Allows the notification when there is no entry for the user or no non-null limit for the
        /// organization. Otherwise it counts log details in the database for this org, user and
        /// channel within the current period on every call. A channel limit of 0 means unlimited.
        /// For example, with NSMS = 5, a count of 4 allows and a count of 5 refuses.
        /// </summary>
        public bool IsLimitAllowed(int idc, int iduser, NotifyType nType, DBStorage stg) {

            var limit = this.limits.Read(o => o.TryGetValue(iduser, out var u) ? u : null);
            if(limit == null) {
                return true;
            }

            if (!limit.TryGetValue(idc, out var limit2) || limit2 == null) {
                return true;
            }

            var limitPeriod = getLimitPeriod(limit2);
            
            var countOfAction = stg.MRuleLogDetails.Count(p => p.MRuleLog.IDC == idc 
                && p.IDUSER == iduser 
                && limitPeriod.SD <= p.DT 
                && p.DT <= limitPeriod.ED 
                && p.NotifyType == nType);

            var limitByChannel = getLimitByChannel(limit2, nType);

            return limitByChannel == 0 || limitByChannel > countOfAction;
        }

        #endregion

        #region private

        /// <summary>
        /// Starts from today's local midnight. Day spans to the next midnight. Month spans from the
        /// first of this month to today's midnight plus one month, and unknown types are logged and
        /// handled like Month. The bounds are converted to UTC and wrapped in a UTC TimeParm.
        /// </summary>
        private TimeParm getLimitPeriod(MRuleLimit limit) {

            var now = DateTime.Now.Date;

            DateTime sPeriod, ePeriod;

            switch (limit.LimitType) {
                case MRuleLimitType.Day:
                    sPeriod = now;
                    ePeriod = now.AddDays(1);
                    break;
                case MRuleLimitType.Month:
                    // DateTimeKind.Local makes ToUniversalTime apply the local offset.
                    sPeriod = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Local);
                    ePeriod = now.AddMonths(1);
                    break;
                default:
                    logger.Warn("{0}: limit.LimitType = {1}", ID, limit.LimitType);
                    sPeriod = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Local);
                    ePeriod = now.AddMonths(1);
                    break;
            }

            return new TimeParm(sPeriod.ToUniversalTime(), ePeriod.ToUniversalTime(), TimeZoneInfo.Utc);
        }

        /// <summary>
        /// Any other value, including combined flags, gives 0, which IsLimitAllowed treats as no
        /// limit.
        /// </summary>
        private int getLimitByChannel(MRuleLimit limit, NotifyType nType) {
            switch (nType) {
                case NotifyType.Mail: return limit.NMail;
                case NotifyType.Jabber: return limit.NJabber;
                case NotifyType.SMS: return limit.NSMS;
                case NotifyType.Telegram: return limit.NTelegram;
                case NotifyType.Skype: return limit.NSkype;
                case NotifyType.Viber: return limit.NViber;
                case NotifyType.Whatsapp: return limit.NWhatsapp;
                default: return 0;
            }
        }
        #endregion

        #region rules

        /// <summary>
        /// Returns org ID to built rules, or null on any exception. Only users whose State is true
        /// are considered, and when onlyOrgPelriMex is set, only those organizations are kept.
        /// Removed organizations map to null. Each remaining organization's rules are split:
        /// exactly one car goes to addRulesCars, more than one to addRulesGroups, and rules with no
        /// cars are in neither.
        /// </summary>
        private Dictionary<int, RuleSettingExt[]> readRules(DBStorage db, 
            Dictionary<int, DBRuleSnapshotItem[]> snapshotItems, Dictionary<int, HashSet<int>> usersByOrg) {
            
            logger.Info(LOG_READ_RULES);
            
            var result = new Dictionary<int, RuleSettingExt[]>();
            
            try {
                
                var users = db.Users.Where(p => p.State).ToDictionary(p => p.ID);
                if(config.onlyOrgPelriMex != null) {
                    snapshotItems = snapshotItems.Where(p => config.onlyOrgPelriMex.Contains(p.Key))
                        .ToDictionary(p => p.Key, p => p.Value);
                }

                foreach (var item in snapshotItems) {

                    if (item.Value == null) {
                        result.Add(item.Key, null);
                        continue;
                    }

                    using (var scopeOrg = container.OpenScope(string.Concat(item.Key, "_", item.Value.First().OrgName))) {
                        
                        // An organization with no user set gets an empty set, so its rules receive
                        // no users.
                        var orgUsers = usersByOrg.TryGetValue(item.Key, out var g) ? g : new HashSet<int>();
                        var org_users = users.Where(p => orgUsers.Contains(p.Key))
                            .ToDictionary(p => p.Key, p => p.Value);

                        var rules1 = addRulesCars(item.Value.Where(p => p.Cars.Length == 1).ToArray(), org_users);
                        var rules2 = addRulesGroups(item.Value.Where(p => p.Cars.Length > 1).ToArray(), org_users);

                        result.Add(item.Key, rules1.Concat(rules2).ToArray());
                    }
                }

                logger.Info(LOG_READ_RULES_COUNT, result.Count);
            } catch (Exception ex) {
                logger.Error(LOG_READFROMDB_FAILED, "readRules", ex.Message);
                logger.Debug(LOG_READFROMDB_FAILED, "readRules", ex.StackTrace);
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Skips, with a warning, any rule whose message template is null or whose condition has no
        /// first item. The single car is wrapped in a one-element RuleCar array, and each
        /// RuleSettingExt receives the organization's active users and a freshly resolved logger.
        /// </summary>
        private RuleSettingExt[] addRulesCars(DBRuleSnapshotItem[] items, Dictionary<int, DBUser> orgUsers) {
            List<RuleSettingExt> rules = new List<RuleSettingExt>();
            foreach (var item in items) {
                var car = item.Cars.First();
                if (item.MRule.MsgTemplate == null) {
                    logger.Warn("Rule IDCAR={0}, car '{1}' [{2}]: message template is null", item.MRule.IDCAR, car.Name, car.IDDEV);
                    continue;
                }

                var cond = item.MRule.Condition?.Items?.FirstOrDefault();
                if (cond == null) {
                    logger.Warn("Rule IDCAR={0}, car '{1}' [{2}]: condition is null", item.MRule.IDCAR, car.Name, car.IDDEV);
                    continue;
                }

                logger.Debug("Single car rule: car={0} '{1}' [{2}], parameter '{3}', condition {4}, value {5}", car.ID, car.Name, car.IDDEV, cond.Parameter, item.MRule.Condition, cond.Value);

                rules.Add(new RuleSettingExt(item, new[] { new RuleCar(car) }, orgUsers, container.Resolve<ILogger>()));
            }
            return rules.ToArray();
        }
        
        /// <summary>
        /// Runs the same checks as addRulesCars, but converts every element of Cars into a RuleCar.
        /// </summary>
        private RuleSettingExt[] addRulesGroups(IEnumerable<DBRuleSnapshotItem> items, Dictionary<int, DBUser> orgUsers) {
            List<RuleSettingExt> rules = new List<RuleSettingExt>();
            foreach (var item in items) {
                if (item.MRule.MsgTemplate == null) {
                    logger.Warn("Group rule IDCAR={0} '{1}', {2} devices: message template is null", item.MRule.IDCAR, item.MRule.Name, item.Cars.Length);
                    continue;
                }
                
                var cond = item.MRule.Condition?.Items?.FirstOrDefault();
                if (cond == null) {
                    logger.Warn("Group rule IDCAR={0} '{1}', {2} devices: condition is null", item.MRule.IDCAR, item.MRule.Name, item.Cars.Length);
                    continue;
                }

                logger.Debug("Group rule IDCAR={0} '{1}', {2} devices, parameter '{3}', condition {4}, value {5}", item.MRule.IDCAR, item.MRule.Name, item.Cars.Length, cond.Parameter, item.MRule.Condition, cond.Value);

                rules.Add(new RuleSettingExt(item, item.Cars.Elements().Select(p => new RuleCar(p)).ToArray(), orgUsers, container.Resolve<ILogger>()));
            }
            return rules.ToArray();
        }

        #endregion

        /// <summary>
        /// Builds one DBMRuleLog per item, paired with its recipient detail rows, then saves each
        /// log first so its generated ID can be stamped on the details as IDMRL. A failure on one
        /// record is logged under the rule's IDMR and the rest continue. A failure while building,
        /// such as the cast, abandons the whole batch.
        /// </summary>
        private void subscriberWriteToLog(IList<NotifyContainer> items) {
            
            if (!items.Any()) {
                return;
            }

            try {
                var detail = new Dictionary<DBMRuleLog, DBMRuleLogDetail[]>();
                foreach (var item in items) {
                    // An item whose rule is not a RuleSettingExt throws here, and the outer catch
                    // drops the whole batch.
                    var rule = (RuleSettingExt)item.rule.Rule;
                    // The state icon comes from the current value unless it is empty, in which
                    // case the previous value is used.
                    var gv = !item.item.ValueCurrent.IsEmpty
                        ? item.item.ValueCurrent : item.item.ValuePrev;

                    detail.Add(new DBMRuleLog {
                        Subject = item.msg?.Subject,
                        Message = item.msg?.Message ?? "",
                        DTEvent = item.item.SwitchPoint.DTEvent,
                        DTCheck = item.item.SwitchPoint.DTCheck,
                        EventType = item.item.SwitchPoint.PointType == SwitchPointType.Leave ? EventPointType.End : EventPointType.Start,
                        Lat = item.item.SwitchPoint.Point.latitude,
                        Lng = item.item.SwitchPoint.Point.longitude,
                        Parameter = item.item.ParmName,
                        Duration = (int)(item.item.SwitchPoint.Duration ?? TimeSpan.Zero).TotalSeconds,
                        RuleType = (MRuleType)item.rule.Rule.Condition,
                        IDC = rule.IDC,
                        IDMR = rule.IDMRULE,
                        IDCAR = item.container?.IDCAR ?? 0,
                        Content = item.contentSerialized,
                        
                        StateIcon = gv.ImageName,
                        StateDefinedBy = (int)gv.definedBy,
                        RawFileInfo = item.item.RawInfo?.ToJson(),
                        PreviousData = item.prevDataSerialized,
                    },
                    item.toUsers?.ToArray());
                }

                writeToDBLog.Info("SaveDB: {0} records", detail.Count);

                foreach (var kvp in detail) {
                    try {
                        
                        writeToDBStorage.Save(kvp.Key, true);
                        
                        if (kvp.Value == null || !kvp.Value.Any()) {
                            continue;
                        }

                        foreach (var row in kvp.Value) {
                            // Empty targets are stored as null rather than as empty strings.
                            if (string.IsNullOrEmpty(row.Target)) {
                                row.Target = null;
                            }
                            row.IDMRL = kvp.Key.ID;
                        }

                        writeToDBStorage.Save(kvp.Value, true);

                    } catch (Exception ex) {
                        writeToDBLog.Warn(LOG_CANT_SAVE_DB, kvp.Key.IDMR, ex.Message);
                    }
                }

            } catch (Exception ex) {
                writeToDBLog.Error(LOG_CANT_SAVE_DB, ID, (ex.InnerException ?? ex).Message);
                writeToDBLog.Debug(LOG_CANT_SAVE_DB, ID, (ex.InnerException ?? ex).StackTrace);
            }
        }

        #endregion
    }
}
