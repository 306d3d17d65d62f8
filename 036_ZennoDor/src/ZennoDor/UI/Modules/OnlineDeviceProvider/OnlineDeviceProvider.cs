/*
 * Plugs an online device provider into the GarraTix shell by giving it settings objects, matching
 * UI controls and validation for each settings/element kind. GetSettingsObject and
 * GetModuleControls both run ModuleKind on the incoming type and element first, then switch on the
 * same pairs, so each settings object lines up with the sheet or panel that edits it.
 * SettingsObjectValidate clamps ModIndSettings fields into fixed ranges. The server-info and
 * data-request members draw on state from the base class: AuthResults, ServerLoaders and the
 * canceled-hosts list.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
{
	/// <summary>
	/// Read by the group-individual sheets in GetModuleControls; no code here assigns it.
	/// </summary>
	internal GarraTix.UI.IZennoDor Shell;

	private GarraTix.LoadersChangedDelegate beforeChanged;

	private GarraTix.LoadersChangedDelegate afterChanged;

	/// <summary>
	/// Captured from the first GetModuleControls call and never replaced afterwards.
	/// </summary>
	private GarraTix.IZennoDor ModuleShell;

	private const string RoleNameKey = "AGNETRoleName";

	/// <summary>
	/// Nothing is stored here: each handler is added to or removed from every loader in
	/// ServerLoaders at the moment of the call. When ServerLoaders is null, the call does nothing.
	/// </summary>
	public override event GarraTix.FileWriteDelegate OnFileWrite
	{
		add
		{
			if (ServerLoaders != null)
			{
				foreach (IServerLoader serverLoader in ServerLoaders)
				{
					serverLoader.OnFileWrite += value;
				}
			}
		}
		remove
		{
			if (ServerLoaders != null)
			{
				foreach (IServerLoader serverLoader in ServerLoaders)
				{
					serverLoader.OnFileWrite -= value;
				}
			}
		}
	}

	public override event GarraTix.LoadersChangedDelegate OnBeforeChanged
	{
		add
		{
			// Lock-free add: build a combined delegate from a snapshot, then publish it only if
			// beforeChanged still equals that snapshot. If two threads add at once, the loser's
			// CompareExchange returns the winner's delegate, so it retries on that and neither
			// handler is lost.
			GarraTix.LoadersChangedDelegate loadersChangedDelegate = beforeChanged;
			GarraTix.LoadersChangedDelegate loadersChangedDelegate2;
			do
			{
				loadersChangedDelegate2 = loadersChangedDelegate;
				GarraTix.LoadersChangedDelegate value2 = (GarraTix.LoadersChangedDelegate)Delegate.Combine(loadersChangedDelegate2, value);
				loadersChangedDelegate = Interlocked.CompareExchange(ref beforeChanged, value2, loadersChangedDelegate2);
			}
			while ((object)loadersChangedDelegate != loadersChangedDelegate2);
		}
		remove
		{
			// Same compare-and-swap retry as add, but with Delegate.Remove; removing a handler
			// that was never added leaves the list unchanged.
			GarraTix.LoadersChangedDelegate loadersChangedDelegate = beforeChanged;
			GarraTix.LoadersChangedDelegate loadersChangedDelegate2;
			do
			{
				loadersChangedDelegate2 = loadersChangedDelegate;
				GarraTix.LoadersChangedDelegate value2 = (GarraTix.LoadersChangedDelegate)Delegate.Remove(loadersChangedDelegate2, value);
				loadersChangedDelegate = Interlocked.CompareExchange(ref beforeChanged, value2, loadersChangedDelegate2);
			}
			while ((object)loadersChangedDelegate != loadersChangedDelegate2);
		}
	}

	public override event GarraTix.LoadersChangedDelegate OnAfterChanged
	{
		add
		{
			// Same lock-free pattern as OnBeforeChanged, applied to afterChanged.
			GarraTix.LoadersChangedDelegate loadersChangedDelegate = afterChanged;
			GarraTix.LoadersChangedDelegate loadersChangedDelegate2;
			do
			{
				loadersChangedDelegate2 = loadersChangedDelegate;
				GarraTix.LoadersChangedDelegate value2 = (GarraTix.LoadersChangedDelegate)Delegate.Combine(loadersChangedDelegate2, value);
				loadersChangedDelegate = Interlocked.CompareExchange(ref afterChanged, value2, loadersChangedDelegate2);
			}
			while ((object)loadersChangedDelegate != loadersChangedDelegate2);
		}
		remove
		{
			GarraTix.LoadersChangedDelegate loadersChangedDelegate = afterChanged;
			GarraTix.LoadersChangedDelegate loadersChangedDelegate2;
			do
			{
				loadersChangedDelegate2 = loadersChangedDelegate;
				GarraTix.LoadersChangedDelegate value2 = (GarraTix.LoadersChangedDelegate)Delegate.Remove(loadersChangedDelegate2, value);
				loadersChangedDelegate = Interlocked.CompareExchange(ref afterChanged, value2, loadersChangedDelegate2);
			}
			while ((object)loadersChangedDelegate != loadersChangedDelegate2);
		}
	}

	void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shellProvider)
	{
	}

	Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type t)
	{
		// Only IDeviceDataBase gets a recommendation: an empty first item and "PhotoLoader"; every
		// other type gets null.
		if (t == typeof(GarraTix.IDeviceDataBase))
		{
			return new Tuple<string, string>(string.Empty, "PhotoLoader");
		}
		return null;
	}

	IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
	{
		// type and element are passed by ref, so the switch below works on whatever values
		// ModuleKind leaves in them.
		ModuleKind(ref type, ref element);
		switch (type)
		{
		case SettingsType.Device:
			// Each case returns the default settings for one (type, element) pair;
			// GetModuleControls returns the matching controls for the same pair.
			return new IAutoGRAPHSettings[1]
			{
				new ModIndViewSettings
				{
					Saved = new SortedDictionary<string, ModIndSettingUserPass>()
				}
			};
		case SettingsType.Group:
			if (element == ElementType.Device)
			{
				return new IAutoGRAPHSettings[1]
				{
					new ModComSettings
					{
						viewMode = GroupViewMode.HIERARCHICAL
					}
				};
			}
			return null;
		case SettingsType.All:
			if (element == ElementType.Device)
			{
				return new IAutoGRAPHSettings[1]
				{
					new ModIndSettings
					{
						// Defaults for a new device module. Validation later clamps batchSize to
						// 20–1000 and parallelThreads to 2–16, so 30 and 8 already fall inside
						// those ranges.
						dontDownloadOldFiles = true,
						dontDownloadOldFilesTime = 12,
						batchSize = 30,
						parallelThreads = 8
					}
				};
			}
			if (element == ElementType.Group)
			{
				return new IAutoGRAPHSettings[1]
				{
					new DevIndSettings()
				};
			}
			return null;
		case SettingsType.GroupIndividual:
			if (element == ElementType.Group)
			{
				return new IAutoGRAPHSettings[2]
				{
					new DataSortSettings(),
					new DataSourceSettings()
				};
			}
			return null;
		default:
			return null;
		}
	}

	void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hs, Guid connectionId)
	{
	}

	public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
	{
		// Only the first shell passed in is kept; later calls with a different shell don't
		// overwrite it.
		if (ModuleShell == null)
		{
			ModuleShell = baseShellProvider;
		}
		ModuleKind(ref type, ref element);
		switch (type)
		{
		case SettingsType.Group:
			if (element == ElementType.Device)
			{
				OnlineDeviceProviderModComOptSheet onlineDeviceProviderModComOptSheet = new OnlineDeviceProviderModComOptSheet();
				return new ModuleControl[2]
				{
					onlineDeviceProviderModComOptSheet,
					new OnlineDeviceProviderModComOptViewSheet()
				};
			}
			return null;
		case SettingsType.Device:
		{
			OnlineDeviceProviderPanel onlineDeviceProviderPanel = new OnlineDeviceProviderPanel();
			PhotoLoaderPanel photoLoaderPanel = new PhotoLoaderPanel();
			// The photo loader panel gets this instance as its server-info source, so it reads
			// authentication results through GetAuthenticateResults.
			photoLoaderPanel.ShellInterface = baseShellProvider;
			photoLoaderPanel.ServerInfoProvider = this;
			return new ModuleControl[2]
			{
				onlineDeviceProviderPanel,
				photoLoaderPanel
			};
		}
		case SettingsType.All:
			switch (element)
			{
			case ElementType.Device:
			{
				OnlineDeviceProviderModIndOptSheet onlineDeviceProviderModIndOptSheet = new OnlineDeviceProviderModIndOptSheet();
				onlineDeviceProviderModIndOptSheet.Shell = baseShellProvider;
				return new OnlineDeviceProviderModIndOptSheet[1]
				{
					onlineDeviceProviderModIndOptSheet
				};
			}
			case ElementType.Group:
			{
				OnlineDeviceProviderDevInd onlineDeviceProviderDevInd = new OnlineDeviceProviderDevInd();
				onlineDeviceProviderDevInd.Text = "PhotoLoader";
				return new OnlineDeviceProviderDevInd[1]
				{
					onlineDeviceProviderDevInd
				};
			}
			}
			return null;
		case SettingsType.GroupIndividual:
			if (element == ElementType.Group)
			{
				OnlineDeviceProviderGrpIndOptSortSheet onlineDeviceProviderGrpIndOptSortSheet = new OnlineDeviceProviderGrpIndOptSortSheet();
				onlineDeviceProviderGrpIndOptSortSheet.Shell = Shell;
				OnlineDeviceProviderGrpIndOptSheet onlineDeviceProviderGrpIndOptSheet = new OnlineDeviceProviderGrpIndOptSheet();
				// The port shown on the group sheet comes from the module-individual settings
				// object, converted with To<ModIndSettings>.
				onlineDeviceProviderGrpIndOptSheet.Port = GarraTix.Extenders.SettingsExtenders.To<ModIndSettings>(modIndSettingsObject).initialPort;
				onlineDeviceProviderGrpIndOptSheet.ShellProvider = Shell;
				return new ModuleControl[2]
				{
					onlineDeviceProviderGrpIndOptSortSheet,
					onlineDeviceProviderGrpIndOptSheet
				};
			}
			return null;
		default:
			return null;
		}
	}

	/// <summary>
	/// Returns the settings together with a flag that is true only when a single GrpDevIndSettings
	/// was swapped for the result of its createNewSettings.
	/// </summary>
	SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider, object props, List<string> errors, Guid connectionId)
	{
		bool flag = false;
		IAutoGRAPHSettings[] array = props as IAutoGRAPHSettings[];
		if (array != null)
		{
			if (array.Length == 1)
			{
				// Example: props holding one GrpDevIndSettings is replaced by the new settings and
				// flag becomes true. If the replacement is not a non-empty settings array, the
				// check below returns it at once, unclamped.
				IAutoGRAPHSettings iAutoGRAPHSettings = ((IAutoGRAPHSettings[])props)[0];
				if (iAutoGRAPHSettings is GrpDevIndSettings)
				{
					props = ((GrpDevIndSettings)iAutoGRAPHSettings).createNewSettings();
					flag = true;
				}
			}
			if (!(props is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[])props).Length < 1)
			{
				return new SettingsValidateResult(flag, props);
			}
			// Only the first element is clamped, and only when it is a ModIndSettings; other
			// settings pass through unchanged.
			if (((IAutoGRAPHSettings[])props)[0] is ModIndSettings modIndSettings)
			{
				// Each field is written back through RangeClamp.Clamp. requestPeriod is bounded by
				// the smallest and largest RefreshIntervals. dontDownloadOldFilesTime gets a lower
				// bound of 1 and null for the upper bound. initialPort is limited to the TCP port
				// range 1–65535.
				modIndSettings.requestPeriod = RangeClamp.Clamp(modIndSettings.requestPeriod, RefreshIntervals.Min(), RefreshIntervals.Max());
				modIndSettings.dontDownloadOldFilesTime = RangeClamp.Clamp(modIndSettings.dontDownloadOldFilesTime, 1, null);
				modIndSettings.requestAttempts = RangeClamp.Clamp(modIndSettings.requestAttempts, 0, 10);
				modIndSettings.initialPort = RangeClamp.Clamp(modIndSettings.initialPort, 1, 65535);
				modIndSettings.batchSize = RangeClamp.Clamp(modIndSettings.batchSize, 20, 1000);
				modIndSettings.parallelThreads = RangeClamp.Clamp(modIndSettings.parallelThreads, 2, 16);
			}
		}
		return new SettingsValidateResult(flag, props);
	}

	Dictionary<HostEndPoint, ServerAuthenticateResult> GarraTix.UI.IServerInfo.GetAuthenticateResults()
	{
		// The copy is made while holding the lock on AuthResults, so callers get their own
		// dictionary and not the shared one.
		lock (AuthResults)
		{
			return new Dictionary<HostEndPoint, ServerAuthenticateResult>(AuthResults);
		}
	}

	public void RequestDataForElements(GarraTix.UI.IZennoDor shellProvider, GroupOrElementInfo[] elements)
	{
		// When ClearCanceledHostsList returns true, the element nodes are reloaded before new data
		// is requested.
		if (ClearCanceledHostsList())
		{
			ReloadElementNodes();
		}
		ModuleControl[] panels = shellProvider.GetMyPanels();
		DataRequester dataRequester;
		// Only the first panel is checked; when it isn't an OnlineDeviceProviderPanel, or no
		// panels exist, a DefaultDataRequester handles the request instead.
		if (panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel)
		{
			dataRequester = panels[0] as OnlineDeviceProviderPanel;
		}
		else
		{
			dataRequester = new DefaultDataRequester();
		}
		dataRequester.RequestDataForElements(elements);
	}
}
