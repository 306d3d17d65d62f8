/*
 * Runs rule checks for monitored devices in the background. checkDevice queues an EventSource for
 * a device that is in the monitored set and has a container. The queue loop takes items off the
 * blocking queue, fetches report data for that element through the viewer module found in Start,
 * and passes the result to processCheckRule. Notifications come back through processNotify, which
 * raises MessageSent and forwards a message to every registered receiver. Start creates the queue,
 * threads and address database, and Stop shuts them down. The shared container dictionary is
 * reached only through its ThreadSafeObject wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;

using BrariNo;
using TKHelpers.Threads;
using GarraTix;

namespace AutoGRAPHMonitor.UI
{
    public sealed partial class MonitorController : RuleCheckerBase
    {
        private readonly IZennoDor _iZennoDor;
        private readonly ManualResetEvent _shutdownEvent;
        private readonly ManualResetEvent _doneEvent;

        /// <summary>
        /// Number of worker threads Start creates, each running the queue loop; it also sizes
        /// _threadWorkerArray.
        /// </summary>
        private const int WORKTHREADSCOUNT = 1;

        /// <summary>
        /// Added to the current time to give the report end, so each fetched window runs five
        /// minutes past now.
        /// </summary>
        private readonly TimeSpan _readerTimeout;
        private readonly Thread[] _threadWorkerArray;
        private Thread _threadLoader;
        private ModuleInfo _monitorModuleInfo;
        /// <summary>
        /// Maps device IDs to their containers; every access in this class goes through Read.
        /// </summary>
        private readonly ThreadSafeObject<Dictionary<int, ItemContainer>> _dicContainers;
        private IMonitorMessageReceiver[] _msgReceivers;

        /// <summary>
        /// checkDevice ignores any device ID that is not in this set.
        /// </summary>
        private HashSet<int> _monitoredDevices;
        internal readonly Dictionary<Guid, ElementItem> elementItems;

        internal event SimpleHandler CheckStarted;
        internal event FlagHandler CheckFinished;
        internal event RuleNotifyHandler MessageSent;

        internal TimeSpan checkTimeout;
        /// <summary>
        /// Replaced on each Start, so items queued before a restart are not carried over.
        /// </summary>
        private BlockingQueue<EventSource> _blockingQueue;
        internal MatchItemsHandler deviceSelector;
        private IDisposable _iAutoGRAPHTablesDatabase;

        public bool State { get; private set; }
        public int QueueLength { get { return _blockingQueue.Count; } }

        internal MonitorController(IZennoDor iZennoDor)
        {
            _monitoredDevices = new HashSet<int>();
            elementItems = new Dictionary<Guid, ElementItem>();
            checkTimeout = TimeSpan.FromSeconds(120);
            _readerTimeout = TimeSpan.FromMinutes(5);
            _threadWorkerArray = new Thread[WORKTHREADSCOUNT];
            _dicContainers = new ThreadSafeObject<Dictionary<int, ItemContainer>>(new Dictionary<int, ItemContainer>(), false);
            // Created here as well as in Start so that QueueLength and checkDevice have a queue
            // before the first Start.
            _blockingQueue = new BlockingQueue<EventSource>(true);

            _shutdownEvent = new ManualResetEvent(false);
            _doneEvent = new ManualResetEvent(false);
            _iZennoDor = iZennoDor;
        }

        /// <summary>
        /// Debug messages go to LogDebug, all others to LogInfo.
        /// </summary>
        protected override void Log(bool isDEBUG, string formatString, params object[] values)
        {
            if (isDEBUG) _iZennoDor.Logger.LogDebug(formatString, values);
            else _iZennoDor.Logger.LogInfo(formatString, values);
        }

        public string[] GetCustomProps()
        {
            // Gathers the visible property names of all containers with duplicates removed, giving
            // an empty array when there are no containers.
            return _dicContainers.Read(dic => dic.SelectMany(kvp => kvp.Value.VisibleProps).Distinct().ToArray());
        }

        public Dictionary<int, ItemContainer> GetItemsSnapshot()
        {
            // Copies the dictionary under Read; the copy holds the same ItemContainer objects, so
            // callers get a stable key set but share the containers.
            return _dicContainers.Read(dic => new Dictionary<int, ItemContainer>(dic));
        }

        public void Start()
        {
            // Calling Start while it is running does nothing.
            if (State == true) return;

            // The viewer module found here is later cast to reach its Viewer for report data; when
            // no module comes back, Start logs a warning and leaves State false.
            ModuleInfo module = _iZennoDor.GetModuleInfo(_iZennoDor.GetModulesGuidArray(m => m is IViewer).FirstOrDefault());
            this._monitorModuleInfo = module;
            if (module == null)
            {
                _iZennoDor.Logger.LogWarn("Invalid permissions to view monitored data.");
                return;
            }

            PrepareRulesAndContainers(null);

            // Events are reset before any thread starts, so the workers begin with neither
            // shutdown nor done signalled.
            _shutdownEvent.Reset();
            _blockingQueue = new BlockingQueue<EventSource>(true);

            _doneEvent.Reset();
            for (int i = 0; i < WORKTHREADSCOUNT; i++)
            {
                // Threads are created before CheckStarted fires but are only started after the
                // address database exists.
                _threadWorkerArray[i] = new Thread(PrepareRulesAndContainers) { Name = "AutoGRAPH Monitor WORKER " + i, IsBackground = true };
            }
            _threadLoader = new Thread(threadRuleEngineContainersLoader) { Name = "AutoGRAPH Monitor LOADER", IsBackground = true };
            CheckStarted?.Invoke();
            // GetAddress returns empty strings until this object is set.
            _iAutoGRAPHTablesDatabase = _iZennoDor.CreateAga2Obj(true);

            for (int i = 0; i < WORKTHREADSCOUNT; i++)
            {
                _threadWorkerArray[i].Start();
            }

            _threadLoader.Start();
            State = true;
        }

        public void Stop()
        {
            // CheckFinished is raised on every call, even when the controller is not running; the
            // local copy keeps a subscriber removed after the null check from causing a null call.
            FlagHandler checkFinished = CheckFinished;
            if (checkFinished != null)
            {
                checkFinished(true);
            }

            if (!State) return;

            // Signals shutdown, then marks the controller stopped and stops the queue the loop
            // reads from.
            _shutdownEvent.Set();

            Thread.Sleep(0);
            State = false;
            _blockingQueue.Stop();

            for (int i = 0; i < _threadWorkerArray.Length; i++) { _threadWorkerArray[i] = null; }
            _threadLoader = null;

            // Disposing and clearing the database makes GetAddress return empty strings from here
            // on.
            _iAutoGRAPHTablesDatabase?.Dispose();
            _iAutoGRAPHTablesDatabase = null;

            Thread.Sleep(0);
        }

        public void RaiseConfigChanged(ModIndSettings settings)
        {
            // Runs the same queue loop as the worker threads, but on the caller's thread.
            PrepareRulesAndContainers(settings);
        }

        private void PrepareRulesAndContainers(object empty)
        {
            // Formatters are fetched once per loop and reused for every item.
            var formattersArray = _iZennoDor.GetFormatters();
            while (true)
            {
                // A non-null item is checked and the loop continues; a null item ends the loop,
                // sets _doneEvent and then resets _shutdownEvent.
                var item = _blockingQueue.Dequeue(-1);
                if (item != null)
                {
                    PrepareRulesAndContainers(item, formattersArray);
                    continue;
                }
                _doneEvent.Set();
                break;
            }
            _shutdownEvent.Reset();
        }

        public override string GetAddress(Coordinates c)
        {
            double utilDelta = 500;
            // There is no lookup without an address database or with empty coordinates.
            if (_iAutoGRAPHTablesDatabase == null || (c == Coordinates.Empty)) return "";

            // Searches with a delta of 500; the out values overwrite utilDelta and fill utilCalls,
            // and the cast throws if the database object is of another type.
            var result = ((AddressBaseAga2.SettingsFindAddressCollection)_iAutoGRAPHTablesDatabase).SearchAddressByLocation(c.latitude, c.longitude, utilDelta, out utilDelta, out int utilCalls);
            if (result == null) return "";

            return ShellExtensions.FormatAddress(result, true);
        }

        private void PrepareRulesAndContainers(EventSource evengC, IDataViewerFormatters formattersArray)
        {
            // Without a MessageSent subscriber the item is dropped before any data is fetched, and
            // LastCheckInvoked stays unchanged.
            if (MessageSent == null) return;

            var itemContainer = evengC.ItemContainer;

            // The window runs from LastDataTime to five minutes past now but is never shorter than
            // backPeriod: with backPeriod one hour and LastDataTime ten minutes ago, the 15-minute
            // span is widened so the start is 55 minutes ago.
            DateTime reportEnd = DateTime.Now.Add(_readerTimeout);
            DateTime reportStart = itemContainer.LastDataTime;
            if (reportEnd.Subtract(reportStart) < itemContainer.backPeriod) reportStart = reportEnd.Subtract(itemContainer.backPeriod);

            DataArrays nd = new DataArrays();
            // nd is the single entry for this element and is later passed on to processCheckRule.
            Dictionary<Guid, DataArrays> dic = new Dictionary<Guid, DataArrays>() { { itemContainer.ElementID, nd } }; //dictionary of elements sets, where we will show all report data

            Stopwatch sw = Stopwatch.StartNew();
            OnlineInfo oi = null;
            ReportTimeSpan ts = new ReportTimeSpan(reportStart, reportEnd);
            try
            {
                // The default CancellationToken can never be cancelled, so the call is not
                // interrupted from here.
                var aux = ((GarraTix.UI.IZennoDor)_monitorModuleInfo.shellProvider).Viewer.GetReportInfo(Guid.Empty,
                                                            SourceType.Element,
                                                            new Dictionary<Guid, OnlineInfo>() { { itemContainer.ElementID, itemContainer.OnlineInfo } },
                                                            dic,
                                                            false,
                                                            ts,
                                                            ImagesSize.Small,
                                                            ImagesSize.Small,
                                                            null,
                                                            null,
                                                            null,
                                                            null,
                                                            new System.Threading.CancellationToken(),
                                                            null,
                                                            false,
                                                            false,
                                                            null);
                // A null result or a result without this element ID leaves oi null.
                if (aux != null) aux.TryGetValue(itemContainer.ElementID, out oi);
                sw.Stop();
            }
            catch (Exception ex)
            {
                sw.Stop();

                // Any failure is logged at trace level with the elapsed time, and the item is
                // dropped without updating LastCheckInvoked.
                _iZennoDor.Logger.LogTrace("GetReportInfo.Serial: {0}, ({1:yyyy-MM-dd HH:mm:ss.fff} - {2:yyyy-MM-dd HH:mm:ss.fff}) elapsedMs: {3} ex: {4}", itemContainer.Serial, ts.startDateTime, ts.endDateTime, sw.ElapsedMilliseconds, ex.Message);
                return;
            }
            // Set whether or not online info came back, but only after a call that did not throw.
            itemContainer.LastCheckInvoked = DateTime.Now;

            if (oi == null)
            {
                _iZennoDor.Logger.LogDebug("GetReportInfo (returned).Serial: {0}, ({1:yyyy-MM-dd HH:mm:ss.fff} - {2:yyyy-MM-dd HH:mm:ss.fff}) elapsedMs: {3}", itemContainer.Serial, ts.startDateTime, ts.endDateTime, sw.ElapsedMilliseconds);
                return;
            }
            _iZennoDor.Logger.LogDebug("GetReportInfo Serial: {0}, RulesCount: {1}, ({2:yyyy-MM-dd HH:mm:ss.fff} - {3:yyyy-MM-dd HH:mm:ss.fff}) elapsedMs: {4}", itemContainer.Serial, itemContainer.RulesTabular.Count, ts.startDateTime, ts.endDateTime, sw.ElapsedMilliseconds);

            // Rule evaluation for the fetched data is handed to the base class, which calls back
            // into processNotify for notifications.
            processCheckRule(_iZennoDor, evengC, nd, oi, ts, formattersArray);
        }

        protected override void processNotify(ItemContainer itemContainer, GroupOrElementInfo elementInfo, RuleContainer ruleContainer, NotifyInfo ni)
        {
            PreparedMessage prepMsg = ExtendersPrepareMessage.PrepareMessage(ruleContainer, elementInfo, ni, itemContainer, "[DEVICE CODE]");

            // Local subscribers get the message before any receiver does.
            MessageSent?.Invoke(itemContainer, ruleContainer, ni, prepMsg);

            // A zero switch-point duration is passed on as null.
            MonitorMessageInfo msgi = new MonitorMessageInfo(ruleContainer.Rule.Parameter,
                                                            ni.SwitchPoint.DTEvent,
                                                            ni.SwitchPoint.Duration == TimeSpan.Zero ? null : ni.SwitchPoint.Duration,
                                                            ni.SwitchPoint.Point,
                                                            ni.SwitchPoint.Address,
                                                            ni.SwitchPoint.SnapshotCurrent,
                                                            ni.SwitchPoint.SnapshotPrevious,
                                                            ni.SwitchPoint.SnapshotTabular,
                                                            itemContainer.Props,
                                                            prepMsg.Subject,
                                                            prepMsg.Message);

            GroupOrElementInfo nodeInfo = _iZennoDor.GetElementNodeInfo(ElementType.Element, itemContainer.ElementID);

            // Receivers are called in array order on the thread running the check; none are called
            // while the array is null.
            if (_msgReceivers != null)
            {
                foreach (IMonitorMessageReceiver receiver in _msgReceivers)
                {
                    receiver.RuleExecuted(nodeInfo, ruleContainer.Rule.ID, msgi);
                }
            }
        }

        public void checkDevice(int deviceId)
        {
            // Devices outside the monitored set or without a container are ignored.
            if (_monitoredDevices.Contains(deviceId) == false) return;

            var ic = _dicContainers.Read(dic => { if (!dic.TryGetValue(deviceId, out var item)) return null; return item; });
            if (ic == null) return;

            // Only queues the check; it runs later in the queue loop.
            _blockingQueue.Enqueue(new EventSource(ic, null, false));
        }

        internal void SetRuleState(Guid ruleGuid, bool state)
        {
            _dicContainers.Read(dic =>
            {
                foreach (var kvp in dic)
                {
                    // FirstOrDefault on a sequence of pairs yields a default pair whose Value is
                    // null, so a missing rule falls through to RulesFinal and then to the next
                    // container; the state is set in every container that holds the rule.
                    var rc = kvp.Value.RulesTabular.FirstOrDefault(r => r.Key == ruleGuid).Value;
                    if (rc == null) rc = kvp.Value.RulesFinal.FirstOrDefault(r => r.Key == ruleGuid).Value;
                    if (rc == null) continue;
                    rc.State = state;
                }
            });
        }
    }
}
