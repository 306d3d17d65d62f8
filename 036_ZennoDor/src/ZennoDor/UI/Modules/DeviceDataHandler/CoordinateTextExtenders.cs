using System.Globalization;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The readers of a coordinate typed in the device sheet's masks ("55°30'12.5"): a whole number, or a number whose
    /// fraction follows the given separator; each moves the position past what it read and tells whether a number was there.
    /// </summary>
    internal static class CoordinateTextExtenders
    {
        public static bool ScanNumber(this string s, ref int pos, out int value)
        {
            value = 0;
            int start = pos, end = numberEnd(s, ref start, '\0');
            if (end < 0 || !int.TryParse(s.Substring(start, end - start), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                return false;
            pos = end;
            return true;
        }

        public static bool ScanNumber(this string s, ref int pos, char separator, out double value)
        {
            value = 0;
            int start = pos, end = numberEnd(s, ref start, separator);
            if (end < 0 || !double.TryParse(s.Substring(start, end - start).Replace(separator, '.'), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                return false;
            pos = end;
            return true;
        }

        // the end of the number (after the blanks a mask leaves, an optional minus, digits, the separator and digits) at start
        // (moved past the blanks), or -1 when no number is there
        private static int numberEnd(string s, ref int start, char separator)
        {
            if (s == null || start < 0)
                return -1;
            while (start < s.Length && s[start] == ' ')
                start++;
            int i = start;
            if (i < s.Length && s[i] == '-')
                i++;
            int digits = i;
            while (i < s.Length && char.IsDigit(s[i]))
                i++;
            if (separator != '\0' && i < s.Length && s[i] == separator)
                for (i++; i < s.Length && char.IsDigit(s[i]); i++) { }
            return i == digits ? -1 : i;
        }
    }
}
