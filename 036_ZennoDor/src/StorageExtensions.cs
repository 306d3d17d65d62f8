/*
 * Stores a ServerInfo object as XML in an NTFS alternate data stream attached to a file, reads it
 * back, and computes a lowercase hex SHA-1 hash of a file's contents. Saving and loading both take
 * the stream name from FileSyncManager.BaseFolderName, so they address the same stream. Save and
 * load errors are logged through GlobalSettings.LogError instead of being thrown, while hashing
 * errors reach the caller.
 */
using ZennoDor.Classes;
using DataLoader;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Trinet.Core.IO.Ntfs;

internal static class StorageExtensions
{
    /// <summary>
    /// One SHA1 instance is created once and reused by every ComputeFileHash call.
    /// </summary>
    private static readonly SHA1 sha1 = SHA1.Create();

    internal static void SaveServerInfo(this FileInfo file, ServerInfo info)
    {
        try
        {
            byte[] array = null;
            // Serializing to memory first means the alternate stream is only created after
            // serialization has succeeded.
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(typeof(ServerInfo)).Serialize(stream, info);
                array = stream.ToArray();
            }
            // FileMode.Create replaces any earlier contents of the stream with the new XML.
            using (FileStream stream2 = file.GetAlternateDataStream(FileSyncManager.BaseFolderName, FileMode.Create).OpenWrite())
            {
                stream2.Write(array, 0, array.Length);
                stream2.Close();
            }
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError("", exception, null, new object[0]);
        }
    }

    internal static ServerInfo LoadServerInfo(this FileInfo file)
    {
        try
        {
            AlternateDataStreamInfo alternateDataStream = FileSystem.GetAlternateDataStream(file, FileSyncManager.BaseFolderName);
            if (alternateDataStream == null || !alternateDataStream.Exists)
            {
                // A missing stream gives null, the same result as a read or deserialization error.
                return null;
            }
            using (FileStream stream = alternateDataStream.OpenRead())
            {
                return (new XmlSerializer(typeof(ServerInfo)).Deserialize(stream) as ServerInfo);
            }
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError("", exception, null, new object[0]);
        }
        return null;
    }

    internal static string ComputeFileHash(this string fileName)
    {
        // FileShare.ReadWrite lets the hash be taken while another process still has the file open
        // for writing.
        using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            // Each of the 20 hash bytes becomes two lowercase hex digits, giving a 40-character
            // string.
            return (from b in sha1.ComputeHash(stream)
                    select b.ToString("x2")).Aggregate((a, b) => a + b);
        }
    }
}
