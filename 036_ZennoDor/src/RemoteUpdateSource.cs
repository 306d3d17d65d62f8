/*
 * Fetches a version description over HTTP and downloads its packages into the temp folder, using a
 * WebClient and requests built by the shell's proxy provider. ProcessPackages sends a HEAD request
 * for every package at once, then blocks until all finish, storing size, Last-Modified time or the
 * error on each package. InstallPackages downloads packages one at a time. It starts an async
 * download, then blocks on StopEvent until OnDownloadFileCompleted copies the outcome into Error
 * and sets the event. The shared Error field and StopEvent connect the download thread to the
 * event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Threading;
using ZennoDor.UI.Classes.AutoUpdater;
using ZennoDor.Classes;

internal sealed class RemoteUpdateSource : UpdaterBase {
    /// <summary>
    /// One WebClient serves LoadVersion and every download; a WebClient runs one operation at a
    /// time, which is why InstallPackages waits for each download before starting the next.
    /// </summary>
    private readonly WebClient webClient;
    internal RemoteUpdateSource(string updaterConfigUrl, GarraTix.IZennoDor autoGraphUi) : base(updaterConfigUrl, autoGraphUi) {
        webClient = ((GarraTix.UI.IZennoDor)Shell).ProxyProvider.CreateWebClient(GarraTix.ProxyTarget.Updater);
        {
            webClient.DownloadProgressChanged += OnDownloadProgressChanged;
            webClient.DownloadFileCompleted += OnDownloadFileCompleted;
        }
    }

    /// <summary>
    /// The package comes from the user state passed to DownloadFileAsync. A false answer from
    /// RaisePackageValidating wraps the current Error, logs it and cancels the download, after
    /// which the completion handler still runs and sets StopEvent.
    /// </summary>
    private void OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e) {
        bool accepted = RaisePackageValidating(e.UserState as ZennoDor.UI.Classes.AutoUpdater.VersionApplicationPackage, (int) (e.BytesReceived), (int) (e.TotalBytesToReceive), e.ProgressPercentage);
        if (accepted) {
            return;
        }

        Error = new Exception("Отказ от установки обновления", Error);
        GlobalSettings.LogWarn(DataFileName, Error, null, new object[] { Error.Message });
        webClient.CancelAsync();
    }

    internal override VersionApplication LoadVersion() {
        return VersionSerializer.Deserialize(new MemoryStream(webClient.DownloadData(ApplicationPath))) as VersionApplication;
    }

    private Uri GetPackageUri(string href) {
        if (href.StartsWith("/PublishedUnsecure/", StringComparison.Ordinal)) {
            return new Uri(href);
        }

        Uri updaterUri = new Uri(ApplicationPath);
        string hostUrl = updaterUri.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);
        if (href.StartsWith("/Published/", StringComparison.Ordinal)) {
            return new Uri(hostUrl + href);
        }

        string segments;
        // With only the root segment there is no folder to keep, so the href follows the host
        // directly.
        if (updaterUri.Segments.Length > 1) {
            segments = updaterUri.Segments.Take(updaterUri.Segments.Length - 1).Aggregate((x, y) => (x + y));
        } else {
            segments = "";
        }
        return new Uri(hostUrl + segments + href);
    }

    internal override void ProcessPackages(VersionApplicationPackage[] rpcs) {
        VersionApplicationPackage[] arrayRpcs = rpcs;
        List<WaitHandle> waitHandles = new List<WaitHandle>();
        for (int i = 0; i < arrayRpcs.Length; i++) {
            VersionApplicationPackage rpc = arrayRpcs[i];
            HttpWebRequest request = ((GarraTix.UI.IZennoDor)Shell).ProxyProvider.CreateWebRequest(GarraTix.ProxyTarget.Updater, GetPackageUri(rpc.Href));
            request.Method = "HEAD";
            // The tuple carries the request and its package into the callback, which needs the
            // request to end the call and the package to store the results.
            waitHandles.Add(request.BeginGetResponse(ar => {
                Tuple<HttpWebRequest, VersionApplicationPackage> state = ar.AsyncState as Tuple<HttpWebRequest, VersionApplicationPackage>;
                HttpWebResponse response = null;
                try {
                    response = state.Item1.EndGetResponse(ar) as HttpWebResponse;
                    string lastModified = response.Headers["Last-Modified"];
                    if (!String.IsNullOrEmpty(lastModified)) {
                        state.Item2.LastModified = DateTime.Parse(lastModified);
                    }

                    // ContentLength is -1 when the server sends no length.
                    state.Item2.Length = (int) response.ContentLength;
                } catch (Exception ex) {
                    // Errors are stored on the package instead of thrown, so one failed request
                    // does not stop the rest.
                    state.Item2.RemoteFileError = ex;
                } finally {
                    if (response != null) {
                        response.Close();
                    }
                }
            }, new Tuple<HttpWebRequest, VersionApplicationPackage>(request, rpc)).AsyncWaitHandle);
        }

        // Waiting on every handle keeps the method from returning while requests are still
        // running.
        foreach (WaitHandle wh in waitHandles) {
            wh.WaitOne();
        }
    }

    internal override PackageUpdateResult InstallPackages(VersionApplicationPackage[] rpcs) {
        RaiseFinished();
        string tmpDir = System.IO.Path.GetTempPath();
        List<VersionApplicationPackage> updatableRpcs = new List<VersionApplicationPackage>();
        // Packages whose Progress is already 100 are not downloaded again.
        foreach (var rpc in rpcs.Where(x => (x.Progress != 100))) {
            try {
                Uri uri = GetPackageUri(rpc.Href);
                string fileName = System.IO.Path.Combine(tmpDir, System.IO.Path.GetFileName(rpc.Href));
                // Resetting before the download starts keeps a signal from the previous package
                // from releasing the wait early.
                StopEvent.Reset();
                Error = null;
                GlobalSettings.LogInfo(DataFileName, null, null, new object[] { rpc.Href });
                webClient.DownloadFileAsync(uri, fileName, rpc);
                StopEvent.WaitOne();
                if (Error != null) {
                    // Rethrowing sends a download error or a rejection into the same catch path as
                    // other failures.
                    throw Error;
                }

                rpc.LocalFileName = fileName;
                RaisePackageValidating(rpc, rpc.Length, rpc.Length, 100);
                updatableRpcs.Add(rpc);
            } catch (Exception ex) {
                Error = ex;
                GlobalSettings.LogError(DataFileName, ex, null, new object[] { ex.Message });
                RaiseCompleted(false, ex);
                return new PackageUpdateResult(updatableRpcs, false, ex);
            }
        }

        // Success requires every package, skipped ones included, to have a LocalFileName, so a
        // skipped package without one makes the whole result a failure.
        if (!rpcs.Any(x => (string.IsNullOrEmpty(x.LocalFileName)))) {
            RaiseCompleted(true, null);
            return new PackageUpdateResult(updatableRpcs, true, null);
        }
        Exception notFoundEx = new Exception("Обновление не найдено");
        RaiseCompleted(false, notFoundEx);
        return new PackageUpdateResult(updatableRpcs, false, notFoundEx);
    }

    private void OnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
        // Error is assigned even when it is null, so a successful download clears it before
        // InstallPackages checks it.
        Error = e.Error;
        if (e.Error != null) {
            ZennoDor.UI.Classes.AutoUpdater.VersionApplicationPackage rpc = e.UserState as ZennoDor.UI.Classes.AutoUpdater.VersionApplicationPackage;
            if (rpc != null) {
                WebException webException = e.Error as WebException;
                // A cancelled request is not recorded as the package's remote file error.
                if (webException == null || webException.Status != WebExceptionStatus.RequestCanceled) {
                    rpc.RemoteFileError = e.Error;
                }
            }
        }

        // The event is set on every outcome, so the thread blocked in InstallPackages is always
        // released.
        StopEvent.Set();
    }
}
