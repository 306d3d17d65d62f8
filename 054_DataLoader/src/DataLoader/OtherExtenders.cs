/*
 * Keeps a SHA-1 hash of a file in an NTFS alternate data stream named "hash" so that the file is
 * read and hashed again only after it changes. It also reads length-prefixed user names from
 * binary data. The stream holds two lines: the UTC tick count taken when the hash was made, and
 * the hash itself as uppercase hex. getFileHash compares that tick count with the file's last
 * write time to choose between the stored hash and a fresh one.
 */
using System.Security.Cryptography;
using System.Linq;
using System.IO;
using System.Text;
using Trinet.Core.IO.Ntfs;
using System.Security.AccessControl;
using System;

namespace DataLoader
{
    static class OtherExtenders
    {
        internal static string getFileHash(this System.IO.FileInfo file)
        {
            DateTime dtMin = DateTime.MinValue;
            string hashOld = "";
            bool isDataStreamExists = file.AlternateDataStreamExists("hash");
            if (isDataStreamExists)
            {
                using (var f = file.GetAlternateDataStream("hash").OpenText())
                {
                    try
                    {
                        // A missing or unparsable line is swallowed by the empty catch below. That
                        // leaves dtMin at MinValue or hashOld empty, and either one forces a
                        // rehash.
                        dtMin = new DateTime(long.Parse(f.ReadLine()), DateTimeKind.Utc);
                        hashOld = f.ReadLine();
                        f.Close();
                    }
                    catch
                    {

                    }
                }
            }
            // A write after the stored time, or a missing stored hash, triggers a rehash.
            // Otherwise the stored hash is returned without reading the file.
            if (file.LastWriteTimeUtc > dtMin || string.IsNullOrEmpty(hashOld))
            {
                if (isDataStreamExists)
                    file.DeleteAlternateDataStream("hash");

                // Taken before hashing, this time becomes both the stored tick count and the
                // file's new last write time.
                DateTime dt = DateTime.UtcNow;
                string hash = "";
                using (var f = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        // Each byte becomes two uppercase hex digits, so a SHA-1 result yields a
                        // 40-character string.
                        hash = SHA1.Create().ComputeHash(f).Select(p => p.ToString("X2")).Aggregate((acc, sel) => acc + sel);
                    }
                    finally
                    {
                        f.Close();
                    }
                }
                using (var f2 = file.GetAlternateDataStream("hash").Open(FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    try
                    {
                        var fd = new StreamWriter(f2);
                        fd.WriteLine(dt.Ticks);
                        fd.WriteLine(hash);
                        fd.Close();
                    }
                    finally
                    {
                        f2.Close();
                    }
                }
                // Setting the write time to exactly the stored ticks makes the > test false on the
                // next call, so the cached hash is returned.
                File.SetLastWriteTimeUtc(file.FullName, dt);
                return hash;
            }
            else
                return hashOld;
        }

        internal static string ReadUserName(this BinaryReader br)
        {
            short len = br.ReadInt16();
            // The Int16 prefix is a byte count of UTF-16 text, which is converted to the system
            // default code page. A prefix of zero or less reads no bytes and yields an empty
            // string, and NULs are trimmed from both ends.
            return len <= 0 ? "" : Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default, br.ReadBytes(len))).Trim('\0');
        }
    }
}
