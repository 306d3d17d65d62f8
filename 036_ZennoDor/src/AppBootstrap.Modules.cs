/*
 * Startup-side helpers for the main window and its installed modules. They cover certificate
 * checks against thumbprint sets, restart prompts, closing modules and tearing down their dock
 * panels, version checks on the current scheme, tracking which dock panel's module is active,
 * draining queued events during loading, and picking theme and layout-dependent icons. Module
 * teardown runs in two steps: closing the modules disposes their views, and rebuilding the dock
 * layout removes their bars and panels.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using ZennoDor;
using ZennoDor.UI;
using ZennoDor.UI.Extenders;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using InstalledModule = ZennoDor.UI.Classes.InstalledModule;
using Properties = ZennoDor.UI.Properties;

internal static partial class AppBootstrap
{
    /// <summary>
    /// Accepts a certificate with no policy errors, or whose hash string is in openedSchemeNames.
    /// It rejects one found in closedSchemeNames without logging, and logs and rejects any other,
    /// so only unknown failing certificates reach the log.
    /// </summary>
    private static bool ValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == SslPolicyErrors.None) return true;
        string certThumbPrint = cert.GetCertHashString();
        // Each set is read under its own lock because the sets are shared state.
        lock (openedSchemeNames)
            if (openedSchemeNames.Contains(certThumbPrint)) return true;
        lock (closedSchemeNames)
            if (closedSchemeNames.Contains(certThumbPrint)) return false;

        GlobalSettings.LogInfo("Отклонён сертификат (" + sslPolicyErrors + "): " + string.Join("; ", new string[] { cert.Issuer, cert.Subject }));
        return false;
    }

    private static void HandleUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        // Marking the exception observed before logging it means it is only recorded, not
        // escalated further.
        e.SetObserved();
        GlobalSettings.LogError("В приложении необработанное исключение", e.Exception);
    }

    public static void PromptRestart(string reason = null)
    {
        // IsRestoring gates the prompt and is cleared before the dialog opens, so a later call
        // shows nothing even if the user cancels this one.
        if (!IsRestoring) return;
        IsRestoring = false;
        var askReboot = GlobalSettings.CommonFields.str_RebootShellQuestion;
        if (!string.IsNullOrWhiteSpace(reason))
            askReboot += Environment.NewLine + Environment.NewLine + reason;
        if (XtraMessageBox.Show(askReboot, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
        // IsClosing is set before the main window closes, so close handling can tell this shutdown
        // is a requested restart.
        IsClosing = true;
        MainWindow.Close();
    }

    [Obsolete("Use async method")]
    internal static void RunLegacyOperation(Guid schemeId, LoadMode mode)
    {
        // StartNew wraps the task that OpenScheme returns, so Result yields that inner task, and
        // Wait blocks the caller until the scheme has finished opening.
        Task.Factory.StartNew(() => OpenScheme(schemeId, mode, null)).Result.Wait();
    }

    private static void ClearElementContainers()
    {
        // Each container is set to an empty array rather than null.
        AppSettings.Devices.Set(Array.Empty<ElementNode>());
        AppSettings.Tasks.Set(Array.Empty<ElementNode>());
        AppSettings.Implements.Set(Array.Empty<ElementNode>());
        AppSettings.GeoFences.Set(Array.Empty<ElementNode>());
        AppSettings.Drivers.Set(Array.Empty<ElementNode>());
    }

    internal static void CloseAllModules()
    {
        foreach (InstalledModule module in AppSettings.installedModules)
            try
            {
                // Linked modules that still have a module bar are closed before their owner. An
                // exception stops only the current module, is logged, and the loop moves on to the
                // next one.
                foreach (var m in module.LinkedModules?.Where(x => (x as InstalledModule)?.ModuleBar != null) ?? Array.Empty<ZennoDor.InstalledModule>()) CloseModule((InstalledModule)m);
                CloseModule(module);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("Ошибка при закрытии прив¤занного модул¤", ex, module);
            }
    }

    private static void CloseModule(InstalledModule module)
    {
        var m = module.Module;
        var sp = module.ShellProvider;
        // The module is closed through its own shell provider before its views are disposed, and
        // views that are null are skipped.
        m.Close(sp);
        if (module.CaptionItems != null)
            foreach (var tab in module.CaptionItems.Where(x => x.ModuleView != null))
                tab.ModuleView.Dispose();
    }

    private static void RebuildDockLayout()
    {
        var fc = MainWindow.dockManager.Form;
        // BeginUpdate runs only when the dock manager has a form, and EndUpdate checks the same
        // condition, so the two calls stay paired unless the form changes in between.
        if (fc != null)
            MainWindow.dockManager.BeginUpdate();
        foreach (InstalledModule module in AppSettings.installedModules)
        {
            MainWindow.RemoveModuleBar(module);
            if (module.CaptionItems != null)
            {
                foreach (var tab in module.CaptionItems.Where(x => x != null))
                    MainWindow.ReleaseModulePanel(tab);
                // Clearing CaptionItems means later calls such as UpdateModuleControls find no
                // tabs for the module.
                module.CaptionItems = null;
            }
        }

        if (MainWindow.dockManager.Form != null)
            MainWindow.dockManager.EndUpdate();
    }

    private static bool IsSchemeFromNewerVersion()
    {
        if (AppSettings.CurrentScheme == null) return false;

        // A missing or unparseable creator version counts as not newer. For example, "2.1.0"
        // against an assembly at 2.0.5 returns true.
        if (!Version.TryParse(AppSettings.CurrentScheme.CreatedByVersion, out var sv)) return false;

        if (sv <= Assembly.GetExecutingAssembly().GetName().Version) return false;

        return true;
    }

    private static bool ConfirmOpenNewerScheme()
        => XtraMessageBox.Show(GlobalSettings.CommonFields.str_OpenNewerSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

    internal static void RefreshMainFormState()
    {
        var s = AppSettings.CurrentScheme;
        if (s != null)
        {
            // The scheme is flagged as modified before the window refreshes, so the captions drawn
            // next reflect that flag. MarkDirty runs even when no scheme is open.
            AppSettings.CurrentScheme.WasModified = true;
            MainWindow.UpdateSchemeState();
            MainWindow.FinishConstructorSchemeRefresh();
            MainWindow.UpdateCaptions(AppSettings.CurrentScheme);
        }
        MainWindow.MarkDirty();
    }

    internal static void UpdateModuleControls(InstalledModule module, bool pin)
    {
        if (module.CaptionItems == null) return;
        foreach (var tab in module.CaptionItems.Where(x => x.ModuleView != null))
            MainWindow.ApplyItemCaptions(tab, pin);
    }

    internal static void PaintDockPanel(object sender, PaintEventArgs e)
    {
        var panel = (DevExpress.XtraBars.Docking.DockPanel)sender;
        var tag = (Tuple<InstalledModule, object>)panel.Tag;
        if (tag != null)
            InstalledModuleExtenders.DrawPanelBorder(tag.Item1, panel, (InstalledModule)AppSettings.activeModule, e.Graphics);
    }

    internal static void ActivateDockPanel(DevExpress.XtraBars.Docking.DockPanel dockPanel, bool domainChanged)
    {
        var prevModule = (InstalledModule)AppSettings.activeModule;
        InstalledModule nextModule = null;
        if (dockPanel != null)
        {
            var tag = (Tuple<InstalledModule, object>)dockPanel.Tag;
            // A null panel, a panel with no tag, or a tag holding a deleted module all leave no
            // module active.
            if (tag != null && !tag.Item1.deleted)
                nextModule = tag.Item1;
        }
        if (AppSettings.activeModule == nextModule) return;
        AppSettings.activeModule = nextModule;
        // When the domain changed, only the newly active module is redrawn. Otherwise the previous
        // module is redrawn too, so it loses its active border.
        if (domainChanged)
        {
            InstalledModuleExtenders.DrawModulePanels(nextModule, (InstalledModule)AppSettings.activeModule);
            return;
        }
        InstalledModuleExtenders.DrawModulePanels(prevModule, (InstalledModule)AppSettings.activeModule);
        InstalledModuleExtenders.DrawModulePanels(nextModule, (InstalledModule)AppSettings.activeModule);
    }

    internal static void RaiseQueuedEvents()
    {
        // Events are raised only while loading. The queue is drained completely, and a failure in
        // one event is logged without stopping the rest.
        if (!IsLoading) return;
        while (PendingEvents.Count > 0)
        {
            try
            {
                PendingEvents.Dequeue().Raise(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("Event did not raise the exception", ex);
            }
        }
    }

    internal static IEnumerable<ISettingsEventRaiser> GetSettingsEventRaisers()
        => AppSettings.installedModules.Select(x => x.Module as ISettingsEventRaiser).Where(x => x is not null);

    internal static void GetRtlIcons(Color backColor, out Bitmap updateImage, out Bitmap moveDownImage, out Bitmap moveUpImage, out Bitmap logger2logoImage)
    {
        // A background counts as light only when all three channels are at least 128. For example,
        // (200,200,200) picks the first set, while (200,100,200) picks the second.
        if (backColor.R >= 128 && backColor.G >= 128 && backColor.B >= 128)
        {
            updateImage = Properties.Resources.xcs;
            moveDownImage = Properties.Resources.xcm;
            moveUpImage = Properties.Resources.xcn;
            logger2logoImage = Properties.Resources.xcz;
        }
        else
        {
            updateImage = Properties.Resources.xdh;
            moveDownImage = Properties.Resources.xdi;
            moveUpImage = Properties.Resources.xcr;
            logger2logoImage = Properties.Resources.xdg;
        }
        if (MainWindow.RightToLeft == RightToLeft.Yes)
        {
            // In right-to-left layout each bitmap is mirrored in place with a horizontal flip.
            updateImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            moveDownImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            moveUpImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            logger2logoImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }
    }
}
