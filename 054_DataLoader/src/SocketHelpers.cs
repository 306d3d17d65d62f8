/*
 * Blocking readers that pull exact-length values from a Socket or a BinaryReader. Byte reads start
 * with a buffer of at most BLOCK_SIZE bytes and grow it by doubling, capped at the requested
 * length, so a large announced length is not allocated up front. A zero-length read is treated as
 * a closed connection and thrown as SocketException with ConnectionReset. ReadBytes and
 * ReadBytesEx also report progress about every BLOCK_SIZE bytes, and they stop early when the
 * callback returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;

internal static class SocketHelpers
{
    internal static readonly Encoding enc1251 = Encoding.GetEncoding(1251);
    /// <summary>
    /// 0x20000 is 131072 bytes.
    /// </summary>
    internal static readonly int BLOCK_SIZE = 0x20000;

    /// <summary>
    /// Doubling is done in long so that large sizes cannot overflow. The result is at least
    /// BLOCK_SIZE and at most length. For example, with current 131072 and length 300000 the next
    /// size is 262144, and then 300000.
    /// </summary>
    private static int NextSize(int current, int length) =>
        (int)Math.Min(length, Math.Max((long)current * 2, BLOCK_SIZE));

    private static byte[] ReceiveExact(Socket sck, int length)
    {
        byte[] data = new byte[Math.Min(length, BLOCK_SIZE)];
        int offs = 0;
        do
        {
            // The buffer grows only once it is completely full.
            if (offs == data.Length) Array.Resize(ref data, NextSize(data.Length, length));
            int count = sck.Receive(data, offs, data.Length - offs, SocketFlags.None);
            // Zero bytes from Receive means the peer closed the connection.
            if (count == 0) throw new SocketException((int)SocketError.ConnectionReset);
            offs += count;
        } while (offs < length);
        return data;
    }

    [DebuggerStepThrough]
    internal static string ReadString(this Socket sck, int length)
    {
        if (length == 0) return "";
        byte[] data = ReceiveExact(sck, length);
        // Bytes are taken as windows-1251, re-encoded to the system default and then decoded, with
        // NULs and spaces trimmed from both ends.
        return Encoding.Default.GetString(Encoding.Convert(enc1251, Encoding.Default, data)).Trim('\0', ' ');
    }

    [DebuggerStepThrough]
    internal static string ReadUnicodeString(this Socket sck, int charLength)
    {
        if (charLength == 0) return "";
        // The checked block makes an overflowing character count throw OverflowException instead
        // of wrapping. Each UTF-16 character takes two bytes.
        byte[] data = ReceiveExact(sck, checked(charLength * 2));
        return Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default, data)).Trim('\0', ' ');
    }

    [DebuggerStepThrough]
    internal static Int32 ReadInt32(this Socket sck)
    {
        byte[] buff = new byte[4];
        int offs = 0;
        int count = 0;
        do
        {
            count = sck.Receive(buff, offs, buff.Length - offs, SocketFlags.None);
            if (count == 0) throw new SocketException((int)SocketError.ConnectionReset);
            offs += count;
        } while (offs < buff.Length);
        // BitConverter reads in the machine's byte order.
        return BitConverter.ToInt32(buff, 0);
    }

    [DebuggerStepThrough]
    internal static Int16 ReadInt16(this Socket sck)
    {
        byte[] buff = new byte[2];
        int offs = 0;
        int count = 0;
        do
        {
            count = sck.Receive(buff, offs, buff.Length - offs, SocketFlags.None);
            if (count == 0) throw new SocketException((int)SocketError.ConnectionReset);
            offs += count;
        } while (offs < buff.Length);
        return BitConverter.ToInt16(buff, 0);
    }

    internal static byte[] ReadBytes(this Socket sck, int length, string fileName = null, DataLoader.FileProgressDelegate progressDelegate = null, int serial = 0, object tag = null)
    {
        if (length == 0) return new byte[0];
        byte[] data = new byte[Math.Min(length, BLOCK_SIZE)];
        int offs = 0;
        int progTracker = 0;
        do
        {
            if (offs == data.Length) Array.Resize(ref data, NextSize(data.Length, length));
            int bufSz = data.Length - offs;
            // Each Receive call asks for at most BLOCK_SIZE bytes.
            int count = sck.Receive(data, offs, bufSz > BLOCK_SIZE ? BLOCK_SIZE : bufSz, SocketFlags.None);
            if (count == 0) throw new SocketException((int)SocketError.ConnectionReset);
            offs += count;
            // progTracker counts bytes since the last report. The callback gets the bytes received
            // so far and the total expected.
            if ((progTracker += count) >= BLOCK_SIZE && progressDelegate != null)
            {
                if (!progressDelegate(fileName, serial, offs, length, tag))
                    break;
                progTracker = 0;
            }
        } while (offs < length);
        // After an early stop the array is still resized to length, leaving the unread tail as
        // zeros.
        if (data.Length < length) Array.Resize(ref data, length);
        return data;
    }

    [DebuggerStepThrough]
    internal static byte[] ReadBytesEx(this BinaryReader sck, int length, string fileName = null, DataLoader.FileProgressDelegate progressDelegate = null, 
        int serial = 0, object tag = null)
    {
        if (length == 0) return new byte[0];
        byte[] data = new byte[Math.Min(length, BLOCK_SIZE)];
        int offs = 0;
        int progTracker = 0;
        do
        {
            if (offs == data.Length) Array.Resize(ref data, NextSize(data.Length, length));
            int bufSz = data.Length - offs;
            // BinaryReader.ReadBytes may return fewer bytes than asked near the end of the stream.
            // An empty result is treated as a reset connection.
            byte[] loaded = sck.ReadBytes(bufSz > BLOCK_SIZE ? BLOCK_SIZE : bufSz);
            if (loaded.Length == 0) throw new SocketException((int)SocketError.ConnectionReset);
            Array.Copy(loaded, 0, data, offs, loaded.Length);
            offs += loaded.Length;
            if ((progTracker += loaded.Length) >= BLOCK_SIZE && progressDelegate != null)
            {
                if (!progressDelegate(fileName, serial, offs, length, tag))
                    break;
                progTracker = 0;
            }
        } while (offs < length);
        if (data.Length < length) Array.Resize(ref data, length);
        return data;
    }
}
