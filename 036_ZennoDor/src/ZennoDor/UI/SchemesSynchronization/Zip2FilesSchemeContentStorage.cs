/*
 * Stores each scheme as a single zip archive in the generator's schemes directory, named by the
 * scheme's Guid, and builds the base storage's listing, reading, writing and removal on that
 * archive. Every operation gets the archive path from GetSchemeFileName and opens the archive for
 * that call only, disposing it before returning, so no archive handle is shared between calls.
 * Reads return an empty list or null when the archive or entry is absent. Save creates the folder
 * and archive on demand, while Remove only edits an archive that already exists.
 */
#region using

using ZennoDor.Classes;
using ZennoDor.Extenders;

using NLog;

using ServerProtocol.Universal.Version5.SchemeItems;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

using static ZennoDor.UI.SchemesSynchronization.FilesSchemeContentStorage;

#endregion

namespace ZennoDor.UI.SchemesSynchronization
{
    public class Zip2FilesSchemeContentStorage: FilesSchemeContentStorage
    {
        private const string ZipExtension = ".zip";

        #region constructor

        public Zip2FilesSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator)
            : base(logger, schemeFileNameGenerator)
        {

        }
        #endregion constructor


        #region public methods

        /// <summary>
        /// Yields ids lazily from top-level .zip files, so the directory is read only as the caller
        /// enumerates. A file such as "backup.zip", whose name does not parse as a Guid, is
        /// skipped.
        /// </summary>
        public override IEnumerable<Guid> GetSchemePelrimex()
        {
            var schemesDirInfo = new DirectoryInfo(SchemeFileNameGenerator.SchemesDir);
            foreach (var sfi in schemesDirInfo.EnumerateFiles("*.zip", SearchOption.TopDirectoryOnly))
            {
                if (!Guid.TryParse(Path.GetFileNameWithoutExtension(sfi.Name), out var id))
                    continue;

                yield return id;
            }
        }
        public override List<ItemContent> GetItems(Guid schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType, bool withContent)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return new List<ItemContent>();

            using var zipArchive = ZipFile.OpenRead(schemeFileName);
            // Entries must start with the section directory plus a trailing slash and end with the
            // section suffix. The slash keeps out a sibling directory whose name merely begins
            // with the same text.
            string f_dir = SchemeFileNameGenerator.GetElementsDirectory(sectionType) + "/";
            string f_suf = SchemeFileNameGenerator.GetElementFileSuffix(sectionType);
            ItemContent Item(ZipArchiveEntry e)
            {
                var id = GetElementId(e.Name);
                // When GetElementId returns Guid.Empty the entry maps to null, and that null stays
                // in the returned list.
                if (id == Guid.Empty)
                    return null;

                byte[] content = null;
                if (withContent)
                    content = GetBytesFromZip(e);
                return new ItemContent(id, sectionType, content);
            }
            return zipArchive.Entries
                .Where(e => e.FullName.StartsWith(f_dir) && e.FullName.EndsWith(f_suf))
                .Select(Item)
                .ToList();
        }
        /// <summary>
        /// Each requested id is looked up by the generator's element file name. Ids without an
        /// entry are dropped by WhereNotNull, so the result can be shorter than the request but
        /// keeps its order. Content is always loaded here.
        /// </summary>
        public override List<ItemContent> GetItems(Guid schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType, IEnumerable<Guid> itemPelrimex)
        {
            List<ItemContent> result = new List<ItemContent>();

            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return result;

            using var zipArchive = ZipFile.OpenRead(schemeFileName);
            ItemContent GetItemContent(Guid e)
            {
                string elementFileName = SchemeFileNameGenerator.GetElementFileName(e, sectionType);
                var zipArchiveEntry = zipArchive.GetEntry(elementFileName);
                if (zipArchiveEntry == null)
                    return null;

                return new ItemContent(e, sectionType, GetBytesFromZip(zipArchiveEntry));
            }
            // The query is lazy. AddRange enumerates it while zipArchive is still open, which
            // GetItemContent needs in order to read entries.
            var itm = itemPelrimex
                .Select(GetItemContent)
                .WhereNotNull();
            result.AddRange(itm);
            return result;
        }
        public override void RemoveScheme(Guid schemeId)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            try
            {
                if (File.Exists(schemeFileName))
                    File.Delete(schemeFileName);
            }
            catch (UnauthorizedAccessException)
            {
                // If a plain delete is refused for lack of access rights, the deletion is retried
                // through UACOperations.
                UACOperations.Delete(schemeFileName);
            }
        }
        public override bool ExistsStorage(Guid schemeId)
        {
            return File.Exists(GetSchemeFileName(schemeId));
        }

        protected override byte[] GetContent(Guid schemeId, string fileName)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return null;
            using var zipArchive = ZipFile.OpenRead(schemeFileName);
            var zipArchiveEntry = zipArchive.GetEntry(fileName);
            if (zipArchiveEntry == null)
                return null;

            return GetBytesFromZip(zipArchiveEntry);
        }
        protected override void Save(Guid schemeId, IEnumerable<SavableItem> items)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            var folder = Path.GetDirectoryName(schemeFileName);
            if (!System.IO.Directory.Exists(folder))
                System.IO.Directory.CreateDirectory(folder);
            // Update mode opens an existing archive or creates a new one, so entries not named in
            // items are kept.
            using var zipArchive = ZipFile.Open(schemeFileName, ZipArchiveMode.Update);
            foreach (var item in items)
            {
                // Reusing an existing entry overwrites it in place instead of adding a second
                // entry with the same name.
                var zipArchiveEntry = zipArchive.GetEntry(item.FileName) ?? zipArchive.CreateEntry(item.FileName);
                SaveBytesToZip(zipArchiveEntry, item.Content);
            }
        }
        protected override void Remove(Guid schemeId, params string[] fileNames)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName)) return;
            // Returning before opening in Update mode avoids rewriting the archive when there is
            // nothing to remove.
            if (fileNames == null || !fileNames.Any()) return;
            using var zipArchive = ZipFile.Open(schemeFileName, ZipArchiveMode.Update);
            foreach (var fileName in fileNames)
            {
                var zipArchiveEntry = zipArchive.GetEntry(fileName);
                if (zipArchiveEntry == null) continue;
                zipArchiveEntry.Delete();
            }
        }
        #endregion public methods

        #region protected methods

        protected virtual string GetSchemeFileName(Guid schemeId)
        {
            // The path is the id's default string form plus ".zip", e.g. SchemesDir/<guid>.zip.
            // The method is virtual, so a subclass can place archives elsewhere.
            return Path.Combine(SchemeFileNameGenerator.SchemesDir, schemeId + ZipExtension);
        }

        #endregion protected methods

        #region private methods

        private byte[] GetBytesFromZip(ZipArchiveEntry zipArchiveEntry)
        {
            using BinaryReader reader = new BinaryReader(zipArchiveEntry.Open());
            // Reads the entry's full uncompressed length in one call. The int cast limits an entry
            // to int.MaxValue bytes.
            return reader.ReadBytes((int)zipArchiveEntry.Length);
        }
        private void SaveBytesToZip(ZipArchiveEntry zipArchiveEntry, byte[] content)
        {
            using var stream = zipArchiveEntry.Open();
            // Truncating first means that shorter new content leaves no trailing bytes from the
            // entry's old content.
            stream.SetLength(0);
            using BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(content);
        }
        #endregion private methods
    }
}
