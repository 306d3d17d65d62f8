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
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DryIoc;
using MsgPack.Serialization;
using NLog;

#nullable disable
internal static partial class AppBootstrap
{
  [Serializable]
  private sealed class DelegateFactories
  {
    public static readonly DelegateFactories DelegateSource = new DelegateFactories();
    public static Func<Rules, Rules> RulesTransform;
    public static ZennoDor.FastReportsExtFunctions.GetSerialNumber SerialNumberGetter;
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
    public static Func<string, bool> EndsWithFilter;
    public static Action ModifySchemeCallback;
    public static Func<ZennoDor.InstalledModule, bool> InstalledModuleFilter;
    public static Func<ModuleCaption, bool> ItemNotNullFilter;
    public static Func<ModuleCaption, bool> ItemNotNullFilterB;
    public static Func<DockPanel, bool> DockPanelFilter;
    public static Func<DockPanel, bool> DockPanelHiddenFilter;
    public static Func<ModuleCaption, bool> ItemNotNullFilterC;
    public static Func<ZennoDor.InstalledModule, ISettingsEventRaiser> SettingsEventRaiserSelector;
    public static Func<ISettingsEventRaiser, bool> SettingsEventRaiserFilter;
    public static Action RefreshAction;

    internal Rules IdentityRules(Rules e) => e;

    internal int? GetSerialNumber(Guid elementGuid, ElementType elementType) => AppSettings.GetSerialNumber(elementGuid, elementType);

    internal ILocale CreateLocale(IResolverContext resolver) => new LocaleImpl(null, MainWindow, ZennoDor.Classes.GlobalSettingsConstructor.availableModules);

    internal IDataViewerFormatters CreateDataViewerFormatters(IResolverContext resolver) => new DataViewerFormatters(resolver.Resolve<ILocale>().LocalizationStorage.CommonFields, new AddressBaseProvider());

    internal IStageHintRenderer CreateStageHintRenderer(IResolverContext resolver) => new StageHintRenderer(resolver.Resolve<IDataViewerFormatters>());

    internal BaseMemberStorage CreateMemberStorage(IResolverContext resolver) => new BaseMemberStorage(resolver.Resolve<ILogger>(), resolver.Resolve<ILocale>().LocalizationStorage);

    internal ITimeZoneProvider CreateTimeZoneProvider(IResolverContext resolver) => new FixedTimeZoneProvider(TimeZoneInfo.Local);

    internal ISchemeItemsStorage CreateSchemeItemsStorage(IResolverContext resolver)
    {
      ILogger logger = resolver.Resolve<ILogger>();
      FullSchemeFileNameGenerator generator = resolver.Resolve<FullSchemeFileNameGenerator>();
      return new SchemeItemsStorage(new FilesSchemeContentStorage(logger, generator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(generator)));
    }

    internal MessagePackSerializer<AutoGRAPHSettings[]> CreateSettingsSerializer(
      IResolverContext resolver)
    {
      return MessagePackSerializer.Get<AutoGRAPHSettings[]>(resolver.Resolve<SerializationContext>());
    }

    internal ISchemeSerializer CreateSchemeSerializer(IResolverContext resolver) => new SharpSchemeSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings);

    // The schemes in the schemes folder, one content store each (as 037's, which adds the backups and the old format).
    internal ISchemeStorage CreateSchemeStorage(IResolverContext resolver)
    {
      ILogger logger = resolver.Resolve<ILogger>();
      FullSchemeFileNameGenerator generator = resolver.Resolve<FullSchemeFileNameGenerator>();
      var quantSchemeStorage = new ZennoDor.UI.SchemeStorage.QuantSchemeStorage(logger, generator, new FilesSchemeContentStorage(logger, generator),
        new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(generator)), resolver.Resolve<ISchemeSerializer>(), resolver.Resolve<IElementSerializer>());
      return new LogTimeSchemeStorage(logger, new ZennoDor.UI.SchemeStorage.CombinedSchemeStorage(logger, quantSchemeStorage));
    }

    internal ILogger CreateLogger(IResolverContext resolver) => new GarraTix.Logger.ConstPrefixLogger(resolver.Resolve<ILogger>(), "<SchemeIO>");

    internal bool EndsWithSuffix(string e) => e.EndsWith(".xml");

    internal void ResetGlobalSettings()
    {
      foreach (ZennoDor.InstalledModule module in AppSettings.installedModules)
        ((ZennoDor.UI.Classes.InstalledModule) (object) module).ClearReferences();
      ModulesInitialized = false;
      AppSettings.installedModules.Clear();
      AppSettings.deviceDataHandlerModule = null;
      AppSettings.techControlModule = null;
      AppSettings.informerModule = null;
      AppSettings.processedAreaCalculationModule = null;
      AppSettings.oleServerModule = null;
      AppSettings.settingsLoggerModule = null;
      AppSettings.propertiesRegistryModule = null;
      AppSettings.timeZoneSelectorModule = null;
      AppSettings.serialNumberSelectorModule = null;
      AppSettings.mainImageSelectorModule = null;
      AppSettings.activeModule = null;
      IsLoading = false;
    }

    internal bool HasParentModule(ZennoDor.InstalledModule e) => e != null && e.parentModule != null;

    internal bool IsItemPresent(ModuleCaption e) => e != null;

    internal bool IsItemAssigned(ModuleCaption e) => e != null;

    internal bool HasFloatingDocuments(DockPanel e)
    {
      FloatingDocumentMatcher matcher = new FloatingDocumentMatcher();
      matcher.Panel = e;
      return matcher.Panel.Dock != DockingStyle.Float || MainWindow.tabbedView.Documents.Any<BaseDocument>(new Func<BaseDocument, bool>(matcher.IsFloatingDocument));
    }

    internal bool IsDockPanelShown(DockPanel e) => e.Visibility != DockVisibility.Hidden;

    internal bool IsControlPresent(ModuleCaption e) => e != null;

    internal ISettingsEventRaiser GetSettingsEventRaiser(ZennoDor.InstalledModule e) => e.ShellProvider as ISettingsEventRaiser;

    internal bool IsEventRaiserPresent(ISettingsEventRaiser e) => e != null;

    internal void ReleaseResources() => FullScreenWindow.CopyLayoutFromFullScreen();
  }

  private sealed class CaptionRefresher
  {
    public ZennoDor.UI.Classes.GlobalSettings GlobalSettingsRef;

    internal void RefreshCaptions()
    {
      MainWindow.UpdateSchemeItemsState();
      MainWindow.UpdateSaveItemState();
      MainWindow.UpdateCaptions(this.GlobalSettingsRef.CurrentScheme);
      MainWindow.UpdateOpenItemState();
    }
  }

  private sealed class LayoutCaptionFilter
  {
    public StoreMultiCaption CaptionStore;

    internal bool MatchesCaption(Layout e) => e.LayoutCaption.IndividualCaption.Equals((object) this.CaptionStore.IndividualCaption);
  }

  private sealed class SaveNewerSchemeWarning
  {
    public bool ErrorShown;

    internal void ShowSaveNewerSchemeError()
    {
      XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveNewerSchemeError, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      this.ErrorShown = false;
    }
  }

  private sealed class RenameDialogPresenter
  {
    public SchemeRenameForm RenameForm;

    internal void ShowRenameDialog()
    {
      this.RenameForm.ShowDialog(MainWindow);
    }
  }

  private sealed class AssemblyNameMatcher
  {
    public string AssemblyName;

    internal bool MatchesAssemblyName(Assembly e) => e.GetName().Name.Equals(this.AssemblyName, StringComparison.OrdinalIgnoreCase);
  }

  private sealed class SchemeLoader
  {
    public Guid SchemeGuid;
    public LoadMode SchemeSource;

    [StructLayout(LayoutKind.Auto)]
    internal struct LoadSchemeStateMachine : IAsyncStateMachine
    {
      public int State;
      public AsyncTaskMethodBuilder Builder;
      public SchemeLoader Owner;
      private TaskAwaiter Awaiter;

      void IAsyncStateMachine.MoveNext()
      {
        int state = this.State;
        SchemeLoader owner = this.Owner;
        try
        {
          TaskAwaiter awaiter;
          if (state != 0)
          {
            awaiter = OpenScheme(owner.SchemeGuid, owner.SchemeSource, null).GetAwaiter();
            if (!awaiter.IsCompleted)
            {
              this.State = 0;
              this.Awaiter = awaiter;
              this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
              return;
            }
          }
          else
          {
            awaiter = this.Awaiter;
            this.Awaiter = default(TaskAwaiter);
            this.State = -1;
          }
          awaiter.GetResult();
        }
        catch (Exception ex)
        {
          this.State = -2;
          this.Builder.SetException(ex);
          return;
        }
        this.State = -2;
        this.Builder.SetResult();
      }

      [DebuggerHidden]
      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine value)
      {
        this.Builder.SetStateMachine(value);
      }
    }
  }

  private sealed class ControlSelector
  {
    public bool UseAlternate;
    public Func<ModuleCaption, Control> ControlGetter;

    internal Control SelectControl(ModuleCaption e) => !this.UseAlternate ? e.HostControl : e.PanelControl;
  }

  private sealed class FloatingDocumentMatcher
  {
    public DockPanel Panel;

    internal bool IsFloatingDocument(BaseDocument e) => e.Control == this.Panel.FloatForm;
  }

  private sealed class ActiveControlSelector
  {
    public bool UseAlternate;
    public Func<ModuleCaption, Control> ControlGetter;

    internal Control SelectControl(ModuleCaption e) => !this.UseAlternate ? e.HostControl : e.PanelControl;
  }

  private sealed class ElementFilterContext
  {
    public IList<Guid> GuidList;

    internal bool ContainsGroupGuid(GroupStore e) => this.GuidList.Contains(e.GUID);

    internal bool ContainsElementGroupGuid(ElementStore e) => this.GuidList.Contains(e.GUID);
  }

  [StructLayout(LayoutKind.Auto)]
  private struct SchemeResetStateMachine : IAsyncStateMachine
  {
    public int State;
    public AsyncTaskMethodBuilder Builder;
    private TaskAwaiter Awaiter;

    void IAsyncStateMachine.MoveNext()
    {
      int state = this.State;
      try
      {
        TaskAwaiter awaiter;
        if (state != 0)
        {
          MainWindow.ActiveControl = null;
          MainWindow.Clear();
          AppSettings.includedSchemes.Clear();
          AppSettings.CurrentScheme = null;
          if (AppSettings.techControlModule != null)
            ((ITechControl) AppSettings.techControlModule.Module).MileagesUpdated -= new EventHandler(AppSettings.GlobalSettings_MileagesUpdated);
          CloseAllModules();
          RebuildDockLayout();
          awaiter = AppSettings.ModifySchemeAsync(DelegateFactories.ModifySchemeCallback ?? (DelegateFactories.ModifySchemeCallback = new Action(DelegateFactories.DelegateSource.ResetGlobalSettings))).GetAwaiter();
          if (!awaiter.IsCompleted)
          {
            this.State = 0;
            this.Awaiter = awaiter;
            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
            return;
          }
        }
        else
        {
          awaiter = this.Awaiter;
          this.Awaiter = default(TaskAwaiter);
          this.State = -1;
        }
        awaiter.GetResult();
        AppSettings.progressBar.OLEText = MainWindow.FormatClientCountMessage(MainWindow.oleClientCount);
        MainWindow.ResetActivePanel();
        MainWindow.DesktopCaption = null;
        MainWindow.ModuleSchemeMap.Clear();
        MainWindow.ModuleSchemeBackup.Clear();
        MainWindow.DetachLinkItems();
        MainWindow.dockManager.Clear();
        MainWindow.dockManager.ForceInitialize();
        GC.Collect();
      }
      catch (Exception ex)
      {
        this.State = -2;
        this.Builder.SetException(ex);
        return;
      }
      this.State = -2;
      this.Builder.SetResult();
    }

    [DebuggerHidden]
    void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine value)
    {
      this.Builder.SetStateMachine(value);
    }
  }

#if STATE_MACHINE_TWINS // the state machine of LoadSchemeAsync (Program.cs, where the method stands in source), without its MoveNext
  [StructLayout(LayoutKind.Auto)]
  private partial struct SaveSchemeStateMachine : IAsyncStateMachine
  {
    public int State;
    public AsyncTaskMethodBuilder Builder;
    public bool HasResult;
    public SchemeLoadingResult LoadResult;
    public Guid SchemeGuid;
    public ShellSettingsStore SettingsStore;
    private TaskAwaiter Awaiter;
  }
#endif
}
