using GarraTix;

namespace AutoGRAPHMonitor
{
	public static partial class Extenders
	{
		/// <summary>
		/// A parameter's value as shown: the status it selects (by value, or by index when byIndex),
		/// else the value in the parameter's format with its unit.
		/// </summary>
		public static GetValueResult GetValue(this DevPrmInfo prm, object value, GetValueHelpers helpers, bool byIndex)
		{
			return prm.GetValue(value, prm.format, byIndex, helpers);
		}

		/// <summary>
		/// As GetValue, in the format given (the parameter's own when null); a group shows the value as it is.
		/// </summary>
		public static GetValueResult GetValue(this DevPrmsGroupInfo parm, object value, string format, bool byIndex, GetValueHelpers helpers)
		{
			if (value == null)
				return GetValueResult.Empty;
			if (!(parm is DevPrmInfo prm))
				return new GetValueResult(value.ToString());
			if ((prm.onStatusesInfo?.Length > 0 || prm.offStatusInfo?.Length > 0) && IsWhole(value))
			{
				var status = prm.GetSwitchValue(System.Convert.ToInt64(value), byIndex, helpers?.DataViewerFormatters);
				if (!status.IsEmpty)
					return status;
			}
			if (prm.returnType == ReturnType.rtGuidS1 || prm.returnType == ReturnType.rtGuidS2)
				return prm.getValue(value, helpers?.ShellProvider, byIndex);
			string shown = helpers?.DataViewerFormatters != null
				? helpers.DataViewerFormatters.ToCustomString(value, format ?? prm.format)
				: DataViewerFormatters.ToCustomString(value, format ?? prm.format);
			return new GetValueResult(shown + (string.IsNullOrEmpty(prm.unit) ? "" : " " + prm.unit));
		}

		private static bool IsWhole(object value)
		{
			return value is bool || value is byte || value is short || value is int || value is long || value is uint || value is ushort;
		}
	}
}
