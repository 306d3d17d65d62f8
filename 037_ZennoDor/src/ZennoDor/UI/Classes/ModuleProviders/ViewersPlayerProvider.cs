/*
 * Forwards position settings and time queries from this viewers-player module to the trips
 * selectors behind its linked viewers. Every method walks the modules linked to this player, keeps
 * those whose module is an IViewer, and follows each one to the ITripsSelector it links to. The
 * two setting methods push a position from udtDict to each such selector and then to every IViewer
 * linked to that selector. Afterwards they pass the same position once to each other
 * IViewersPlayer reached through those viewers. The query methods return the first matching
 * selector's answer, or a default value. Every body runs as a lambda given to Shell.InCrossWorking
 * with the IViewersPlayer type.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Classes.ModuleProviders
{
  /// <summary>
  /// Реализация IViewersPlayerProvider
  /// </summary>
  public class ViewersPlayerProvider : ModuleProvider, IViewersPlayerProvider
  {
    /// <summary>
    /// ViewersPlayerProvider ctor
    /// </summary>
    internal ViewersPlayerProvider(ShellProvider shell, InstalledModule module)
      : base(shell, module)
    { }

    /// <summary>
    /// Установка позиций на связанные IViewer
    /// </summary>
    public void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
    {
      // The lambda's work is handed to Shell.InCrossWorking together with typeof(IViewersPlayer),
      // the same wrapper and type argument used by every method in this class.
      Shell.InCrossWorking(() =>
      {
        // Holds the GUIDs of selectors already handled, so several viewers sharing one selector
        // send it the position only once.
        SortedSet<Guid> setTSes = new SortedSet<Guid>();
        // Collects the other players reached through viewers, each with the selector GUID and time
        // that first reached it. They are called only after the loop, so each player gets exactly
        // one call.
        Dictionary<InstalledModule, Tuple<Guid, DateTime>> dicts = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            // A viewer with no linked selector is skipped entirely.
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector != null && !setTSes.Contains(TripsSelector.GUID))
            {
              // A selector with no entry in udtDict is left unmoved, but it is still recorded
              // below as handled.
              if (udtDict.TryGetValue(TripsSelector.GUID, out DateTime UDT))
              {
                ((GarraTix.UI.ITripsSelector)TripsSelector.Module).SetZeroEntry(TripsSelector.CreateShellProvider(this.Shell), -1, UDT, forceNextTrip, true);

                // Only viewers of the selector named in skipInfo get its span. For example,
                // skipInfo = (A, span) gives span to the viewers of A and null to the viewers of
                // any other selector.
                ReportTimeSpanAndType skipFrame = skipInfo != null && TripsSelector.GUID == skipInfo.Item1 ? skipInfo.Item2 : null;
                // Goes to every module linked to the selector, not only to those linked to this
                // player, so all viewers on one selector get the same position.
                foreach (InstalledModule Viewer in TripsSelector.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                {
                  if (Viewer.Module is GarraTix.IViewer)
                  {
                    ((GarraTix.UI.IViewer)Viewer.Module).SetZeroEntry(Viewer.CreateShellProvider(this.Shell), -1, UDT, PositionType.Middle, true, canPassFrame, skipFrame);

                    // Another player is found through the viewer's own link to an IViewersPlayer.
                    InstalledModule ViewersPlayer = Viewer.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));
                    // This player is excluded, so it is never sent its own position. The first
                    // insertion wins: if player P is reached through selector A and then through
                    // selector B, it keeps A's GUID and time.
                    if (ViewersPlayer != null && ViewersPlayer != this.InstalledModule && !dicts.ContainsKey(ViewersPlayer))
                      dicts.Add(ViewersPlayer, new Tuple<Guid, DateTime>(TripsSelector.GUID, UDT));
                  }
                }
              }
              // The GUID is marked whether or not udtDict held a time for it.
              setTSes.Add(TripsSelector.GUID);
            }
          }
        }
        // Each collected player gets the time first and the originating selector GUID second.
        foreach (KeyValuePair<InstalledModule, Tuple<Guid, DateTime>> kvp in dicts)
          ((GarraTix.UI.IViewersPlayer)kvp.Key.Module).SetZeroEntry(kvp.Key.CreateShellProvider(this.Shell), kvp.Value.Item2, kvp.Value.Item1);
      }, typeof(GarraTix.IViewersPlayer));
    }

    /// <summary>
    /// Установка текущих позиций
    /// </summary>
    public void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
    {
      // Uses the same traversal and deduplication as the zero-entry method, but calls
      // SetCurrentEntry at every level.
      Shell.InCrossWorking(() =>
      {
        // Prevents a selector shared by several viewers from being set more than once.
        SortedSet<Guid> listTSes = new SortedSet<Guid>();
        Dictionary<InstalledModule, Tuple<Guid, DateTime>> dicts = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector != null && !listTSes.Contains(TripsSelector.GUID))
            {
              if (udtDict.TryGetValue(TripsSelector.GUID, out DateTime UDT))
              {
                ((GarraTix.UI.ITripsSelector)TripsSelector.Module).SetCurrentEntry(TripsSelector.CreateShellProvider(this.Shell), -1, UDT, forceNextTrip, true);

                ReportTimeSpanAndType skipFrame = skipInfo != null && TripsSelector.GUID == skipInfo.Item1 ? skipInfo.Item2 : null;
                foreach (InstalledModule Viewer in TripsSelector.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                {
                  if (Viewer.Module is GarraTix.IViewer)
                  {
                    ((GarraTix.UI.IViewer)Viewer.Module).SetCurrentEntry(Viewer.CreateShellProvider(this.Shell), -1, UDT, PositionType.Middle, true, canPassFrame, skipFrame);

                    InstalledModule ViewersPlayer = Viewer.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));
                    // Excludes this player and keeps only the first selector that reaches each
                    // other player.
                    if (ViewersPlayer != null && ViewersPlayer != this.InstalledModule && !dicts.ContainsKey(ViewersPlayer))
                      dicts.Add(ViewersPlayer, new Tuple<Guid, DateTime>(TripsSelector.GUID, UDT));
                  }
                }
              }
              listTSes.Add(TripsSelector.GUID);
            }
          }
        }
        foreach (KeyValuePair<InstalledModule, Tuple<Guid, DateTime>> kvp in dicts)
          ((GarraTix.UI.IViewersPlayer)kvp.Key.Module).SetCurrentEntry(kvp.Key.CreateShellProvider(this.Shell), kvp.Value.Item2, kvp.Value.Item1);
      }, typeof(GarraTix.IViewersPlayer));
    }

    /// <summary>
    /// Вернуть текущие настройки времени и временной зоны
    /// </summary>
    public Dictionary<Guid, ReportTimeSpanAndZone> GetCurrentTimeSpanAndZone(TimeSpanType type, MultiTimeSpanMode mode)
    {
      return Shell.InCrossWorking(() =>
      {
        // Holds one value per selector GUID, taken from that selector.
        Dictionary<Guid, ReportTimeSpanAndZone> Result = new Dictionary<Guid, ReportTimeSpanAndZone>();
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector == null)
              continue;

            // A selector reached through a second viewer is not queried again.
            if (Result.ContainsKey(TripsSelector.GUID))
              continue;

            Result.Add(TripsSelector.GUID, ((GarraTix.UI.ITripsSelector)TripsSelector.Module).GetCurrentTimeSpanAndZone(TripsSelector.CreateShellProvider(this.Shell), type));
          }
        }
        // When no selector is found, the method returns null instead of an empty dictionary, so
        // callers must check for null.
        if (Result.Count > 0)
        {
          if (mode == MultiTimeSpanMode.AllSelect)
          {
            // In AllSelect mode, entries with null values are left out of the minimum and are not
            // changed.
            var Set = Result.Where((ss) => ss.Value != null);
            if (Set.Any())
            {
              // The earliest start among the non-null entries becomes initDateTime on each of
              // them. For example, starts of 10:00 and 09:30 set initDateTime to 09:30 on both
              // entries.
              DateTime MinStart = Set.Min((ss) => ss.Value.span.startDateTime);
              foreach (KeyValuePair<Guid, ReportTimeSpanAndZone> Pair in Set)
                Pair.Value.initDateTime = MinStart;
            }
          }

          return Result;
        }
        else
          return null;
      }, typeof(GarraTix.IViewersPlayer));
    }

    /// <summary>
    /// Выдает ноль позиции в TSGuid
    /// </summary>
    public DateTime GetZeroUDT(Guid senderTSGuid)
    {
      // A linear search over the linked viewers that returns the answer of the first selector
      // whose GUID equals senderTSGuid.
      return Shell.InCrossWorking(() =>
      {
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector != null)
            {
              if (TripsSelector.GUID == senderTSGuid)
              {
                return ((GarraTix.UI.ITripsSelector)TripsSelector.Module).GetZeroUDT(TripsSelector.CreateShellProvider(this.Shell));
              }
            }
          }
        }
        // DateTime.MinValue means that no linked viewer leads to the requested selector.
        return DateTime.MinValue;
      }, typeof(GarraTix.IViewersPlayer));
    }

    /// <summary>
    /// Выдает текущую позиции в TSGuid
    /// </summary>
    public DateTime GetCurrentUDT(Guid senderTSGuid)
    {
      // Searches the same way as GetZeroUDT but asks the matching selector for its current
      // position.
      return Shell.InCrossWorking(() =>
      {
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector != null)
            {
              if (TripsSelector.GUID == senderTSGuid)
              {
                return ((GarraTix.UI.ITripsSelector)TripsSelector.Module).GetCurrentUDT(TripsSelector.CreateShellProvider(this.Shell));
              }
            }
          }
        }
        // DateTime.MinValue is returned when no linked viewer's selector matches senderTSGuid.
        return DateTime.MinValue;
      }, typeof(GarraTix.IViewersPlayer));
    }

    /// <summary>
    /// Выдает выбранный начало для последующего анализа для TSGuid
    /// </summary>
    public ReportTimeSpan GetSelectedUDT(Guid senderTSGuid)
    {
      // Stops at the first viewer whose selector GUID matches and returns that selector's selected
      // span.
      return Shell.InCrossWorking(() =>
      {
        foreach (InstalledModule Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IViewersPlayer)))
        {
          if (Module.Module is GarraTix.IViewer)
          {
            InstalledModule TripsSelector = Module.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
            if (TripsSelector != null)
            {
              if (TripsSelector.GUID == senderTSGuid)
              {
                return ((GarraTix.UI.ITripsSelector)TripsSelector.Module).GetSelectedUDT(TripsSelector.CreateShellProvider(this.Shell));
              }
            }
          }
        }
        // ReportTimeSpan.Empty is returned when no selector with senderTSGuid is linked through a
        // viewer.
        return ReportTimeSpan.Empty;
      }, typeof(GarraTix.IViewersPlayer));
    }
  }
}
