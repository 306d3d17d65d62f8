/*
 * Checks a remote update catalog against the versions of the running shell and of an App.exe
 * beside it, then hands the chosen packages to an external updater process. The constructor builds
 * the local version lists and reads the timeout. CheckUpdates(url) loads an UpdaterBase from the
 * URL, waits on ReadyEvent for a cancel signal, then compares catalog items to report HasUpdates,
 * NoUpdates, NotFound, Failed or Canceled. ApplyPackages writes the package list and a
 * localization file to the temp folder. It refreshes the per-user copy of the updater from the
 * shell folder and starts it, elevated when the current user lacks Modify rights on the shell
 * folder.
 */
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Classes.AutoUpdater;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using GarraTix;

internal sealed partial class ShellUpdater
{
    private readonly IZennoDor app;
    private const string CheckNewVersionText = "Check new version";

    public const string AutoGraphZipName = "AutoGRAPH_7.zip";

    private const string DevExpressZipName = "DevExpress.zip";

    private const string AutoUpdaterZipName = "AutoUpdater.zip";

    private const string AutoUpdaterExeName = "AutoUpdater.exe";

    /// <summary>
    /// Passed to every UpdaterBase created here; this class never sets it.
    /// </summary>
    private readonly ManualResetEvent cancelDownloadEvent = new ManualResetEvent(initialState: false);

    /// <summary>
    /// Manual-reset, so once SignalReady sets it, it stays signaled and every later CheckUpdates
    /// call returns Canceled right after its wait.
    /// </summary>
    internal ManualResetEvent ReadyEvent = new ManualResetEvent(initialState: false);

    private readonly string basePath;

    /// <summary>
    /// Read from config and multiplied by 100 before waiting, so the default of 15 gives a 1500 ms
    /// wait; zero aborts the check and a negative value skips the wait.
    /// </summary>
    private readonly int downloadTimeout;

    private VersionApplication? shellVersionApplication;

    private VersionApplication? toolLineVersionApplication;

    private UpdaterBase? activeUpdateSource;

    internal bool UpdateRequested;

    internal UpdaterBase? ActiveUpdateSource
    {
        get
        {
            return activeUpdateSource;
        }
        private set
        {
            activeUpdateSource = value;
        }
    }

    internal ShellUpdater(IZennoDor parentProcess)
    {
        app = parentProcess;
        // Runs before the timeout is read; it depends only on assembly and file versions, not on
        // configuration.
        CreateVersionInfo();
        // A missing or non-integer "downloadTimeout" setting falls back to 15.
        if (!int.TryParse(AppConfig.GetValue("downloadTimeout"), out downloadTimeout))
        {
            downloadTimeout = 15;
        }

        // TrimEnd strips every trailing separator character, so the folder is later passed to the
        // updater without one.
        basePath = GlobalSettings.shellFolder.TrimEnd(GlobalSettings.DSC);
    }

    private void CreateVersionInfo()
    {
        var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
        // Both shell packages report the executing assembly's version; only the ToolLine package
        // can carry a different one.
        var appVersion = assemblyVersion;
        shellVersionApplication = new VersionApplication
        {
            Items = new VersionApplicationPackage[]
            {
                new("AutoUpdater", assemblyVersion!.ToString(), "UpdateCatalog.xml", "Downloads/"),
                new("AutoGRAPH", appVersion!.ToString(), "UpdateCatalog.xml", "Downloads/"),
            },
        };

        // The ToolLine package goes into its own list so CheckUpdates can test it before the shell
        // packages.
        Version toolLineVersion = GetAppVersion();
        toolLineVersionApplication = new VersionApplication
        {
            Items = new VersionApplicationPackage[]
            {
                new("ToolLine", toolLineVersion.ToString(), "UpdateCatalog.xml", "Downloads/"),
            },
        };
    }

    private static Version GetAppVersion()
    {
        // Looks for App.exe in the same directory as this assembly, not in the current working
        // directory.
        string? appExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, "App.exe");
        if (File.Exists(appExePath))
        {
            // Version.Parse throws if ProductVersion is not a plain dotted number, for example one
            // with a text suffix, and the exception reaches the constructor.
            return Version.Parse(FileVersionInfo.GetVersionInfo(appExePath).ProductVersion!);
        }

        // Without App.exe, the ToolLine package gets the shell's own assembly version.
        return Assembly.GetExecutingAssembly().GetName().Version!;
    }

    internal void SignalReady()
    {
        ReadyEvent.Set();
        // Sleep(0) gives up the rest of the time slice so a thread blocked in ReadyEvent.WaitOne
        // can run at once.
        Thread.Sleep(0);
    }

    private UpdateContext? CheckUpdates(string url, out UpdaterBase? component)
    {
        component = null;
        // A null URL counts as nothing to update. An empty or whitespace URL instead gets past
        // this test and ends as NotFound through LoadUpdateSource.
        if (url == null)
        {
            return new UpdateContext(UpdateStatus.NoUpdates);
        }

        // The loaded source is handed back through the out parameter even when the check later
        // fails, so the caller can still use it.
        component = LoadUpdateSource(url);
        if (component == null)
        {
            return new UpdateContext(UpdateStatus.NotFound);
        }

        return CheckUpdates(component);
    }

    private UpdaterBase? LoadUpdateSource(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            var gEventMessage = "Não é possível obter um catálogo de atualização por uma rota de URL vazia.";

            GlobalSettings.LogError(gEventMessage, null, null, url);

            return null;
        }

        GlobalSettings.LogInfo("Buscando catálogo de atualização no caminho: {0}. Caminho da atualização: {1}",
            null, null, url, basePath);

        UpdaterBase? updateCatalogBrowserComponent = null;

        // Exceptions from UpdaterBase.Create are logged and turned into a null result, which the
        // caller reports as NotFound.
        try
        {
            updateCatalogBrowserComponent = UpdaterBase.Create(url, app, cancelDownloadEvent);

            if (updateCatalogBrowserComponent == null)
            {
                GlobalSettings.LogWarn("Falha ao carregar o catálogo de atualização pelo iu caminho: {0}", null, null,
                    url);
            }
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError("Falha ao receber ou trabalhar com o catálogo de atualizações", ex, null, url,
                ex.Message);
        }

        return updateCatalogBrowserComponent;
    }

    private UpdateContext? CheckUpdates(UpdaterBase component)
    {
        // A configured timeout of 0 returns null rather than an UpdateContext, so callers must
        // handle a null result.
        if (downloadTimeout == 0)
        {
            var gEventMessage =
                "O tempo limite para verificar as atualizações expirou, tempo limite {0} milisegundos, será cancelado.";
            GlobalSettings.LogError(gEventMessage, null, null, downloadTimeout);

            return null;
        }

        // WaitOne returns true only if ReadyEvent is signaled within the wait; the check is then
        // abandoned as Canceled. If the wait times out, it carries on to load the catalog.
        if (downloadTimeout > 0 && ReadyEvent.WaitOne(downloadTimeout * 100))
        {
            return new UpdateContext(UpdateStatus.Canceled);
        }

        try
        {
            // Despite the variable name, this list comes from the remote component; the local
            // versions are the two VersionApplication fields.
            VersionApplication? localVersionApplication = component.LoadVersion();

            // A catalog with no items, or one that fails to load, is reported as NotFound, not
            // Failed.
            if (localVersionApplication?.Items == null || !localVersionApplication.Items.Any())
            {
                GlobalSettings.LogError("Falha ao tentar baixar ou trabalhar com um catálogo de atualização", null, null,
                    "Apenas a versão");
                return new UpdateContext(UpdateStatus.NotFound);
            }

            // The component processes the catalog items first; the later loops then have each
            // local package search the same item array.
            component.ProcessPackages(localVersionApplication.Items);
            // ToolLine is tested first, so if it already yields HasUpdates the shell packages are
            // never matched against the catalog.
            if (toolLineVersionApplication != null)
            {
                var debugItems = toolLineVersionApplication.Items;
                for (int index = 0; index < debugItems.Length; index++)
                {
                    debugItems[index].FindRemotePackage(localVersionApplication.Items);
                }
                // The first item for which IsNewerThan holds against its remotePackage ends the
                // check with HasUpdates and the whole catalog attached.
                if (localVersionApplication.Items.Any(item => PackageVersionExtensions.IsNewerThan(item, item.remotePackage)))
                {
                    GlobalSettings.LogInfo("Falha ao tentar baixar ou trabalhar com um catálogo de atualização",
                        null, null, "Não há atualizações disponíveis para seu item");
                    return new UpdateContext(UpdateStatus.HasUpdates)
                    {
                        Application = localVersionApplication,
                    };
                }
            }

            if (shellVersionApplication != null)
            {
                var nativeItems = shellVersionApplication.Items;
                for (int index = 0; index < nativeItems.Length; index++)
                {
                    nativeItems[index].FindRemotePackage(localVersionApplication.Items);
                }
                if (localVersionApplication.Items.Any(item => PackageVersionExtensions.IsNewerThan(item, item.remotePackage)))
                {
                    GlobalSettings.LogInfo("Falha ao tentar baixar ou trabalhar com um catálogo de atualização",
                        null, null, "Não há atualizações disponíveis para seu item");
                    return new UpdateContext(UpdateStatus.HasUpdates)
                    {
                        Application = localVersionApplication,
                    };
                }
            }

            GlobalSettings.LogInfo("Falha ao tentar baixar ou trabalhar com um catálogo de atualização", null, null,
                "Há atualizações disponíveis para seu item");

            // Reached only when neither test finds a newer item; the catalog is still attached so
            // callers can inspect it.
            return new UpdateContext(UpdateStatus.NoUpdates)
            {
                Application = localVersionApplication,
            };
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError("Falha ao tentar baixar ou trabalhar com um catálogo de atualização", ex);
            // Any exception while loading or comparing becomes Failed, with the exception kept in
            // Error for the caller.
            return new UpdateContext(UpdateStatus.Failed)
            {
                Error = ex,
            };
        }
    }

    private static void WriteLocalizationConfig(string configFilePath)
    {
        // The root <dxra> holds six <string name value> entries: four updater messages and the
        // common and user data folders, each folder without a trailing separator.
        XDocument xDocument = XDocument.Parse("<dxra />");
        XElement? xElement = xDocument.Element("dxra");
        if (xElement == null)
        {
            return;
        }

        xElement?.Add(new XElement("string", new XAttribute("name", "UpdaterSuccessfully"),
            new XAttribute("value", GlobalSettings.CommonFields.UpdaterSuccessfully)));
        xElement?.Add(new XElement("string", new XAttribute("name", "UpdaterRestarting"),
            new XAttribute("value", GlobalSettings.CommonFields.UpdaterRestarting)));
        xElement?.Add(new XElement("string", new XAttribute("name", "UpdaterCantFind"),
            new XAttribute("value", GlobalSettings.CommonFields.UpdaterCantFind)));
        xElement?.Add(new XElement("string", new XAttribute("name", "UpdaterFileNotAvailable"),
            new XAttribute("value", GlobalSettings.CommonFields.UpdaterFileNotAvailable)));
        xElement?.Add(new XElement("string", new XAttribute("name", "commonDataFolder"),
            new XAttribute("value", GlobalSettings.commonDataFolder.TrimEnd(GlobalSettings.DSC))));
        xElement?.Add(new XElement("string", new XAttribute("name", "userDataFolder"),
            new XAttribute("value", GlobalSettings.userDataFolder.TrimEnd(GlobalSettings.DSC))));
        xDocument.Save(configFilePath);
    }

    internal void ApplyPackages(VersionApplicationPackage[] components)
    {
        string? configFilePath = null;
        string? configXmlDevexpress = null;
        try
        {
            // The selected packages are wrapped in a new VersionApplication so the updater reads
            // the same XML shape as a catalog.
            var memoryStream = new MemoryStream();
            new XmlSerializer(typeof(VersionApplication)).Serialize(memoryStream,
                new VersionApplication
                {
                    Items = components,
                });
            // Both files go to the fixed temp-folder names from UpdaterConsts, so each call
            // overwrites the files from the previous run.
            configFilePath = Path.Combine(Path.GetTempPath(), UpdaterConsts.UpdateUrl);
            configXmlDevexpress = Path.Combine(Path.GetTempPath(), UpdaterConsts.ManifestFileName);
            WriteLocalizationConfig(configXmlDevexpress);
            File.WriteAllBytes(configFilePath, memoryStream.ToArray());
        }
        catch (Exception ex)
        {
            // If either file cannot be written, the user sees the error and no updater is started.
            XtraMessageBox.Show(ex.Message);
            return;
        }

        // The updater runs from a per-user copy; the copy in the shell folder is only its source.
        var updaterPath = Path.Combine(GlobalSettings.userDataFolder, UpdaterConsts.InstallFolder);

        var nativeUpdaterPath = Path.Combine(GlobalSettings.shellFolder, UpdaterConsts.InstallFolder);
        try
        {
            // The user copy is refreshed when missing or when its ProductVersion is lower than the
            // shell-folder copy; the overwrite flag replaces an older copy.
            if (!File.Exists(updaterPath) || IsUpdaterOutdated(updaterPath, nativeUpdaterPath))
            {
                GlobalSettings.LogInfo("O updater do usuário ficou desatualizado, copiamos um novo.");
                Directory.CreateDirectory(Path.GetDirectoryName(updaterPath));
                File.Copy(nativeUpdaterPath, updaterPath, true);
                GlobalSettings.LogInfo("Atualizador do usuário recém-copiado com sucesso.");
            }

            // Four quoted arguments in a fixed order: package list file, localization file, shell
            // folder, and the path of this process's executable.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(updaterPath, string.Concat(new[]
            {
                "\"",
                configFilePath,
                "\" \"",
                configXmlDevexpress,
                "\" \"",
                basePath,
                "\" \"",
                Process.GetCurrentProcess().MainModule?.FileName,
            }));
            // The "runas" verb asks Windows to launch the updater with administrator rights when
            // the shell folder is not writable by the current user.
            if (RequiresElevation())
            {
                GlobalSettings.LogInfo("AutoUpdater tentando se atualizar com privilégios de administrador");
                processStartInfo.Verb = "runas";
            }
            else
            {
                GlobalSettings.LogInfo("O AutoUpdater tenta se atualizar com privilégios de usuário");
            }

            Process.Start(processStartInfo);
        }
        catch (Exception ex2)
        {
            // Errors from copying, from the permission check or from Process.Start end here and
            // are shown to the user; nothing is retried.
            GlobalSettings.LogError("Falha ao copiar o atualizador", ex2, null, ex2.Message);
            XtraMessageBox.Show(ex2.Message);
        }
    }

    /// <summary>
    /// Returns true when elevation is needed. It also returns true whenever the identity or the
    /// folder's ACL cannot be read, so any doubt leads to an elevated launch.
    /// </summary>
    private static bool RequiresElevation()
    {
        WindowsIdentity current;
        try
        {
            current = WindowsIdentity.GetCurrent();
        }
        catch (SecurityException se2)
        {
            GlobalSettings.LogError("Falha ao obter um controle de acesso a um diretório.", se2);
            GlobalSettings.LogError("Falha ao obter a identidade atual");
            return true;
        }

        DirectorySecurity accessControl;
        try
        {
            accessControl = new DirectoryInfo(GlobalSettings.shellFolder).GetAccessControl(AccessControlSections.Access);
        }
        catch (PlatformNotSupportedException pnse)
        {
            GlobalSettings.LogError("Falha ao obter um controle de acesso a um diretório.", pnse);
            return true;
        }
        catch (UnauthorizedAccessException uae)
        {
            GlobalSettings.LogError("Falha ao obter um controle de acesso a um diretório.", uae);
            return true;
        }
        catch (SystemException se)
        {
            GlobalSettings.LogError("Falha ao obter um controle de acesso a um diretório.", se);
            return true;
        }

        // Explicit and inherited rules are both included, with identities resolved to account
        // names so they can be matched against user and group names.
        var accessRules =
            accessControl.GetAccessRules(true, true, typeof(NTAccount));
        bool permission = false;
        var account = true;
        var enumerator = accessRules.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is not FileSystemAccessRule authorizationRuleObj)
                {
                    continue;
                }

                // HasFlag requires every bit of Modify, so a rule granting only Write or only Read
                // does not count.
                if (!authorizationRuleObj.FileSystemRights.HasFlag(FileSystemRights.Modify))
                {
                    continue;
                }

                if (!IsRuleForIdentity(authorizationRuleObj, current))
                {
                    continue;
                }

                // The first rule that grants Modify and names the user or one of their groups
                // clears the need for elevation and stops the scan.
                permission = true;
                account = false;
                break;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        if (!permission)
        {
            GlobalSettings.LogInfo(
                "\" \"" + current.Name + " há permissões de gravação");
        }

        if (account)
        {
            GlobalSettings.LogInfo(
                "\" \"" + current.Name + " está na lista de Access list, não precisamos de admistrator");
        }

        // account stays true unless a matching Modify rule was found, so its value is the
        // elevation decision.
        return account;
    }

    private static bool IsRuleForIdentity(AuthorizationRule authorizationRuleObj, WindowsIdentity windowsIdentity)
    {
        // First tries a direct match of the rule's account name to the user's name, ignoring case
        // under the current culture.
        if (authorizationRuleObj.IdentityReference.Value.Equals(windowsIdentity.Name,
                StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }

        var type = typeof(NTAccount);
        using var enumerator = windowsIdentity.Groups!.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var identityReference = enumerator.Current;
            string value;
            try
            {
                // Each group identifier is translated to an account name; a failed translation is
                // logged and rethrown, which ends RequiresElevation and goes to the catch in
                // ApplyPackages.
                value = identityReference.Translate(type).Value;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Falha ao traduzir uma identidade NTAccount", ex, null, identityReference.Value);

                throw;
            }

            if (authorizationRuleObj.IdentityReference.Value
                .Equals(value, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    private static bool IsUpdaterOutdated(string appFilePath, string configFilePath)
    {
        // appFilePath is the user copy and configFilePath the shell-folder copy. It returns false
        // when the shell copy is missing, and true only when the user copy's ProductVersion is
        // strictly lower, for example 1.2.0 against 1.3.0.
        return File.Exists(configFilePath) &&
               new Version(FileVersionInfo.GetVersionInfo(appFilePath).ProductVersion!) <
               new Version(FileVersionInfo.GetVersionInfo(configFilePath).ProductVersion!);
    }
}
