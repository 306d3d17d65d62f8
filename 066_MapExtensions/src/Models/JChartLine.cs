/*
 * Builds one chart series from a parameter's chart settings. The private constructor sets colour,
 * thickness, axis name and unit. One public constructor plots against distance and the other
 * against time, measured in whole seconds since SDUTCFrom. Each picks a builder by chartType:
 * plain or smooth line, step, or inverted step. Every builder emits [x, y] pairs with y rounded to
 * 2 decimals and widens the axis from the configured bounds with the values it visits. Any other
 * chart type yields empty Data, and the axis then keeps the configured bounds.
 */
using System;
using GarraTix;
using Newtonsoft.Json;


namespace Map.Extensions.Models
{
	public sealed class JChartLine : JChartBase
	{
		public int Thickness { get; set; }

		public string Color { get; set; }

		public object[] Data { get; set; }

		public bool Smooth { get; set; }

		public double AxisYMin { get; set; }

		public double AxisYMax { get; set; }

		public string AxisName { get; set; }

		public string Unit { get; set; }

		[Obsolete("ONLY FOR SERIALIZATION")]
		public JChartLine()
		{
		}

		private JChartLine(DevPrmChartInfo parm) : base(parm)
		{
			// The ARGB int becomes an HTML "#RRGGBB" string; alpha is dropped.
			Color = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(parm.graphColor));
			Thickness = parm.lineThickness;
			AxisName = parm.ordinate ?? "";
			Unit = parm.unit ?? "";
		}

		internal JChartLine(double[] distances, double[] values, DevPrmChartInfo parm) : this(parm)
		{
			var min = parm.min;
			var max = parm.max;
			// The axis range from parm is used only when both bounds are set; one bound alone is
			// dropped, so the axis falls back to the data range.
			if (min == null || max == null)
				min = max = null;

			// These values are only the seeds. Each builder passes min and max on and overwrites
			// the axis, so data can widen the bounds but never narrow them; bounds of 0..100 with
			// a value of 120 give AxisYMax 120.
			AxisYMin = min ?? 0;
			AxisYMax = max ?? 0;
			switch (parm.chartType)
			{
				case ChartType.CTLine:
				case ChartType.CTSpLine:
					Data = initDistLine(distances, values, min, max, parm.chartType == ChartType.CTSpLine);
					break;
				case ChartType.CTLineStep:
					Data = initDistLineStep(distances, values, min, max);
					break;
				case ChartType.CTLineStepInvert:
					Data = initDistLineStepInverted(distances, values, min, max);
					break;
				default:
					Data = new object[] { };
					break;
			}

			// With no points both axis bounds return to 0, even when bounds were configured.
			AxisYMin = distances.Length == 0 ? 0 : AxisYMin;
			AxisYMax = distances.Length == 0 ? 0 : AxisYMax;
			Unit = parm.unit ?? "";
			// A distance chart's axis always starts at or below 0, so data from 5 to 9 gives
			// AxisYMin 0.
			if (AxisYMin > 0)
				AxisYMin = 0;
		}

		internal JChartLine(DateTime[] udt, Array values, DevPrmChartInfo parm, DateTime SDUTCFrom) : this(parm)
		{
			var min = parm.min;
			var max = parm.max;
			if (min == null || max == null)
				min = max = null;

			AxisYMin = min ?? 0;
			AxisYMax = max ?? 0;
			switch (parm.chartType)
			{
				case ChartType.CTLine:
				case ChartType.CTSpLine:
					Data = initTimeLine(udt, convertArray(values), min, max, SDUTCFrom, parm.chartType == ChartType.CTSpLine);
					break;
				case ChartType.CTLineStep:
					Data = initTimeLineStep(udt, convertArray(values), min, max, SDUTCFrom);
					break;
				case ChartType.CTLineStepInvert:
					Data = initTimeLineStepInverted(udt, convertArray(values), min, max, SDUTCFrom);
					break;
				default:
					Data = new object[] { };
					break;
			}

			AxisYMin = udt.Length == 0 ? 0 : AxisYMin;
			AxisYMax = udt.Length == 0 ? 0 : AxisYMax;
			Unit = parm.unit ?? "";
			// A time chart's minimum of exactly 0, including the empty case, becomes 0.001.
			if (AxisYMin == 0)
				AxisYMin = 0.001;
		}

		// ReSharper disable once SuggestBaseTypeForParameter
		private double[] convertArray(Array values)
		{
			if (values.Length == 0)
				return new double[] { };
			// ReSharper disable once TryCastAlwaysSucceeds
			var res1 = values as double[];
			if (res1 != null)
				return res1;
			// ReSharper disable once TryCastAlwaysSucceeds
			var res2 = values as TimeSpan[];
			if (res2 != null)
			{
				var vals = new double[values.Length];
				for (var i = 0; i < res2.Length; i++)
					vals[i] = res2[i].TotalHours;
				return vals;
			}

			// ReSharper disable once TryCastAlwaysSucceeds
			var res3 = values as int[];
			if (res3 != null)
			{
				var vals = new double[values.Length];
				for (var i = 0; i < res3.Length; i++)
					vals[i] = res3[i];
				return vals;
			}

			{
				var vals = new double[values.Length];
				for (var i = 0; i < values.Length; i++)
					vals[i] = Convert.ToDouble(values.GetValue(i));
				return vals;
			}
		}

		private object[] initTimeLine(DateTime[] udt, double[] values, double? yMin, double? yMax, DateTime SDUTCFrom, bool isSmooth)
		{
			// One point per timestamp; values must be at least as long as udt. The x value is
			// truncated to whole seconds.
			var res = new object[udt.Length];

			for (var i = 0; i < udt.Length; i++)
			{
				var value = values[i];
				res[i] = new object[] { (int)(udt[i] - SDUTCFrom).TotalSeconds, Math.Round(value, 2) };

				if (yMax == null || value > yMax.Value)
					yMax = value;

				if (yMin == null || value < yMin.Value)
					yMin = value;
			}
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;
			Smooth = isSmooth;
			return res;
		}

		private object[] initTimeLineStep(DateTime[] udt, double[] values, double? yMin, double? yMax, DateTime SDUTCFrom)
		{
			if (udt.Length == 0)
				return new object[] { };

			// n points give 2n-1 entries. After the first point, each later time adds the previous
			// value and then the new value at the same x, drawing a flat run followed by a jump.
			// Times 0, 10, 20 with values 1, 2, 3 give [0,1],[10,1],[10,2],[20,2],[20,3].
			var res = new object[udt.Length * 2 - 1];

			var prev = values[0];
			var next = prev;

			res[0] = new[] { (int)(udt[0] - SDUTCFrom).TotalSeconds, Math.Round(next, 2) };

			if (yMax == null || next > yMax.Value)
				yMax = next;

			if (yMin == null || next < yMin.Value)
				yMin = next;

			var j = 1;
			for (var i = 1; i < udt.Length; i++)
			{
				var sec = (int)(udt[i] - SDUTCFrom).TotalSeconds;
				next = prev;
				res[j] = new double[] { sec, Math.Round(next, 2) };

				// yMax and yMin are set by the checks above before the loop, so .Value cannot fail
				// here.
				if (next > yMax.Value)
					yMax = next;

				if (next < yMin.Value)
					yMin = next;

				prev = values[i];
				res[j + 1] = new double[] { sec, Math.Round(prev, 2) };
				j += 2;
			}
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;
			return res;
		}

		private object[] initTimeLineStepInverted(DateTime[] udt, double[] values, double? yMin, double? yMax, DateTime SDUTCFrom)
		{
			if (udt.Length == 0)
				return new object[] { };

			// Here the jump comes first. Each time except the last adds its own value and then the
			// next value at the same x, and the last point closes the series. Times 0, 10, 20 with
			// values 1, 2, 3 give [0,1],[0,2],[10,2],[10,3],[20,3].
			var res = new object[udt.Length * 2 - 1];

			var j = 0;
			for (var i = 0; i < udt.Length - 1; i++)
			{
				var sec = (int)(udt[i] - SDUTCFrom).TotalSeconds;
				var current = values[i];
				res[j] = new double[] { sec, Math.Round(current, 2) };
				res[j + 1] = new double[] { sec, Math.Round(values[i + 1], 2) };
				j += 2;

				if (yMax == null || current > yMax.Value)
					yMax = current;

				if (yMin == null || current < yMin.Value)
					yMin = current;
			}
			res[j] = new double[] { (int)(udt[udt.Length - 1] - SDUTCFrom).TotalSeconds, Math.Round(values[values.Length - 1], 2) };
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;

			return res;
		}

		private object[] initDistLine(double[] distances, double[] values, double? yMin, double? yMax, bool isSmooth)
		{
			var res = new object[distances.Length];

			for (var i = 0; i < distances.Length; i++)
			{
				var value = values[i];
				// The distance is truncated to a whole number for x.
				res[i] = new[] { (int)distances[i], Math.Round(value, 2) };

				if (yMax == null || value > yMax.Value)
					yMax = value;

				if (yMin == null || value < yMin.Value)
					yMin = value;
			}
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;
			Smooth = isSmooth;
			return res;
		}

		private object[] initDistLineStep(double[] distances, double[] values, double? yMin, double? yMax)
		{
			if (distances.Length == 0)
				return new object[] { };

			// Same layout as the time step builder, with truncated distance in place of seconds.
			var res = new object[distances.Length * 2 - 1];

			var prev = values[0];
			var next = prev;

			res[0] = new double[] { (int)distances[0], Math.Round(next, 2) };

			if (yMax == null || next > yMax.Value)
				yMax = next;

			if (yMin == null || next < yMin.Value)
				yMin = next;

			var j = 1;
			for (var i = 1; i < distances.Length; i++)
			{
				var sec = (int)distances[i];
				next = prev;
				res[j] = new double[] { sec, Math.Round(next, 2) };

				if (next > yMax.Value)
					yMax = next;

				if (next < yMin.Value)
					yMin = next;

				prev = values[i];
				res[j + 1] = new double[] { sec, Math.Round(prev, 2) };
				j += 2;
			}
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;
			return res;
		}

		private object[] initDistLineStepInverted(double[] distances, double[] values, double? yMin, double? yMax)
		{
			if (distances.Length == 0)
				return new object[] { };

			// Same jump-first layout as the inverted time builder, keyed by truncated distance.
			var res = new object[distances.Length * 2 - 1];

			var j = 0;
			for (var i = 0; i < distances.Length - 1; i++)
			{
				var dist = (int)distances[i];
				var current = values[i];
				res[j] = new double[] { dist, Math.Round(current, 2) };
				res[j + 1] = new double[] { dist, Math.Round(values[i + 1], 2) };
				j += 2;

				if (yMax == null || current > yMax.Value)
					yMax = current;

				if (yMin == null || current < yMin.Value)
					yMin = current;
			}
			res[j] = new double[] { (int)distances[distances.Length - 1], Math.Round(values[values.Length - 1], 2) };
			AxisYMin = yMin ?? 0;
			AxisYMax = yMax ?? 0;

			return res;
		}
	}
}
