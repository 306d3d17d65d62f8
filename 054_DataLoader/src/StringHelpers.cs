/*
 * String and hash helpers: parsing "key=value;" text into a dictionary, reading day.month.year
 * time stamps, reordering six-character date strings, hex decoding, byte-order swapping of a
 * 20-byte hash, SHA-1 password hashing, and checking that a file name is relative.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

public static class StringHelpers
{
    private static readonly Regex rxPAIRS_MASK = new Regex(@"(\S+?)=(.*?);");  // группы попарно склеиваются
    /// <summary>
    /// The unescaped dots match any character, so separators such as '/' or '-' are accepted too.
    /// </summary>
    private static readonly Regex rxDATE_TIME = new Regex(@"(\d+).(\d+).(\d+)\s(\d+):(\d+):(\d+)");
    private static readonly SHA1 sha = SHA1.Create();

    /// <summary>
    /// Each pair must end with ';' and its key cannot contain whitespace. Text after the last ';'
    /// is dropped, and a repeated key makes ToDictionary throw ArgumentException.
    /// </summary>
    internal static Dictionary<string, string> SplitToPairs(string parms)
    {
        return (from Match p in rxPAIRS_MASK.Matches(parms).Cast<Match>()
                where p.Success
                select new { key = p.Groups[1].Value.Trim(), value = p.Groups[2].Value.Trim() })
                .ToDictionary(p => p.key, p => p.value);
    }

    internal static DateTime? StringToDateTime(string value)
    {
        var m = rxDATE_TIME.Match(value);
        if (m.Success)
            try
            {
                // Groups are read as day, month, year, hour, minute and second, and the result is
                // marked UTC. An impossible value such as month 13 makes the constructor throw,
                // which returns null.
                return new DateTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[1].Value),
                    int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value), int.Parse(m.Groups[6].Value), DateTimeKind.Utc);
            }
            catch
            {
                return null;
            }
        return null;
    }

    internal static string swapYD(this string sixChars)
    {
        if (string.IsNullOrEmpty(sixChars) || sixChars.Length < 6) return "";
        // Swaps the first and third two-character groups, so "ABCDEF" becomes "EFCDAB". Characters
        // past the sixth are dropped.
        return sixChars.Substring(4, 2) + sixChars.Substring(2, 2) + sixChars.Substring(0, 2);
    }

    public static byte[] hashGetBytes(this string s1)
    {
        if (string.IsNullOrEmpty(s1)) return new byte[0];
        // An odd last character is ignored, and a non-hex pair throws FormatException.
        byte[] outC = new byte[s1.Length / 2];
        for (int i = 0; i < outC.Length; i++)
            outC[i] = byte.Parse(s1.Substring(i * 2, 2), NumberStyles.HexNumber);
        return outC;
    }

    public static byte[] hashSwapBytes(this byte[] from)
    {
        if (from == null || from.Length == 0) return new byte[0];
        // The input needs at least 20 bytes. Each 4-byte word is read in machine order and written
        // back most significant byte first, so on little-endian hardware each word's bytes end up
        // reversed.
        byte[] outC = new byte[20];
        for (int i = 0; i < 5; i++)
        {
            uint curr = BitConverter.ToUInt32(from, i * 4);
            outC[i * 4 + 3] = (byte)(curr & 0xff);
            outC[i * 4 + 2] = (byte)((curr >> 8) & 0xff);
            outC[i * 4 + 1] = (byte)((curr >> 16) & 0xff);
            outC[i * 4] = (byte)((curr >> 24) & 0xff);
        }
        return outC;
    }

    public static byte[] hashPass(this string plainPassword)
    {
        // The shared SHA1 instance is locked because hash objects are not safe for concurrent use.
        // The password is hashed as UTF-16 bytes after a round trip through the default encoding.
        lock (sha)
            return string.IsNullOrEmpty(plainPassword) ? new byte[0] : sha.ComputeHash(Encoding.Convert(Encoding.Default, Encoding.Unicode, Encoding.Default.GetBytes(plainPassword)));
    }

    /// <summary>
    /// Names starting with a backslash, a dot or two slashes are rejected, as are rooted and empty
    /// names.
    /// </summary>
    internal static bool IsValidRelativePath(this string fileName) =>
        !fileName.StartsWith("\\") && 
        !fileName.StartsWith(".") && 
        !fileName.StartsWith("//") && 
        !string.IsNullOrEmpty(fileName) && 
        !Path.IsPathRooted(fileName);
}
