/*
 * Connects a viewers player panel to the shell's time-span viewers so that seeking or moving on
 * the panel moves every other active time span by the same offset. GetModuleControls hands the
 * panel three callbacks: SeekRequested goes to doStartTimeChanged, PositionChanged goes to
 * doStopTimeChanged, and ShowSettings goes to updateCurrTimeSpans. Both time callbacks read the
 * rtsDict field, which updateCurrTimeSpans refills from the shell and also gives to the panel.
 * Source changes and the public SetZeroEntry and SetCurrentEntry calls pass through setZeroEntry
 * and setCurrentEntry. Those two update the panel first and then spread the offset to the other
 * spans.
 */
#region Using Directives

using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ViewersPlayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IZennoDor = GarraTix.UI.IZennoDor;
using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
using IViewersPlayer = GarraTix.UI.IViewersPlayer;

#endregion

namespace ZennoDor.UI.Modules.ViewersPlayer
{
    /// <summary>
    /// Module object for the viewers player that builds its controls, reacts to shell events and
    /// lets the shell play, pause or reposition the panel.
    /// </summary>
    public sealed class ViewersPlayer : global::ZennoDor.Modules.ViewersPlayer.ViewersPlayer, IViewersPlayer, IAutoGRAPHModule
    {
        #region IAutoGRAPHModule Members

        /// <summary>
        /// Server log events are ignored by this module.
        /// </summary>
        void IAutoGRAPHModule.ServerLog
           (IZennoDor shellPanel, ServerLog serverLog, HostSetting currentServerOrNull, Guid shellGUID) { }

        #endregion

        #region IModule Members

        public ModuleControl[] GetModuleControls(IZennoDor shellProvider, SettingsType type, ElementType element,
                                                 ModuleControlsFlags flags, object modComSettingsObject,
                                                 object modIndSettingsObject, object grpComSettingsObject,
                                                 object elmComSettingsObject)
        {
            // Only a panel request, or a ModInd request for an element, returns controls. Every
            // other combination falls through to null.
            switch(type)
            {
                case SettingsType.Panel:
                {
                    return new[]
                    {
                        new ViewersPlayerPanel
                        {
                            // The time callbacks are method groups that read rtsDict when they
                            // run, so spans refreshed later by updateCurrTimeSpans are used
                            // without rewiring.
                            Shell = shellProvider,
                            SeekRequested = doStartTimeChanged,
                            PositionChanged = doStopTimeChanged,
                            ShowSettings = updateCurrTimeSpans
                        }
                    };
                }

                case SettingsType.ModInd:
                {
                    if(element == ElementType.Element)
                        return new[] { new ViewersPlayerModIndOptSheet() };
                    break;
                }
            }

            return null;
        }

        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderTSGuid,
                                            bool playerSync, bool posAlreadyRestored, bool canPlay)
        {
            switch(changeType)
            {
                // A changed report only needs the span list rebuilt. The panel's position is left
                // as it is.
                case SourceChangeType.ReportChanged:
                {
                    updateCurrTimeSpans(shellProvider);
                    break;
                }

                case SourceChangeType.ReportPosChanged:
                {
                    updateCurrTimeSpans(shellProvider);

                    // When the change comes from player sync, the current position is not pushed
                    // again. This stops a synced update from echoing back to the other spans.
                    if(!playerSync)
                    {
                        var udt = ((IZennoDor)shellProvider).Viewers.GetCurrentUDT(senderTSGuid);

                        // DateTime.MinValue is the value this code treats as "no position" for the
                        // sender span, so nothing is set in that case.
                        if(udt != DateTime.MinValue)
                            setCurrentEntry((IZennoDor)shellProvider,
                                            udt,
                                            senderTSGuid,
                                            true,
                                            false,
                                            canPlay);
                    }

                    // The zero position is read and applied whether or not playerSync is set.
                    var zeroUDT = ((IZennoDor)shellProvider).Viewers.GetZeroUDT(senderTSGuid);

                    if(zeroUDT != DateTime.MinValue)
                        setZeroEntry((IZennoDor)shellProvider,
                                     zeroUDT,
                                     senderTSGuid,
                                     true,
                                     false,
                                     posAlreadyRestored,
                                     canPlay);
                    break;
                }
            }
        }

        #endregion

        #region IModule Members

        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // The base close runs first, and then playback on the first panel is stopped, if that
            // panel is a ViewersPlayerPanel.
            base.Close(shellProvider);

            var panels = ((IZennoDor)shellProvider).GetMyPanels();

            if(panels[0] is ViewersPlayerPanel viewersPlayerPanel)
                viewersPlayerPanel.StopPlayback();
        }

        #endregion

        #region MyModule Members

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element,
                                         PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            // Only group setting changes (report group or own group) can change which spans are
            // active, so only those rebuild rtsDict.
            if(types.HasFlag(SettingsType.RepGroupSet) || types.HasFlag(SettingsType.MyGroupSet))
                updateCurrTimeSpans(shellProvider);
        }

        #endregion

        /// <summary>
        /// Builds a target zero time for every span except the sender and null entries, then sends
        /// them in one SetZeroEntries call. When no span qualifies, no call is made.
        /// </summary>
        void doStartTimeChanged(GarraTix.IZennoDor shellProvider, TimeSpan timeFromStart, Guid senderTSGuid,
                                bool playerSync, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> specialPLR)
        {
            var zeroTimes = new Dictionary<Guid, DateTime>();

            foreach(var rt in from rt in rtsDict where rt.Key != senderTSGuid && rt.Value != null select rt)
            {
                // Example: a span with initDateTime 10:00 and range 10:00–10:03 gets 10:05 for a
                // 5-minute offset. The value is then clamped to the span's end, giving 10:03, and
                // likewise to its start when it falls before it.
                var nwVlp = rt.Value.initDateTime.Add(timeFromStart);
                var setTime = nwVlp < rt.Value.span.startDateTime ? rt.Value.span.startDateTime
                                                                  : nwVlp > rt.Value.span.endDateTime ? rt.Value.span.endDateTime
                                                                                                      : nwVlp;

                zeroTimes.Add(rt.Key, setTime);
            }

            if(zeroTimes.Count > 0)
                ((IZennoDor)shellProvider).Viewers.SetZeroEntries(zeroTimes, playerSync, canPassFrame, specialPLR);
        }
        /// <summary>
        /// Same clamping as doStartTimeChanged, but the results go to SetCurrentEntries and so move
        /// the current position instead of the zero point.
        /// </summary>
        void doStopTimeChanged(GarraTix.IZennoDor shellProvider, TimeSpan timeFromStart, Guid senderTSGuid,
                               bool playerSync, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> specialPLR)
        {
            var curTimes = new Dictionary<Guid, DateTime>();

            foreach(var rt in from rt in rtsDict where rt.Key != senderTSGuid && rt.Value != null select rt)
            {
                var nwVlp = rt.Value.initDateTime.Add(timeFromStart);
                var setTime = nwVlp < rt.Value.span.startDateTime ? rt.Value.span.startDateTime
                                                                  : nwVlp > rt.Value.span.endDateTime ? rt.Value.span.endDateTime
                                                                                                      : nwVlp;

                curTimes.Add(rt.Key, setTime);
            }

            if(curTimes.Count > 0)
                ((IZennoDor)shellProvider).Viewers.SetCurrentEntries(curTimes, playerSync, canPassFrame, specialPLR);
        }

        /// <summary>
        /// Replaces rtsDict with the spans that are active for the panel's PlayerRange and
        /// MultiMode, then gives that dictionary to the panel. Nothing changes when the first panel
        /// is not a ViewersPlayerPanel.
        /// </summary>
        public void updateCurrTimeSpans(GarraTix.IZennoDor shellProvider)
        {
            var panels = ((IZennoDor)shellProvider).GetMyPanels();

            if(panels[0] is ViewersPlayerPanel viewersPlayerPanel)
            {
                rtsDict = ((IZennoDor)shellProvider).Viewers.GetActivedTimeSpans(viewersPlayerPanel.PlayerRange, viewersPlayerPanel.MultiMode);

                ((ViewersPlayerPanel)panels[0]).SetViewers(rtsDict);
            }
        }

        #region IViewersPlayer Members

        public void Play(IZennoDor shellProvider, bool bySettingStartPlaying)
        {
            // For an automatic start, the first ModInd element settings object must have
            // startPlaying set. Otherwise the call does nothing.
            if(bySettingStartPlaying)
            {
                var mySettings = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.ModInd,
                                                                              ElementType.Element)[0]).startPlaying;

                if(!mySettings)
                    return;
            }

            var panels = shellProvider.GetMyPanels();

            if(panels[0] is ViewersPlayerPanel viewersPlayerPanel) viewersPlayerPanel.ResumePlayback();
        }
        public void Stop(IZennoDor shellProvider)
        {
            var panels = shellProvider.GetMyPanels();

            // Stop pauses the panel rather than stopping it, so a later Play resumes from the same
            // place.
            if(panels[0] is ViewersPlayerPanel viewersPlayerPanel) viewersPlayerPanel.PausePlayback();
        }

        public void setZeroEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid,
                                 bool forceNextTrip, bool canPassFrame, bool posAlreadyRestored, bool canPlay)
        {
            // The panel is updated before the early returns, so it still moves when there are no
            // spans to spread the offset to.
            var lay = shellProvider.GetMyPanels()[0] as ViewersPlayerPanel;
            if(lay is null) return;
            lay.SetOffsetFromTime(udt,
                                  rtsDict,
                                  senderTSGuid,
                                  canPlay);
            // One span is enough here because the sender itself is not always excluded.
            if(rtsDict is null || rtsDict.Count < 1) return;

            rtsDict.TryGetValue(senderTSGuid, out var rts);
            if(rts is null) return;

            // The offset is measured from the sender's initDateTime. When posAlreadyRestored is
            // set, the sender is skipped; otherwise Guid.Empty is passed in its place. Sync is
            // forced only when forceNextTrip is requested and the panel's range is Record.
            doStartTimeChanged(shellProvider,
                               udt - rts.initDateTime,
                               posAlreadyRestored ? senderTSGuid : Guid.Empty,
                               forceNextTrip && lay.PlayerRange == TimeSpanType.Record,
                               canPassFrame,
                               null);
        }
        public void setCurrentEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid,
                                    bool forceNextTrip, bool canPassFrame, bool canPlay)
        {
            var lay = shellProvider.GetMyPanels()[0] as ViewersPlayerPanel;
            if(lay is null) return;
            lay.SetPlaybackTime(udt,
                                rtsDict,
                                senderTSGuid,
                                canPlay);
            // At least two spans are needed because doStopTimeChanged always skips the sender, so
            // a single span leaves nothing to update.
            if(rtsDict is null || rtsDict.Count <= 1) return;
            rtsDict.TryGetValue(senderTSGuid, out var rts);
            if(rts is null) return;

            doStopTimeChanged(shellProvider,
                              udt - rts.initDateTime,
                              senderTSGuid,
                              forceNextTrip && lay.PlayerRange == TimeSpanType.Record,
                              canPassFrame,
                              null);
        }

        public void SetZeroEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid)
        {
            // The public entry uses fixed flags: no forced sync, no frame pass, position treated
            // as already restored, and playback allowed.
            setZeroEntry(shellProvider, udt, senderTSGuid, false, false, true, true);
        }
        public void SetCurrentEntry(IZennoDor shellProvider, DateTime udt, Guid senderTSGuid)
        {
            // The public entry uses fixed flags: no forced sync, no frame pass, and playback
            // allowed.
            setCurrentEntry(shellProvider, udt, senderTSGuid, false, false, true);
        }

        #endregion
    }
}
