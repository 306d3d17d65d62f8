using System;
using System.Globalization;
using GarraTix;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
    internal sealed partial class IndicatorTreeListNode
    {
        /// <summary>
        /// Shows a reading: its text is the status's description when a status holds it, else the value in the node's
        /// format with its unit (the error text for a value that is an error, nothing for no value); a node with a bar
        /// takes the value as the bar's position (the bar's 0..1000 over Min..Max, or the value itself on a bar over a
        /// range below zero). The status's images go with it.
        /// </summary>
        internal void SetValue(object value, DevSwitchPrmStatusInfo status)
        {
            images = status?.smallImages;
            imageHues = status?.imageHues;
            if (value == null || value is DBNull)
            {
                val = null;
                DisplayText = string.Empty;
                return;
            }
            if (value is Exception)
            {
                val = null;
                DisplayText = str_Error;
                return;
            }
            if (status != null && !string.IsNullOrEmpty(status.description))
                DisplayText = status.description;
            else
            {
                string text = !string.IsNullOrEmpty(format) && value is IFormattable formattable
                    ? formattable.ToString(format, CultureInfo.CurrentCulture)
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
                DisplayText = string.IsNullOrEmpty(unit) ? text : text + " " + unit;
            }
            if (CanShowAsProgressBar && value is IConvertible && !(value is string) && !(value is DateTime))
            {
                double reading = Math.Max(Min, Math.Min(Max, Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                val = Min < 0 ? (int)reading : (int)Math.Round(1000d * (reading - Min) / (Max - Min));
            }
            else
                val = value;
        }
    }
}
