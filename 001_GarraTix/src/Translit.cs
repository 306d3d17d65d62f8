using System.Text;

namespace GarraTix
{
    /// <summary>
    /// Writes Russian text in Latin letters (names of files, columns and addresses for clients that show no
    /// Cyrillic); other characters stay as they are.
    /// </summary>
    public static class Translit
    {
        static readonly string[] lower =
        {
            "a", "b", "v", "g", "d", "e", "zh", "z", "i", "y", "k", "l", "m", "n", "o", "p",
            "r", "s", "t", "u", "f", "kh", "ts", "ch", "sh", "shch", "", "y", "", "e", "yu", "ya"
        };

        public static string ToTranslit(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c >= 'а' && c <= 'я')
                    sb.Append(lower[c - 'а']);
                else if (c >= 'А' && c <= 'Я')
                {
                    string t = lower[c - 'А'];
                    sb.Append(t.Length > 0 ? char.ToUpper(t[0]) + t.Substring(1) : t);
                }
                else if (c == 'ё')
                    sb.Append("e");
                else if (c == 'Ё')
                    sb.Append("E");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
