/*
 * Keeps each scheme as one zip archive, named by its Guid plus ".agzip" in the schemes directory,
 * with items stored as entries at paths from the file name generator. Reads open the archive with
 * DotNetZip, select entries by path or wildcard and extract them into memory; a missing archive
 * yields an empty list or null. Writes open or create the archive, update or remove entries, then
 * go through Save(ZipFile, string), which retries an access-denied save through a temporary file
 * and UACOperations.Move. Every archive path comes from GetSchemeFileName, so overriding it moves
 * all operations at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using NLog;
using ServerProtocol.Universal.Version5.SchemeItems;
using Ionic.Zip;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class ZipFilesSchemeContentStorage : FilesSchemeContentStorage
    {
#pragma warning disable 1591
        protected const string ZipFileSuffix = ".agzip";

        public ZipFilesSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator)
            : base(logger, schemeFileNameGenerator)
        { }

        /// <summary>
        /// Yields ids lazily, so the directory is only scanned when the caller iterates. Only
        /// top-level files are scanned, and a name such as "notes.agzip" is skipped because its
        /// stem is not a Guid.
        /// </summary>
        public override IEnumerable<System.Guid> GetSchemePelrimex()
        {
            var directory = new DirectoryInfo(SchemeFileNameGenerator.SchemesDir);
            foreach (var file in directory.EnumerateFiles("*" + ZipFileSuffix, SearchOption.TopDirectoryOnly))
            {
                if (!Guid.TryParse(Path.GetFileNameWithoutExtension(file.Name), out Guid id))
                    continue;

                yield return id;
            }
        }

        public override List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, bool withContent)
        {
            var fileName = GetSchemeFileName(schemeId);
            if (!File.Exists(fileName))
                return new List<ItemContent>();

            using (var zipFile = ZipFile.Read(fileName))
            {
                // The mask joins the section's element directory with "*" plus the section suffix,
                // so only entries of that section match.
                var mask = Path.Combine(SchemeFileNameGenerator.GetElementsDirectory(sectionType),
                    "*" + SchemeFileNameGenerator.GetElementFileSuffix(sectionType));

                var entries = zipFile.SelectEntries(mask);
                return entries
                    .Select(entry =>
                        {
                            var guid = GetElementId(entry.FileName);
                            if (guid == Guid.Empty) return null;

                            byte[] content = null;
                            // Without content, only ids are collected and no entry is
                            // decompressed.
                            if (withContent)
                            {
                                using (var stream = new MemoryStream((int)entry.UncompressedSize))
                                {
                                    entry.Extract(stream);
                                    content = stream.ToArray();
                                }
                            }

                            return new ItemContent(guid, sectionType, content);
                        })
                    .ToList(entries.Count);
            }
        }

        public override List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, IEnumerable<Guid> itemPelrimex)
        {
            var result = new List<ItemContent>();

            var fileName = GetSchemeFileName(schemeId);
            if (!File.Exists(fileName))
                return result;

            using (var zipFile = ZipFile.Read(fileName))
                result.AddRange(itemPelrimex
                    .Select(itemId =>
                        {
                            // The filter is the exact entry name for this id, so at most one entry
                            // is expected.
                            var filter = SchemeFileNameGenerator.GetElementFileName(itemId, sectionType);
                            var entry = zipFile.SelectEntries(filter).FirstOrDefault();
                            if (entry == null)
                                return null;

                            using (var stream = new MemoryStream())
                            {
                                entry.Extract(stream);
                                return new ItemContent(itemId, sectionType, stream.ToArray());
                            }
                        })
                    .WhereNotNull());

            return result;
        }

        /// <summary>
        /// A missing archive is a no-op. If deletion is refused with UnauthorizedAccessException,
        /// deletion is handed to UACOperations.Delete.
        /// </summary>
        public override void RemoveScheme(Guid schemeId)
        {
            var fileName = GetSchemeFileName(schemeId);
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(fileName);
            }
        }

        public override bool ExistsStorage(Guid schemeId)
        {
            return File.Exists(GetSchemeFileName(schemeId));
        }

#pragma warning restore 1591

        /// <summary> Получить содержимое файла </summary>
        /// <param name="schemeId"> Ид. схемы</param>
        /// <param name="fileName"> Полное имя файла</param>
        /// <returns> Поток данных</returns>
        protected override byte[] GetContent(Guid schemeId, string fileName)
        {
            // Here fileName is an entry path inside the archive, not a path on disk.
            var schemeFile = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFile))
                return null;

            using (var zipFile = ZipFile.Read(schemeFile))
            {
                var entry = zipFile.SelectEntries(fileName)
                    .FirstOrDefault();
                if (entry == null)
                    return null;

                using (var stream = new MemoryStream())
                {
                    entry.Extract(stream);
                    return stream.ToArray();
                }
            }
        }

        protected override void Save(Guid schemeId, IEnumerable<SavableItem> items)
        {
            var schemeFile = GetSchemeFileName(schemeId);
            var directory = Path.GetDirectoryName(schemeFile);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            // An existing archive is read first so that entries not in items are kept; UpdateEntry
            // replaces an entry with the same name or adds a new one.
            using (var zipFile = File.Exists(schemeFile)
                ? ZipFile.Read(schemeFile)
                : new ZipFile(schemeFile))
            {
                // Zip64 is used only when the archive outgrows the classic zip size or entry-count
                // limits.
                zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;

                foreach (var item in items)
                    zipFile.UpdateEntry(item.FileName, item.Content);

                Save(zipFile, schemeFile);
            }
        }
        /// <summary>
        /// All names are removed in one pass and written with a single save, not one save per name.
        /// </summary>
        protected override void Remove(Guid schemeId, params String[] fileNames)
        {
            var schemeFile = GetSchemeFileName(schemeId);
            using (var zipFile = ZipFile.Read(schemeFile))
            {
                zipFile.RemoveEntries(fileNames);

                Save(zipFile, schemeFile);
            }
        }

        /// <summary> Получить полное имя хранилища </summary>
        /// <param name="schemeId"> Ид. схемы</param>
        /// <returns> Полное имя хранилища </returns>
        protected virtual string GetSchemeFileName(Guid schemeId)
        {
            // For example, with SchemesDir "D:\Schemes" the result is "D:\Schemes\" followed by
            // the Guid in its default hyphenated form and ".agzip".
            return Path.Combine(SchemeFileNameGenerator.SchemesDir, schemeId + ZipFileSuffix);
        }


        /// <summary> Сохранить изменения в zip файл. </summary>
        /// <param name="zipFile"> Zip файл</param>
        /// <param name="fileName"> Имя сохраняемого файла</param>
        protected void Save(ZipFile zipFile, String fileName)
        {
            try
            {
                zipFile.Save(fileName);
            }
            catch (UnauthorizedAccessException)
            {
                // GetTempFileName creates an empty file; saving to that path then overwrites it
                // with the full archive.
                var temporaryFile = Path.GetTempFileName();
                try
                {
                    zipFile.Save(temporaryFile);

                    // If the move does not report Success, the bare throw rethrows the original
                    // UnauthorizedAccessException with its stack trace.
                    if (UACOperations.Move(temporaryFile, fileName) != UACResult.Success)
                        throw;
                }
                finally
                {
                    // After a successful move the temporary file no longer exists, so the check
                    // skips deletion; otherwise the leftover copy is removed.
                    if (File.Exists(temporaryFile))
                        File.Delete(temporaryFile);
                }
            }
        }
    }
}
