/*
 * Keeps each scheme's data as files in a per-scheme directory under a root directory, with every
 * path built by the injected file name generator. Read methods turn a missing file into null, an
 * empty list or -1 instead of throwing. Every write goes through the protected Save: it writes
 * files directly and, only on UnauthorizedAccessException, writes them to temp files, moves them
 * in with one elevated UAC call and then checks their lengths. Deletes follow the same pattern,
 * falling back to UAC operations when access is denied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using NLog;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class FilesSchemeContentStorage : ISchemeContentStorage
    {
        private readonly NLog.ILogger logger;
        /// <summary>
        /// Source of the root directory, the per-scheme directory and every element file name;
        /// changing it moves all stored files.
        /// </summary>
        protected readonly IFullSchemeFileNameGenerator SchemeFileNameGenerator;
        /// <summary>
        /// Relative name of the file inside the scheme directory that holds the revision number.
        /// </summary>
        protected const string LastRevisionFileName = "lastRevision";
        public FilesSchemeContentStorage(NLog.ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator)
        {
            this.logger = logger;
            SchemeFileNameGenerator = schemeFileNameGenerator;
        }

        /// <summary>
        /// As an iterator, the directory check runs on first enumeration, not at the call; a
        /// missing root yields an empty sequence.
        /// </summary>
        public virtual IEnumerable<Guid> GetSchemePelrimex()
        {
            string schemesPath = SchemeFileNameGenerator.SchemesDir;
            if (!Directory.Exists(schemesPath))
                yield break;
            DirectoryInfo dirInfo = new DirectoryInfo(schemesPath);
            // The wildcard only narrows candidates by hyphen layout; TryParse below drops any name
            // that still isn't a GUID.
            var directories = dirInfo.GetDirectories("????????-????-????-????-*", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < directories.Length; ++i)
                if (Guid.TryParse(directories[i].Name, out Guid guid))
                    yield return guid;
        }

        public byte[] GetSchemeContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetSchemeFileName(schemeId));
        }
        public byte[] GetInfoContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetInfoFileName(schemeId));
        }
        public byte[] GetSecurityContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetSecurityFileName(schemeId));
        }
        public virtual List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, bool withContent)
        {
            string schemePath = SchemeStoragePath(schemeId);
            List<ItemContent> res = new List<ItemContent>();

            string path = Path.Combine(schemePath, SchemeFileNameGenerator.GetElementsDirectory(sectionType));
            if (!Directory.Exists(path))
                return res;

            // Element ids come from file names; a file whose name is not a GUID before its first
            // dot gets Guid.Empty and is dropped, and File.Exists skips a file removed after
            // enumeration.
            var r = Directory.EnumerateFiles(path, "*" + SchemeFileNameGenerator.GetElementFileSuffix(sectionType))
                .Select(f =>
                {
                    string filePath = f;

                    Guid id = GetElementId(filePath);
                    if (id == Guid.Empty || !File.Exists(filePath))
                        return null;

                    byte[] content = File.ReadAllBytes(filePath);
                    return new ItemContent(id, sectionType, content);
                }).WhereNotNull();

            res.AddRange(r);

            return res;
        }
        /// <summary>
        /// Returns the GUID in the text before the first dot, or Guid.Empty if it doesn't parse.
        /// The name must contain a dot: with none, IndexOf gives -1 and Substring throws.
        /// </summary>
        protected Guid GetElementId(string fullFileName)
        {
            string fileName = Path.GetFileName(fullFileName);
            fileName = fileName.Substring(0, fileName.IndexOf('.'));
            if (!Guid.TryParse(fileName, out var id))
                return Guid.Empty;
            return id;
        }
        /// <summary>
        /// Only the requested ids are read; ids without a file are skipped, so the list can be
        /// shorter than the input and keeps the input order.
        /// </summary>
        public virtual List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, IEnumerable<Guid> itemPelrimex)
        {
            string schemePath = SchemeStoragePath(schemeId);

            List<ItemContent> res = new List<ItemContent>();
            var r = itemPelrimex.Select(id =>
            {
                string filePath = Path.Combine(schemePath, SchemeFileNameGenerator.GetElementFileName(id, sectionType));
                if (!File.Exists(filePath))
                    return null;

                byte[] content = File.ReadAllBytes(filePath);
                return new ItemContent(id, sectionType, content);

            }).WhereNotNull();


            res.AddRange(r);

            return res;
        }

        /// <summary>
        /// Returns -1 when the revision file is missing or decodes to no integers; otherwise
        /// returns the first decoded value, as written by SaveLastRevision.
        /// </summary>
        public int GetSchemeLastRevision(Guid schemeId)
        {
            byte[] content = GetContent(schemeId, LastRevisionFileName);
            if (content == null)
                return -1;
            int[] res = content.GetIntsFromBytes();
            if (!res.Any())
                return -1;
            return res[0];
        }

        public void SaveSchemeContent(Guid schemeId, byte[] content)
        {
            Save(schemeId, new SavableItem(SchemeFileNameGenerator.GetSchemeFileName(schemeId), content));
        }
        public void SaveInfoContent(Guid schemeId, byte[] content)
        {
            Save(schemeId, new SavableItem(SchemeFileNameGenerator.GetInfoFileName(schemeId), content));
        }
        public void SaveSecurityContent(Guid schemeId, byte[] content)
        {
            Save(schemeId, new SavableItem(SchemeFileNameGenerator.GetSecurityFileName(schemeId), content));
        }
        public void SaveItems(Guid schemeId, IEnumerable<ItemContent> items)
        {
            // Items with null content are dropped here; Save also drops zero-length content, so no
            // file is written for those items and any existing file is left as it was.
            IEnumerable<SavableItem> savableItems = items.Where(e => e.Content != null).Select(GetSavableItem);
            Save(schemeId, savableItems);
        }
        public void SaveLastRevision(Guid schemeId, int revisionNumber)
        {
            // Stored as the bytes of a one-element int array, the form GetSchemeLastRevision
            // decodes.
            byte[] b = (new int[] { revisionNumber }).GetBytesFromInts();
            Save(schemeId, new SavableItem(LastRevisionFileName, b));
        }
        /// <summary>
        /// Deletes the whole scheme directory recursively. On access denial it logs the error and
        /// tries a UAC delete, rethrowing the original exception only if that does not succeed.
        /// </summary>
        public virtual void RemoveScheme(Guid schemeId)
        {
            string dirPath = SchemeFileNameGenerator.GetSchemeDirectory(SchemeFileNameGenerator.SchemesDir, schemeId);
            if (!Directory.Exists(dirPath))
                return;
            try
            {
                Directory.Delete(dirPath, true);
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Error(ex, "Access exception while delete from directory {0}", dirPath);
                if (UACOperations.DeleteDirectory(dirPath) != UACResult.Success)
                    throw;
                logger.Info("Error delete direcctory {0}", dirPath);
            }
        }
        public void RemoveItems(Guid schemeId, IEnumerable<ItemContent> items)
        {
            // Items in the Plugins section are excluded and their files are not deleted; the rest
            // map to their element file names.
            string[] fileNames = items.Where(e => e.SectionType != SectionType.Plugins)
                .Select(e => SchemeFileNameGenerator.GetElementFileName(e.Id, e.SectionType)).ToArray();
            Remove(schemeId, fileNames);
        }
        public void RemoveLastRevision(Guid schemeId)
        {
            Remove(schemeId, LastRevisionFileName);
        }
        public virtual bool ExistsStorage(Guid schemeId)
        {
            string sp = SchemeFileNameGenerator.SchemesDir;
            return Directory.Exists(SchemeFileNameGenerator.GetSchemeDirectory(sp, schemeId));
        }


        /// <summary>
        /// The null for a missing file is what the public readers and GetSchemeLastRevision rely
        /// on.
        /// </summary>
        protected virtual byte[] GetContent(Guid schemeId, string fileName)
        {
            string filePath = Path.Combine(SchemeStoragePath(schemeId), fileName);
            if (!File.Exists(filePath))
                return null;
            return File.ReadAllBytes(filePath);
        }

        private void Save(Guid schemeId, params SavableItem[] items)
        {
            Save(schemeId, (IEnumerable<SavableItem>)items);
        }
        protected virtual void Save(Guid schemeId, IEnumerable<SavableItem> items)
        {
            StagedFile[] itemsArr;
            string schemePath = SchemeStoragePath(schemeId);

            // Null or empty content produces no StagedFile, so such items are skipped entirely.
            IEnumerable<SavableItem> e = items.Where(e => e.Content != null && e.Content.Length > 0);
            IEnumerable<StagedFile> c = e.Select(e => new StagedFile(Path.Combine(schemePath, e.FileName), e.Content));
            // The staged files are built once into an array, so the direct pass, the temp writes
            // and the UAC move all use the same objects and the same lazily created temp paths.
            ICollection<SavableItem> items1 = items as ICollection<SavableItem>;
            if (items1 != null)
                itemsArr = c.ToArray(items1.Count);
            else
                itemsArr = c.ToArray();
            try
            {
                StagedFile item = null;
                int i = 0;
                // An exception partway through leaves the files already written in place before
                // the fallback runs.
                for (; i < itemsArr.Length; ++i)
                {
                    item = itemsArr[i];
                    item.Content2.Write(item.TargetPath, tryUAC: false);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Access exception when save: " + FormatException(ex));
                logger.Error(ex.StackTrace);
                // Only access denial gets the UAC fallback; any other exception is rethrown after
                // logging.
                if (!(ex is UnauthorizedAccessException))
                    throw;
                try
                {
                    // All items are written to temp files, then moved to their targets together in
                    // a single UAC call.
                    for (int i = 0; i < itemsArr.Length; ++i)
                    {
                        var item = itemsArr[i];
                        item.Content2.Write(item.TempFilePath, tryUAC: true);
                    }

                    // On a failed move the temp files are removed, and the bare throw rethrows the
                    // original access exception, which the inner catch logs as fatal and throws
                    // again.
                    if (UACOperations.Move(itemsArr.Select(i => i.ToUacItem()).ToArray()) != UACResult.Success)
                    {
                        for (int i = 0; i < itemsArr.Length; ++i)
                        {
                            var item = itemsArr[i];
                            if (File.Exists(item.TempFilePath))
                                File.Delete(item.TempFilePath);
                        }
                        throw;
                    }
                    // The move result is checked only by existence and byte length of each target,
                    // not by content.
                    for (int i = 0; i < itemsArr.Length; ++i)
                    {
                        var item = itemsArr[i];
                        if (!item.MatchesContentLength)
                            throw new Exception("Error saver for file " + item.TargetPath);
                    }
                }
                catch (Exception ex1)
                {
                    logger.Fatal(ex1, "UAC Save data for project failed.");
                    throw;
                }
            }
        }
        /// <summary>
        /// A null array throws; paths are resolved under the scheme directory, and files that don't
        /// exist are skipped.
        /// </summary>
        protected virtual void Remove(Guid schemeId, params string[] fileNames)
        {
            if (fileNames == null)
                throw new ArgumentNullException("fileNames");
            string spath = SchemeFileNameGenerator.SchemesDir;
            string schemePath = SchemeFileNameGenerator.GetSchemeDirectory(spath, schemeId);

            fileNames = fileNames.Select(x => Path.Combine(schemePath, x)).ToArray(fileNames.Length);
            try
            {
                var faileItems = fileNames;
                for (int i = 0; i < faileItems.Length; ++i)
                {
                    var item = faileItems[i];
                    if (!File.Exists(item))
                        continue;
                    File.Delete(item);
                }
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(fileNames);
            }
        }

        /// <summary>
        /// A file name relative to the scheme directory, paired with the bytes to write there.
        /// </summary>
        protected class SavableItem
        {
            public string FileName { get; set; }
            public byte[] Content { get; set; }

            public SavableItem()
            {

            }

            public SavableItem(string fileName, byte[] content)
            {
                FileName = fileName;
                Content = content;
            }
        }

        /// <summary>
        /// One pending write: the absolute target path, the bytes, and a temp file used only by the
        /// UAC path.
        /// </summary>
        private class StagedFile
        {
            public readonly string TargetPath;
            public readonly byte[] Content2;

            private string schemeFilePath;
            /// <summary>
            /// The first read calls Path.GetTempFileName, which creates an empty temp file; later
            /// reads return the same path.
            /// </summary>
            public string TempFilePath
            {
                get
                {
                    if (string.IsNullOrEmpty(schemeFilePath))
                        schemeFilePath = Path.GetTempFileName();
                    return schemeFilePath;
                }
            }
            public bool MatchesContentLength
            {
                get
                {
                    // True only if the target exists and its size equals the staged byte count.
                    return File.Exists(TargetPath) && new FileInfo(TargetPath).Length == Content2.Length;
                }
            }
            public StagedFile(string fullPath, byte[] content)
            {
                this.TargetPath = fullPath;
                this.Content2 = content;
            }
            public UACItem ToUacItem()
            {
                return new UACItem(TempFilePath, TargetPath);
            }
            /// <summary>
            /// Removes the temp file when the object is finalized, if one was created; when that
            /// happens depends on the garbage collector.
            /// </summary>
            ~StagedFile()
            {
                if (!string.IsNullOrEmpty(schemeFilePath))
                    if (File.Exists(schemeFilePath))
                        File.Delete(schemeFilePath);
            }
        }


        /// <summary>
        /// Reads and Save build the scheme directory here, while Remove, RemoveScheme and
        /// ExistsStorage pass the same arguments to the generator directly.
        /// </summary>
        private string SchemeStoragePath(Guid schemeId)
        {
            string dir = SchemeFileNameGenerator.SchemesDir;
            return SchemeFileNameGenerator.GetSchemeDirectory(dir, schemeId);
        }
        private static string FormatException(Exception ex)
        {
            // Recursively joins the messages of the exception chain, outermost first, one per
            // line.
            return ex.Message + ((ex.InnerException != null) ? Environment.NewLine + FormatException(ex.InnerException) : string.Empty);
        }
        private SavableItem GetSavableItem(ItemContent item)
        {
            return new SavableItem(SchemeFileNameGenerator.GetElementFileName(item.Id, item.SectionType), item.Content);
        }
    }
}
