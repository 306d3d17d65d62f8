/*
 * Downloads update metadata and package files over HTTP through one WebClient taken from the
 * shell's proxy provider. GetVersionApplication fetches the version XML synchronously and
 * deserializes it. ValidatePackages downloads each package one at a time into the temp directory:
 * it starts an asynchronous download, then blocks on CompletionSignal until the completion handler
 * sets it. The Failure property is shared by both event handlers and the loop, carrying a download
 * or rejection error back to the waiting loop, which rethrows it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes.AutoUpdater;
using ZennoDor.UI.Properties;

/// <summary>
///     Предоставляет механизмы HTTP обновлений для автоматического индикатора
///     Поддерживает стандартные загрузки файлов
/// </summary>
internal sealed class PackageDownloader : UpdateWorkerBase
{
    private readonly WebClient m_webClient;

    /// <summary>
    ///     Инициализирует соединение для загрузки с HTTP-сервера
    /// </summary>
    /// <param name="updaterPath">Путь размещения версии обновления</param>
    /// <param name="uiShell">Корневой интерфейс оболочки</param>
    internal PackageDownloader(string updaterPath, GarraTix.IZennoDor uiShell)
        : base(updaterPath, uiShell)
    {
        // The cast throws if Shell does not also implement GarraTix.UI.IZennoDor.
        m_webClient = ((GarraTix.UI.IZennoDor)Shell).ProxyProvider.CreateWebClient(GarraTix.ProxyTarget.Updater);
        // Handlers are attached once because the same client is reused for every package download.
        m_webClient.DownloadFileCompleted += m_webClient_DownloadFileCompleted;
        m_webClient.DownloadProgressChanged += m_webClient_DownloadProgressChanged;
    }

    /// <summary>
    ///     Применяет обработчик <see cref="WebClient.DownloadProgressChanged" />
    /// </summary>
    private void m_webClient_DownloadProgressChanged(object sender,
                                                     DownloadProgressChangedEventArgs e)
    {
        // UserState is the package passed as the third argument to DownloadFileAsync; the int
        // casts truncate sizes above int range, and TotalBytesToReceive is -1 when the server
        // sends no length.
        var accepted = RaisePackageCheck(e.UserState as VersionApplicationPackage,
                                         (int)e.BytesReceived,
                                         (int)e.TotalBytesToReceive,
                                         e.ProgressPercentage);

        if (accepted)
        {
            return;
        }

        // A rejected check wraps any earlier Failure as the inner exception, and cancelling makes
        // the completion handler run and release the waiting loop.
        Failure = new Exception(ResourceStrings.Decrypt("", 63671), Failure);
        GlobalSettings.LogWarn(DisplayName, Failure, (InstalledModule)null, Failure.Message);
        m_webClient.CancelAsync();
    }

    /// <summary>
    ///     Загружает рабочую информацию о версии, поставляемую через интернет
    /// </summary>
    /// <returns>Рабочая информация о версии</returns>
    internal override VersionApplication GetVersionApplication()
    {
        var xmlSource = m_webClient.DownloadData(Location);
        var stream = new MemoryStream(xmlSource);

        return VersionSerializer.Deserialize(stream) as VersionApplication;
    }

    /// <summary>
    ///     Определяет абсолютный <see cref="Uri" /> включенных в состав пакетов ресурсов
    /// </summary>
    /// <param name="href">Значение <see cref="VersionApplicationPackage.href" /></param>
    /// <returns>Абсолютный <see cref="Uri" /> ресурса, мог быть определен</returns>
    private Uri GetResourceUri(string href)
    {
        // This prefix test also matches "https", so both schemes are taken as absolute.
        if (href.StartsWith(Uri.UriSchemeHttp))
        {
            return new Uri(href);
        }

        var uri = new Uri(Location);
        var basePath = uri.GetComponents(UriComponents.SchemeAndServer,
                                         UriFormat.Unescaped);

        if (href.StartsWith(@"/"))
        {
            return new Uri(basePath + href);
        }

        var pathSegment = "";
        if (uri.Segments.Length > 1)
        {
            // Joins all but the last segment of Location, e.g. segments "/", "a/", "b/",
            // "version.xml" give "/a/b/", so href "p.zip" becomes scheme+server + "/a/b/p.zip".
            pathSegment = uri.Segments.Take(uri.Segments.Length - 1)
                             .Aggregate((x, y) => x + y);
        }

        return new Uri(basePath + pathSegment + href);
    }

    /// <summary>
    ///     Загружает файлы, указанные в данном пакете версии, на диск
    ///     <see cref="VersionApplicationPackage" />
    /// </summary>    
    /// <param name="versionPackage">Список пакетов обновления для загрузки</param>
    internal override PackageValidationResult ValidatePackages(
        VersionApplicationPackage[] versionPackage)
    {
        RaiseCompleted();

        var path = Path.GetTempPath();
        var result = new List<VersionApplicationPackage>();
        // Packages already at 100 percent progress are not downloaded again.
        var filteredPackage = versionPackage.Where(i => i.Progress != 100);

        foreach (var item in filteredPackage)
        {
            try
            {
                var itemUri = GetResourceUri(item.href);
                // Only the file name of href is kept, so two packages with the same name write to
                // the same temp file.
                var localFilePath = Path.Combine(path, Path.GetFileName(item.href));

                // Resetting before the start makes WaitOne wait for this download, and clearing
                // Failure keeps an earlier error from being rethrown.
                CompletionSignal.Reset();
                Failure = null;
                GlobalSettings.LogInfo(DisplayName, (Exception)null, (InstalledModule)null, item.href);
                m_webClient.DownloadFileAsync(itemUri, localFilePath, item);
                CompletionSignal.WaitOne();

                if (Failure != null)
                {
                    throw Failure;
                }

                item.LocalFileName = localFilePath;
                RaisePackageCheck(item, item.Length, item.Length, 100);
                result.Add(item);
            }
            catch (Exception ex)
            {
                // The first failure stops the loop, so the result holds only the packages finished
                // before it.
                Failure = ex;
                GlobalSettings.LogError(DisplayName, ex, (InstalledModule)null, ex.Message);
                RaiseFailed(false, ex);

                return new PackageValidationResult(result, false, ex);
            }
        }

        // Checks every package, including skipped ones, so a package skipped at 100 percent
        // without a LocalFileName still fails the whole run.
        var zeroLength = versionPackage
           .Where(i => string.IsNullOrEmpty(i.LocalFileName))
           .Any();

        if (zeroLength)
        {
            var ex = new Exception(AppResources.UpdateClient_FilesLoadingError);
            RaiseFailed(false, ex);

            return new PackageValidationResult(result, false, ex);
        }

        RaiseFailed(true, null);
        return new PackageValidationResult(result, true, null);
    }

    /// <summary>
    ///     Применяет обработчик <see cref="WebClient.DownloadFileCompleted" />
    /// </summary>    
    private void m_webClient_DownloadFileCompleted(object sender,
                                                   AsyncCompletedEventArgs e)
    {
        // Assigned even when null, so a successful download clears Failure.
        Failure = e.Error;

        if (e.Error != null)
        {
            var package = e.UserState as VersionApplicationPackage;
            // A cancellation is not recorded on the package as a remote file error.
            var canceled = e.Error is WebException webException
                           && webException.Status == WebExceptionStatus.RequestCanceled;

            if (package != null && !canceled)
            {
                package.RemoteFileError = e.Error;
            }
        }

        // Releases the WaitOne in ValidatePackages for both success and error.
        CompletionSignal.Set();
    }
}
