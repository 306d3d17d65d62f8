/*
 * Describes a report file and returns its bytes, either from a buffer held in memory or from disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Globalization;

namespace DBLayer.Interfaces
{
    public class ReportFileItem
    {
        /// <summary>
        /// Shared by all instances; MD5 objects are not thread-safe, so each use takes a lock on
        /// it.
        /// </summary>
        private static readonly MD5 md5 = MD5.Create();

        public string ID { get; }
        public string Name { get; }
        public string FullPath { get; }
        public string Language { get; }
        public string Group { get; }

        public bool HasForm => !string.IsNullOrEmpty(FormName);
        public DateTime LastModifiedUTC { get; }

        public string FormName { get; set; } = "";

        private readonly byte[] buffer;

        /// <summary>
        /// Keeps only the bytes; ID, Name, Group and FullPath stay null.
        /// </summary>
        public ReportFileItem(byte[] buffer)
        {
            this.buffer = buffer;
        }

        public ReportFileItem(string fullName, string lang, string name, DateTime lastModifiedUTC)
        {
            // ID is the uppercase hex MD5 of the lowercased file name alone, so files with the
            // same name in different folders get the same 32-character ID.
            lock (md5)
                ID = string.Join("", md5.ComputeHash(Encoding.Default.GetBytes(Path.GetFileName(fullName).ToLower(CultureInfo.InvariantCulture))).Select(p => p.ToString("X2")));
            Name = name;
            Language = lang;
            FullPath = fullName;
            LastModifiedUTC = lastModifiedUTC;
            // Splits at the first slash only: "Sales/Monthly" gives Group "Sales" and Name
            // "Monthly", and "a/b/c" gives Group "a" and Name "b/c".
            if (name.Contains("/"))
            {
                int indexOf = name.IndexOf("/");
                Group = name.Substring (0, indexOf);
                Name = name.Substring (indexOf + 1, name.Length - indexOf - 1);
            }
            else
            {
                Group = "";
                Name = name;
            }
        }

        /// <summary>
        /// Returns the held buffer if there is one. Otherwise it reads the file as text, and if NUL
        /// characters appear it trims them from both ends and saves the XML again through
        /// XDocument.
        /// </summary>
        public byte[] ReadReport()
        {
            if (buffer != null)
                return buffer;

            string content = File.ReadAllText(FullPath, Encoding.UTF8);

            if (!content.Contains("\0"))
                return File.ReadAllBytes(FullPath);
            
            var m = new MemoryStream();
            XDocument.Parse(content.Trim('\0')).Save(m);
            return m.ToArray();
        }
    }
}
