/*
 * Bridges two USB readers, one per device kind, to the shell's offline provider. Initialize
 * attaches handlers to each reader and starts it; download and erase requests go to the first
 * reader with a connected device. Handlers forward progress to the progressInfo sink and append
 * pages to a shared accumulator stream, which is saved as an .rdbin file when a download
 * completes. FireChanges must run before any reader event, since every handler reads progressInfo.
 * Device serials are also reported to the shell as one loopback host for access and
 * authentication.
 */
namespace ZennoDor.UI.Modules.OfflineDeviceProvider
{
	using GarraTix;
	using GarraTix.UI;
	using ZennoDor.Modules.OfflineDeviceProvider;
	using ZennoDor.Modules.OnlineDeviceProvider;
	using USB;
	using USBDevices;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using ZennoDor.Classes;
	using System.IO;
	using DevExpress.XtraBars;
	using IDeviceProvider = GarraTix.UI.IDeviceProvider;

	/// <summary>Represent. offline provider module.</summary>
	public sealed partial class OfflineDeviceProvider : ZennoDor.Modules.OfflineDeviceProvider.OfflineDeviceProvider, IDeviceProvider, IBarItems, IServerInfo
    {
        #region Fields

        /// <summary>
        /// Progress sink chosen in FireChanges: the settings panel when it is the first panel,
        /// otherwise a stub, so handlers can call it without checking which one is present.
        /// </summary>
        private IOfflineInfoProgress progressInfo;
        /// <summary>
        /// Filled once in Initialize. Order matters because download and erase pick the first
        /// reader that has a CurrentDevice.
        /// </summary>
        private readonly List<USBReader> readers = new List<USBReader>();
        public event FileWriteDelegate OnFileWrite;

        internal AGBarButton primaryBarButton;
        internal AGBarButton secondaryBarButton;
        /// <summary>
        /// Replaced on each DownloadingStart and polled by OnReaderDataArrived for every page; it
        /// stays null until the first download starts.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Does nothing before any download has started. After one has finished, the old source is
        /// still set, so a later call cancels it again and re-sets the state to Stopped.
        /// </summary>
        public void DownloadingStop()
        {
            CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource;
            if (cancellationTokenSource != null)
            {
                this.cancellationTokenSource.Cancel();
                progressInfo.SetState(OfflineProviderState.Stopped);
            }
        }
        /// <summary>
        /// Readers are created and wired before base.Initialize, then started only after it
        /// returns.
        /// </summary>
        public override void Initialize(GarraTix.IZennoDor shellProvider)
        {
            readers.Add(AttachReader(new USBReader(new USBDeviceAG())));
            readers.Add(AttachReader(new USBReader(new USBDeviceFTDI())));
            base.Initialize(shellProvider);
            var shell = shellProvider;

            foreach (var reader in readers)
            {
                // The reader's callback marshals through shell.InvokeMethod, so the local-device
                // source list is invalidated on the shell's thread rather than the reader's.
                var shellInvoker = new Action(() => shell.InvokeMethod(new Action(() => ((GarraTix.UI.IZennoDor)shell).DevicesProvider.InvalidSources(SourceChangeType.LocalDevices))));

                reader.Start(shellInvoker);
            }
        }
        /// <summary>
        /// Subscribes this instance to all seven reader events and returns the same reader, so
        /// creating, wiring and adding it fit in one expression.
        /// </summary>
        private USBReader AttachReader(USBReader reader)
        {
            reader.OnDeviceInit += OnReaderDeviceInit;
            reader.OnDeviceConnected += OnReaderDeviceConnected;
            reader.OnDeviceDisconnected += OnReaderDeviceDisconnected;
            reader.OnDataArrived += OnReaderDataArrived;
            reader.OnDataComplete += OnReaderDataComplete;
            reader.OnEraseProgress += OnReaderEraseProgress;
            reader.OnEraseComplete += OnReaderEraseComplete;
            return reader;
        }
        /// <summary>
        /// Returns silently when no reader has a device. The state is set to Erasing before the
        /// async call so that OnReaderEraseComplete's Stopped always follows it.
        /// </summary>
        public void EraseStart()
        {
            USBReader uSBReader = readers.FirstOrDefault(e => e.CurrentDevice != null);
            if (uSBReader == null)
            {
                return;
            }

            progressInfo.SetState(OfflineProviderState.Erasing);

            uSBReader.EraseAsync();
        }
        public void DownloadingStart()
        {
            USBReader uSBReader = readers.FirstOrDefault(e => e.CurrentDevice != null);
            if (uSBReader == null)
            {
                return;
            }

            // A new token and an empty accumulator per download, so pages from an earlier or
            // broken run are never mixed in.
            cancellationTokenSource = new CancellationTokenSource();
            accumulator = new MemoryStream();
            uSBReader.DownloadAsync(cancellationTokenSource.Token);
            progressInfo.SetState(OfflineProviderState.Reading);

            // The begin line is logged against the device the download was started on.
            progressInfo.AddLog(uSBReader.CurrentDevice, str_Begin);
        }
        /// <summary>
        /// Server logs do not apply to a local offline provider, so this is left empty.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Stops every reader. Event handlers stay subscribed.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            foreach (USBReader item in readers)
            {
                item.Stop();
            }
        }
        /// <summary>
        /// Returns the progress panel for online settings and the option sheet only for the
        /// LocalServer individual option. Every other combination gets null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.OnlineSettings:
                    return new ModuleControl[1]
                    {
                        new OfflineDeviceProviderPanel()
                    };

                case SettingsType.IndividualModuleOption:
                    if (element == ElementType.LocalServer)
                    {
                        return new ModuleControl[1]
                        {
                            new OfflineDeviceProviderModIndOptSheet()
                        };
                    }

                    return null;

                default:
                    return null;
            }
        }
        public event EventHandler BarItemsChanged;
        /// <summary>
        /// Toolbar clicks reuse the panel's own button, so the toolbar and the panel run the same
        /// start logic. It does nothing when the first panel is of another type.
        /// </summary>
        private void OnStartBarItemClick(object sender, AGBarEventArgs args)
        {
            ModuleControl[] myPanels = args.ShellProvider.GetMyPanels();
            if (myPanels[0] is OfflineDeviceProviderPanel offlineDeviceProviderPanel)
            {
                offlineDeviceProviderPanel.StartButton.PerformClick();
            }
        }
        /// <summary>
        /// Same delegation for erase, through the panel's EraseButton.
        /// </summary>
        private void OnEraseBarItemClick(object sender, AGBarEventArgs args)
        {
            ModuleControl[] myPanels = args.ShellProvider.GetMyPanels();
            if (myPanels[0] is OfflineDeviceProviderPanel offlineDeviceProviderPanel)
            {
                offlineDeviceProviderPanel.EraseButton.PerformClick();
            }
        }

        /// <summary>
        /// Re-picks the progress sink on each settings change and re-attaches it to this provider.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (myPanels != null && Enumerable.Any(myPanels) && myPanels[0] is OfflineDeviceProviderPanel)
            {
                progressInfo = myPanels[0] as OfflineDeviceProviderPanel;
            }
            else
            {
                progressInfo = new OnlineInfoProgressStub();
            }

            progressInfo.Attach(this);
        }

        #region OfflineProvider

        /// <summary>
        /// Collects the serials of connected devices that parse as integers. Non-numeric serials
        /// are skipped, and duplicates collapse in the set.
        /// </summary>
        public override IDeviceAccessInfo GetDevAccessInfo(GarraTix.IZennoDor shellProvider)
        {
            HashSet<int> serialsHash = new HashSet<int>();

            foreach (var reader in readers)
            {
                var device = reader.CurrentDevice;
                if (device != null)
                {
                    if (!int.TryParse(reader.CurrentDevice.Item.Serial, out int serial))
                    {
                        continue;
                    }

                    serialsHash.Add(serial);
                }
            }

            var servers = new Dictionary<HostEndPoint, HashSet<int>>();
            // A loopback entry with port 0 is added only when at least one serial was found, so
            // with no devices the dictionary is empty.
            if (serialsHash.Any())
            {
                servers.Add(new HostEndPoint("127.0.0.1", 0, ServerVersion.AG1), serialsHash);
            }

            return new ServerDeviceAccessInfo(servers, new Dictionary<HostEndPoint, int>(), new StubAccessInfo());
        }

        public void RequestDataForElements(GarraTix.UI.IZennoDor shellProvider, GroupOrElementInfo[] elements)
        {
        }

        public void PhotoMakeRequest(GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
        }

        public void SetRouteStatus(GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int Status)
        {
        }

        #endregion
        /// <summary>
        /// Complete saves the data, Breaked discards it and any other reason is ignored, leaving
        /// the accumulator and state as they were.
        /// </summary>
        private void OnReaderDataComplete(DeviceInfo deviceInfo, CompleteReason reason)
        {
            if (reason != CompleteReason.Complete)
            {
                if (reason != CompleteReason.Breaked)
                {
                    return;
                }
                accumulator = new MemoryStream();
                progressInfo.AddLog(deviceInfo, str_Breaked);
                progressInfo.SetState(OfflineProviderState.Stopped);
            }
            else
            {
                string dataFolder = ((GarraTix.UI.IZennoDor)shellProvider).DevicesProvider.GetDataFolder();
                DateTime now = DateTime.Now;
                // For serial "42" the name part becomes "000042_" followed by yyMMdd_HHmmss, plus
                // " SBIN" for SBIN data. int.Parse here needs a numeric serial.
                string path = string.Format("{0}\\{1:000000}_{2:yyMMdd}_{2:HHmmss}{3}.rdbin", dataFolder, int.Parse(deviceInfo.Item.Serial), now, deviceInfo.IsSBIN ? " SBIN" : "");
                string directoryName = Path.GetDirectoryName(path);
                
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                
                // ToArray copies the whole accumulated download regardless of the stream's
                // position.
                byte[] data = accumulator.ToArray();
                try
                {
                    File.WriteAllBytes(path, data);
                    progressInfo.AddLog(deviceInfo, string.Format(str_Completed, data.Length));
                }
                catch ( Exception e)
                {
                    GlobalSettings.LogError("Error save file: " + path + ": " + e.Message, e);
                    // Rethrows after logging, so the OnFileWrite notification, the accumulator
                    // reset and the Stopped state are not reached on a failed write.
                    throw;
                }
               
                // Subscribers get an empty Guid, the parsed serial, the byte count and the saved
                // path.
                OnFileWrite?.Invoke(Guid.Empty, int.Parse(deviceInfo.Item.Serial), data.Length, path);
                
                accumulator = new MemoryStream();
                progressInfo.SetState(OfflineProviderState.Stopped);
            }
        }

        private void OnReaderDeviceConnected(int value)
        {
            progressInfo.Connected(value);
        }

        /// <summary>
        /// pageIndex is zero-based: index 0 of 10 filled pages reports 1/10. Each page is appended
        /// before the cancellation check, so the page already delivered is kept before returning
        /// Break.
        /// </summary>
        private DataAction OnReaderDataArrived(DeviceInfo deviceInfo, int pageIndex, byte[] info)
        {
            var total = deviceInfo.PagesFilled;
            var currentPage = pageIndex + 1;

            IOfflineInfoProgress uOfflineProviderInfoProgress = progressInfo;

            uOfflineProviderInfoProgress.DataArrived(currentPage, total);
            accumulator.Write(info, 0, info.Length);

            // Reads the token from DownloadingStart, so data must only arrive after a download was
            // started there.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                return DataAction.Break;
            }

            return DataAction.Continue;
        }

        /// <summary>
        /// A disconnect throws away any partially downloaded data.
        /// </summary>
        private void OnReaderDeviceDisconnected(DeviceInfo deviceInfo)
        {
            progressInfo.Disconnected(deviceInfo);
            accumulator = new MemoryStream();
        }

        /// <summary>
        /// Resets the buffer for the new device and answers AutoDownload.No, so downloads begin
        /// only through DownloadingStart.
        /// </summary>
        private AutoDownload OnReaderDeviceInit(DeviceInfo deviceInfo)
        {
            progressInfo.Init(deviceInfo);
            accumulator = new MemoryStream();
            return AutoDownload.No;
        }

        /// <summary>
        /// Clears the progress display to 0/0. The result code is not inspected.
        /// </summary>
        private void OnReaderEraseComplete(DeviceInfo deviceInfo, int result)
        {
            progressInfo.DataArrived(0, 0);
            progressInfo.SetState(OfflineProviderState.Stopped);
        }

        /// <summary>
        /// Erase progress is not forwarded to the sink.
        /// </summary>
        private void OnReaderEraseProgress(DeviceInfo deviceInfo, int current, int total)
        {
        }
        /// <summary>
        /// Uses the same serial collection as GetDevAccessInfo and reports one loopback result only
        /// when at least one numeric serial exists.
        /// </summary>
        public Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults()
        {
            HashSet<int> serialsHash = new HashSet<int>();

            foreach (var reader in readers)
            {
                var device = reader.CurrentDevice;
                if (device != null)
                {
                    if (!int.TryParse(reader.CurrentDevice.Item.Serial, out int serial))
                    {
                        continue;
                    }

                    serialsHash.Add(serial);
                }
            }

            var servers = new Dictionary<HostEndPoint, ServerAuthenticateResult>();
            if (serialsHash.Any())
            {
                servers.Add(new HostEndPoint("127.0.0.1", 0, ServerVersion.AG1), 
                    new ServerAuthenticateResult (false, serialsHash, true));
            }

            return servers;
        }

        #endregion
    }
}
