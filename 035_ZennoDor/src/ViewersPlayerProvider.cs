/*
 * Passes viewer-player requests on to the host owner's module as IViewersPlayer: setting zero and
 * current entries, and reading time spans and per-sender UDT values. Every method runs its call
 * inside Host.Invoke with typeof(IViewersPlayer) as the second argument. Each one fetches and
 * casts the module within that delegate.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
    public class ViewersPlayerProvider : ModuleProvider, IViewersPlayerProvider
    {
        #region General
        internal ViewersPlayerProvider(ModuleHost host, InstalledModule module) : base(host, module) { }
        /// <summary>
        /// Takes the same arguments as SetCurrentEntries; the two differ only in which
        /// IViewersPlayer method receives them.
        /// </summary>
        public void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip,
                bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
        {
            Host.Invoke(delegate
            {
                // The module is fetched and cast inside the delegate on each call, so a module
                // lacking IViewersPlayer throws InvalidCastException here, not when the provider
                // is constructed.
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                viewersPlayer.SetZeroEntries(udtDict, forceNextTrip, canPassFrame, skipInfo);
            }, typeof(IViewersPlayer));
        }
        public void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip,
                bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
        {
            Host.Invoke(delegate
            {
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                viewersPlayer.SetCurrentEntries(udtDict, forceNextTrip, canPassFrame, skipInfo);
            }, typeof(IViewersPlayer));
        }
        /// <summary>
        /// The type and mode are forwarded unchanged, and the result maps each Guid to a
        /// ReportTimeSpanAndZone.
        /// </summary>
        public Dictionary<Guid, ReportTimeSpanAndZone> GetCurrentTimeSpanAndZone(
                TimeSpanType type, MultiTimeSpanMode mode)
        {
            return Host.Invoke(delegate
            {
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                return viewersPlayer.GetCurrentTimeSpanAndZone(type, mode);
            }, typeof(IViewersPlayer));
        }
        /// <summary>
        /// GetZeroUDT, GetCurrentUDT and GetSelectedUDT each take the sender's guid; the first two
        /// yield a DateTime, the last a ReportTimeSpan.
        /// </summary>
        public DateTime GetZeroUDT(Guid senderTSGuid)
        {
            return Host.Invoke(() =>
            {
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                return viewersPlayer.GetZeroUDT(senderTSGuid);
            }, typeof(IViewersPlayer));
        }
        public DateTime GetCurrentUDT(Guid senderTSGuid)
        {
            return Host.Invoke(() =>
            {
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                return viewersPlayer.GetCurrentUDT(senderTSGuid);
            }, typeof(IViewersPlayer));
        }
        public ReportTimeSpan GetSelectedUDT(Guid senderTSGuid)
        {
            return Host.Invoke(() =>
            {
                var viewersPlayer = (IViewersPlayer) Host.Owner.ModuleInfo.Module;
                return viewersPlayer.GetSelectedUDT(senderTSGuid);
            }, typeof(IViewersPlayer));
        }
        #endregion
    }
}
