using System;
using System.Globalization;
using GarraTix;
using GarraTix.Localization;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Turns parameter values into text by their formats (a .NET format string; none: the value as it is), and
    /// coordinates into the text shown where no address is found. The common captions and the address bases are
    /// those of the locale and the provider it is made with.
    /// </summary>
    public class DataViewerFormatters : IDataViewerFormatters
    {
        readonly CommonFields commonFields;
        readonly IAddressBaseProvider addressBaseProvider;

        public DataViewerFormatters(CommonFields commonFields, IAddressBaseProvider addressBaseProvider)
        {
            this.commonFields = commonFields;
            this.addressBaseProvider = addressBaseProvider;
        }

        public string ToCustomString(object value, string format = null)
        {
            if (value == null)
                return "";
            if (string.IsNullOrEmpty(format) || !(value is IFormattable formattable))
                return value.ToString();
            try
            {
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }

        public string CrdsToString(Coordinates crds)
        {
            if (crds == null)
                return "";
            return string.Format(CultureInfo.InvariantCulture, "{0:0.######}, {1:0.######}", crds.latitude, crds.longitude);
        }
    }
}
