/*
 * Sets the NTFS compression state of a file by sending FSCTL_SET_COMPRESSION through
 * DeviceIoControl on the file's handle. The path overload opens the file and passes its stream to
 * the stream overload. The stream overload returns 0 on success or the Win32 error code on
 * failure.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using RennoNo.UI.Module;

internal class WindowsFileCompressor : IFileCompressor
{
    [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode,
        ref short lpInBuffer, uint nInBufferSize,
        IntPtr lpOutBuffer, uint nOutBufferSize,
        ref uint lpBytesReturned, IntPtr lpOverlapped);

    private const uint FSCTL_SET_COMPRESSION = 0x9C040;

    public int Compress(string filepath, FileCompressionType compression)
    {
        // FileShare.None blocks any other handle to the file until the using disposes the stream
        // after Compress returns.
        using var stream = File.Open(filepath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        return Compress(stream, compression);
    }

    public int Compress(System.IO.FileStream stream, FileCompressionType compression)
    {
        SafeFileHandle? fileHandle = stream.SafeFileHandle;
        if (fileHandle == null)
            throw new Exception(ResourceStrings.GetString(40655));

        // Mode
        short state = (short)compression;
        uint bytesReturned = 0;

        // The input buffer is the compression value cast to a 16-bit short, hence size 2; no
        // output buffer is needed.
        var success = DeviceIoControl(fileHandle.DangerousGetHandle(), FSCTL_SET_COMPRESSION,
            ref state, 2, IntPtr.Zero, 0,
            ref bytesReturned, IntPtr.Zero);

        if (!success)
        {
            // Because the import sets SetLastError, this returns the error code that
            // DeviceIoControl recorded.
            return Marshal.GetLastWin32Error();
        }

        return 0;
    }
}
