using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Opens the module's folders (a device's logs, the explorer's devices) in the system's file browser (in no file;
/// written from its callers): only folders that are there.
/// </summary>
internal static class FileExporter
{
    public static void Open(params string[] folders)
    {
        foreach (var folder in folders.Where(Directory.Exists))
            Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
    }

    public static void Export(IEnumerable<string> folders) => Open(folders.ToArray());
}
