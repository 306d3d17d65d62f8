// The vector maps page's members the download list and the common settings window call, which no file holds: the map
// modules told that downloaded maps came in (added and shown) or are about to be deleted, and the level names the
// page lists (set before it loads).
using System;
using GarraTix.UI;

namespace JallaDex.UI
{
  public partial class ucModuleCommonVecMaps
  {
    internal JallaDex.UI.Classes.classIndexName[] IndexNames
    {
      get => indexNameItems;
      set => indexNameItems = value;
    }

    private static void SignalMapModules(GarraTix.UI.IZennoDor shell, Action<ISignalModuleMap, GarraTix.UI.IZennoDor> signal)
    {
      if (shell == null)
        return;
      Guid[] modules = shell.GetModulesGuidArray(m => m is ISignalModuleMap);
      foreach (Guid guid in modules)
      {
        shell.ExecuteByAnotherProvider(p =>
        {
          signal((ISignalModuleMap)p.module, p as GarraTix.UI.IZennoDor);
          return null;
        }, guid);
      }
    }

    internal static void DownloadFileDeleted(GarraTix.UI.IZennoDor shell, string path) =>
      SignalMapModules(shell, (module, provider) => module.DeleteLocalMap(provider, path));

    internal static void DownloadFileCompleted(GarraTix.UI.IZennoDor shell, string[] paths) =>
      SignalMapModules(shell, (module, provider) =>
      {
        foreach (string path in paths)
          module.AddAndShowLocalMap(provider, path);
      });
  }
}
