using System;
using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;
using DryIoc;
using GarraTix;
using WebMapRSNET.Monitoring;

namespace WebMapRSNET
{
    partial class RuleChecker
    {
        /// <summary>
        /// A worker: takes the next device the file watcher queued (null once its queue is stopped), loads the
        /// device's data for the time window from its organisation's scheme and checks its rules.
        /// </summary>
        private void handler()
        {
            var fileWatcher = container.Resolve<IFileWatcher>();
            var settingsContainer = container.Resolve<IGlobalSettingsContainer>();
            // the worker's scope holds the locale the scheme's providers read (as each notify channel's worker does)
            using (var scope = container.OpenScope())
            {
                scope.UseInstance<ILocale>(new LocaleImpl(null), IfAlreadyRegistered.Replace);
                while (!evSTOP.WaitOne(0))
                {
                    var eventSource = fileWatcher.Dequeue();
                    if (eventSource == null)
                        break;
                    var ic = eventSource.ItemContainer;
                    try
                    {
                        // the data is loaded through a viewer module of the scheme linked to a device selector (the viewer provider
                        // serves viewers only), as 004's report maker takes it
                        var settings = settingsContainer.Get(ic.SchemaID);
                        var shell = settings.GetModule<IViewer>(true, m => m.GetModuleWhichLinkTo(typeof(IDeviceSelector)) != null).ShellProvider;
                        var timeWindow = getTimeWindow(eventSource, ic.GetWindowSize());
                        var arr = new DataArrays();
                        var oi = shell.Viewer.GetReportInfo(settings.CurrentDeviceDatabase.GUID, ic.ElementID, SourceType.Element, ic.OnlineInfo, arr, false,
                            timeWindow.ToReportTimeSpan(), ImagesSize.Small, ImagesSize.Small, null, null, null, null, () => evSTOP.WaitOne(0), null);
                        ic.LastCheckInvoked = DateTime.Now;
                        if (oi == null)
                            continue;
                        ic.OnlineInfo = oi;
                        processCheckRule(eventSource, arr, timeWindow, new GetValueHelpers(shell, c => "", shell.GetFormatters(), null, null));
                    }
                    catch (Exception e)
                    {
                        e = e.InnerException ?? e;
                        logger.Error("{0} [{1}/{2}:{3}]: {4}", ID, ic.Serial, ic.IDC, ic.SchemaName, e.Message);
                        logger.Debug("{0} [{1}/{2}:{3}]: {4}", ID, ic.Serial, ic.IDC, ic.SchemaName, e.StackTrace);
                    }
                }
            }
            logger.Info(LOG_EXITING, ID);
        }
    }
}
