/*
 * Extension helpers that convert between bytes and text. ReadString decodes a windows-1251 slice
 * of a buffer and advances the caller's offset. arrayFromHex and arrayToHex convert between byte
 * arrays and uppercase two-digit hex text.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

internal static class BufferHelpers
{
    private static readonly Encoding enc1251 = Encoding.GetEncoding(1251);

    internal static string ReadString(this byte[] data, ref int offs, int length)
    {
        // Null, empty or out-of-range requests return an empty string and leave offs unchanged.
        if (data == null || data.Length == 0 || length <= 0 || offs < 0 || length + offs > data.Length)
            return "";
        string result = Encoding.Default.GetString(Encoding.Convert(enc1251, Encoding.Default, data, offs, length));
        offs += length;
        // Trim strips NULs and spaces from both ends, so fixed-width padded fields come back bare.
        return result.Trim('\0', ' ');
    }

    internal static byte[] arrayFromHex(this string raw)
    {
        if (string.IsNullOrEmpty(raw))
            return new byte[0];
        try
        {
            // An odd trailing character is dropped, so "ABC" yields the single byte 0xAB.
            byte[] buff = new byte[raw.Length / 2];
            for (int i = 0; i < raw.Length / 2; i++)
                buff[i] = (byte)int.Parse(raw[i*2].ToString() + raw[i*2 + 1].ToString(), NumberStyles.HexNumber);
            return buff;
        }
        catch (Exception exc)
        {
            Trace.WriteLine("arrayFromHex: " + exc.Message);
            // Any non-hex pair makes the whole result null, unlike empty input, which returns an
            // empty array.
            return null;
        }
    }

    internal static string arrayToHex(this byte[] array)
    {
        if (array == null || array.Length == 0)
            return "";
        StringBuilder sb = new StringBuilder();
        foreach (var b in array)
            sb.AppendFormat(b.ToString("X2"));
        return sb.ToString();
    }
}
