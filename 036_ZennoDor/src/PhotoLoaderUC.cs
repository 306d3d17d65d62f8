/*
 * Checks whether an account has access by talking to a server over TCP. FetchAccessInfo sends a
 * request built from the login and password, then reads two 4-byte lengths (payload size, then
 * plaintext size) and the payload. It decrypts the payload with AesHelper.Decrypt and reads an
 * active flag and an expiry from it with ParseAccessInfo. A short send or receive, a length out of
 * range or any exception gives Error; an active flag gives Granted, otherwise Denied. The socket
 * is closed in every path once it has been created.
 */
using System;
using System.Net.Sockets;

internal sealed partial class AccessInfoClient
{
    internal AccessStatus FetchAccessInfo(string host, int port, string login, string password)
    {
        byte[] array = default(byte[]);
        AccessStatus result = default(AccessStatus);
        Socket socket = null;
        try
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            // The ten-second limit applies to each send and receive, and a timeout throws a
            // SocketException, which ends as Error.
            int timeout = 10000;
            socket.ReceiveTimeout = timeout;
            socket.SendTimeout = timeout;
            socket.Connect(host, port);
            array = CreateRequest(login, password);
            // A partial send counts as failure and is not retried.
            if (socket.Send(array) != array.Length)
            {
                result = AccessStatus.Error;
                return result;
            }

            array = new byte[4];
            // Each Receive must fill its buffer in one call; a header split across reads yields
            // Error, not a retry.
            if (socket.Receive(array, 0, array.Length, SocketFlags.None) != array.Length)
            {
                result = AccessStatus.Error;
                return result;
            }
            // BitConverter reads in the platform's byte order, so the server must write the
            // lengths in the same order.
            int dataLength = BitConverter.ToInt32(array, 0);

            // The same 4-byte buffer is reused for the second header value, the plaintext length.
            if (socket.Receive(array, 0, array.Length, SocketFlags.None) != array.Length)
            {
                result = AccessStatus.Error;
                return result;
            }
            int plainLength = BitConverter.ToInt32(array, 0);

            // With dataLength 32 and plainLength 9 the check passes, while plainLength 40 is
            // rejected. A plainLength under 9 passes here but makes ParseAccessInfo throw, and the
            // catch turns that into Error.
            if (dataLength <= 0 || plainLength < 0 || plainLength > dataLength)
            {
                result = AccessStatus.Error;
                return result;
            }

            array = new byte[dataLength];
            if (socket.Receive(array, 0, array.Length, SocketFlags.None) != array.Length)
            {
                result = AccessStatus.Error;
                return result;
            }

            AccessInfo info = ParseAccessInfo(AesHelper.Decrypt(array, plainLength));
            result = (info != null && info.IsActive) ? AccessStatus.Granted : AccessStatus.Denied;
        }
        catch (SocketException)
        {
            result = AccessStatus.Error;
        }
        catch (Exception)
        {
            result = AccessStatus.Error;
        }
        finally
        {
            if (socket != null)
            {
                try
                {
                    socket.Close();
                }
                catch
                {
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Byte 0 is the active flag (nonzero means active) and bytes 1 to 8 hold UTC DateTime ticks,
    /// where zero means no expiry. Fewer than 9 bytes throws.
    /// </summary>
    private AccessInfo ParseAccessInfo(byte[] data)
    {
        AccessInfo info = new AccessInfo { IsActive = data[0] > 0 };
        long ticks = BitConverter.ToInt64(data, 1);
        if (ticks != 0L)
        {
            info.ExpiresOn = new DateTime(ticks, DateTimeKind.Utc);
        }
        else
        {
            info.ExpiresOn = null;
        }
        return info;
    }
}

/// <summary>
/// Only IsActive affects the status returned by FetchAccessInfo; ExpiresOn is filled but not
/// checked there.
/// </summary>
internal sealed class AccessInfo
{
    internal bool IsActive;

    internal DateTime? ExpiresOn;
}
