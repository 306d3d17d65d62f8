namespace ZennoDor.Modules.TripsSelector
{
	/// <summary>
	/// Reads the old settings' text lines that the trips selector imports ("1,0,8:00,..."): a number, a comma, a colon.
	/// Each reader moves the position past what it read and tells whether it was there.
	/// </summary>
	internal static class SettingsScanner
	{
		public static bool ScanNumber(this string s, ref int pos, ref int value)
		{
			int i = pos;
			bool negative = i < s.Length && s[i] == '-';
			if (negative) i++;
			int start = i, number = 0;
			while (i < s.Length && s[i] >= '0' && s[i] <= '9')
				number = number * 10 + (s[i++] - '0');
			if (i == start) return false;
			value = negative ? -number : number;
			pos = i;
			return true;
		}

		public static bool PassComma(this string s, ref int pos) => Pass(s, ref pos, ',');

		public static bool PassColon(this string s, ref int pos) => Pass(s, ref pos, ':');

		private static bool Pass(string s, ref int pos, char c)
		{
			if (pos >= s.Length || s[pos] != c) return false;
			pos++;
			return true;
		}
	}
}
