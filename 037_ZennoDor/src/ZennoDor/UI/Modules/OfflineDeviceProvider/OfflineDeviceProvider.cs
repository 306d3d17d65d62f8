/*
 * Connects two USB readers to the shell, turns their events into updates on a progress sink, and
 * saves each downloaded image to a file. Initialize subscribes the readers' events and starts
 * them. FireChanges picks the progress sink. It must run before any reader event or any start,
 * stop or erase call, because all of them use that sink. A download runs from DownloadingStart,
 * which resets the cancellation source and the accumulator stream, through OnReaderDataArrived,
 * which appends each chunk, to OnReaderDataComplete, which writes the file and raises OnFileWrite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.Modules.OfflineDeviceProvider;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Properties;
using GarraTix;
using GarraTix.UI;
using USB;
using USBDevices;

namespace ZennoDor.UI.Modules.OfflineDeviceProvider;

public sealed class OfflineDeviceProvider : global::ZennoDor.Modules.OfflineDeviceProvider.OfflineDeviceProvider, IDeviceProvider, IBarItems, IServerInfo
{
	/// <summary>
	/// Null until FireChanges assigns either the panel or a stub, so every handler and command
	/// below needs FireChanges to have run first.
	/// </summary>
	private IOfflineInfoProgress offlineInfoProgress;

	internal AGBarButton primaryBarButton;

	internal AGBarButton secondaryBarButton;

	/// <summary>
	/// Holds one FTDI-backed and one AG-backed reader after Initialize. The commands use the first
	/// reader in this order that has a current device.
	/// </summary>
	private List<USBReader> usbReaders = new List<USBReader>();

	/// <summary>
	/// Replaced on each DownloadingStart and stays null until the first one.
	/// </summary>
	private CancellationTokenSource cancellationToken;

	public event FileWriteDelegate OnFileWrite;

	public override void Initialize(GarraTix.IZennoDor shellProvider)
	{
		base.Initialize(shellProvider);
		// Handlers are attached in ConfigureReader before the loop below calls Start on each
		// reader.
		usbReaders.Add(ConfigureReader(new USBReader(new USBDeviceFTDI())));
		usbReaders.Add(ConfigureReader(new USBReader(new USBDeviceAG())));
		foreach (USBReader usbReader in usbReaders)
		{
			usbReader.Start(delegate
			{
				// The reader's start callback goes through the shell's InvokeMethod to mark the
				// device sources invalid. It does not touch the devices provider directly.
				shellProvider.InvokeMethod(new Action(delegate
				{
					((GarraTix.UI.IZennoDor)shellProvider).DevicesProvider.InvalidSources(SourceChangeType.Devices);
				}));
			});
		}
	}

	public void DownloadingStop()
	{
		if (cancellationToken != null)
		{
			// Cancelling only sets the flag. The reader is told to stop when OnReaderDataArrived
			// next returns StopDownload, but the state shows Stopped at once.
			cancellationToken.Cancel();
			offlineInfoProgress.SetState(OfflineProviderState.Stopped);
		}
	}

	private USBReader ConfigureReader(USBReader usbReader)
	{
		usbReader.OnDeviceInit += OnReaderDeviceInit;
		usbReader.OnDeviceConnected += OnReaderDeviceConnected;
		usbReader.OnDeviceDisconnected += OnReaderDeviceDisconnected;
		usbReader.OnDataArrived += OnReaderDataArrived;
		usbReader.OnDataComplete += OnReaderDataComplete;
		usbReader.OnEraseComplete += OnReaderEraseComplete;
		usbReader.OnEraseProgress += OnReaderEraseProgress;
		return usbReader;
	}

	public void EraseStart()
	{
		// With no reader holding a device this returns at once and the state is left as it was.
		USBReader uSBReader = Enumerable.FirstOrDefault(usbReaders, (USBReader x) => x.CurrentDevice != null);
		if (uSBReader == null)
		{
			return;
		}
		offlineInfoProgress.SetState(OfflineProviderState.Erasing);
		uSBReader.EraseAsync(0);
	}

	public void DownloadingStart()
	{
		USBReader uSBReader = Enumerable.FirstOrDefault(usbReaders, (USBReader x) => x.CurrentDevice != null);
		if (uSBReader != null)
		{
			// A new token and an empty stream per download keep bytes and cancellation from an
			// earlier run out of this one.
			cancellationToken = new CancellationTokenSource();
			accumulator = new MemoryStream();
			uSBReader.DownloadAsync(cancellationToken.Token);
			offlineInfoProgress.SetState(OfflineProviderState.Reading);
			offlineInfoProgress.AddLog(uSBReader.CurrentDevice, str_Begin);
		}
	}

	void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog code, HostSetting hostSetting, Guid schemeGGUID)
	{
	}

	public override void Close(GarraTix.IZennoDor shellProvider)
	{
		foreach (USBReader usbReader in usbReaders)
		{
			usbReader.Stop();
		}
	}

	public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
	{
		switch (type)
		{
		case SettingsType.Connection:
			// Connection settings get the panel. Module settings give an options sheet only when
			// the element is the module itself. Every other combination returns null.
			return new OfflineDeviceProviderPanel[1] { new OfflineDeviceProviderPanel() };
		case SettingsType.Module:
			if (element == ElementType.Module)
			{
				return new OfflineDeviceProviderModIndOptSheet[1] { new OfflineDeviceProviderModIndOptSheet() };
			}
			break;
		}
		return null;
	}

	public event EventHandler BarItemsChanged;

	AGBarItem[] IBarItems.GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, ModuleControlsFlags controlsFlags, int id)
	{
		// The buttons are rebuilt on each call. Their click handlers only press the panel's own
		// buttons, so the panel's logic does the work.
		primaryBarButton = new AGBarButton(string.Empty, Resources.xdj, new Size(32, 32));
		secondaryBarButton = new AGBarButton(string.Empty, Resources.wzm, new Size(32, 32));
		primaryBarButton.ItemClick += ClickDownload;
		secondaryBarButton.ItemClick += ClickErase;
		return new AGBarButton[2] { primaryBarButton, secondaryBarButton };
	}

	private void ClickDownload(object sender, AGBarEventArgs e)
	{
		ModuleControl[] myPanels = e.ShellProvider.GetMyPanels();
		// Does nothing unless the first of the shell's panels is this provider's panel.
		if (myPanels.Length > 0 && myPanels[0] is OfflineDeviceProviderPanel)
		{
			((OfflineDeviceProviderPanel)myPanels[0]).StartButton.PerformClick();
		}
	}

	private void ClickErase(object sender, AGBarEventArgs e)
	{
		ModuleControl[] myPanels = e.ShellProvider.GetMyPanels();
		if (myPanels.Length > 0 && myPanels[0] is OfflineDeviceProviderPanel)
		{
			((OfflineDeviceProviderPanel)myPanels[0]).EraseButton.PerformClick();
		}
	}

	public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
	{
		ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
		// A stub stands in when there is no matching panel, so the reader handlers always have a
		// sink to call.
		offlineInfoProgress = ((myPanels != null && Enumerable.Any(myPanels) && myPanels[0] is OfflineDeviceProviderPanel) ? (myPanels[0] as OfflineDeviceProviderPanel) : ((IOfflineInfoProgress)new OnlineInfoProgressStub()));
		offlineInfoProgress.Attach(this);
	}

	public override IDeviceAccessInfo GetDevAccessInfo(GarraTix.IZennoDor shellProvider)
	{
		HashSet<int> hashSet = new HashSet<int>();
		foreach (USBReader item in usbReaders)
		{
			// Serials that do not parse as int are skipped. The set merges a serial that both
			// readers report.
			if (item.CurrentDevice != null && int.TryParse(item.CurrentDevice.Item.Serial, out var result))
			{
				hashSet.Add(result);
			}
		}
		Dictionary<HostEndPoint, HashSet<int>> dictionary = new Dictionary<HostEndPoint, HashSet<int>>();
		// With no parsed serial the "offline" endpoint is left out, and the result carries an
		// empty map.
		if (Enumerable.Any(hashSet))
		{
			dictionary.Add(new HostEndPoint("offline"), hashSet);
		}
		return new ServerDeviceAccessInfo(dictionary, new Dictionary<HostEndPoint, int>(), new UnauthenticatedAccessInfo());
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

	private void OnReaderDataComplete(DeviceInfo deviceInfo, CompleteReason reason)
	{
		// A reason of zero saves the data and Connected discards it. Any other reason leaves the
		// stream and the state untouched.
		if (reason == 0)
		{
			string text = ((GarraTix.UI.IZennoDor)shellProvider).DevicesProvider.GetDataFolder();
			DateTime now = DateTime.Now;
			// The folder and name are joined without a separator, so GetDataFolder must return a
			// path that ends in one. The serial passes through int.Parse, so "0042" becomes "42",
			// and a non-numeric serial throws. The name takes the form 42_yyMM_ddHHmm with .sbin
			// or .bin added.
			string text2 = string.Format("{0}{1}_{2}_{3}{4}", text, int.Parse(deviceInfo.Item.Serial).ToString("D"), now.ToString("yyMM"), now.ToString("ddHHmm"), deviceInfo.IsSBIN ? ".sbin" : ".bin");
			string? directoryName = Path.GetDirectoryName(text2);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			byte[] array = accumulator.ToArray();
			try
			{
				File.WriteAllBytes(text2, array);
				offlineInfoProgress.AddLog(deviceInfo, string.Format(str_Completed, array.Length));
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Error while write bin file " + text2 + ". " + ex.Message, ex);
				// Rethrown after logging, so OnFileWrite is not raised and the stream and state
				// are not reset.
				throw;
			}
			if (this.OnFileWrite != null)
			{
				// The listener receives Guid.Empty, the numeric serial, the byte count and the
				// full path.
				this.OnFileWrite(Guid.Empty, int.Parse(deviceInfo.Item.Serial), array.Length, text2);
			}
			accumulator = new MemoryStream();
			offlineInfoProgress.SetState(OfflineProviderState.Stopped);
		}
		else if (reason == CompleteReason.Connected)
		{
			accumulator = new MemoryStream();
			offlineInfoProgress.AddLog(deviceInfo, str_Breaked);
			offlineInfoProgress.SetState(OfflineProviderState.Stopped);
		}
	}

	private void OnReaderDeviceConnected(int code)
	{
		offlineInfoProgress.Connected(code);
	}

	private DataAction OnReaderDataArrived(DeviceInfo deviceInfo, int recOffset, byte[] data)
	{
		// The count reported is the offset plus one, so offset 1023 shows as 1024 bytes.
		int deviceBytesCount = recOffset + 1;
		int pagesFilled = deviceInfo.PagesFilled;
		offlineInfoProgress.DataArrived(deviceBytesCount, pagesFilled);
		// The chunk is stored before the cancellation check, so the chunk that arrives after a
		// stop request is still kept in the stream.
		accumulator.Write(data, 0, data.Length);
		if (cancellationToken.IsCancellationRequested)
		{
			return DataAction.StopDownload;
		}
		return DataAction.NextData;
	}

	private void OnReaderDeviceDisconnected(DeviceInfo target)
	{
		offlineInfoProgress.Disconnected(target);
		// Discards any partial data from the device that went away.
		accumulator = new MemoryStream();
	}

	private AutoDownload OnReaderDeviceInit(DeviceInfo deviceInfo)
	{
		offlineInfoProgress.Init(deviceInfo);
		accumulator = new MemoryStream();
		// Every newly initialised device returns AskAutoDownload.
		return AutoDownload.AskAutoDownload;
	}

	private void OnReaderEraseComplete(DeviceInfo target, int eraseBytes)
	{
		// Resets the progress display to zero bytes and zero pages after an erase.
		offlineInfoProgress.DataArrived(0, 0);
		offlineInfoProgress.SetState(OfflineProviderState.Stopped);
	}

	private void OnReaderEraseProgress(DeviceInfo target, int deviceMaxBytes, int eraseBytes)
	{
	}

	public Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults()
	{
		HashSet<int> hashSet = new HashSet<int>();
		// Collects serials the same way as GetDevAccessInfo. The "offline" entry is added only
		// when at least one serial parsed.
		foreach (USBReader item in usbReaders)
		{
			if (item.CurrentDevice != null && int.TryParse(item.CurrentDevice.Item.Serial, out var result))
			{
				hashSet.Add(result);
			}
		}
		Dictionary<HostEndPoint, ServerAuthenticateResult> dictionary = new Dictionary<HostEndPoint, ServerAuthenticateResult>();
		if (Enumerable.Any(hashSet))
		{
			dictionary.Add(new HostEndPoint("offline"), new ServerAuthenticateResult(false, hashSet, true));
		}
		return dictionary;
	}

	IEnumerable<HostSetting> IServerInfo.GetServers()
	{
		// These explicit interface members forward to the inherited methods of the same names.
		return GetServers();
	}

	IEnumerable<IServerLoader> IServerInfo.GetLoaders()
	{
		return GetLoaders();
	}

	GetServersFromNodesResult IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> groupsOrElements, GetModuleSettings getModuleSettings)
	{
		return GetServersFromNodes(groupsOrElements, getModuleSettings);
	}
}
