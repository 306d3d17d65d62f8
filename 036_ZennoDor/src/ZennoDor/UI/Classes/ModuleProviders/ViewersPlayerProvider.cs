/*
 * Routes a viewer player's time requests to the trips selectors that its linked viewers point at,
 * and from there to other viewers and viewer players. Every public method runs its work through
 * Shell.InCrossWorking, tagged with IViewersPlayer. The two Set methods find each viewer's trips
 * selector and look up that selector's time in the dictionary by GUID. They push the time to the
 * selector, then to each viewer linked to it, and finally to every other viewer player that owns
 * one of those viewers. The Get methods return the first matching selector's answer, or a fallback
 * when none matches.
 */
using GarraTix;
using ZennoDor.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Classes.ModuleProviders
{
	public class ViewersPlayerProvider : ModuleProvider, GarraTix.UI.ModuleProviders.IViewersPlayerProvider
	{
		internal ViewersPlayerProvider(ShellProvider sh, InstalledModule im) : base(sh, im) { }

		/// <summary>
		/// udtDict is keyed by trips selector GUID, so a selector with no entry is skipped, and so
		/// are its viewers.
		/// </summary>
		public void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
		{
			void act()
			{
				InstalledModule? ownerViewer = null;
				// Several viewers can share one selector, and this set makes sure each selector
				// and its viewers are updated only once.
				var processedTS = new SortedSet<Guid>();
				// Maps each other viewer player to the selector GUID and time it was first seen
				// with; the ContainsKey check keeps that first pair.
				var ownedViewers = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();
				foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
				{
					if (tso.Module is not IViewer) continue;
					var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));
					if (ts == null || processedTS.Contains(ts.GUID)) continue;
					if (!udtDict.TryGetValue(ts.GUID, out var udt)) continue;

					((GarraTix.UI.ITripsSelector)ts.Module).SetZeroEntry((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell), -1, udt, forceNextTrip, true);
					// Only the viewers of the selector named in skipInfo.Item1 receive
					// skipInfo.Item2; every other selector's viewers get null.
					var skipSpan = skipInfo != null && ts.GUID == skipInfo.Item1 ? skipInfo.Item2 : null;
					foreach (var v in ts.GetLinkedModules(typeof(ITripsSelector)))
					{
						if (v.Module is not IViewer) continue;
						ownerViewer = (ZennoDor.UI.Classes.InstalledModule)v.GetModuleWhichLinkTo(typeof(IViewersPlayer));

						((GarraTix.UI.IViewer)v.Module).SetZeroEntry((GarraTix.UI.IZennoDor)v.CreateShellProvider(Shell), -1, udt, PositionType.ZeroCenter, true, canPassFrame, skipSpan);

						// The player this provider belongs to is left out, so only other viewer
						// players are notified in the final loop.
						if (ownerViewer != null && ownerViewer != InstalledModule)
							if (!ownedViewers.ContainsKey(ownerViewer))
								ownedViewers.Add(ownerViewer, new Tuple<Guid, DateTime>(ts.GUID, udt));
					}
					processedTS.Add(ts.GUID);
				}
				// This runs after all selectors and viewers are updated, so each other player gets
				// its stored time and selector GUID last.
				foreach (var ov in ownedViewers)
					((GarraTix.UI.IViewersPlayer)ov.Key.Module).SetZeroEntry((GarraTix.UI.IZennoDor)ov.Key.CreateShellProvider(Shell), ov.Value.Item2, ov.Value.Item1);
			}
			Shell.InCrossWorking(act, typeof(IViewersPlayer));
		}

		/// <summary>
		/// Works the same way as SetZeroEntries, but calls SetCurrentEntry on the selectors,
		/// viewers and other players.
		/// </summary>
		public void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
		{
			void act()
			{
				InstalledModule? ownerViewer = null;
				var processedTS = new SortedSet<Guid>();
				var ownedViewers = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>() ;
				foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
				{
					if (tso.Module is not IViewer) continue;
					var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));
					if (ts == null || processedTS.Contains(ts.GUID)) continue;
					if (!udtDict.TryGetValue(ts.GUID, out var udt)) continue;

					((GarraTix.UI.ITripsSelector)ts.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell), -1, udt, forceNextTrip, true);
					var skipSpan = skipInfo != null && ts.GUID == skipInfo.Item1 ? skipInfo.Item2 : null;
					foreach (var v in ts.GetLinkedModules(typeof(ITripsSelector)))
					{
						if (v.Module is not IViewer) continue;
						ownerViewer = (ZennoDor.UI.Classes.InstalledModule)v.GetModuleWhichLinkTo(typeof(IViewersPlayer));

						((GarraTix.UI.IViewer)v.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)v.CreateShellProvider(Shell), -1, udt, PositionType.ZeroCenter, true, canPassFrame, skipSpan);

						if (ownerViewer != null && ownerViewer != InstalledModule)
							if (!ownedViewers.ContainsKey(ownerViewer))
								ownedViewers.Add(ownerViewer, new Tuple<Guid, DateTime>(ts.GUID, udt));
					}
					processedTS.Add(ts.GUID);
				}
				foreach (var ov in ownedViewers)
					((GarraTix.UI.IViewersPlayer)ov.Key.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)ov.Key.CreateShellProvider(Shell), ov.Value.Item2, ov.Value.Item1);
			}
			Shell.InCrossWorking(act, typeof(IViewersPlayer));
		}

		/// <summary>
		/// Returns the zero time of the first viewer-linked selector whose GUID matches, or
		/// DateTime.MinValue when none matches.
		/// </summary>
		public System.DateTime GetZeroUDT(Guid senderTSGuid) => Shell.InCrossWorking(() =>
		{
			foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
			{
				if (tso.Module is not IViewer) continue;

				var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));
				if (ts != null && ts.GUID == senderTSGuid) 
					return ((GarraTix.UI.ITripsSelector)ts.Module).GetZeroUDT((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell));
			}
			return DateTime.MinValue;
		}, typeof(IViewersPlayer));

		/// <summary>
		/// Returns the matching selector's current time, or DateTime.MinValue when no viewer links
		/// to a selector with that GUID.
		/// </summary>
		public DateTime GetCurrentUDT(Guid senderTSGuid) => Shell.InCrossWorking(() =>
		{
			foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
			{
				if (tso.Module is not IViewer) continue;

				var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));
				if (ts != null && ts.GUID == senderTSGuid) 
					return ((GarraTix.UI.ITripsSelector)ts.Module).GetCurrentUDT((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell));
			}
			return DateTime.MinValue;
		}, typeof(IViewersPlayer));

		/// <summary>
		/// Returns the matching selector's selected span, or ReportTimeSpan.Empty when none is
		/// found.
		/// </summary>
		public ReportTimeSpan GetSelectedUDT(Guid senderTSGuid) => Shell.InCrossWorking(() =>
		{
			foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
			{
				if (tso.Module is not IViewer) continue;

				var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));
				if (ts != null && ts.GUID == senderTSGuid)
					return ((GarraTix.UI.ITripsSelector)ts.Module).GetSelectedUDT((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell));
			}
			return ReportTimeSpan.Empty;
		}, typeof(IViewersPlayer));

		/// <summary>
		/// Collects one current span and zone per distinct selector, keyed by its GUID, and returns
		/// null rather than an empty dictionary when no selector is found.
		/// </summary>
		public Dictionary<Guid, ReportTimeSpanAndZone> GetActivedTimeSpans(TimeSpanType type, MultiTimeSpanMode mtsm) => Shell.InCrossWorking(() =>
		{
			var result = new Dictionary<Guid, ReportTimeSpanAndZone>();
			foreach (var tso in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
			{
				if (tso.Module is not IViewer) continue;

				var ts = tso.GetModuleWhichLinkTo(typeof(ITripsSelector));

				if (ts == null || result.ContainsKey(ts.GUID)) continue;

				result.Add(ts.GUID, ((GarraTix.UI.ITripsSelector)ts.Module).GetCurrentTimeSpanAndZone((GarraTix.UI.IZennoDor)ts.CreateShellProvider(Shell), type));
			}

			if (result.Count > 0)
			{
				if (mtsm == MultiTimeSpanMode.OneInitialDateTimeOfMinimal)
				{
					// Entries whose selector returned null are left out of the minimum and are not
					// changed.
					var withSpan = result.Where(x => x.Value != null);
					if (withSpan.Any())
					{
						// For example, if one span starts at 10:00 and another at 09:30,
						// minDateTime is 09:30, and both entries get 09:30 as initDateTime.
						var minDateTime = withSpan.Min(x => x.Value.span.startDateTime);
						// This changes the objects stored in result directly, so the returned
						// dictionary carries the shared start time.
						foreach (var x in withSpan)
							x.Value.initDateTime = minDateTime;
					}
				}
				return result;
			}
			return null;
		}, typeof(IViewersPlayer));
	}
}
