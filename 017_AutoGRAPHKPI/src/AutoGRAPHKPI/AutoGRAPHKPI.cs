/*
 * Provides a base control for the KPI views: it holds the parameter tables, sets up chart axes,
 * checks parameter choices, sums values and formats them for display. LoadParameterGroups fills
 * parmTrips and parmTabular, and CheckParams reads parmTrips, so it must run after loading.
 * valueKind and scaleFactor are read by InitChart, SumTripValues and the formatter lookup, so set
 * them before those calls. SumTripValues folds a column with ValueSum and turns the result into a
 * number with ValueFix. BuildSegments collapses runs of equal switch codes into ValueSegment
 * spans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using System.Globalization;
using GarraTix;
using GarraTix.Extenders;
using System.Xml.Schema;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Data;
using AssemblyLoading;

namespace AutoGRAPHKPI
{
    public class ParameterBaseControl : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// CheckParams returns the first two messages, and TimeSpanToString puts str_Days into
        /// long-format durations.
        /// </summary>
        [Translatable]
        public string str_InvalidParameters = "The chosen parameters don't fit together. Please check the Settings tab to correct the issue.";
        [Translatable]
        public string str_NoParameters = ".. Please select parameters in Settings tab.";
        [Translatable]
        public string str_NoData = "..No data";
        [Translatable]
        public string str_Days = "days";
        private string[] paramList;
        private string caption;

        internal IZennoDor shell;
        /// <summary>
        /// parmTrips holds only trip-based parameters, keyed by name; parmTabular holds every
        /// tabular parameter.
        /// </summary>
        protected Dictionary<string, DevPrmInfo> parmTrips;
        protected Dictionary<string, DevPrmInfo> parmTabular;
        protected ByType GroupBy;

        internal ValueKind valueKind = ValueKind.Number;
        internal double scaleFactor = 1;


        /// <summary>
        /// Each formatter takes a value and a long-format flag. Lookups fail if the constructor
        /// skipped registration.
        /// </summary>
        internal Dictionary<ValueKind, Func<object, bool, string>> formatters =
            new Dictionary<ValueKind, Func<object, bool, string>>();

        /// <summary>
        /// Each comparer unboxes both arguments to its key type, so both objects must be exactly
        /// that type.
        /// </summary>
        protected readonly Dictionary<Type, Func<object, object, bool>> comparers =
            new Dictionary<Type, Func<object, object, bool>>();


        public ParameterBaseControl()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                formatters.Add(ValueKind.Duration, TimeSpanToString);
                formatters.Add(ValueKind.Number, DoubleToString);
                formatters.Add(ValueKind.Timestamp, DateTimeToString);

                comparers.Add(typeof(bool), (o1, o2) => (bool)o1 == (bool)o2);
                comparers.Add(typeof(byte), (o1, o2) => (byte)o1 == (byte)o2);
                comparers.Add(typeof(int), (o1, o2) => (int)o1 == (int)o2);
            }
        }

        protected string[] ParamList
        {
            get { return paramList; }
            set { paramList = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        internal virtual void LoadParameterGroups(DevPrmsGroupInfo[] caterory, DevPrmsGroupInfo[] tables)
        {
            // ToDictionary throws on a duplicate name, so parameter names must be unique within
            // each group set.
            parmTrips = caterory.Flatten().Where(t =>
                t.totalValueType == TotalValueType.tripBased).ToDictionary(t =>
                    t.name, t => t);
            parmTabular = tables.Flatten().ToDictionary(t =>
                t.name, t => t);
        }

        /// <summary>
        /// Sets up a numeric Y axis. Duration values are in seconds, so major lines fall every 3600
        /// with 5 minor ticks (600 s apart). Numbers get lines every 10·scaleFactor with 9 minor
        /// ticks, so the step is 1 when scaleFactor is 1.
        /// </summary>
        protected void InitChart(XYDiagram dia, ByType byType)
        {
            GroupBy = byType;
            dia.AxisY.GridLines.MinorVisible = true;
            dia.AxisY.GridLines.Visible = true;
            dia.AxisY.MinorCount = valueKind == ValueKind.Duration ? 5 : 9;
            dia.AxisY.NumericScaleOptions.AutoGrid = false;
            dia.AxisY.NumericScaleOptions.GridAlignment = NumericGridAlignment.Custom;
            dia.AxisY.NumericScaleOptions.CustomGridAlignment = valueKind == ValueKind.Duration ? 3600 : 10 * scaleFactor;
            dia.AxisY.NumericScaleOptions.GridSpacing = dia.AxisY.MinorCount + 1;
            // Resets the visible range to the whole range, dropping any earlier zoom or scroll.
            dia.AxisY.VisualRange.SetMinMaxValues(dia.AxisY.WholeRange.MinValue, dia.AxisY.WholeRange.MaxValue);
            // ByDevice and ByDay both draw one X grid line per integer argument; other grouping
            // values leave the X axis as it was.
            switch (GroupBy)
            {
                case ByType.ByDevice:
                    dia.AxisX.GridLines.MinorVisible = false;
                    dia.AxisX.GridLines.Visible = true;
                    dia.AxisX.NumericScaleOptions.AutoGrid = false;
                    dia.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Custom;
                    dia.AxisX.NumericScaleOptions.CustomGridAlignment = 1;
                    break;
                case ByType.ByDay:
                    dia.AxisX.GridLines.MinorVisible = false;
                    dia.AxisX.GridLines.Visible = true;
                    dia.AxisX.NumericScaleOptions.AutoGrid = false;
                    dia.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Custom;
                    dia.AxisX.NumericScaleOptions.CustomGridAlignment = 1;
                    break;
            }
            // Swaps the axes, so the argument axis runs vertically.
            dia.Rotated = true;
            dia.EnableAxisYScrolling = dia.EnableAxisYZooming = true;
        }

        /// <summary>
        /// The Y axis here is the time axis, pinned to [SDLocal, EDLocal] with no side margins.
        /// ByDay gets hour grid lines and 5 minor ticks. ByTimePeriod gets an automatic grid and 3
        /// minor ticks.
        /// </summary>
        protected void InitChart(GanttDiagram dia, DateTime SDLocal, DateTime EDLocal, ByType bytype)
        {
            GroupBy = bytype;
            dia.AxisY.GridLines.MinorVisible = true;
            dia.AxisY.MinorCount = bytype == ByType.ByDay ? 5 : 3;
            dia.AxisY.GridLines.Visible = true;
            switch (GroupBy)
            {
                case ByType.ByTimePeriod:
                    dia.AxisY.DateTimeScaleOptions.AutoGrid = true;
                    dia.AxisX.GridLines.MinorVisible = false;
                    dia.AxisX.GridLines.Visible = true;
                    break;
                case ByType.ByDay:
                    dia.AxisY.DateTimeScaleOptions.AutoGrid = false;
                    dia.AxisY.DateTimeScaleOptions.GridAlignment = DateTimeGridAlignment.Hour;
                    dia.AxisX.GridLines.MinorVisible = false;
                    dia.AxisX.GridLines.Visible = true;
                    dia.AxisX.NumericScaleOptions.AutoGrid = false;
                    dia.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Custom;
                    dia.AxisX.NumericScaleOptions.CustomGridAlignment = 1;
                    break;
            }
            dia.AxisY.WholeRange.SideMarginsValue = 0;
            dia.AxisY.WholeRange.SetMinMaxValues(SDLocal, EDLocal);
            dia.AxisY.VisualRange.SetMinMaxValues(SDLocal, EDLocal);
            dia.AxisX.VisualRange.AutoSideMargins = dia.AxisX.WholeRange.AutoSideMargins = false;
            dia.AxisY.VisualRange.AutoSideMargins = dia.AxisY.WholeRange.AutoSideMargins = false;
            dia.Margins.All = 0;
            dia.EnableAxisYScrolling = dia.EnableAxisYZooming = true;
        }

        /// <summary>
        /// A null return means the list is acceptable. Names missing from parmTrips are ignored.
        /// For example, one Count and one Time parameter give two distinct return types and are
        /// rejected, while a list of only unknown names passes.
        /// </summary>
        protected string CheckParams(string[] paramList)
        {
            if (paramList == null || !paramList.Any())
                return str_NoParameters;
            if (paramList.Where(ValidString).Select(GetReturnType).Distinct().Count() > 1)
                return str_InvalidParameters;
            return null;
        }

        private bool ValidString(string t)
        {
            return parmTrips.ContainsKey(t);
        }

        private ReturnType GetReturnType(string t)
        {
            return parmTrips[t].returnType;
        }

        /// <summary>
        /// Null and any type other than byte, int or bool give 0, which ValueSegment treats as
        /// having no status.
        /// </summary>
        private byte ToByte(object t)
        {
            if (t is byte)
                return (byte)t;
            if (t is int)
                return (byte)(int)t;
            if (t is bool)
                return (byte)((bool)t ? 1 : 0);
            return 0;
        }

        /// <summary>
        /// from is inclusive, to is exclusive, and a negative value means the array's start or end.
        /// actTimes must be parallel to t, and to must be greater than from. For example, codes
        /// [0,0,2,2,2] at t0..t4 give (0, t0, t2−t0) and (2, t2, t4−t2).
        /// </summary>
        internal ValueSegment[] BuildSegments(Array t, DateTime[] actTimes, DevSwitchPrmStatusInfo[] sps, int @from = -1, int to = -1)
        {
            if (t.Length == 0)
                return new ValueSegment[0];
            var lst = new List<ValueSegment>();
            if (from < 0)
                from = 0;
            if (to < 0)
                to = t.Length;
            var current = new ValueSegment(actTimes[from], ToByte(t.GetValue(from)), sps);
            for (int i = from + 1; i < to; i++)
            {
                var sw = ToByte(t.GetValue(i));
                if (sw != current.Code)
                {
                    current.Span = actTimes[i].Subtract(current.Start);
                    lst.Add(current);
                    current = new ValueSegment(actTimes[i], sw, sps);
                }
            }
            // The last run ends at its final sample's time, so a one-sample last run has zero
            // span.
            current.Span = actTimes[to - 1].Subtract(current.Start);
            lst.Add(current);
            return lst.ToArray();
        }

        /// <summary>
        /// trip is a set of columns indexed by creationIndex, and the row count comes from trip[0].
        /// For example, Time values of 1 h and 30 min sum to 5400 s, which is then multiplied by
        /// scaleFactor.
        /// </summary>
        protected double SumTripValues(Array[] trip, DevPrmInfo parm, int onlyTripIndex = -1)
        {
            object res;
            if (onlyTripIndex >= 0)
                res = ValueSum(parm.returnType, null, trip[parm.creationIndex].GetValue(onlyTripIndex));
            else
            {
                int d = trip[0].Length;
                res = trip[parm.creationIndex].GetValue(0);
                for (int i = 1; i < d; i++)
                    res = ValueSum(parm.returnType, res, trip[parm.creationIndex].GetValue(i));
            }

            return ValueFix(res) * scaleFactor;
        }

        /// <summary>
        /// Row indexFrom's distance is always counted. Later rows up to and including indexTo are
        /// added only where the parm column is true. For example, distances [5,3,4] with flags
        /// [_,true,false] from 0 to 2 give 8. tim is left at its default.
        /// </summary>
        protected internal TValue SumTabularValues(Array[] data, DevPrmInfo parm, int indexFrom, int indexTo,
            DevPrmInfo parmDist)
        {
            double sump = (double)data[parmDist.creationIndex].GetValue(indexFrom);
            for (var i = indexFrom + 1; i <= indexTo; i++)
            {
                if ((bool)data[parm.creationIndex].GetValue(i))
                    sump += (double)data[parmDist.creationIndex].GetValue(i);
            }
            return new TValue() { val = sump };
        }

        /// <summary>
        /// Null is the identity value. For return types other than Count and Time, the first
        /// non-null value wins. The casts need Count values boxed as double and Time values as
        /// TimeSpan.
        /// </summary>
        protected object ValueSum(ReturnType rtype, object o1, object o2)
        {
            if (o2 == null)
                return o1;
            if (o1 == null)
                return o2;

            switch (rtype)
            {
                case ReturnType.Count:
                    return (double)o1 + (double)o2;
                case ReturnType.Time:
                    return ((TimeSpan)o1).Add((TimeSpan)o2);
            }
            return o1;
        }

        /// <summary>
        /// Turns a summed value into a plain number: TimeSpan becomes total seconds, double passes
        /// through, and anything else becomes 0.
        /// </summary>
        protected double ValueFix(object t)
        {
            if (t == null)
                return 0;
            if (t is TimeSpan)
                return ((TimeSpan)t).TotalSeconds;
            if (t is double)
                return (double)t;
            return 0d;
        }

        /// <summary>
        /// value is seconds. The hh/mm/ss format carries no sign, so one is added under a day: 3725
        /// gives "01:02:05" and −3725 gives "-01:02:05". At a day or more, 90000 gives "1d 01:00",
        /// or "1 days 01:00" in long format.
        /// </summary>
        protected string TimeSpanToString(object value, bool longFormat)
        {
            string s = longFormat ? " " + str_Days + " " : "d ";
            TimeSpan ts = TimeSpan.FromSeconds((double)value);
            return ts.TotalDays > -1 && ts.TotalDays < 1 ? (ts < TimeSpan.Zero ? "-" : "") + ts.ToString(@"hh\:mm\:ss") : String.Format("{0}{1}{2}", ts.Days, s, ts.ToString(@"hh\:mm"));
        }

        /// <summary>
        /// Ignores longFormat. For example, 1234.5 becomes "1,234.5", with up to eight decimals.
        /// </summary>
        protected string DoubleToString(object ts, bool longFormat)
        {
            double v = (double)ts;
            return v.ToString("#,##0.########", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Keeps only the date part and drops the time.
        /// </summary>
        protected string DateTimeToString(object dt, bool longFormat)
        {
            return ((DateTime)dt).ToString(@"yyyy-MM-dd");
        }

        /// <summary>
        /// Does nothing here, so subclasses override it only if they need a palette.
        /// </summary>
        public virtual void SetPalette(string name) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }

    public class TValue
    {
        internal double val;
        internal TimeSpan tim;
    }
}

namespace AssemblyLoading
{
    /// <summary>
    /// Start and Code are fixed when the segment is created. Span is filled in later by
    /// BuildSegments once the run's end is known.
    /// </summary>
    internal sealed class ValueSegment
    {
        internal readonly DateTime Start;
        internal readonly DevSwitchPrmStatusInfo Status;
        internal TimeSpan Span;
        internal readonly byte Code;
        internal ValueSegment(DateTime timeStart, byte status, DevSwitchPrmStatusInfo[] sps)
        {
            Start = timeStart;
            Code = status;
            // Code k maps to sps[k−1] when 1 ≤ k ≤ sps.Length, so code 2 with three statuses gives
            // sps[1]. Code 0 or out-of-range codes give null, and sps must be non-null whenever
            // the code is above 0.
            Status = status <= 0 ? null : status <= sps.Length ? sps[status - 1] : null;
        }
    }
}
