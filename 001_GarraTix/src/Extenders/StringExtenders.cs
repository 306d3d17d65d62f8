using System.Linq;
using System.Text.RegularExpressions;

namespace GarraTix.Extenders
{
    /// <summary>
    /// Checks of notification addresses, one per channel; a rule target may also name a property
    /// (letters A-Z, digits and '_', as a property name is checked when saved) whose value is the
    /// address.
    /// </summary>
    public static partial class StringExtenders
    {
        private static readonly Regex email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex jabber = new Regex(@"^[^@\s/]+@[^@\s/]+(/\S+)?$");
        private static readonly Regex icq = new Regex(@"^[0-9]{5,9}$");
        private static readonly Regex phone = new Regex(@"^\+?[0-9]{7,15}$");
        private static readonly Regex skype = new Regex(@"^[A-Za-z][A-Za-z0-9.,\-_]{5,31}$");
        private static readonly Regex telegram = new Regex(@"^(-?[0-9]+|@?[A-Za-z][A-Za-z0-9_]{4,31})$");
        private static readonly Regex viberBot = new Regex(@"^[A-Za-z0-9+/]{10,}={0,2}$");

        /// <summary>
        /// Reads the number that the text holds from the position on (invariant culture); false, and the value
        /// unchanged, when it holds none.
        /// </summary>
        public static bool ScanNumber(this string s, int pos, ref double value)
        {
            if (s == null || pos < 0 || pos > s.Length)
                return false;
            if (!double.TryParse(s.Substring(pos).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double result))
                return false;
            value = result;
            return true;
        }

        public static bool IsValidEmail(this string s) => s != null && email.IsMatch(s);

        public static bool IsValidICQ(this string s) => s != null && icq.IsMatch(s);

        public static bool IsValidJabber(this string s) => s != null && jabber.IsMatch(s);

        public static bool IsValidPhone(this string s) => s != null && phone.IsMatch(s);

        public static bool IsValidSkype(this string s) => s != null && skype.IsMatch(s);

        public static bool IsValidTelegram(this string s) => s != null && telegram.IsMatch(s);

        public static bool IsValidViberBot(this string s) => s != null && viberBot.IsMatch(s);

        private static readonly Regex parameterReplacement = new Regex(@"^\{(property|values)\.[A-Za-z0-9_]+\}$");

        /// <summary>
        /// A placeholder a message or target takes a value for: "{property.NAME}" or "{values.NAME}".
        /// </summary>
        public static bool IsValidParameterReplacement(this string s) => s != null && parameterReplacement.IsMatch(s);

        public static bool IsValidPropertyName(this string s) =>
            !string.IsNullOrEmpty(s) && s.All(c => c == '_' || char.ToUpper(c) >= 'A' && char.ToUpper(c) <= 'Z' || c >= '0' && c <= '9');

        /// <summary>
        /// Compares two strings as people read them: runs of digits by their number ("Car 9" before "Car 10"), the rest
        /// by the current culture, ignoring case; null sorts first.
        /// </summary>
        public static int NumCompare(this string s1, string s2)
        {
            if (s1 == null || s2 == null)
            {
                return s1 == null ? (s2 == null ? 0 : -1) : 1;
            }
            int i1 = 0, i2 = 0;
            while (i1 < s1.Length && i2 < s2.Length)
            {
                if (char.IsDigit(s1[i1]) && char.IsDigit(s2[i2]))
                {
                    int e1 = i1, e2 = i2;
                    while (e1 < s1.Length && char.IsDigit(s1[e1])) e1++;
                    while (e2 < s2.Length && char.IsDigit(s2[e2])) e2++;
                    string n1 = s1.Substring(i1, e1 - i1).TrimStart('0'), n2 = s2.Substring(i2, e2 - i2).TrimStart('0');
                    int res = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                    if (res != 0)
                    {
                        return res;
                    }
                    i1 = e1;
                    i2 = e2;
                }
                else
                {
                    int res = string.Compare(s1, i1, s2, i2, 1, System.StringComparison.CurrentCultureIgnoreCase);
                    if (res != 0)
                    {
                        return res;
                    }
                    i1++;
                    i2++;
                }
            }
            return (s1.Length - i1).CompareTo(s2.Length - i2);
        }

        // The old settings' text lines ("1,0,8:00,..." and the like) are read with these: a number, a comma, a colon or
        // another sign; each reader moves the position past what it read and tells whether it was there.

        public static bool ScanNumber(this string s, ref int pos, ref int value)
        {
            int end = numberEnd(s, pos, false);
            if (end < 0) return false;
            value = int.Parse(s.Substring(pos, end - pos), System.Globalization.CultureInfo.InvariantCulture);
            pos = end;
            return true;
        }

        public static bool ScanNumber(this string s, ref int pos, ref double value)
        {
            int end = numberEnd(s, pos, true);
            if (end < 0) return false;
            value = double.Parse(s.Substring(pos, end - pos), System.Globalization.CultureInfo.InvariantCulture);
            pos = end;
            return true;
        }

        public static bool PassComma(this string s, ref int pos) => PassChar(s, ',', ref pos);

        public static bool PassColon(this string s, ref int pos) => PassChar(s, ':', ref pos);

        public static bool PassChar(this string s, char c, ref int pos)
        {
            if (s == null || pos >= s.Length || s[pos] != c) return false;
            pos++;
            return true;
        }

        // The end of the number (an optional minus, digits, and for a fraction a point and digits) at pos, or -1 when none is there.
        private static int numberEnd(string s, int pos, bool fraction)
        {
            if (s == null || pos < 0) return -1;
            int i = pos;
            if (i < s.Length && s[i] == '-') i++;
            int digits = i;
            while (i < s.Length && s[i] >= '0' && s[i] <= '9') i++;
            if (fraction && i < s.Length && s[i] == '.')
            {
                int point = i++;
                while (i < s.Length && s[i] >= '0' && s[i] <= '9') i++;
                if (i == point + 1) i = point;
            }
            return i > digits ? i : -1;
        }
    }
}
