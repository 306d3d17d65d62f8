/*
 * Turns a version description file and the package files beside it into an update, with no network
 * involved. LoadVersion reads and deserializes the file at ApplicationPath. ProcessPackages fills
 * in each package's size and write time from disk. InstallPackages copies each package into the
 * temp folder and records the copy's path in LocalFileName. Defining TRACE keeps the
 * Trace.WriteLine call in InstallPackages compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZennoDor.UI.Classes.AutoUpdater;
using ZennoDor.Classes;

internal sealed class LocalUpdateSource : UpdaterBase {
    internal LocalUpdateSource(string updaterConfigUrl) : base(updaterConfigUrl, null) { }

    internal override VersionApplication LoadVersion() {
        // A missing file yields null rather than an exception, so callers must treat null as "no
        // version available".
        if (!System.IO.File.Exists(ApplicationPath)) {
            return null;
        }

        return VersionSerializer.Deserialize(new MemoryStream(System.IO.File.ReadAllBytes(ApplicationPath))) as VersionApplication;
    }

    private string GetFullPath(string path) {
        if (System.IO.Path.IsPathRooted(path)) {
            return path;
        }

        path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ApplicationPath), path);
        return path;
    }

    internal override void ProcessPackages(VersionApplicationPackage[] rpcs) {
        for (int i = 0; i < rpcs.Length; i++) {
            VersionApplicationPackage rpc = rpcs[i];
            string filePath = GetFullPath(rpc.Href);
            // Packages whose file is absent keep their existing Length and LastModified.
            if (!System.IO.File.Exists(filePath)) {
                continue;
            }

            FileInfo fileInfo = new System.IO.FileInfo(filePath);
            rpc.Length = (int) (fileInfo.Length);
            rpc.LastModified = fileInfo.LastWriteTimeUtc;
        }
    }

    internal override PackageUpdateResult InstallPackages(VersionApplicationPackage[] rpcs) {
        RaiseFinished();
        Error = null;
        string tmpDir = System.IO.Path.GetTempPath();
        List<VersionApplicationPackage> updatableRpcs = new List<VersionApplicationPackage>();
        foreach (VersionApplicationPackage rpc in rpcs) {
            try {
                string sourceFile = GetFullPath(rpc.Href);
                // Only the file name is kept, so two packages with the same name map to one temp
                // path, and the overwrite flag lets the later copy replace the earlier.
                string destFile = System.IO.Path.Combine(tmpDir, System.IO.Path.GetFileName(rpc.Href));
                System.Diagnostics.Trace.WriteLine(String.Format("Copying from {0} to {1}", sourceFile, destFile), "AutoUpdater");
                System.IO.File.Copy(sourceFile, destFile, true);
                // The copy is synchronous, so progress is reported as complete in one step.
                RaisePackageValidating(rpc, rpc.Length, rpc.Length, 100);
                rpc.LocalFileName = destFile;
                updatableRpcs.Add(rpc);
            } catch (Exception ex) {
                Error = ex;
                RaiseCompleted(false, ex);
                return new PackageUpdateResult(updatableRpcs, false, ex);
            }
        }

        RaiseCompleted(true, null);
        return new PackageUpdateResult(updatableRpcs, true, null);
    }
}
