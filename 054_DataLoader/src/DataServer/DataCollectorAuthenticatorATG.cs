/*
 * Keeps an in-memory table of device IDs and passwords read from every .atg file under a folder
 * and its subfolders, and checks logins against it. Start watches the folder and loads the table
 * once. Each change, creation or deletion restarts a three-second one-shot timer, so a burst of
 * events leads to a single reload once the folder goes quiet. ReadFiles builds a fresh dictionary
 * and then swaps the reference. Validate reads that reference once, so each lookup sees either the
 * old table or the new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Import;
using NLog;
using BrariNo;

namespace DataServer
{
    public class DataCollectorAuthenticatorATG : IDeviceValidator, IStartStop
    {
        private FileSystemWatcher watcher;
        private Timer watcherTimer;

        private const string ME = "AUTH";

        private readonly string Path;
        private readonly NLog.ILogger logger;

        public DataCollectorAuthenticatorATG(string path, NLog.ILogger logger) =>
            (Path, this.logger) = (path, logger);

        void IStartStop.Start()
        {
            watcher = new FileSystemWatcher(Path, "*.atg");
            watcher.Changed += watcher_Changed;
            watcher.Deleted += watcher_Changed;
            watcher.Created += watcher_Changed;
            watcher.EnableRaisingEvents = true;
            ReadFiles();
        }

        void IStartStop.Stop()
        {
            watcher.EnableRaisingEvents = false;
            watcher.Changed -= watcher_Changed;
            watcher.Deleted -= watcher_Changed;
            watcher.Created -= watcher_Changed;
        }

        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Re-arming the existing timer pushes the reload back another 3000 ms. The event args
            // passed as timer state stay those of the first event in the burst, so the log line
            // shows that event.
            if (watcherTimer != null) watcherTimer.Change(3000, -1);
            else watcherTimer = new Timer(WatcherTimerCallback, e, 3000, -1);
        }

        void WatcherTimerCallback(object e)
        {
            try
            {
                // The one-shot timer is discarded so that the next file event creates a new one.
                watcherTimer.Dispose();
                watcherTimer = null;
            }
            catch
            {
                watcherTimer = null;
            }
            var evArgs = e as FileSystemEventArgs;
            logger.Info("{0}\tFile changed: {1}\t{2}", ME, evArgs.ChangeType, evArgs.FullPath);
            ReadFiles();
        }

        void ReadFiles()
        {
            // A file that throws while parsing is logged and becomes a null entry, skipped below,
            // so one bad file does not stop the others from loading.
            ATG[] files = Directory.EnumerateFiles(Path, "*.atg", SearchOption.AllDirectories)
                .Select(p =>
                {
                    try
                    {
                        logger.Debug("{0}\tFile '{1}'", ME, p);
                        var f = new ATG(p);
                        logger.Debug("{0}\tFile '{1}': items={2}, ignored={3}", ME, p, f.Cars.Count, f.Ignored);
                        return f;
                    }
                    catch (Exception exc)
                    {
                        logger.Warn("{0}\tFile '{1}' can't be parsed: {2}", ME, p, exc.Message);
                        return null;
                    }
                }).ToArray();
            // The first occurrence of an ID wins. Later duplicates, in enumeration order, are
            // logged with their file name and left out.
            Dictionary<int, string> clonedKeys = new Dictionary<int, string>();
            foreach (ATG f in files.Where(p => p != null))
                foreach (ATGItem a in f.Cars)
                    if (clonedKeys.ContainsKey(a.ID))
                        logger.Warn("{0}\tDuplicate found, ignored: {1} ({2})", ME, a.ID, f.FileName);
                    else
                        clonedKeys.Add(a.ID, a.Password);
            // Replacing the whole dictionary in one assignment keeps readers from seeing a
            // half-built table.
            devices = clonedKeys;
        }

        Dictionary<int, string> devices = new Dictionary<int, string>();

        ValidateResult IDeviceValidator.Validate(int id, string password)
        {
            // Taking a local copy means both lookups below use the same table even if a reload
            // swaps it in between.
            var copy = devices;
            // An unknown ID gives Absent, a stored password that differs gives InvalidPass, and an
            // exact string match gives OK.
            return !copy.ContainsKey(id) ? ValidateResult.Absent : copy[id] == password ? ValidateResult.OK : ValidateResult.InvalidPass;
        }
    }
}
