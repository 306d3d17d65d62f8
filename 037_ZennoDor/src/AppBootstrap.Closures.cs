using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DryIoc;
using MsgPack.Serialization;
using NLog;
internal static partial class AppBootstrap
{
	[Serializable]
	private sealed class DelegateCache
	{
		public static Func<Rules, Rules> ContainerRulesFactory;

		public static ZennoDor.FastReportsExtFunctions.GetSerialNumber SerialNumberProvider;

		public static Func<IResolverContext, ILocale> LocaleFactory;

		public static Func<IResolverContext, IDataViewerFormatters> DataViewerFormattersFactory;

		public static Func<IResolverContext, IStageHintRenderer> StageHintRendererFactory;

		public static Func<IResolverContext, BaseMemberStorage> MemberStorageFactory;

		public static Func<IResolverContext, ITimeZoneProvider> TimeZoneProviderFactory;

		public static Func<IResolverContext, ISchemeItemsStorage> SchemeItemsStorageFactory;

		public static Func<IResolverContext, MessagePackSerializer<AutoGRAPHSettings[]>> SettingsSerializerFactory;

		public static Func<IResolverContext, ISchemeSerializer> SchemeSerializerFactory;

		public static Func<IResolverContext, ILogger> LoggerFactory;

		public static Func<IResolverContext, ISchemeStorage> SchemeStorageFactory;

		public static Func<string, bool> ExtensionMatcher;

		public static Action ResetAction;

		public static Func<ZennoDor.InstalledModule, bool> ModuleFilter;

		public static Func<ModuleCaption, bool> ControlFilter;

		public static Func<ModuleCaption, bool> ControlVisibilityFilter;

		public static Func<DevExpress.XtraBars.Docking.DockPanel, bool> DockPanelFilter;

		public static Func<DevExpress.XtraBars.Docking.DockPanel, bool> DockPanelVisibleFilter;

		public static Func<ModuleCaption, bool> ControlPresenceFilter;

		public static Func<ZennoDor.InstalledModule, ZennoDor.UI.ISettingsEventRaiser> SettingsRaiserSelector;

		public static Func<ZennoDor.UI.ISettingsEventRaiser, bool> SettingsRaiserFilter;

		public static Action ModuleClearAction;

		public static readonly DelegateCache Instance = new DelegateCache();

		internal Rules PassThroughRules(Rules e)
		{
			return e;
		}

		internal int? GetElementSerialNumber(Guid elementGuid, ElementType elementType)
		{
			return Settings.GetSerialNumber(elementGuid, elementType);
		}

		internal ILocale CreateLocale(IResolverContext e)
		{
			return new LocaleImpl(null, MainWindow, ZennoDor.Classes.GlobalSettingsConstructor.availableModules);
		}

		internal IDataViewerFormatters CreateDataViewerFormatters(IResolverContext e)
		{
			return new DataViewerFormatters(e.Resolve<ILocale>().LocalizationStorage.CommonFields, new AddressBaseProvider());
		}

		internal IStageHintRenderer CreateStageHintRenderer(IResolverContext e)
		{
			return new StageHintRenderer(e.Resolve<IDataViewerFormatters>());
		}

		internal BaseMemberStorage CreateMemberStorage(IResolverContext e)
		{
			return new BaseMemberStorage(e.Resolve<ILogger>(), e.Resolve<ILocale>().LocalizationStorage);
		}

		internal ITimeZoneProvider CreateTimeZoneProvider(IResolverContext e)
		{
			return new FixedTimeZoneProvider(TimeZoneInfo.Local);
		}

		internal ISchemeItemsStorage CreateSchemeItemsStorage(IResolverContext e)
		{
			ILogger logger = e.Resolve<ILogger>();
			FullSchemeFileNameGenerator fullSchemeFileNameNameGenerator = e.Resolve<FullSchemeFileNameGenerator>();
			return new SchemeItemsStorage(new FilesSchemeContentStorage(logger, fullSchemeFileNameNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fullSchemeFileNameNameGenerator)));
		}

		internal MessagePackSerializer<AutoGRAPHSettings[]> CreateSettingsSerializer(IResolverContext e)
		{
			return MessagePackSerializer.Get<AutoGRAPHSettings[]>(e.Resolve<SerializationContext>());
		}

		internal ISchemeSerializer CreateSchemeSerializer(IResolverContext e)
		{
			return new SharpSchemeSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings);
		}

		internal ILogger CreatePrefixedLogger(IResolverContext e)
		{
			return new GarraTix.Logger.ConstPrefixLogger(e.Resolve<ILogger>(), "");
		}

		internal ISchemeStorage CreateSchemeStorage(IResolverContext e)
		{
			FullSchemeFileNameGenerator fullSchemeFileNameGenerator = e.Resolve<FullSchemeFileNameGenerator>();
			OldSchemeStorage oldSchemeStorage = new OldSchemeStorage(e.Resolve<ILogger>(""), e.Resolve<IStorage>(), fullSchemeFileNameGenerator);
			BackUpQuantSchemeStorage backUpQuantSchemeStorage = new BackUpQuantSchemeStorage(e.Resolve<ILogger>(""), fullSchemeFileNameGenerator, new FilesSchemeContentStorage(e.Resolve<ILogger>(""), fullSchemeFileNameGenerator), new FilesSchemeContentStorage(e.Resolve<ILogger>(""), new SyncFullSchemeFileNameGenerator(fullSchemeFileNameGenerator)), e.Resolve<ISchemeSerializer>(), e.Resolve<IElementSerializer>());
			return new LogTimeSchemeStorage(e.Resolve<ILogger>(""), new CombinedSchemeStorage(e.Resolve<ILogger>(""), new ISchemeStorage[] { backUpQuantSchemeStorage, oldSchemeStorage }));
		}

		internal bool IsSchemeFile(string e)
		{
			return e.EndsWith("-sel.dll");
		}

		internal void ClearModuleReferences()
		{
			foreach (ZennoDor.InstalledModule installedModule in Settings.installedModules)
			{
				((ZennoDor.UI.Classes.InstalledModule)installedModule).ClearReferences();
			}
			ModulesInitialized = false;
			Settings.installedModules.Clear();
			Settings.deviceDataHandlerModule = null;
			Settings.techControlModule = null;
			Settings.informerModule = null;
			Settings.processedAreaCalculationModule = null;
			Settings.oleServerModule = null;
			Settings.settingsLoggerModule = null;
			Settings.propertiesRegistryModule = null;
			Settings.timeZoneSelectorModule = null;
			Settings.serialNumberSelectorModule = null;
			Settings.mainImageSelectorModule = null;
			Settings.activeModule = null;
			IsLoading = false;
		}

		internal bool HasParentModule(ZennoDor.InstalledModule e)
		{
			if (e != null && e.parentModule != null)
			{
				return true;
			}
			return false;
		}

		internal bool HasControl(ModuleCaption e)
		{
			return e != null;
		}

		internal bool HasDocumentControl(ModuleCaption e)
		{
			return e != null;
		}

		internal bool ShouldShowPanel(DevExpress.XtraBars.Docking.DockPanel e)
		{
			DevExpress.XtraBars.Docking.DockPanel linkedModuleProperiesPanel = e;
			if (linkedModuleProperiesPanel.Dock == DockingStyle.Float && !((IEnumerable<BaseDocument>)MainWindow.tabbedView.Documents).Any((Func<BaseDocument, bool>)((BaseDocument doc) => doc.Control == linkedModuleProperiesPanel.FloatForm)))
			{
				return false;
			}
			return true;
		}

		internal bool IsPanelHidden(DevExpress.XtraBars.Docking.DockPanel e)
		{
			return e.Visibility != DockVisibility.Hidden;
		}

		internal bool IsControlAvailable(ModuleCaption e)
		{
			return e != null;
		}

		internal ZennoDor.UI.ISettingsEventRaiser GetSettingsEventRaiser(ZennoDor.InstalledModule e)
		{
			return e.ShellProvider as ZennoDor.UI.ISettingsEventRaiser;
		}

		internal bool HasSettingsEventRaiser(ZennoDor.UI.ISettingsEventRaiser e)
		{
			return e != null;
		}

		internal void ReleaseResources()
		{
			FullScreenWindow.CopyLayoutFromFullScreen();
		}
	}
	private sealed class SaveContext
	{
		public ZennoDor.UI.Classes.GlobalSettings CapturedSettings;

	}
	private sealed class DesktopContext
	{
		public GarraTix.StoreMultiCaption Caption;

		internal bool MatchesLayoutCaption(ZennoDor.Layout e)
		{
			return e.LayoutCaption.IndividualCaption.Equals(Caption.IndividualCaption);
		}
	}
	private sealed class SaveErrorNotifier
	{
		public bool SaveErrorShown;

		internal void ShowSaveError()
		{
			XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveNewerSchemeError, Settings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			SaveErrorShown = false;
		}
	}
	private sealed class RenameContext
	{
		public ZennoDor.UI.SchemeRenameForm RenameForm;

		internal void ShowRenameDialog()
		{
			RenameForm.ShowDialog(MainWindow);
		}
	}
#if ZENNODOR037 // 036 holds AssemblyNameMatcher: built from there
	private sealed class AssemblyNameMatcher
	{
		public string AssemblyName;

		internal bool MatchesAssemblyName(Assembly e)
		{
			return e.GetName().Name.Equals(AssemblyName, StringComparison.OrdinalIgnoreCase);
		}
	}
#endif
	private sealed class AsyncModuleRegistrar
	{
		public Guid ModuleGuid;

		public LoadMode ModuleDescriptor;

		[StructLayout(LayoutKind.Auto)]
		internal struct RegistrationStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public AsyncModuleRegistrar Owner;

			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				AsyncModuleRegistrar registrar = Owner;
				try
				{
					TaskAwaiter taskAwaiter;
					if (num != 0)
					{
						taskAwaiter = OpenScheme(registrar.ModuleGuid, registrar.ModuleDescriptor, null).GetAwaiter();
						if (!taskAwaiter.IsCompleted)
						{
							num = (State = 0);
							Awaiter = taskAwaiter;
							Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
							return;
						}
					}
					else
					{
						taskAwaiter = Awaiter;
						Awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					taskAwaiter.GetResult();
				}
				catch (Exception exception)
				{
					State = -2;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}
	}
#if ZENNODOR037 // 036 holds ControlSelector: built from there
	private sealed class ControlSelector
	{
		public bool UseAlternateControl;

		public Func<ModuleCaption, Control> ControlGetter;

		internal Control SelectControl(ModuleCaption e)
		{
			if (!UseAlternateControl)
			{
				return e.CaptionControl;
			}
			return e.PanelControl;
		}
	}
#endif
	private sealed class FloatPanelMatcher
	{
		public DevExpress.XtraBars.Docking.DockPanel FloatPanel;

		internal bool MatchesFloatForm(BaseDocument e)
		{
			return e.Control == FloatPanel.FloatForm;
		}
	}
	private sealed class PanelDockContext
	{
		public bool UseSecondaryControl;

		public Func<ModuleCaption, Control> SecondaryControlGetter;

		internal Control SelectSecondaryControl(ModuleCaption e)
		{
			if (!UseSecondaryControl)
			{
				return e.HostControl;
			}
			return e.PanelControl;
		}
	}
	private sealed class GuidFilter
	{
		public IList<Guid> AllowedGuids;

		internal bool MatchesGroupStore(ZennoDor.GroupStore e)
		{
			return AllowedGuids.Contains(e.GUID);
		}

		internal bool MatchesElementStore(ZennoDor.ElementStore e)
		{
			return AllowedGuids.Contains(((ZennoDor.GroupStore)e).GUID);
		}
	}
#if ZENNODOR037 // half a state machine: its MoveNext (the async method it runs) is in no file
	[StructLayout(LayoutKind.Auto)]
	private partial struct PendingStateMachine : IAsyncStateMachine
	{
		public int State;

		public AsyncTaskMethodBuilder Builder;

		private TaskAwaiter Awaiter;
	}
#endif
}
