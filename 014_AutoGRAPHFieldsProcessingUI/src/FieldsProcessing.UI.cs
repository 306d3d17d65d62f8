/*
 * Turns geofence polygons and the track points of devices' implements into painted field results,
 * returned lazily as the caller enumerates. Each geofence is looked up by Guid and prepared into a
 * grid with a transform. ProcessTrackPoints then paints track points onto that grid, and
 * BuildProcessedField makes the result. CalculatePaintedFields yields one result per device and
 * implement id, each starting from the unpainted grid, while CalculateCombinedPaintedFields paints
 * every device onto one grid and yields one result per geofence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.UI;

    namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        public IEnumerable<ProcessedField> CalculatePaintedFields(ICollection<GeoFenceImplements> geoFencesData, int effectiveWidth, bool needRawMap, CancellationToken cancellationToken, ReportProgress reportFunc)
        {
            // Each geofence gets an equal share of 80 progress units, e.g. 4 geofences give 20
            // each; an empty collection means the loop runs zero times and nothing is yielded.
            double fieldReportStep = 80.0 / geoFencesData.Count;
            int fieldCounter = 0;
            foreach(var geoFenceData in geoFencesData)
            {
                var geoFence = GetKmlPolygon(geoFenceData.Guid);
                // Geofences with no polygon are skipped without advancing fieldCounter.
                if (geoFence == null)
                    continue;

	            var poligonsData = PrepareField(geoFence);
	            // A missing transform ends the whole enumeration, not only this geofence, so later
	            // geofences yield nothing.
	            if (poligonsData.Transform == null) 
		            yield break;

	            var devicesImplements = geoFenceData.GetDevicesImplements();
	            var fieldTotalArea = poligonsData.Transform.Bytes;

	            // Counts points over all devices so that progress, together with totalTpCounter,
	            // runs across the whole geofence.
	            var totalTrackPointsCount = devicesImplements.SelectMany(i => i.Implements).SelectMany(i => i.TrackPoints).Count();
                var totalTpCounter = 0;
                
	            foreach (var devImpl in devicesImplements)
                {

	                // Entries sharing an ImplementId are painted together into one result, e.g.
	                // three entries with two distinct ids give two results.
	                foreach (var implementTrackPoints in devImpl.Implements.GroupBy(i => i.ImplementId))
	                {
		                poligonsData.Transform.Bytes = (byte[,])fieldTotalArea.Clone();
		                poligonsData.Transform.ComplCntr = 0;
		                poligonsData.Transform.OverCntrMax = 0;
                        poligonsData.Transform.OverCntr = 0;

		                FieldsProcessing.ForceGarbageCollection();

		                ProcessedField paintedField = null;
		                foreach (var trackPoint in implementTrackPoints)
		                {
			                FieldsProcessing.ApplyUnitWidths(trackPoint.Units, poligonsData.ProjectionScale.ScaleX);
			                // totalTpCounter is passed before this set's length is added, so it
			                // counts only points already done.
			                ProcessTrackPoints(trackPoint, poligonsData, effectiveWidth, needRawMap, fieldReportStep, fieldCounter, totalTrackPointsCount, totalTpCounter, cancellationToken, reportFunc);

			                totalTpCounter += trackPoint.TrackPoints.Length;

                            // Stops without yielding the partly painted group.
                            if (cancellationToken.IsCancellationRequested)
                                yield break;
		                }

		                var deviceImplements = new DeviceImplements();
		                if ( cancellationToken.IsCancellationRequested)
                           yield break;
                        
		                deviceImplements.DeviceName = devImpl.DeviceName;
		                deviceImplements.DeviceRegNumber = devImpl.DeviceRegNumber;
		                deviceImplements.DeviceSerialNo = devImpl.DeviceSerialNo;
		                deviceImplements.Guid = devImpl.Guid;
		                deviceImplements.GeoFenceTime = devImpl.GeoFenceTime;
		                // Only the first entry of the group describes the implement, though every
		                // entry in the group was painted.
		                deviceImplements.Implements = new [] {implementTrackPoints.FirstOrDefault()};
		                paintedField = BuildProcessedField(poligonsData, needRawMap);

                        paintedField.GeofenceName = geoFence.Name;
		                paintedField.DevicesImplements = new []{deviceImplements};
		                yield return paintedField;
	                }
                }

                fieldCounter++;
            }
        }

        public IEnumerable<ProcessedField> CalculateCombinedPaintedFields(ICollection<GeoFenceImplements> geoFencesData, int effectiveWidth, bool needRawMap, CancellationToken cancellationToken, ReportProgress reportFunc)
        {
            double fieldReportStep = 80.0 / geoFencesData.Count;
            int fieldCounter = 0;
            foreach (var geoFenceData in geoFencesData)
            {
                var geoFence = GetKmlPolygon(geoFenceData.Guid);
                if (geoFence == null)
                    continue;

                FieldsProcessing.ForceGarbageCollection();

                var poligonsData = PrepareField(geoFence);
                if (poligonsData.Transform == null)
                    yield break;

                var devicesImplements = geoFenceData.GetDevicesImplements();

                var totalTrackPointsCount = devicesImplements.SelectMany(i => i.Implements).SelectMany(i => i.TrackPoints).Count();
                var totalTpCounter = 0;

                // Nothing is reset between devices or implements, so all paint accumulates on one
                // grid for the geofence.
                foreach (var devImpl in devicesImplements)
                {
                    foreach (var implementTrackPoints in devImpl.Implements)
                    {
                        FieldsProcessing.ApplyUnitWidths(implementTrackPoints.Units, poligonsData.ProjectionScale.ScaleX);
                        ProcessTrackPoints(implementTrackPoints, poligonsData, effectiveWidth, needRawMap, fieldReportStep, fieldCounter, totalTrackPointsCount, totalTpCounter, cancellationToken, reportFunc);

                        totalTpCounter += implementTrackPoints.TrackPoints.Length;

                        if (cancellationToken.IsCancellationRequested)
                            yield break;
                    }

                    if (devImpl.Implements.Length > 1)
                    {
                        // Keeps one entry per ImplementId, the first, after painting has used all
                        // of them; this changes devImpl, which is attached to the result.
                        devImpl.Implements = devImpl.Implements.GroupBy(i => i.ImplementId).Select(i => i.First()).ToArray();
                    }
                }

                var paintedField = BuildProcessedField(poligonsData, needRawMap);

                paintedField.DevicesImplements = devicesImplements;
                paintedField.GeofenceName = geoFence.Name;

                // Checked again so that a field built after cancellation is not returned.
                if (cancellationToken.IsCancellationRequested)
                    yield break;

                yield return paintedField;

                // Runs only when the consumer asks for the next item, since it follows the yield.
                fieldCounter++;
            }
        }
    }
}
