/*
 * Exposes billing and device-command operations for one organization through IServiceAPIWrapper.
 * Billing methods resolve a DBStorage from ZennoDor.Classes.GlobalSettings.Container, turn the
 * schema GUID into an internal organization ID, then read or write billing rows and map them to R*
 * result objects, each call timed by pc.Measure under settings.UID. Command methods use the
 * injected Container for a read-only storage and the IDeviceCommandManager, restrict cars to
 * settings.ID, and translate internal car IDs back to UIDs. EnumDevices returns cached results
 * whose lifetime comes from the organization's cache settings.
 */
using AutoGRAPH.Extensions.Service;
using AutoGRAPHService;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using DeviceCommands;
using DryIoc;
using EntityFramework.Extensions;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using PerformanceCounters;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPH.Extensions.Service
{
    internal partial class ServiceAPIWrapper : IServiceAPIWrapper
    {
        /// <summary>
        /// Format string with one placeholder, filled with the requested command type when
        /// SendCommand cannot find it in the available command set.
        /// </summary>
        private const string LOG_CANT_FIND_COMMAND = "Can't find command: {0}";
        /// <summary>
        /// Logged by SendCommand when the command manager returns no sent entries; the method then
        /// returns null.
        /// </summary>
        private const string LOG_REJECTED = "Can't send message to devices, rejected by server";
        /// <summary>
        /// Logged by SendCommand when the command server is reported unavailable, before any
        /// database access.
        /// </summary>
        private const string LOG_AGSERVER_EMPTY = "AutoGRAPH Server 5.x name, login or password empty";
        private const string TASK_PROPERTY_NAME = "Task";
        private const int PARALLEL_THRESHOLD_ONLINE = 30;
        private const int PARALLEL_THRESHOLD_TRACK = 3;
        private const string NOT_ALLOWED = "NOT ALLOWED";
        private const string AccessDenied = "Access denied";

        /// <summary>
        /// settings.UID is used as the performance-counter key and to match the organization in
        /// allowedOrgStore; settings.ID is the internal organization ID that filters cars and the
        /// command log.
        /// </summary>
        private IGlobalSettings settings;
        /// <summary>
        /// SendCommand reads its ID with a null check and falls back to 0, while EnumDevices uses
        /// it directly for the cache key.
        /// </summary>
        private IUserInfo currentUser;
        private TimeZoneInfo tzinfo;
        private readonly IBillingManager billingManager;
        private readonly IAllowedOrgStore allowedOrgStore;
        /// <summary>
        /// Resolves the read-only storage, the command manager and the locale for the command
        /// methods; the billing methods resolve DBStorage from
        /// ZennoDor.Classes.GlobalSettings.Container instead.
        /// </summary>
        private readonly IContainer Container;
        /// <summary>
        /// Holds EnumDevices results keyed by method name, organization, user and parent IDs.
        /// </summary>
        private readonly ICacheStore cacheStore;
        /// <summary>
        /// Each billing method opens a Measure scope that ends when its using block is disposed, so
        /// the timing covers the whole database work.
        /// </summary>
        private readonly IPerformanceCounters pc;
        /// <summary>
        /// The NLog logger used for the errors and warnings in this code.
        /// </summary>
        private NLog.ILogger logger;

        private readonly ILogger _logger;

        /// <summary>
        /// A payment is deleted only if its UID belongs to the organization of schemaID; a UID
        /// owned by another organization is logged and reported as not found. Returns the deleted
        /// payment's UID.
        /// </summary>
        public Guid DeleteBillingPayment(Guid schemaID, Guid payID)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/DeleteBillingPayment"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    // The first organization matching schemaID is used; with none, the exception
                    // is thrown before any payment query.
                    int orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var payment = dbc.BillingPayments.FirstOrDefault(p => p.UID == payID && p.IDORG == orgId);
                    if (payment == null)
                    {
                        logger.Error(string.Format("Guid {0} not found", payID));
                        throw new Exception("Record not found");
                    }

                    // Deletion is by the integer key; the UID returned afterwards is still read
                    // from the loaded object.
                    dbc.DeleteByKey<DBBillingPayment, Int32>(payment.ID);
                    return payment.UID;
                }
        }

        /// <summary>
        /// Joins state items and plan items on the device UID: the state item supplies state and
        /// its start, the plan item supplies the plan and its start.
        /// </summary>
        public RBillingDevice[] EnumBillingDevices(Guid schemaID, Guid[] pelrimex)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumBillingDevices"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    int orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var pItems = dbc.GetDevicePlanItems(orgId);
                    var dItems = dbc.GetDeviceStateItems(orgId);
                    var bPlans = dbc.BillingPlans;
                    // Only devices that have a state item and whose key is in pelrimex are returned.
                    // Requested PelriMex with no state item are silently omitted.
                    return dItems.Where(p => pelrimex.Contains(p.Key)).Select(p =>
                    {
                        var r = new RBillingDevice();
                        r.ID = p.Value.UID;
                        // Only the On operation yields true; every other stored value, including
                        // Undefined, maps to false.
                        r.State = p.Value.Value == (int)BillingAccessOperation.On;
                        r.StateFrom = p.Value.ActiveFrom;
                        // The plan item's internal plan ID is translated to the plan UID; IDPlan
                        // stays null when no plan has that ID.
                        r.IDPlan = bPlans.FirstOrDefault(b => b.ID == pItems[p.Value.UID].IDPP)?.UID;
                        r.PlanFrom = pItems[p.Value.UID].ActiveFrom;
                        return r;
                    }).ToArray();
                }
        }
        /// <summary>
        /// Returns every organization with billing enabled, not only the caller's schema.
        /// </summary>
        public RBillingOrg[] EnumBillingOrgs()
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumBillingOrgs"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    return dbc.Orgs.Where(p => p.BillingEnabled).Select(o => new RBillingOrg()
                    {
                        ID = o.UID,
                        State = o.State,
                        MaxCredit = o.MaxCredit,
                        WarningThreshold = o.WarningBalance
                    }).ToArray();
                }
        }
        /// <summary>
        /// Range filtering is left to GetPayments with a single-element organization list; payment
        /// type IDT is cast to int in the result.
        /// </summary>
        public RBillingPayment[] EnumBillingPayments(Guid schemaID, DateTime sdUTC, DateTime edUTC)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumBillingPayments"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    int orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var payments = dbc.GetPayments(new int[] { orgId }, sdUTC, edUTC, null);
                    return payments.Select(p => new RBillingPayment()
                    {
                        ID = p.UID,
                        DT = p.DT,
                        Amount = p.Amount,
                        IDT = (int)p.IDT,
                        Comment = p.Comment
                    ,
                    }).ToArray();
                }
        }
        /// <summary>
        /// All plans are returned whatever their State; BillingPeriod is cast to int.
        /// </summary>
        public RBillingPlan[] EnumBillingPlans()
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumBillingPlans"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    return dbc.BillingPlans.Select(p => new RBillingPlan()
                    {
                        ID = p.UID,
                        Name = p.Name,
                        State = p.State,
                        PPD = p.PPD,
                        BillingPeriod = (int)p.BillingPeriod
                    }).ToArray();
                }
        }
        /// <summary>
        /// Example: schemaPelriMex {A, B} with only A stored under ID 7 gives the map {7: A};
        /// GetBalanceInfo is asked for [7] and its entry with ID 7 is reported under A.
        /// </summary>
        public RBillingOrgBalance[] GetBillingBalances(Guid[] schemaPelriMex, DateTime dtUTC)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/GetBillingBalances"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    var q = dbc.Orgs.Where(p => schemaPelriMex.Contains(p.UID)).Select(p => new { p.ID, p.UID });
                    // The dictionary maps internal PelriMex back to UIDs. Schema PelriMex with no
                    // organization produce no balance entry.
                    var orgPelriMex = q.ToDictionary(p => p.ID, p => p.UID);
                    // Each entry's balance is BalanceCurrent as computed by GetBalanceInfo for
                    // dtUTC.
                    return dbc.GetBalanceInfo(dtUTC, orgPelriMex.Keys.ToArray()).Select(b => new RBillingOrgBalance()
                    {
                        ID = orgPelriMex[b.ID],
                        Balance = b.BalanceCurrent
                    }).ToArray();
                }
        }
        /// <summary>
        /// The plan is not changed in place: one SetPlan access row per matched car is written,
        /// with Value Undefined and the plan's internal ID, and the new row UIDs are returned. The
        /// plan is looked up before the cars, so an unknown planID throws before anything is
        /// written.
        /// </summary>
        public Guid[] UpdateBillingDevicePlans(Guid schemaID, Guid[] carPelriMex, Guid planID, string comment, DateTime? dtUtc, Int32 userID)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/UpdateBillingDevicePlans"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    Int32 orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var items = new List<DBBillingDeviceAccess>();

                    var plan = dbc.BillingPlans.FirstOrDefault(p => p.UID == planID) ?? throw new Exception("Plan not found");
                    // Only cars of this organization are matched. Unknown or foreign carPelriMex are
                    // dropped without error, so the returned array may be shorter than carPelriMex.
                    var cars = dbc.Cars.Where(p => p.IDC == orgId && carPelriMex.Contains(p.UID));
                    int planId = plan.ID;

                    foreach (var car in cars)
                    {
                        // Every row gets a fresh UID; Created records the write time, while DT is
                        // the effective time taken from dtUtc when given.
                        items.Add(new DBBillingDeviceAccess
                        {
                            UID = Guid.NewGuid(),
                            IDORG = orgId,
                            IDCAR = car.ID,
                            IDPP = planId,
                            Action = (int)BillingAccessAction.SetPlan,
                            Value = (int)BillingAccessOperation.Undefined,
                            IDUSER = userID,
                            Comment = comment,
                            DT = dtUtc.HasValue ? dtUtc.Value.ToLocalTime() : DateTime.UtcNow,
                            Created = DateTime.UtcNow,
                        });
                    }

                    // All rows are saved in one call; when no car matches, an empty list is saved
                    // and an empty array returned.
                    dbc.Save(items);
                    return items.Select(i => i.UID).ToArray();
                }
        }
        /// <summary>
        /// Same shape as UpdateBillingDevicePlans, but each row carries the SeState action, the
        /// requested operation as Value and no plan; no plan lookup is done.
        /// </summary>
        public Guid[] UpdateBillingDeviceStates(Guid schemaID, Guid[] carPelriMex, BillingAccessOperation value, string comment, DateTime? dtUtc, Int32 userID)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/UpdateBillingDeviceStates"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    Int32 orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var items = new List<DBBillingDeviceAccess>();

                    // Unknown or foreign carPelriMex are skipped, so one UID is returned per matched
                    // car, not per requested ID.
                    var cars = dbc.Cars.Where(p => p.IDC == orgId && carPelriMex.Contains(p.UID));
                    foreach (var car in cars)
                    {
                        items.Add(new DBBillingDeviceAccess
                        {
                            UID = Guid.NewGuid(),
                            IDORG = orgId,
                            IDCAR = car.ID,
                            IDPP = null,
                            Action = (int)BillingAccessAction.SeState,
                            Value = (int)value,
                            IDUSER = userID,
                            Comment = comment,
                            DT = dtUtc.HasValue ? dtUtc.Value.ToLocalTime() : DateTime.UtcNow,
                            Created = DateTime.UtcNow,
                        });
                    }
                    dbc.Save(items);
                    return items.Select(i => i.UID).ToArray();
                }
        }
        /// <summary>
        /// Insert-or-update: an existing payment of this organization is updated, Guid.Empty
        /// creates a new payment, and any other unknown UID is logged and throws. Returns the saved
        /// payment's UID.
        /// </summary>
        public Guid UpdateBillingPayment(Guid schemaID, Guid payID, DateTime dtUtc, BillingPaymentType typeID, int? repayId, string Comments, double Amount, Int32 userID)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/UpdateBillingPayment"))
                using (DBStorage dbc = ZennoDor.Classes.GlobalSettings.Container.Resolve<DBStorage>())
                {
                    Int32 orgId = (dbc.GetOrgsByUID(schemaID).FirstOrDefault() ?? throw new Exception("Organization not found")).ID;
                    var payment = dbc.BillingPayments.FirstOrDefault(p => p.UID == payID && p.IDORG == orgId);
                    if (payment == null)
                    {
                        // A new payment gets its own UID and Created stamp; the remaining fields
                        // are filled below on both paths.
                        if (payID == Guid.Empty) payment = new DBBillingPayment()
                        {
                            UID = Guid.NewGuid(),
                            Created = DateTime.UtcNow
                        };
                        else
                        {
                            logger.Error(string.Format("Record with UID {0} not found", payID));
                            throw new Exception("Record not found");
                        }
                    }

                    // Every editable field is overwritten, so an update replaces values instead of
                    // merging them; Created of an existing payment is kept.
                    payment.IDT = typeID;
                    payment.DT = dtUtc.ToLocalTime();
                    payment.Amount = Amount;
                    payment.IDORG = orgId;
                    payment.Comment = Comments;
                    payment.IDUSER = userID;
                    payment.IDREPAY = repayId;
                    dbc.Save(payment);
                    return payment.UID;
                }
        }

        /// <summary>
        /// Reads the command log for settings.ID in the time range and labels each entry with the
        /// command catalog for the current locale.
        /// </summary>
        public GetCommandLogItem[] GetCommandResponse(DateTime sdUTC, DateTime edUTC)
        {
            Dictionary<DeviceCommandType, DeviceCommand> commands;
            using (DBStorageReadonly dbc = this.Container.GetService<DBStorageReadonly>())
            {
                // The catalog is keyed by DeviceCommandType, so each logged command code is cast
                // to that type for lookup.
                commands = this.Container.GetService<IDeviceCommandManager>().GetAvailableCommands(this.Container.GetService<GarraTix.ILocale>());
                var items = dbc.GetDeviceCommands(this.settings.ID, sdUTC, edUTC);
                // No log entries in the range give an empty array, not null.
                if (!items.Any())
                    return new GetCommandLogItem[0];

                return items.Select(p =>
                {
                    // Entries whose command type is missing from the catalog become null and are
                    // filtered out at the end, so the result may be shorter than the log.
                    if (!commands.TryGetValue((DeviceCommandType)p.Command, out DeviceCommand command))
                        return null;

                    // Null Params become an empty array; the car's UID and IDDEV are taken from
                    // the entry's Car.
                    return new GetCommandLogItem()
                    {
                        ID = p.ID,
                        DT = p.DT,
                        Arguments = p.Params ?? new string[0],
                        ResponseDT = p.Response,
                        Status = (int)p.ResponseStatus,
                        Response = p.ResponseText,
                        Name = command.Name,
                        Command = (int)command.ID,
                        IDCAR = p.Car.UID,
                        Serial = p.Car.IDDEV
                    };
                }).Where(p => p != null).ToArray();
            }
        }
        /// <summary>
        /// Returns null when the server is unavailable or rejects the send, and otherwise the UIDs
        /// of the cars the command went to; an unknown command type throws
        /// InvalidOperationException before any other check.
        /// </summary>
        public Guid[] SendCommand(DeviceCommandType commandType, Guid[] PelriMex, string[] arguments)
        {
            Dictionary<int, Guid> cars;
            var dcm = this.Container.GetService<IDeviceCommandManager>();
            if (!dcm.GetAvailableCommands(this.Container.GetService<GarraTix.ILocale>()).TryGetValue(commandType, out DeviceCommand command))
                throw new InvalidOperationException(string.Format(LOG_CANT_FIND_COMMAND, commandType));

            if (!dcm.IsServerAvailable())
            {
                this.logger.Warn("DeviceCommands: {0}", LOG_AGSERVER_EMPTY);
                return null;
            }

            using (DBStorageReadonly dbc = this.Container.GetService<DBStorageReadonly>())
            {
                // Only cars of settings.ID are mapped from internal ID to UID; UIDs of other
                // organizations or unknown UIDs drop out here.
                cars = dbc.Cars
                    .Where(p => PelriMex.Contains(p.UID) && p.IDC == this.settings.ID)
                    .Select(p => new { p.ID, p.UID })
                    .ToDictionary(p => p.ID, p => p.UID);
            }

            // A missing user is sent as user 0 and null arguments as an empty array.
            var d = dcm.Send(cars.Keys.ToArray(), this.currentUser?.ID ?? 0, DEF_COMMAND_TIMEOUT, command, arguments ?? new string[0]);
            // An empty result from Send is treated as rejection by the server.
            if (!d.Any())
            {
                this.logger.Warn("DeviceCommands: {0}", LOG_REJECTED);
                return null;
            }

            // Keys of the send result are internal car IDs; an ID missing from cars maps to
            // Guid.Empty and is removed. Example: cars {12: U1}, result keys {12, 99} gives [U1].
            return d.Select(p => cars.TryGetValue(p.Key, out var r) ? r : Guid.Empty).Where(p => p != Guid.Empty).ToArray();
        }
        /// <summary>
        /// The performance scope also records the formatted current user.
        /// </summary>
        public REnumDevices EnumDevices(Guid[] parentPelriMex)
        {
            using (pc.Measure(settings.UID, "ServiceAPI/EnumDevices", formatUser(currentUser)))
                    {
                        // The organization is matched on settings.UID; when none is found, the
                        // cache lifetime falls back to TimeSpan.Zero.
                        var org = allowedOrgStore.All().FirstOrDefault(p => p.UID == settings.UID);
                        // The cache key includes the user and parentPelriMex, so each user and parent
                        // set is cached separately. Only the first parent ID is passed to
                        // enumDevices.
                        return cacheStore.Get(CacheStoreExtenders.CreateKey("EnumDevices", settings.UID, currentUser.ID.ToString(), parentPelriMex),
                            () => enumDevices(parentPelriMex?.FirstOrDefault()), org?.Cache.CarSubnodes ?? TimeSpan.Zero);
                    }
                }
    }
}
