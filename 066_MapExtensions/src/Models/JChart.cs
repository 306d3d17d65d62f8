/*
 * Turns a chart query result into serializable chart models whose x-axis is either seconds from a
 * start time or run distance. JChart's constructor first computes the axis bounds across all
 * series. It then sorts each series by its parameter's chart type into line series or discrete
 * series. A discrete series is made by run-length grouping its status values into slices with
 * getSlices. updateFromParm then gives each slice its position, color, caption and image from the
 * matching status info. JChartItem separately builds a filtered tree of chart parameters, each
 * node carrying an icon file name.
 */
namespace Map.Extensions.Models
{
    using GarraTix;
    using AutoGRAPH;
    using AutoGRAPH.Extensions;
    using DBLayer;
    using Map.Extensions.Extenders;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using BrariNo;

    /// <summary>
    /// Shared name, caption and group for line and discrete series.
    /// </summary>
    public abstract class JChartBase
    {
        public string Name { get; set; }
        public string Caption { get; set; }

        public string Group { get; set; } = "";

        [Obsolete("ONLY FOR SERIALIZATION")]
        public JChartBase()
        {

        }

        protected JChartBase(string name, string caption)
        {
            this.Name = name;
            this.Caption = caption;
        }

        /// <summary>
        /// Copies identity from a chart parameter; a null group becomes an empty string.
        /// </summary>
        internal JChartBase(DevPrmChartInfo parm)
        {
            this.Name = parm.name;
            this.Caption = parm.description;
            this.Group = parm.group ?? "";
        }
    }

    /// <summary>
    /// Both series arrays start empty, so a result without data still serializes with empty arrays
    /// rather than null.
    /// </summary>
    public sealed class JChart
    {
        /// <summary>
        /// For time charts these are seconds from the rounded start time; for run charts they are
        /// whole distance units. Both stay 0 when the result has no series.
        /// </summary>
        public int AxisXMin { get; set; }
        public int AxisXMax { get; set; }

        public JChartLine[] Lines { get; set; } = new JChartLine[0];
        public JChartDiscrete[] Discrete { get; set; } = new JChartDiscrete[0];

        public AbscissType Type { get; set; }

        public DateTime AxisXFrom { get; set; }

        public JChart()
        {

        }

        public JChart(CarChartsResult r)
        {
            // With no data the chart keeps its defaults: empty arrays, zero bounds, default Type
            // and an unset AxisXFrom.
            if (r.Data == null)
            {
                return;
            }

            this.Type = r.Type;
            #region AxisX bounds

            // Drops sub-second ticks and marks the start as UTC, so the bounds are whole-second
            // offsets; MinValue is kept as is. Example: a start of 10:00:00.500 with a first
            // sample at 10:00:30 gives AxisXMin 30.
            var sendutc = r.SDUTC == DateTime.MinValue ? r.SDUTC : new DateTime(r.SDUTC.Year, r.SDUTC.Month, r.SDUTC.Day, r.SDUTC.Hour, r.SDUTC.Minute, r.SDUTC.Second, DateTimeKind.Utc);

            // An empty data set skips the bounds, so an unsupported axis type only throws when
            // series are present.
            if (r.Data.Any())
            {
                switch (r.Type)
                {
                    case AbscissType.Time:
                        #region
                        DateTime minudt = DateTime.MaxValue;
                        DateTime maxudt = DateTime.MinValue;

                        // Only the first and last timestamp of each series are compared, so each
                        // udt array is relied on to be in ascending order.
                        foreach (var item in r.Data.Where(p => p.Value?.udt != null && p.Value.udt.Length != 0))
                        {
                            if (item.Value.udt[0] < minudt)
                            {
                                minudt = item.Value.udt[0];
                            }
                            if (item.Value.udt[item.Value.udt.Length - 1] > maxudt)
                            {
                                maxudt = item.Value.udt[item.Value.udt.Length - 1];
                            }
                        }

                        this.AxisXMin = (int)minudt.Subtract(sendutc).TotalSeconds;
                        this.AxisXMax = (int)maxudt.Subtract(sendutc).TotalSeconds;
                        #endregion
                        break;
                    case AbscissType.RunString:
                        #region
                        // The appended 0 makes the maximum 0 when no series has abscissa values.
                        // Each last abscissa element is unboxed as a double.
                        var maxdistance = r.Data.Where(p => p.Value?.absciss != null  && p.Value.absciss.Length > 0).Select(item => (double)item.Value.absciss.GetValue(item.Value.absciss.Length - 1)).Concat(new[] { 0d }).Max();
                        this.AxisXMin = 0;
                        // Adds one and truncates, which puts the bound past the farthest point: a
                        // farthest distance of 12.4 gives AxisXMax 13, and 12.0 also gives 13.
                        this.AxisXMax = (int)(maxdistance + 1d);
                        #endregion
                        break;
                    default:
                        throw new NotImplementedException("chartType: " + r.Type);

                }
            }
            #endregion

            var lines = new List<JChartLine>();
            var discrete = new List<JChartDiscrete>();

            // Series without a value, or whose key has no entry in Parameters, are skipped
            // silently.
            foreach (var item in r.Data.Where(p => p.Value != null))
            {
                if (!r.Parameters.TryGetValue(item.Key, out DevPrmChartInfo parm))
                {
                    continue;
                }

                switch (r.Type)
                {
                    case AbscissType.Time:
                        switch (parm.chartType)
                        {
                            // Group, None and Table parameters produce no series.
                            case ChartType.Group:
                            case ChartType.None:
                            case ChartType.Table:
                                break;
                            case ChartType.Line:
                            case ChartType.LinearSpline:
                            case ChartType.Step:
                            case ChartType.StepConnected:
                                // Time series get the unrounded r.SDUTC, not the rounded start
                                // used for the bounds. The ordinate cast throws if it is not a
                                // double array.
                                lines.Add(new JChartLine(item.Value.udt, (double[])item.Value.ordinate, parm, r.SDUTC));
                                break;
                            case ChartType.Discrete:
                            case ChartType.DiscreteSlices:
                            case ChartType.DiscreteSlicesInverted:
                                discrete.Add(new JChartDiscrete(item.Value.udt, item.Value.statuses, parm, r.SDUTC));
                                break;
                        }

                        break;
                    case AbscissType.RunString:
                        switch (parm.chartType)
                        {
                            case ChartType.Group:
                            case ChartType.None:
                            case ChartType.Table:
                                break;
                            case ChartType.Line:
                            case ChartType.LinearSpline:
                            case ChartType.Step:
                            case ChartType.StepConnected:
                                // Distance series are added only when their arrays are double
                                // arrays; any other series is dropped without error.
                                if (item.Value.ordinate is double[] y)
                                {
                                    lines.Add(new JChartLine((double[])item.Value.absciss, y, parm));
                                }
                                break;
                            case ChartType.Discrete:
                            case ChartType.DiscreteSlices:
                            case ChartType.DiscreteSlicesInverted:
                                if (item.Value.absciss is double[] x)
                                {
                                    discrete.Add(new JChartDiscrete(x, item.Value.statuses, parm));
                                }
                                break;
                        }
                        break;

                    default:
                        break;

                }
            }

            this.Lines = lines.ToArray();
            this.Discrete = discrete.ToArray();
            // AxisXFrom keeps the start with its sub-second part and its original kind.
            this.AxisXFrom = r.SDUTC;
        }
    }

    /// <summary>
    /// Discrete series made of colored slices, built from time or distance samples with one status
    /// value per sample.
    /// </summary>
    public sealed class JChartDiscrete : JChartBase
    {
        public JChartDiscreteItem[] Items { get; set; }

        [Obsolete("ONLY FOR SERIALIZATION")]
        public JChartDiscrete()
        {

        }

        private JChartDiscrete(DevPrmChartInfo parm) : base(parm)
        {
        }

        internal JChartDiscrete(string name, string caption, JChartDiscreteItem[] items) : base(name, caption)
        {
            this.Items = items;
        }

        /// <summary>
        /// Slices come from getSlices, and their start and end distances are truncated to int to
        /// give From and To.
        /// </summary>
        internal JChartDiscrete(double[] distances, int[] values, DevPrmChartInfo parm) : this(parm)
        {
            // A missing on-status list becomes empty, and only the first off-status entry is used.
            var onStates = parm.onStatusesInfo ?? new DevSwitchPrmStatusInfo[0];
            var offState = parm.offStatusInfo?.Length > 0 ? parm.offStatusInfo[0] : null;

            var items = JChartDiscreteItem.getSlices(distances, values, parm.chartType == ChartType.DiscreteSlicesInverted);

            // Without an off status, slices whose value is 0 or below are dropped, because they
            // would have no status to draw.
            this.Items = (offState != null ? items : items.Where(p => p.Value > 0)).ToArray();


            foreach (var item in this.Items)
            {
                // Status value v maps to onStates[v - 1] when 1 <= v <= onStates.Length, otherwise
                // to the off status, which may be null. Example: value 2 uses onStates[1], and
                // value 0 uses offState.
                item.updateFromParm((int)item._DistanceFrom, (int)item._DistanceTo, item.Value > 0 && item.Value - 1 < onStates.Length ? onStates[item.Value - 1] : offState);
            }
        }

        /// <summary>
        /// Uses the same slicing and status mapping as the distance constructor, but From and To
        /// are whole seconds from SDUTCFrom, truncated toward zero.
        /// </summary>
        internal JChartDiscrete(DateTime[] udt, int[] values, DevPrmChartInfo parm, DateTime SDUTCFrom) : this(parm)
        {
            var onStates = parm.onStatusesInfo ?? new DevSwitchPrmStatusInfo[0];
            var offState = parm.offStatusInfo?.Length > 0 ? parm.offStatusInfo[0] : null;


            var items = JChartDiscreteItem.getSlices(udt, values, parm.chartType == ChartType.DiscreteSlicesInverted);

            this.Items = (offState != null ? items : items.Where(p => p.Value > 0)).ToArray();


            foreach (var item in this.Items)
            {
                // Example: a slice from 10:01:05 to 10:02:00 with SDUTCFrom 10:00:00 gets From 65
                // and To 120.
                item.updateFromParm((int)item._SD.Subtract(SDUTCFrom).TotalSeconds, (int)item._ED.Subtract(SDUTCFrom).TotalSeconds, item.Value > 0 && item.Value - 1 < onStates.Length ? onStates[item.Value - 1] : offState);
            }
        }
    }

    /// <summary>
    /// One slice of a discrete series. The internal fields hold raw bounds while slicing, and the
    /// public properties hold the serialized result, set by updateFromParm or by the constructor
    /// that takes explicit values.
    /// </summary>
    public sealed class JChartDiscreteItem
    {
        /// <summary>
        /// Raw time bounds, set only for time slices.
        /// </summary>
        internal DateTime _SD;
        internal DateTime _ED;

        /// <summary>
        /// Raw distance bounds, set only for distance slices. _DistanceFrom is fixed at
        /// construction, and _DistanceTo is set once the run ends.
        /// </summary>
        internal readonly double _DistanceFrom;
        internal double _DistanceTo;

        private readonly int IndexFrom;
        private int IndexTo;

        public int From { get; private set; }
        public int To { get; private set; }
        public string Color { get; private set; }
        public string State { get; private set; }
        public int Opacity { get; private set;}
        public string Image { get; private set; }

        /// <summary>
        /// Builds a finished slice directly; To is from plus the duration, so from 30 with 15
        /// seconds gives To 45.
        /// </summary>
        internal JChartDiscreteItem(int from, int durationInSeconds, string color, string state, int opacity, string image, int value)
        {
            this.From = from;
            this.To = from + durationInSeconds;
            this.Color = color;
            this.State = state;
            this.Opacity = opacity;
            this.Image = image;
            this.Value = value;
        }

        public int Value { get; }

        private JChartDiscreteItem(int indexFrom, DateTime sd, int value)
        {
            this.IndexFrom = indexFrom;
            this._SD = sd;
            this.Value = value;
        }

        private JChartDiscreteItem(int indexFrom, double distance, int value)
        {
            this.IndexFrom = indexFrom;
            this._DistanceFrom = distance;
            this.Value = value;
        }

        /// <summary>
        /// Lazily groups consecutive equal status values into slices. statusValues must be at least
        /// as long as udt, and fewer than two timestamps yield nothing. Adjacent slices share a
        /// boundary timestamp.
        /// </summary>
        internal static IEnumerable<JChartDiscreteItem> getSlices(DateTime[] udt, int[] statusValues, bool isInverted)
        {
            if (udt.Length < 2)
            {
                yield break;
            }
            else
            {
                int iter;
                if (isInverted)
                {
                    var value = statusValues[0];
                    iter = 1;
                    while (iter < udt.Length)
                    {
                        // Inverted mode starts each later slice at the sample before the change
                        // (iter - 2) and ends it at the last sample of its own run. Example:
                        // statuses [1,1,2,2,2] over t0..t4 give slices t0–t1 with value 1 and
                        // t1–t4 with value 2.
                        var result = new JChartDiscreteItem(iter > 1 ? iter - 2 : iter - 1, iter > 1 ? udt[iter - 2] : udt[iter - 1], value);
                        // Skips the rest of the run; afterwards iter is the index of the first
                        // differing value, or the array length.
                        while (iter < udt.Length && statusValues[iter] == value)
                        {
                            iter++;
                        }

                        result._ED = iter < udt.Length ? udt[iter - 1] : udt[udt.Length - 1];
                        result.IndexTo = iter < udt.Length ? iter - 1 : udt.Length - 1;

                        yield return result;

                        // Once the run has reached the last sample there is nothing left to start.
                        if (iter >= udt.Length)
                        {
                            yield break;
                        }

                        // The differing value opens the next run. iter moves past it because that
                        // sample already belongs to the new run.
                        value = statusValues[iter];
                        iter++;
                    }
                }
                else
                {
                    var value = statusValues[0];
                    iter = 1;
                    while (iter < udt.Length)
                    {
                        // Normal mode starts each slice at its run's first sample and ends it at
                        // the first sample of the next run. Example: statuses [1,1,2,2,2] over
                        // t0..t4 give slices t0–t2 with value 1 and t2–t4 with value 2.
                        var result = new JChartDiscreteItem(iter - 1, udt[iter - 1], value);
                        while (iter < udt.Length && statusValues[iter] == value)
                        {
                            iter++;
                        }

                        result._ED = iter < udt.Length ? udt[iter] : udt[udt.Length - 1];
                        result.IndexTo = iter < udt.Length ? iter : udt.Length - 1;

                        yield return result;

                        if (iter >= udt.Length)
                        {
                            yield break;
                        }

                        value = statusValues[iter];
                        iter++;
                    }
                }
            }
        }

        /// <summary>
        /// Same run-length grouping and index rules as the time overload, applied to distances
        /// instead of timestamps.
        /// </summary>
        internal static IEnumerable<JChartDiscreteItem> getSlices(double[] distances, int[] statusValues, bool isInverted)
        {
            if (distances.Length < 2)
            {
                yield break;
            }
            else
            {
                int iter;
                if (isInverted)
                {
                    var value = statusValues[0];
                    iter = 1;
                    while (iter < distances.Length)
                    {
                        var result = new JChartDiscreteItem(iter > 1 ? iter - 2 : iter - 1, iter > 1 ? distances[iter - 2] : distances[iter - 1], value);
                        while (iter < distances.Length && statusValues[iter] == value)
                        {
                            iter++;
                        }

                        result._DistanceTo = iter < distances.Length ? distances[iter - 1] : distances[distances.Length - 1];
                        result.IndexTo = iter < distances.Length ? iter - 1 : distances.Length - 1;

                        yield return result;

                        if (iter >= distances.Length)
                        {
                            yield break;
                        }

                        value = statusValues[iter];
                        iter++;
                    }
                }
                else
                {
                    var value = statusValues[0];
                    iter = 1;
                    while (iter < distances.Length)
                    {
                        var result = new JChartDiscreteItem(iter - 1, distances[iter - 1], value);
                        while (iter < distances.Length && statusValues[iter] == value)
                        {
                            iter++;
                        }

                        result._DistanceTo = iter < distances.Length ? distances[iter] : distances[distances.Length - 1];
                        result.IndexTo = iter < distances.Length ? iter : distances.Length - 1;

                        yield return result;

                        if (iter >= distances.Length)
                        {
                            yield break;
                        }

                        value = statusValues[iter];
                        iter++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a slice's serialized position and look; a null status gives white, an empty state
        /// and no image. Color is the status ARGB value written as an HTML #RRGGBB string, and
        /// opacity is always 128.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal void updateFromParm(int from, int to, DevSwitchPrmStatusInfo currentParm)
        {
            this.From = from;
            this.To = to;

            this.Color = currentParm != null ? ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(currentParm.color)) : "#FFFFFF";
            this.Opacity = 128;

            this.State = currentParm?.description ?? "";
            this.Image = currentParm?.imageNames?.FirstOrDefault() ?? "";
        }
    }

    /// <summary>
    /// Node of a parameter tree holding its chart type and an icon file name.
    /// </summary>
    public sealed class JChartItem
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public ChartType Type { get; set; }
        public string Image { get; set; }

        public JChartItem[] ChildColumns { get; set; }

        [Obsolete("ONLY FOR SERIALIZATION")]
        public JChartItem()
        {
        }

        /// <summary>
        /// Chart parameters take their chart type and icon, while other groups become Table nodes.
        /// The Group and None types leave Image null.
        /// </summary>
        public JChartItem(DevPrmsGroupChartInfo from, string[] exceptNames, ReturnType[] exceptTypes, Dictionary<string, ReturnType> parmsTabular)
        {
            this.Caption = from.description;
            this.Name = from.name;

            if (from is DevPrmChartInfo param)
            {

                this.Type = param.chartType;

                switch (param.chartType)
                {
                    case ChartType.Table:
                        this.Image = "folder.png";
                        break;
                    case ChartType.Line:
                        this.Image = "spline.png";
                        break;
                    case ChartType.LinearSpline:
                        this.Image = "spline.png";
                        break;
                    case ChartType.Step:
                        this.Image = "step-1.png";
                        break;
                    case ChartType.StepConnected:
                        this.Image = "step-2.png";
                        break;
                    case ChartType.Discrete:
                        this.Image = "chart-discrete.png";
                        break;
                    case ChartType.DiscreteSlices:
                        this.Image = "chart-discrete.png";
                        break;
                    case ChartType.DiscreteSlicesInverted:
                        this.Image = "chart-discrete.png";
                        break;
                }
            }
            else
            {
                this.Type = ChartType.Table;
            }

            if (from.devPrmInfoArray != null)
            {
                // A child is kept only when its name is not excluded, it appears in parmsTabular,
                // and its return type is not excluded; a name missing from parmsTabular drops the
                // child. Each kept child is built recursively with the same filters, and
                // ChildColumns stays null when the group has no parameter array.
                this.ChildColumns = from.devPrmInfoArray.Where(p => !exceptNames.Contains(p.name) && parmsTabular.TryGetValue(p.name, out ReturnType currentType) && !exceptTypes.Contains(currentType)).Select(p => new JChartItem(p, exceptNames, exceptTypes, parmsTabular)).ToArray();
            }
        }
    }
}
