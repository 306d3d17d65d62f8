using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI
{
    using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        [Serializable]
        private sealed class LambdaCache
        {
            public static Func<InstalledModule, bool> ModuleHasLayouts;
            public static Func<InstalledModule, IEnumerable<ModuleCaption>> ModuleLayoutsSelector;
            public static Func<ModuleCaption, bool> IsLayoutPresent;
            public static Func<InstalledModule, bool> ModuleHasLayoutsSecond;
            public static Func<InstalledModule, IEnumerable<ModuleCaption>> ModuleLayoutsSelectorSecond;
            public static Func<ModuleCaption, bool> IsLayoutPresentSecond;
            public static FormClosedEventHandler ClearActiveFormOnClosed;
            public static Func<KeyValuePair<string, ServerSecurityInfo>, bool> IsSecurityInfoHidden;
            public static Func<InstalledModule, Bar> ModuleBar;
            public static Func<Bar, bool> IsBarPresent;
            public static Func<InstalledModule, Bar> ModuleBarSecond;
            public static Func<Bar, bool> IsBarPresentSecond;
            public static Func<Bar, BarDockStyle> BarDockStyleSelector;
            public static Func<Bar, int> BarDockRowSelector;
            public static Func<Bar, int> BarDockColumnSelector;
            public static Func<Bar, int> BarDockRowSelectorSecond;
            public static Func<Bar, int> BarDockColumnSelectorSecond;
            public static Comparison<Layout> LayoutCaptionComparer;
            public static Func<InstalledModule, bool> ModuleHasLayoutsDirect;
            public static Func<ModuleCaption, bool> IsItemNotNull;
            public static Func<DockPanel, bool> IsDockPanelUnset;

            public static readonly LambdaCache Instance = new LambdaCache();

            internal bool CheckModuleHasLayouts(InstalledModule module)
            {
                return module.CaptionItems != null;
            }

            internal IEnumerable<ModuleCaption> GetModuleLayouts(InstalledModule module)
            {
                return module.CaptionItems;
            }

            internal bool CheckItemNotNull(ModuleCaption item)
            {
                return item != null;
            }

            internal bool CheckModuleLayoutsPresent(InstalledModule module)
            {
                return module.CaptionItems != null;
            }

            internal IEnumerable<ModuleCaption> GetModuleLayoutsSecond(InstalledModule module)
            {
                return module.CaptionItems;
            }

            internal bool CheckItemPresent(ModuleCaption item)
            {
                return item != null;
            }

            internal void ClearActiveForm(object sender, FormClosedEventArgs e)
            {
                AppBootstrap.ConstructorWindow = null;
            }

            internal bool CheckSecurityHidden(KeyValuePair<string, ServerSecurityInfo> entry)
            {
                return !entry.Value.showSecurity;
            }

            internal Bar GetModuleBar(InstalledModule module)
            {
                return module.ModuleBar;
            }

            internal bool CheckBarNotNull(Bar bar)
            {
                return bar != null;
            }

            internal Bar GetModuleBarSecond(InstalledModule module)
            {
                return module.ModuleBar;
            }

            internal bool CheckBarPresent(Bar bar)
            {
                return bar != null;
            }

            internal BarDockStyle GetBarDockStyle(Bar bar)
            {
                return bar.DockStyle;
            }

            internal int GetBarDockRow(Bar bar)
            {
                return bar.DockRow;
            }

            internal int GetBarDockColumn(Bar bar)
            {
                return bar.DockCol;
            }

            internal int GetBarDockRowSecond(Bar bar)
            {
                return bar.DockRow;
            }

            internal int GetBarDockColumnSecond(Bar bar)
            {
                return bar.DockCol;
            }

            internal int CompareLayoutCaptions(Layout first, Layout second)
            {
                return string.Compare(first.LayoutCaption.IndividualCaption, second.LayoutCaption.IndividualCaption, StringComparison.CurrentCulture);
            }

            internal bool CheckModuleHasLayoutsDirect(InstalledModule module)
            {
                return module.CaptionItems != null;
            }

            internal bool CheckItemNotNullSecond(ModuleCaption item)
            {
                return item != null;
            }

            internal bool CheckDockPanelUnset(DockPanel panel)
            {
                return panel.Dock == DockingStyle.Float;
            }
        }

        private sealed class FocusRestorer
        {
            public MainForm mainForm;
            public ButtonEdit editor;

            internal void FocusAfterTask(Task task)
            {
                mainForm.clearEditItem.Links[0].Focus();
                editor.Focus();
            }
        }

        private sealed class PopupLauncher
        {
            public MainForm Owner;
            public string PopupTitle;
            public string PopupText;
            public Image PopupImage;
            public object PopupTag;

            internal void ShowPopupNow()
            {
                Owner.ShowPopup(PopupTitle, PopupText, PopupImage, PopupTag);
            }
        }

        private sealed class AlertCloseContext
        {
            public MainForm Owner;
            public object Argument;

            internal void InvokeWithArgument()
            {
                Owner.CloseSearchUpdatesPopup(Argument);
            }
        }

#if ZENNODOR037 // 036 holds ClassicPanelMatcher: built from there
        private sealed class ClassicPanelMatcher
        {
            public ModuleCaption Target;

            internal bool MatchesPanelStore(ClassicPanelStore store)
            {
                return store.moduleName == Target.OwnerModule.Name && store.index == Target.DisplayOrder;
            }
        }
#endif

        private sealed class LayoutCaptionMatcher
        {
            public Layout Reference;

            internal bool MatchesReferenceCaption(Layout layout)
            {
                return layout.LayoutCaption.IndividualCaption == Reference.LayoutCaption.IndividualCaption;
            }
        }

#if ZENNODOR037 // 036 holds CaptionMatcher: built from there
        private sealed class CaptionMatcher
        {
            public string Caption;

            internal bool MatchesCaption(Layout layout)
            {
                return layout.LayoutCaption.IndividualCaption.Equals(Caption);
            }
        }
#endif

#if ZENNODOR037 // 036 holds SchemeIdMatcher: built from there
        private sealed class SchemeIdMatcher
        {
            public Guid SchemeId;

            internal bool MatchesSchemeGuid(AGScheme scheme)
            {
                return scheme.GUID == SchemeId;
            }
        }
#endif

        private sealed class DesktopNameHolder
        {
            public StoreMultiCaption Caption;

            internal bool MatchesStoreCaption(Layout layout)
            {
                return layout.LayoutCaption.IndividualCaption == Caption.IndividualCaption;
            }
        }

        private sealed class StartupContext
        {
            public MainForm Owner;
            public bool State;

            internal void ApplyState()
            {
                Owner.CheckForSchemeUpdates(State);
            }
        }

        private sealed class ProgressBarState
        {
            public MainForm Owner;
            public bool Busy;

            internal void ApplyWaitState()
            {
                Owner.EnableMainForm(Busy);
            }
        }

#if ZENNODOR037 // 036 holds SchemeSyncContext: built from there
        private sealed class SchemeSyncContext
        {
            public AGScheme Scheme;
            public SchemesSynchronizer Synchronizer;
            public MainForm Owner;
            public ISchemeLoader Loader;

            internal bool MatchesSchemeId(SchemeInfo info)
            {
                return info.Id == Scheme.GUID;
            }

            internal void HandleSyncItemClick(object sender, ItemClickEventArgs e)
            {
                Owner.ConfigureSyncButton(Synchronizer, Loader);
            }

            internal void HandleDownloadItemClick(object sender, ItemClickEventArgs e)
            {
                Owner.ConfigureDownloadButton(Synchronizer, Loader);
            }

            internal async void ReloadSchemeAsync()
            {
                await AppBootstrap.LoadSchemeAsync(Synchronizer.SchemeGuid, SchemeLoadMode.AfterSynchronization, null);
            }
        }
#endif

        private sealed class SyncFlowContext
        {
            public MainForm Owner;
            public SchemesSynchronizer Synchronizer;
            public ISchemeLoader Loader;
            public Action CachedRetryAction;

            internal void RunSyncFlow(bool confirmed, int mode)
            {
                SyncResultHolder result = new SyncResultHolder();
                if (!confirmed)
                {
                    return;
                }
                Owner.FirstFocusButton.Visibility = BarItemVisibility.Never;
                result.Succeeded = true;
                switch (mode)
                {
                    case 0:
                        ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 57693));
                        try
                        {
                            Owner.splashManager.ShowWaitForm();
                            Synchronizer.DownloadWithoutSynchronization(Loader, null, null);
                        }
                        finally
                        {
                            Owner.splashManager.CloseWaitForm();
                        }
                        break;
                    case 1:
                        Owner.Invoke(new Action(result.ConfirmBeforeSync));
                        if (!result.Succeeded)
                        {
                            Task.Factory.StartNew(new Action(Owner.CheckForUpdatesSilently));
                            return;
                        }
                        ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62081));
                        try
                        {
                            Owner.splashManager.ShowWaitForm();
                            Synchronizer.Synchronize(Loader, false, null, null, null, null);
                        }
                        finally
                        {
                            Owner.splashManager.CloseWaitForm();
                        }
                        break;
                    case 2:
                        Owner.Invoke(new Action(result.ConfirmBeforeFullSync));
                        if (!result.Succeeded)
                        {
                            Task.Factory.StartNew(new Action(Owner.CheckForUpdatesSilently));
                            return;
                        }
                        ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 58096));
                        try
                        {
                            Owner.splashManager.ShowWaitForm();
                            Synchronizer.Synchronize(Loader, true, null, null, null, null);
                        }
                        finally
                        {
                            Owner.splashManager.CloseWaitForm();
                        }
                        break;
                }
                if (mode >= 0)
                {
                    Owner.Invoke(CachedRetryAction ?? (CachedRetryAction = new Action(RunSyncFlowAsync)));
                }
                Owner.EnableMainForm(true);
            }

            internal async void RunSyncFlowAsync()
            {
                await AppBootstrap.OpenScheme(Synchronizer.SchemeGuid, LoadMode.Synchronization, null);
            }
        }

        private sealed class SyncResultHolder
        {
            public bool Succeeded;

            internal void ConfirmBeforeSync()
            {
                Succeeded = AppBootstrap.ConfirmSchemeClose(AppBootstrap.AppSettings, LoadMode.Normal);
            }

            internal void ConfirmBeforeFullSync()
            {
                Succeeded = AppBootstrap.ConfirmSchemeClose(AppBootstrap.AppSettings, LoadMode.Normal);
            }
        }

        private sealed class DownloadFlowContext
        {
            public MainForm Owner;
            public SchemesSynchronizer Synchronizer;
            public ISchemeLoader Loader;
            public Action CachedFlowAction;

            internal void RunDownloadFlow(bool confirmed, int mode)
            {
                if (!confirmed)
                {
                    return;
                }
                Owner.FirstFocusButton.Visibility = BarItemVisibility.Never;
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62583));
                try
                {
                    Owner.splashManager.ShowWaitForm();
                    Synchronizer.DownloadWithoutSynchronization(Loader, null, null);
                }
                finally
                {
                    Owner.splashManager.CloseWaitForm();
                }
                Owner.Invoke(CachedFlowAction ?? (CachedFlowAction = new Action(RunDownloadFlowAsync)));
                Owner.EnableMainForm(true);
            }

            internal async void RunDownloadFlowAsync()
            {
                await AppBootstrap.OpenScheme(Synchronizer.SchemeGuid, LoadMode.Synchronization, null);
            }
        }

        private sealed class DeferredInvokeContext
        {
            public MainForm Owner;
            public string Title;
            public string Detail;
            public Action<bool, int> Callback;

            internal void InvokeDeferred()
            {
                Owner.ShowInfoMessage(Title, Detail, Callback);
            }
        }

        private sealed class DeferredActionContext
        {
            public MainForm Owner;
            public string Title;
            public string Detail;
            public Action<bool, int> Callback;

            internal void InvokeDeferredAction()
            {
                Owner.ShowWarningMessage(Title, Detail, Callback);
            }
        }

        private sealed class BarCaptionUpdater
        {
            public MainForm Owner;
            public string Caption;

            internal void UpdateBarCaption()
            {
                Owner.statusInfoItem.Caption = Caption;
                Owner.statusInfoItem.Refresh();
            }
        }

        private sealed class ItemNameContext
        {
            public MainForm Owner;
            public string Name;

            internal void ApplyName()
            {
                Owner.SetOleTextCaption(Name);
            }
        }

#if ZENNODOR037 // 036 holds MaxState: built from there
        private sealed partial class MaxState
        {
            public MainForm Form;
            public Action<int> OnProgress;
            public int Percent;
        }
#endif
    }
}
