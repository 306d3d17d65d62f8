/*
 * Lazily produces processed fields for each geo-fence, one device at a time, and holds small
 * helper classes for the processing and reporting code. FieldsByStripIterator is a hand-written
 * enumerator state machine. Each MoveNext resolves the next geo-fence polygon and prepares an area
 * accumulator for it. Then, for each device, it restores the fence's base byte grid, runs every
 * implement's track points through the owner's processing and yields one ProcessedField. Progress
 * uses a track-point counter shared by all devices of a fence, and cancellation is checked after
 * each implement and before each yield.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using AutoGRAPHFieldsProcessing;
using KML;

namespace AutoGRAPHFieldsProcessing.UI;

/// <summary>
/// Контейнер для обработки полей.
/// </summary>
public partial class FieldsProcessing
{
    private sealed partial class SelectorCache
    {
        /// <summary>
        /// Keeps only the first element of a group; FirstOrDefault would give null for an empty
        /// group, but GroupBy never produces empty groups.
        /// </summary>
        internal ImplementTrackPoints FirstOfGroup(IGrouping<Guid, ImplementTrackPoints> group)
        {
            return group.FirstOrDefault();
        }

        internal IEnumerable<ImplementTrackPoints> GetImplements(DeviceImplements device)
        {
            return device.Implements;
        }

        internal IEnumerable<TrackPoint> GetTrackPoints(ImplementTrackPoints implement)
        {
            return implement.TrackPoints;
        }

        internal Guid GetImplementId2(ImplementTrackPoints implement)
        {
            return implement.ImplementId;
        }

        /// <summary>
        /// Latitude goes first, then longitude, and altitude is fixed at zero.
        /// </summary>
        internal KMLSinglePoint ToKmlPoint(AreaPoint point)
        {
            return new KMLSinglePoint(point.Coordinates.latitude, point.Coordinates.longitude, 0d);
        }

        /// <summary>
        /// Gives the distance from the centre line to the unit's far edge: an offset of -1.5 and a
        /// width of 4 give 1.5 + 2 = 3.5.
        /// </summary>
        internal double GetUnitWeight(UnitHelper unit)
        {
            return Math.Abs(unit.Offset) + unit.Width / 2d;
        }

        /// <summary>
        /// Fills only the common area, casting Total, Complete and Overlap to int; every other part
        /// of the returned AreaInfo keeps its default value.
        /// </summary>
        internal AreaInfo BuildAreaInfo(ProcessedField field)
        {
            AreaInfo info = default(AreaInfo);
            info.CommomArea = new Area
            {
                Total = (int)field.TotalSquare,
                Complete = (int)field.ComplSquare,
                Overlap = (int)field.OverSquare,
                MaxOverlapDepth = field.OverCntrMax
            };
            return info;
        }

        /// <summary>
        /// The sensor selector is created once and stored through ??=, so later calls reuse the
        /// same delegate, and the sensor names are materialised into an array.
        /// </summary>
        internal ImplementTimeSpan BuildTimeSpan(ImplementTrackPoints implement)
        {
            return new ImplementTimeSpan(
                implement.ImplementId,
                implement.Time,
                implement.Units.Select(SensorNameSelector ??= Instance.GetSensor).ToArray());
        }

        internal string GetSensor(UnitHelper unit)
        {
            return unit.Sensor;
        }

        /// <summary>
        /// Used as a predicate that drops null implements.
        /// </summary>
        internal bool HasValue(ImplementTrackPoints implement)
        {
            return implement != null;
        }
    }

    private sealed class PreviewState
    {
        public double[] Thresholds;

        public Func<double, bool> ThresholdPredicate;

        /// <summary>
        /// Compares only against the first threshold, so Thresholds must hold at least one value; a
        /// value equal to it is not above.
        /// </summary>
        internal bool IsAboveThreshold(double value)
        {
            return value > Thresholds[0];
        }
    }

    /// <summary>
    /// Shared by the per-implement builders, so they all report through the same shell, time span,
    /// callback and scale.
    /// </summary>
    private sealed class ProgressContext
    {
        public IZennoDor Shell;

        public ReportTimeSpan TimeSpan;

        public ReportProgress ProgressReporter;

        public double ProgressScale;
    }

    private sealed class ImplementTimeSpanBuilder
    {
        public Guid ImplementId;

        public DataArrays DataArrays;

        public ImplementTrackPoints[] Implements;

        public Dictionary<Guid, ReportTimeSpan> TimeSpansById;

        public double BaseProgress;

        public ProgressContext Parent;

        /// <summary>
        /// Returns null without building anything when the raw geo-fence data is absent. Otherwise
        /// it stores the built implements in Implements, so they can be read afterwards, and maps
        /// each one to its time span.
        /// </summary>
        internal ImplementTimeSpan[] BuildImplementTimeSpans(HandlerArrays handlers, Guid geoFence)
        {
            if (DataArrays.gfRaw == null)
            {
                return null;
            }
            Implements = BuildTrackPoints(Parent.Shell, DataArrays, ImplementId, Parent.TimeSpan, handlers, TimeSpansById);
            return Implements
                .Select(SelectorCache.ImplementTimeSpanSelector ??= SelectorCache.Instance.BuildTimeSpan)
                .ToArray();
        }

        /// <summary>
        /// Maps a local percent into the caller's overall range: BaseProgress 10, percent 50 and
        /// ProgressScale 20 give 10 + 0.5 × 20 = 20, truncated to int. When state is a
        /// ReportProgressInfo, its getPercent result replaces the raw percent; without a reporter
        /// nothing happens.
        /// </summary>
        internal void ReportProgressChanged(int percent, object state)
        {
            if (Parent.ProgressReporter == null)
            {
                return;
            }
            ReportProgressInfo info = state as ReportProgressInfo;
            int value = info == null ? percent : info.getPercent(percent);
            double progress = BaseProgress + value / 100d * Parent.ProgressScale;
            Parent.ProgressReporter((int)progress, null);
        }
    }

    private sealed class GeoFenceMatcher
    {
        public KeyValuePair<Guid, ReportTimeSpan> TargetFence;

        /// <summary>
        /// An implement matches only if it belongs to the target fence and has track points.
        /// </summary>
        internal bool MatchesFence(ImplementTrackPoints implement)
        {
            return implement.GeoFence == TargetFence.Key && implement.TrackPoints != null;
        }
    }

    /// <summary>
    /// Последовательная обработка полей по геозонам и устройствам.
    /// </summary>
    private sealed class FieldsByStripIterator : IEnumerable<ProcessedField>, IEnumerable, IEnumerator<ProcessedField>, IEnumerator, IDisposable
    {
        /// <summary>
        /// State values are -2 before GetEnumerator, 0 ready to start, -3 iterating geo-fences, 1
        /// suspended after yielding a field, and -1 finished or being set up.
        /// </summary>
        private int State;

        private ProcessedField Current;

        private int InitialThreadId;

        private ICollection<GeoFenceImplements> GeoFences;

        /// <summary>
        /// The public Input fields hold the arguments; GetEnumerator copies them into the private
        /// fields of the enumerator it returns.
        /// </summary>
        public ICollection<GeoFenceImplements> GeoFencesInput;

        public FieldsProcessing Owner;

        private int Cutoff;

        public int CutoffInput;

        private bool Smooth;

        public bool SmoothInput;

        private CancellationToken CancelToken;

        public CancellationToken CancelTokenInput;

        private ReportProgress ProgressCallback;

        public ReportProgress ProgressCallbackInput;

        /// <summary>
        /// Splits 80 percent of the progress range evenly over the geo-fences, so four fences give
        /// 20 each.
        /// </summary>
        private double PercentStep;

        private int GroupIndex;

        private IEnumerator<GeoFenceImplements> GeoFenceEnumerator;

        private KMLPolygon CurrentGeoFence;

        private AreaAccumulator CurrentAccumulator;

        /// <summary>
        /// Holds the fence's grid as prepared; it is cloned for each device, so every device starts
        /// from the same state.
        /// </summary>
        private byte[,] ByteGrid;

        /// <summary>
        /// The total and the running index cover all devices of one fence and are reset for each
        /// fence.
        /// </summary>
        private int TrackPointTotal;

        private int TrackPointIndex;

        /// <summary>
        /// Null means the next geo-fence must be loaded.
        /// </summary>
        private DeviceImplements[] DevicesArray;

        private int DeviceIndex;

        public FieldsByStripIterator(int state)
        {
            State = state;
            InitialThreadId = Environment.CurrentManagedThreadId;
        }

        /// <summary>
        /// Releases the geo-fence enumerator only while enumeration is running or suspended.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (State == -3 || State == 1)
            {
                DisposeEnumerator();
            }
        }

        bool IEnumerator.MoveNext()
        {
            try
            {
                // On the first call, computes the progress step and starts the geo-fence
                // enumeration.
                if (State == 0)
                {
                    State = -1;
                    PercentStep = 80d / GeoFences.Count;
                    GroupIndex = 0;
                    GeoFenceEnumerator = GeoFences.GetEnumerator();
                    State = -3;
                }
                else if (State == 1)
                {
                    // Resuming after a yield moves on to the next device of the same fence.
                    State = -3;
                    DeviceIndex++;
                }
                else
                {
                    // Any other state, including finished, yields nothing more.
                    return false;
                }

                while (true)
                {
                    if (DevicesArray == null)
                    {
                        // When no fences remain, the enumeration ends and the enumerator is
                        // released.
                        if (!GeoFenceEnumerator.MoveNext())
                        {
                            DisposeEnumerator();
                            GeoFenceEnumerator = null;
                            return false;
                        }

                        GeoFenceImplements geoFence = GeoFenceEnumerator.Current;
                        CurrentGeoFence = Owner.GetKmlPolygon(geoFence.Guid);
                        // Fences without a polygon are skipped.
                        if (CurrentGeoFence == null)
                        {
                            continue;
                        }

                        CurrentAccumulator = Owner.PrepareField(CurrentGeoFence);
                        // A fence whose accumulator has no transform stops the whole enumeration,
                        // not just this fence.
                        if (CurrentAccumulator.Transform == null)
                        {
                            DisposeEnumerator();
                            return false;
                        }

                        DeviceImplements[] devices = geoFence.GetDevicesImplements();
                        ByteGrid = CurrentAccumulator.Transform.Bytes;
                        // Counted once per fence, so progress is measured against all points of
                        // all its devices.
                        TrackPointTotal = devices
                            .SelectMany(SelectorCache.ImplementsByDeviceSelector ??= SelectorCache.Instance.SelectDeviceImplements)
                            .SelectMany(SelectorCache.TrackPointsByImplementSelector ??= SelectorCache.Instance.SelectPointTracks)
                            .Count();
                        TrackPointIndex = 0;
                        DevicesArray = devices;
                        DeviceIndex = 0;
                    }

                    // Once all devices are done, per-fence state is cleared and the group index
                    // used in progress reporting moves on.
                    if (DeviceIndex >= DevicesArray.Length)
                    {
                        DevicesArray = null;
                        GroupIndex++;
                        CurrentGeoFence = null;
                        CurrentAccumulator = null;
                        ByteGrid = null;
                        continue;
                    }

                    DeviceImplements device = DevicesArray[DeviceIndex];
                    // Restores the base grid and zeroes the counters, so this device's coverage
                    // and overlap are not mixed with the previous device's.
                    CurrentAccumulator.Transform.Bytes = (byte[,])ByteGrid.Clone();
                    CurrentAccumulator.Transform.ComplCntr = 0;
                    CurrentAccumulator.Transform.OverCntr = 0;
                    CurrentAccumulator.Transform.OverCntrMax = 0;
                    ForceGarbageCollection();

                    ImplementTrackPoints[] implements = device.Implements;
                    for (int index = 0; index < implements.Length; index++)
                    {
                        ImplementTrackPoints implement = implements[index];
                        ApplyUnitWidths(implement.Units, CurrentAccumulator.ProjectionScale.ScaleX);
                        Owner.ProcessTrackPoints(implement, CurrentAccumulator, Cutoff, Smooth, PercentStep, GroupIndex, TrackPointTotal, TrackPointIndex, CancelToken, ProgressCallback);
                        // Advances the shared index, so progress for the next implement continues
                        // where this one stopped.
                        TrackPointIndex += implement.TrackPoints.Length;
                        // Cancellation is checked after each implement, and a partly processed
                        // device yields no field.
                        if (CancelToken.IsCancellationRequested)
                        {
                            DisposeEnumerator();
                            return false;
                        }
                    }

                    // After processing, implements sharing a key collapse to the first of each
                    // group, so the yielded device lists each key once; a device with one
                    // implement is left as is.
                    if (device.Implements.Length > 1)
                    {
                        device.Implements = device.Implements
                            .GroupBy(SelectorCache.ImplementKeySelector ??= SelectorCache.Instance.GetImplementKey)
                            .Select(SelectorCache.GroupFirstSelector ??= SelectorCache.Instance.FirstOfGroup)
                            .ToArray();
                    }

                    // Each yielded field covers only this device and carries the current fence's
                    // name.
                    ProcessedField field = Owner.BuildProcessedField(CurrentAccumulator, Smooth);
                    field.DevicesImplements = new DeviceImplements[] { device };
                    field.GeofenceName = CurrentGeoFence.Name;
                    if (CancelToken.IsCancellationRequested)
                    {
                        DisposeEnumerator();
                        return false;
                    }

                    // State 1 makes the next MoveNext resume with the following device.
                    Current = field;
                    State = 1;
                    return true;
                }
            }
            catch
            {
                ((IDisposable)this).Dispose();
                // On any exception the enumerator is released before the exception is rethrown.
                throw;
            }
        }

        private void DisposeEnumerator()
        {
            State = -1;
            if (GeoFenceEnumerator != null)
            {
                GeoFenceEnumerator.Dispose();
            }
        }

        ProcessedField IEnumerator<ProcessedField>.Current => Current;

        void IEnumerator.Reset()
        {
            // Restarting requires a new call to GetEnumerator.
            throw new NotSupportedException();
        }

        object IEnumerator.Current => Current;

        /// <summary>
        /// Reuses this instance only for its first enumeration on the creating thread; any other
        /// call gets a fresh instance sharing Owner. Either way the inputs are copied, so each
        /// enumerator starts from the configured parameters.
        /// </summary>
        IEnumerator<ProcessedField> IEnumerable<ProcessedField>.GetEnumerator()
        {
            FieldsByStripIterator iterator;
            if (State == -2 && InitialThreadId == Environment.CurrentManagedThreadId)
            {
                State = 0;
                iterator = this;
            }
            else
            {
                iterator = new FieldsByStripIterator(0);
                iterator.Owner = Owner;
            }
            iterator.GeoFences = GeoFencesInput;
            iterator.Cutoff = CutoffInput;
            iterator.Smooth = SmoothInput;
            iterator.CancelToken = CancelTokenInput;
            iterator.ProgressCallback = ProgressCallbackInput;
            return iterator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ProcessedField>)this).GetEnumerator();
        }
    }

    private sealed partial class FieldsByLineIterator : IEnumerable<ProcessedField>, IEnumerable, IEnumerator<ProcessedField>, IEnumerator, IDisposable
    {
        /// <summary>
        /// Its Dispose treats -3 and 1 as mid-enumeration, as in FieldsByStripIterator.
        /// </summary>
        private int State;

        private ProcessedField Current;

        private int InitialThreadId;

        private ICollection<GeoFenceImplements> GeoFences;

        public ICollection<GeoFenceImplements> GeoFences2;

        public FieldsProcessing Owner;

        private int Cutoff;

        public int CutoffInput;

        private bool Smooth;

        public bool IncludeAll;

        private CancellationToken CancelToken;

        public CancellationToken CancelToken2;

        private ReportProgress ProgressCallback;

        public ReportProgress Progress;

        private double PercentStep;

        private int GroupIndex;

        private IEnumerator<GeoFenceImplements> GeoFenceEnumerator;

        public FieldsByLineIterator(int state)
        {
            State = state;
            InitialThreadId = Environment.CurrentManagedThreadId;
        }

        void IDisposable.Dispose()
        {
            // Releases only while enumeration is running or suspended, so disposing an unstarted
            // or finished iterator does nothing.
            if (State == -3 || State == 1)
            {
                ReleaseEnumerator();
            }
        }
    }
}
