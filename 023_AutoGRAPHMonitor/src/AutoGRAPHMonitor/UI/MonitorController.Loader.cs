using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor.UI
{
    // The parts of the controller its Start and RaiseConfigChanged name and no file holds: the build of the
    // devices' item containers, and the loader thread that queues the periodic checks for the workers.
    public sealed partial class MonitorController
    {
        /// <summary>
        /// Rebuilds the item containers (one a device with desktop rules, by serial) through the module's
        /// device selector and monitors the serials it returns.
        /// </summary>
        private void PrepareRulesAndContainers(ModIndSettings settings)
        {
            _monitoredDevices = _dicContainers.Write(dic => deviceSelector?.Invoke(dic, elementItems) ?? new HashSet<int>());
        }

        /// <summary>
        /// Every check period (the module's FinalCheckPeriod) queues a final-values check of each device whose
        /// final rules have an active one and that was not checked for that long; ends when the controller stops.
        /// </summary>
        private void threadRuleEngineContainersLoader()
        {
            while (!_shutdownEvent.WaitOne(checkTimeout > TimeSpan.Zero ? checkTimeout : TimeSpan.FromMinutes(1)) && State)
            {
                var now = DateTime.Now;
                var due = _dicContainers.Read(dic => dic.Values
                    .Where(c => now.Subtract(c.LastCheckInvoked) > checkTimeout && c.RulesFinal.Any(r => r.Value.State))
                    .ToArray());
                foreach (var itemContainer in due)
                    if (_blockingQueue.Enqueue(new EventSource(itemContainer, null, true)))
                        itemContainer.LastRequested = now;
            }
        }
    }

    internal static class Core
    {
        /// <summary>The name of the module's notification sending thread.</summary>
        internal const string MsgNotifier = "AutoGRAPH Monitor NOTIFIER";
    }
}
