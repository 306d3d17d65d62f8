/*
 * Renders an array of device tracks as text, one line per device giving its id, the number of
 * implement tracks it has and the time span those tracks cover, with the lines joined by newlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using DryIoc;

namespace ZennoDor.Extenders
{
    public static class DataArrayExtenders
    {
        public static string Dump(this DeviceTrack[] deviceTracks)
        {
            var formatter = GlobalSettings.Container.Resolve<IDataViewerFormatters>();

            List<string> ss = new List<string>();

            // Null or empty input yields null rather than an empty string.
            if (deviceTracks is null || !deviceTracks.Any()) return null;

            ImplementTrack[] implementTracks = null;

            DateTime minDate = default;
            DateTime maxDate = default;

            for (int i = 0; i < deviceTracks.Length; i++)
            {
                Guid id = deviceTracks[i].DeviceId;
                int stagesCount = deviceTracks[i].ImplementTracks?.Length ?? 0;

                implementTracks = deviceTracks[i].ImplementTracks;
                // The span runs from the first point of the first implement track to the last
                // point of the last one, so it relies on tracks and points being in time order; a
                // device without implement tracks gets default dates.
                minDate = stagesCount > 0 ? implementTracks[0].TrackPoints[0].udt : default;
                maxDate = stagesCount > 0 ? implementTracks[^1].TrackPoints[^1].udt : default;
                ss.Add($"{id} {stagesCount} {minDate} {maxDate}");
            }

            return string.Join(Environment.NewLine, ss);
        }
    }
}
