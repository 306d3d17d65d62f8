/*
 * Hosts a monitoring module that checks device journal data against user rules and reacts when a
 * rule fires. The host drives it through Initialize, GetModuleControls, FireChanges and Close.
 * FireChanges creates a MonitorController and later pushes new settings to it. When the controller
 * starts a check cycle, fInitWorkers starts the database writer, a notifier thread and a file
 * watcher on the device data folder. Journal file changes ask the controller to check the matching
 * serial. Each fired rule comes back through fEmitNotifies, which writes a journal record, queues
 * messages for the worker thread, plays sound, updates panels and may run a program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Runtime;
using System.Runtime.InteropServices;

using System.Net.Mail;
using System.Threading;

using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevExpress.XtraGrid;

using Newtonsoft.Json;
using BrariNo;

using IxdeLin;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.ModuleProviders;
using GarraTix.UI;
using GarraTix.Properties;

namespace AutoGRAPHMonitor.UI
{
    public sealed class MonitorModule : global::AutoGRAPHMonitor.MonitorModule, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Created in Initialize and released in Close, so every sound lookup in fEmitNotifies
        /// relies on Initialize having run first.
        /// </summary>
        private AudioCache audioCache;
        /// <summary>
        /// Only GetModuleControls fills this cache, and fEmitNotifies reads it; the settings paths
        /// ask the host for panels through GetMyPanels instead.
        /// </summary>
        private MonitorPanel[] panels;

        /// <summary>
        /// Rebuilt from the individual settings on each fReadLoaders call; fWork sends every
        /// dequeued item through whichever sender is current at that moment.
        /// </summary>
        private SenderViaBase notifyMainSender;

        /// <summary>
        /// Stays null until the first fReadLoaders call, so every other use checks it for null
        /// first.
        /// </summary>
        public MonitorController controller;

        private bool fShowFullGroup = false;

        /// <summary>
        /// Created anew on each check start in fInitWorkers and stopped in fStopWorkers;
        /// fEmitNotifies writes journal items to it.
        /// </summary>
        private DBWriter dbw;
        /// <summary>
        /// Holds the cutoff as yyyy-MM-dd text so that plain string comparison follows calendar
        /// order; it stays empty until fInitWorkers runs.
        /// </summary>
        private string vHumanDateFormat = "";

        private Thread workThread;

        /// <summary>
        /// Written on the UI side and read by the worker thread, hence volatile; a new queue is
        /// built on every check start.
        /// </summary>
        public volatile BlockingQueue<NotifyItem> notifyQueue;

        public const string SUBDIR = "AutoGRAPHMonitor";

        private FileSystemWatcher journalFSW;
        /// <summary>
        /// Group 2 captures the nine digits after AGS, which are parsed as the device serial; group
        /// 3 captures the extension.
        /// </summary>
        private readonly Regex rxKeyDB = new Regex(@"(AGS(\d{9})\.)(db)", RegexOptions.Compiled);

        #region Monitor interface

        public override void Initialize(GarraTix.IZennoDor _shellProvider)
        {
            base.Initialize(_shellProvider);
            // Uses shellProvider, which base.Initialize sets, so this line must come after the
            // base call.
            audioCache = new AudioCache(shellProvider);
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, GarraTix.ServerLog log, HostSetting host, Guid elementGuid)
        {
        }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider,
            SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // The host asks once per settings kind; each case returns fresh controls, and any
            // combination not listed here gets null.
            switch (type)
            {
                case SettingsType.AGDocument: // the host's request for a module's panels (it answered Module, which the host never asks)
                    // Keeps the returned panels so that fEmitNotifies can add fired items to them
                    // later without asking the host.
                    panels = new MonitorPanel[]
                    {
                        new MonitorPanel
                        {
                            Shell = baseShellProvider,
                            Module = this
                        }
                    };
                    return panels;

                case SettingsType.Element:
                    switch (element)
                    {
                        case ElementType.Device:
                            // Only device elements get a per-element sheet; a group or any other
                            // element type gets null, so the host shows nothing extra for it.
                            return new ModuleControl[]
                            {
                                new ElmIndOptSheet
                                {
                                    Shell = baseShellProvider,
                                    LookUpItems = Variables
                                }
                            };
                        default:
                            return null;
                    }

                case SettingsType.Individual:
                    switch (element)
                    {
                        case ElementType.Unknown:
                            // Module-wide settings pages. The sheet gets the module's Variables as
                            // lookup items, and several pages get the shell so they can reach the
                            // host.
                            return new ModuleControl[]
                            {
                                new ModIndSheet { LookUpItems = Variables },
                                new ModIndProcessing(),
                                new ModIndNotify { shell = baseShellProvider },
                                new ModIndAppearance { Shell = baseShellProvider },
                                new ModIndDBStat { shell = baseShellProvider },
                            };
                        default:
                            return null;
                    }

                default:
                    return null;
            }
        }

        public override void FireChanges(GarraTix.IZennoDor _shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // A scheme change only reloads settings into the existing controller and panels; it
            // never creates the controller.
            if (types.HasFlag(SettingsType.SchemeChanged))
            {
                fUpdateSettings(_shellProvider);
            }
            else
            {
                switch (element)
                {
                    case ElementType.Unknown:
                        // Module-wide settings or a loader change is the only path that creates
                        // the controller, through fReadLoaders.
                        if (types.HasFlag(SettingsType.Individual) || types.HasFlag(SettingsType.Loaders))
                        {
                            fReadLoaders(_shellProvider);
                        }
                        break;

                    // Matches either value through a C# pattern combinator; a device or group
                    // change refreshes settings and grids without rebuilding the controller.
                    case ElementType.Device or ElementType.Group:
                        if (types.HasFlag(SettingsType.Device) || types.HasFlag(SettingsType.Active))
                        {
                            fUpdateSettings(_shellProvider);
                        }
                        break;
                }
            }
            // Runs after the switch for any change kind. When initialization is done and AutoStart
            // is on, checking begins, but only if an earlier change already created the
            // controller.
            if (
                    types.HasFlag(SettingsType.InitializationFinished)
                    && _shellProvider.GetMySettings(SettingsType.Individual, ElementType.Unknown).To<ModIndSettings>().AutoStart
                )
            {
                if (controller is { })
                {
                    controller.Start();
                }
            }

        }

        public override void Close(GarraTix.IZennoDor _shellProvider)
        {
            // Stops checking before the audio players are released, so no fired rule reaches the
            // cache after release.
            if (controller is { })
            {
                controller.Stop();
            }
            audioCache.ReleaseAll();
        }

        #endregion

        #region IViewer interface

        /// <summary>
        /// The viewer callbacks are accepted and ignored; this module does not track a current
        /// entry or selection.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shell, int index, DateTime time, PositionType positionType, bool firstFlag, bool secondFlag, ReportTimeSpanAndType timeSpan)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shell, int index, DateTime time, PositionType positionType, bool firstFlag, bool secondFlag, ReportTimeSpanAndType timeSpan)
        {
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shell)
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shell)
        {
            return Guid.Empty;
        }

        #endregion IViewer interface

        #region Support mehtods

        /// <summary>
        /// Falls back to default settings when the host returns none. The first call builds the
        /// controller and wires its events; later calls only push the new settings. The check
        /// timeout, the full-group flag and the panel settings are reapplied every time.
        /// </summary>
        private void fReadLoaders(GarraTix.IZennoDor c)
        {
            ModIndSettings modIndSettings = c.GetMySettings(SettingsType.Individual, ElementType.Unknown)
                .OfType<ModIndSettings>().FirstOrDefault() ?? new ModIndSettings();
            notifyMainSender = SenderViaBase.GetSenderBySettings(c, modIndSettings);
            MonitorController crlMain = controller;
            if (crlMain is null)
            {
                controller = new MonitorController(c);
                // CheckStarted and CheckFinished start and stop the workers, and deviceSelector
                // lets the controller rebuild its rule containers through controller_GetRules.
                controller.CheckStarted += fInitWorkers;
                controller.CheckFinished += fStopWorkers;
                controller.deviceSelector = controller_GetRules;
                controller.MessageSent += fEmitNotifies;
            }
            else
            {
                crlMain.RaiseConfigChanged(modIndSettings);
            }
            controller.checkTimeout = modIndSettings.FinalCheckPeriod;
            fShowFullGroup = modIndSettings.ShowFullGroup;
            // The host may return null for the panel list, so it is replaced with an empty array
            // before filtering to monitor panels.
            ModuleControl[] controls = ((GarraTix.UI.IZennoDor)c).GetMyPanels();
            if (controls is null)
            {
                controls = new ModuleControl[] { };
            }
            MonitorPanel[] panels = controls.OfType<MonitorPanel>().ToArray();
            for (int f = 0; f < panels.Length; f++)
            {
                panels[f].ApplySettings(modIndSettings);
            }
        }

        /// <summary>
        /// Unlike fReadLoaders, never creates the controller. Without one, the panels still refresh
        /// their event grids, with no custom property columns.
        /// </summary>
        private void fUpdateSettings(GarraTix.IZennoDor c)
        {
            ModIndSettings modIndSettings = c.GetMySettings(SettingsType.Individual, ElementType.Unknown)
                .OfType<ModIndSettings>().FirstOrDefault() ?? new ModIndSettings();
            MonitorController ctrl = controller;
            if (ctrl is { })
            {
                ctrl.RaiseConfigChanged(modIndSettings);
            }
            string[] customProps = new string[0];
            if (controller is { })
            {
                customProps = controller.GetCustomProps();
            }
            ModuleControl[] controls = ((GarraTix.UI.IZennoDor)c).GetMyPanels();
            if (controls is null)
            {
                controls = new ModuleControl[] { };
            }
            MonitorPanel[] panels = controls.OfType<MonitorPanel>().ToArray();
            for (int f = 0; f < panels.Length; f++)
            {
                panels[f].RefreshEventGrids(customProps, modIndSettings);
            }
        }


        private void fGetCurrentDevices()
        {
            // Any earlier watcher is switched off first, so repeated check starts never leave two
            // watchers raising events.
            fDestroyCurrentDevices();

            // Collects every module that provides devices; with none, the user gets a warning and
            // a popup and no watcher is created.
            ModuleInfo[] infos = shellProvider.GetModulesGuidArray(
                (GarraTix.IAutoGRAPHModule imod) => imod is GarraTix.IDeviceProvider).Select(fGetModulInfo).ToArray();
            if (infos.Any() is false)
            {
                shellProvider.Logger.LogWarn(str_NoLoaders);
                ((GarraTix.UI.IZennoDor)shellProvider).ShowPopup(str_Error, str_NoLoaders, true);
                return;
            }
            // Only the first provider's data folder is watched, including subfolders. The buffer
            // is set to 65000 bytes to reduce lost events when many journal files change at once.
            journalFSW = new FileSystemWatcher(((GarraTix.UI.IZennoDor)infos.First().shellProvider).DevicesProvider.GetDataFolder())
            {
                IncludeSubdirectories = true,
                InternalBufferSize = 65000
            };
            journalFSW.Changed += fOnJournalFSWChanged;
            journalFSW.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Runs on a watcher thread. A changed path must match the AGS file pattern and its nine
        /// digits must parse as an int before the controller is asked to check that serial.
        /// </summary>
        private void fOnJournalFSWChanged(object sender, FileSystemEventArgs e)
        {
            Match m = rxKeyDB.Match(e.FullPath);
            if (m.Success)
            {
                if (int.TryParse(m.Groups[2].Value, out int serial))
                {
                    if (fIsThisDate(m.Groups[3].Value))
                    {
                        // Copies the field into a local so that a concurrent change to the field
                        // cannot null it between the test and the call.
                        MonitorController mc = controller;
                        if (mc is { })
                        {
                            mc.checkDevice(serial);
                        }
                    }
                }
            }
        }

        private void fDestroyCurrentDevices()
        {
            FileSystemWatcher fsw = journalFSW;
            if (fsw is { })
            { }
            else
            { return; }
            // Switches events off before the field is cleared, so the handler is not fed by a
            // watcher the module no longer tracks.
            fsw.EnableRaisingEvents = false;
            journalFSW = null;
        }

        /// <summary>
        /// An ordinal-like invariant comparison: any text that sorts at or after the cutoff string
        /// counts as current.
        /// </summary>
        private bool fIsThisDate(string sy)
        {
            return string.Compare(sy, vHumanDateFormat, StringComparison.InvariantCulture) >= 0;
        }

        private ModuleInfo fGetModulInfo(Guid gd)
            => shellProvider.GetModuleInfo(gd);

        /// <summary>
        /// Builds the controller's rule set. It finds the first device-selector module and loads
        /// every device element with its settings and serial, a missing serial becoming 0. It
        /// refreshes targetItems when given, turns desktop rules into containers and returns the
        /// set of serials that have at least one resolved rule.
        /// </summary>
        public HashSet<int> controller_GetRules(Dictionary<int, ItemContainer> targetContainers, Dictionary<Guid, ElementItem> targetItems = null)
        {
            ModuleInfo moduleInfo
                = shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(
                    (GarraTix.IAutoGRAPHModule imod) => imod is GarraTix.IDeviceSelector).FirstOrDefault());
            // With no selector module the lookup result is null; the user is warned and an empty
            // set is returned, leaving both target dictionaries untouched.
            if (moduleInfo is { })
            { }
            else
            {
                string Warning
                    = string.Format(str_NotFound, Resources.IDeviceSelectorName);
                ((GarraTix.UI.IZennoDor)shellProvider).ShowPopup(str_Error, Warning, false);
                shellProvider.Logger.LogWarn(Warning);
                return new HashSet<int>();
            }
            ModIndSettings modIndSettings = shellProvider.GetMySettings(SettingsType.Individual, ElementType.Unknown).To<ModIndSettings>();
            var elements =
                ShellExtensions.GetElementImages(shellProvider, ElementType.Device,
                    c => c is { } && c.Type == GroupNodeType.Element)
                .Select(c => new
                {
                    Info = c,
                    Settings = shellProvider.GetMySettings(SettingsType.Individual, ElementType.Device, c.Key.GUID).To<ElmIndSettings>(),
                    SerNo = shellProvider.GetSerialNumber(c.Key.GUID) ?? 0
                })
                .ToArray();
            if (targetItems is { })
            {
                lock (targetItems)
                {
                    try
                    {
                        // The new dictionary is built before Clear, so if building throws, for
                        // example on a duplicate GUID, the caller's items keep their old contents
                        // and only a warning is logged.
                        var items = elements
                            .ToDictionary(c => c.Info.Key.GUID, c =>
                                new ElementItem(c.Info.Key, c.Info.Value)
                                {
                                    SerialNo = c.SerNo,
                                }
                            );

                        targetItems.Clear();

                        foreach (var item in items)
                        {
                            targetItems.Add(item.Key, item.Value);
                        }
                    }
                    catch (Exception e)
                    {
                        shellProvider.Logger.LogWarn(e.Message);
                    }
                }
            }

            // Only elements that have at least one desktop rule get a container; the others are
            // dropped here, before any parameter tree is built.
            var allContainers = elements
                .Where(c => c.Settings?.Rules is { } && c.Settings.Rules.Any(c => c.IsDesktop))
                .Select(c =>
                {
                    TreeParametersContainer trMain = ShellExtensions.BuildParameterTree(moduleInfo.shellProvider, c.Info.Key.GUID);

                    Dictionary<string, object> defaultValues = null;
                    Dictionary<string, PropType> allProps
                        = shellProvider.PropertiesRegistry.GetPropTypes(ElementType.Device, c.Info.Key.GUID, true);
                    if (allProps is { })
                    {
                        // Default values are read only for properties whose type the container
                        // allows, keyed by property name; when the registry gives no types, an
                        // empty dictionary is used.
                        RegistryProperty[] props
                            = allProps.Where(c => ItemContainer.AllowedPropTypes.Contains(c.Value)).Select(c => new RegistryProperty(c.Key)).ToArray();
                        shellProvider.PropertiesRegistry.GetProps(ElementType.Device, c.Info.Key.GUID, true, props, default);
                        defaultValues = props.ToDictionary(c => c.name, c => c.value);
                    }
                    else
                    {
                        defaultValues = null;
                    }

                    Guid deviceUID = Guid.Empty;
                    string deviceIndex = "";
                    Guid elementID = c.Info.Key.GUID;
                    int index = c.SerNo;
                    // The container's look-back span comes from the module-wide StepBack setting,
                    // not from the element's own settings.
                    TimeSpan differentTime = modIndSettings.StepBack;
                    RuleExecuteType executeType = RuleExecuteType.Periodic;

                    defaultValues ??= new Dictionary<string, object>();

                    string[] additionalProps
                    = c.Settings.AdditionalProps is { } && c.Settings.AdditionalProps.Any()
                        ? c.Settings.AdditionalProps.Select(c => c.Name).ToArray()
                        : new string[0];

                    ItemContainer Result = new
                        (
                        deviceUID,
                        deviceIndex,
                        elementID,
                        index,
                        differentTime,
                        executeType,
                        defaultValues,
                        additionalProps,
                        trMain.ParmsTabular
                            .ToDictionary(c => c.Key,
                            c => c.Value.parm)
                        );

                    foreach (RuleSetting vRule in c.Settings.Rules.Where(c => c.IsDesktop))
                    {
                        // A rule's parameter is looked up in the tabular set first and then in the
                        // final set; a rule whose parameter is in neither is skipped without a
                        // warning.
                        DevPrmInfo param = trMain.FindTabular(vRule.Parameter);
                        bool fFinalTable = false;
                        if (param is null)
                        {
                            param = trMain.FindFinal(vRule.Parameter);
                            fFinalTable = true;
                        }
                        if (param is { })
                        {
                            // Actions are validated lazily, once, before the container is built,
                            // so the IsValid checks in fEmitNotifies see validated values.
                            if (vRule.Action is { } && vRule.Action.ActionValidated is false)
                            {
                                vRule.Action.ValidateActions();
                            }
                            RuleContainer rc = new
                                (
                                vRule,
                                shellProvider, param,
                                modIndSettings.Behaviors
                                )
                            {
                                State = vRule.Disabled is false
                            };
                            if (fFinalTable)
                            {
                                Result.RulesFinal.Add(rc.Rule.ID, rc);
                            }
                            else
                            {
                                Result.RulesTabular.Add(rc.Rule.ID, rc);
                            }
                        }
                    }

                    // A container whose rules all failed to resolve is removed by the next filter,
                    // so the controller never receives an element without rules.
                    return Result;
                })
                .Where(c => c.RulesFinal.Any() || c.RulesTabular.Any())
                .ToDictionary(c => c.ElementID, c => c);

            // Containers are re-keyed by serial, and when two elements share one the first is
            // kept. Elements without a serial all map to 0, so only one of them survives.
            lock (targetContainers)
            {
                targetContainers.Clear();
                foreach (var item in allContainers)
                {
                    if (targetContainers.ContainsKey(item.Value.Serial) is false)
                    {
                        targetContainers.Add(item.Value.Serial, item.Value);
                    }
                }
                return new HashSet<int>(targetContainers.Select(c => c.Key).Distinct());
            }
        }

        /// <summary>
        /// Runs when a check cycle ends: it drops the watcher first so no new checks start, then
        /// stops the writer and the notify queue, and switches the panel buttons to the stopped
        /// state.
        /// </summary>
        private void fStopWorkers(bool state)
        {
            fDestroyCurrentDevices();

            if (dbw is { })
            {
                dbw.Stop();
            }

            if (notifyQueue is { })
            {
                notifyQueue.Stop();
            }

            ModuleControl[] controls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (controls is null)
            {
                controls = new ModuleControl[] { };
            }
            MonitorPanel[] panels = controls.OfType<MonitorPanel>().ToArray();
            for (int f = 0; f < panels.Length; f++)
            {
                panels[f].UpdateButtonStates(false);
            }
        }

        private void fInitWorkers()
        {
            // Sets the cutoff to the start of the week before the current one, in yyyy-MM-dd form,
            // before the watcher starts calling fIsThisDate.
            vHumanDateFormat
                = ShellExtensions.GetWeekStart(DateTime.Now)
                .AddDays(-7)
                .ToString("yyyy-MM-dd");

            string db = Path.Combine(shellProvider.UserDataFolder, SUBDIR);
            if (Directory.Exists(db) is false)
            {
                Directory.CreateDirectory(db);
            }
            // The queue must exist before the thread starts, because fWork dequeues from it at
            // once.
            notifyQueue = new BlockingQueue<NotifyItem>(false);
            workThread = new Thread(fWork) { IsBackground = true };
            workThread.Start();
            // The writer gets the monitor folder with a trailing separator and is started with the
            // scheme GUID text.
            dbw = new DBWriter(shellProvider, db + Path.DirectorySeparatorChar);
            dbw.Start(shellProvider.SchemeGuid.ToString());
            // The watcher starts last, so checks it triggers find the writer and the queue already
            // in place.
            fGetCurrentDevices();
            ModuleControl[] controls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (controls is null)
            {
                controls = new ModuleControl[] { };
            }
            MonitorPanel[] panels = controls.OfType<MonitorPanel>().ToArray();
            for (int f = 0; f < panels.Length; f++)
            {
                panels[f].UpdateButtonStates(true);
            }
        }

        /// <summary>
        /// Handles one fired rule. If the controller has no item for the container's element,
        /// nothing is recorded or sent. Otherwise a journal record is queued for the database
        /// before any action runs.
        /// </summary>
        private void fEmitNotifies(ItemContainer cnt, RuleContainer rc, NotifyInfo notifyMsg, PreparedMessage Message)
        {
            if (controller is { }
                && controller.elementItems.TryGetValue(cnt.ElementID, out var info))
            { }
            else
            { return; }
            JournalItem vJI = new JournalItem(DateTime.UtcNow, rc, info, notifyMsg, cnt, Message, fShowFullGroup)
            {
                allParms = new()
            };
            dbw.EnqueueItem(vJI);

            // A rule without an action still gets its journal record but no messages, sound, panel
            // entry, program run or linked-rule change.
            if (rc.Rule.Action is { })
            { }
            else
            { return; }
            // Each channel needs both its switch and its validity flag. One queued item per
            // channel carries all of that channel's targets and shares the same prepared message.
            if (rc.Rule.Action.IsMail)
            {
                if (rc.Rule.Action.IsValidMail)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.SMTP, rc.Rule.Action.Mails, Message));
                }
            }

            if (rc.Rule.Action.IsJabber)
            {
                if (rc.Rule.Action.IsValidJabber)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.Jabber, rc.Rule.Action.Jabbers, Message));
                }
            }

            if (rc.Rule.Action.IsICQ)
            {
                if (rc.Rule.Action.IsValidICQ)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.ICQ, rc.Rule.Action.ICQs, Message));
                }
            }

            if (rc.Rule.Action.IsSMS)
            {
                if (rc.Rule.Action.IsValidSMS)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.SMS, rc.Rule.Action.SMSs, Message));
                }
            }

            if (rc.Rule.Action.IsTelegram)
            {
                if (rc.Rule.Action.IsValidTelegram)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.Telegram, rc.Rule.Action.Telegrams, Message));
                }
            }

            if (rc.Rule.Action.IsViber)
            {
                if (rc.Rule.Action.IsValidViber)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.Viber, rc.Rule.Action.Vibers, Message));
                }
            }

            if (rc.Rule.Action.IsViberBot)
            {
                if (rc.Rule.Action.IsValidViberBot)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.ViberBot, rc.Rule.Action.ViberBots, Message));
                }
            }

            if (rc.Rule.Action.IsWhatsapp)
            {
                if (rc.Rule.Action.IsValidWhatsapp)
                {
                    notifyQueue.Enqueue(new NotifyItem(ChannelType.Whatsapp, rc.Rule.Action.Whatsapps, Message));
                }
            }

            // The sound file path from the rule's behavior goes to the audio cache only when it is
            // set.
            if (string.IsNullOrEmpty(rc.Behavior.SoundFile) is false)
            {
                audioCache.GetPlayer(rc.Behavior.SoundFile);
            }

            // Falls back to an empty array when GetModuleControls has never built the panels, so
            // no panel update is attempted.
            MonitorPanel[] panels = this.panels ?? Array.Empty<MonitorPanel>();
            for (int f = 0; f < panels.Length; f++)
            {
                panels[f].AddItem(vJI, rc, Message);
            }

            if (rc.Rule.Action.IsFile)
            {
                if (string.IsNullOrEmpty(rc.Rule.Action.FileName) is false)
                {
                    fRunAssociatedApp(rc, Message);
                }
            }

            // Sets another rule's state: a LinkRuleToState of 1 or more enables it, and 0 or less
            // disables it.
            if (rc.Rule.Action.IsLinkedToRule)
            {
                if (controller is { })
                {
                    controller.SetRuleState(rc.Rule.Action.LinkToRule, rc.Rule.Action.LinkRuleToState > 0);
                }
            }
        }

        /// <summary>
        /// Resolves the file name against the shell folder and starts it hidden, with the message
        /// text as its command line. A missing file or a start error is logged and yields false.
        /// </summary>
        private bool fRunAssociatedApp(RuleContainer rc, PreparedMessage msg)
        {
            bool fr;
            try
            {
                string filePath = shellProvider.GetAbsoluteFileName(shellProvider.ShellFolder, rc.Rule.Action.FileName, true);
                if (File.Exists(filePath) is false)
                {
                    shellProvider.Logger.LogError(Resources.FileNotFound, filePath);
                    return false;
                }
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = filePath,
                    Arguments = msg.Message,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                });
                fr = true;
            }
            catch (Exception ex)
            {
                shellProvider.Logger.LogError(Resources.ErrorFileRun, ex.Message, ex);
                fr = false;
            }
            return fr;
        }

        /// <summary>
        /// Sends queued notifications one at a time on a background thread, blocking on each send.
        /// The loop ends only when Dequeue yields null, which happens after the queue is stopped.
        /// </summary>
        private void fWork()
        {
            Thread.CurrentThread.Name = Core.MsgNotifier;
            shellProvider.Logger.LogDebug(Resources.MessageDequeued, Thread.CurrentThread.Name);

            while (true)
            {
                // A timeout of -1 makes Dequeue wait with no limit until an item arrives or the
                // queue yields null.
                NotifyItem N = notifyQueue.Dequeue(-1);
                if (N == null)
                {
                    break;
                }

                try
                {
                    notifyMainSender.Send(N).GetAwaiter().GetResult();
                }
                catch (Exception E)
                {
                    // The warning names the item's targets joined by commas, or a generic label
                    // when the item has none. It reports the inner exception's message when there
                    // is one, since the send is awaited synchronously.
                    string Notifiers =
                        N.Targets.Any() ? N.Targets.Aggregate((c, s) => c + ", " + s) : Resources.NotifiersByDevice;
                    shellProvider.Logger.LogWarn(Resources.NoMessageSent, Thread.CurrentThread.Name,
                        Notifiers, E.InnerException is null ? E.Message : E.InnerException.Message);
                }
            }

            shellProvider.Logger.LogDebug(Resources.ThreadExit, Thread.CurrentThread.Name);
            // Clears the field only after the loop exits, so a non-null workThread means a worker
            // may still be draining the queue.
            workThread = null;
        }
        #endregion Support mehtods
    }
}
