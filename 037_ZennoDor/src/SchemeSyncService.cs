/*
 * Builds the list of files to synchronize between a server and local folders. LoadFileListAsync
 * asks the data loader for the server file list, keeps entries whose names match a known prefix or
 * scheme extension, and turns each scheme, map or report entry into a SyncFileItem carrying the
 * local path, write time and length of its local copy. Scheme items gather their linked files
 * (info, security, per-type rule files and desktop) into LinkedFiles, using the SyncFolderRule
 * table filled by the constructor. Scheme entries are also queued so LoadServerInformation can
 * download them and set server and local times from their AGSchemeInfo headers.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Extenders;
using DataLoader;

using DevExpress.XtraEditors;

#endregion

internal sealed class SchemeSyncService
{
    /// <summary>
    /// Pairs a lowercase server name prefix with the accepted name endings and the local
    /// destination folder for one linked file type.
    /// </summary>
    private class SyncFolderRule
    {
        internal SyncFolderRule(string fileNamePrefix, string[] fileExtensions, string localPath)
        {
            this.Prefix = fileNamePrefix;
            this.Patterns = fileExtensions;
            this.FolderPath = localPath;
        }

        internal readonly string Prefix;
        internal readonly string FolderPath;
        /// <summary>
        /// CreateSyncFileItem appends each pattern after "{SchemaName}{DSC}" and compares the whole
        /// name, so these are exact name endings, not wildcards; the Security rule uses a full name
        /// ending rather than an extension.
        /// </summary>
        internal readonly string[] Patterns;
    }

    internal static string SharedLabel = "";

    private readonly IDataLoader _dataLoader;
    private readonly string _localSchemaFolder;

    private readonly string _localMapFolder;
    private readonly string _localReportFolder;
    private readonly string _localDesktopFolder;

    /// <summary>
    /// A name ending in any of these passes the server-list filter even without a known prefix, but
    /// only the scheme-prefix branch of the projection turns it into an item; other such entries
    /// become null and are dropped.
    /// </summary>
    private readonly string[] _schemaFileExtension = {".age", ".agd", ".agi",".agg",".agt" };

    /// <summary>
    /// Each constructor adds each type once; Dictionary.Add throws if the same SyncFileType is
    /// added twice.
    /// </summary>
    private readonly Dictionary<SyncFileType, SyncFolderRule> _syncFileTypes = new Dictionary<SyncFileType, SyncFolderRule>();

    /// <summary>
    /// The prefixes are lowercased, but every comparison against them here ignores case, so server
    /// names in any case still match.
    /// </summary>
    private readonly string _schemaFilePrefix = $"Scheme{GlobalSettings.DSC}".ToLower();
    private readonly string _mapFilePrefix = $"Map{GlobalSettings.DSC}".ToLower();
    private readonly string _reportFilePrefix = $"Report{GlobalSettings.DSC}".ToLower();
    private readonly string _desktopFilePrefix = $"Desktop{GlobalSettings.DSC}".ToLower();
    private readonly Form _parentForm;
    private readonly string _reportDownloadErrorCaption;

    /// <summary>
    /// This overload leaves _dataLoader, _localReportFolder and _localDesktopFolder unassigned and
    /// registers no Security rule.
    /// </summary>
    internal SchemeSyncService(string serverAddress, int timeout, string providerUsername, string providerPassword,
        string localSchemeFolder, string localDevicesFolder, string localGeoFenceMapFolder, string localDriverFolder,
        string localTaskFolder, string localImplementsFolder, string localMapFolder, string reportDownloadErrorCaption)
    {
        _syncFileTypes.Add(SyncFileType.Devices, new SyncFolderRule($"Devices{GlobalSettings.DSC}".ToLower(), new[] { ".xml", ".ser" }, localDevicesFolder));
        _syncFileTypes.Add(SyncFileType.GeoFences, new SyncFolderRule($"GeoFences{GlobalSettings.DSC}".ToLower(), new[] {".json", ""}, localGeoFenceMapFolder));
        _syncFileTypes.Add(SyncFileType.Tasks, new SyncFolderRule($"Task{GlobalSettings.DSC}".ToLower(), new[] { ".json" }, localTaskFolder));
        _syncFileTypes.Add(SyncFileType.Implements, new SyncFolderRule($"Implements{GlobalSettings.DSC}".ToLower(), new[] { ".cs" }, localImplementsFolder));
        _syncFileTypes.Add(SyncFileType.Drivers, new SyncFolderRule($"Driver{GlobalSettings.DSC}".ToLower(), new[] {".json"}, localDriverFolder));

        _localSchemaFolder = localSchemeFolder;
        _localMapFolder = localMapFolder;
        _parentForm = null;
        _reportDownloadErrorCaption = reportDownloadErrorCaption;
    }

    /// <summary>
    /// Registers the five linked types plus Security, which reuses the scheme prefix and stores its
    /// file in the scheme folder.
    /// </summary>
    internal SchemeSyncService(IDataLoader dataLoader, string localSchemaFolder, string localDevicesFolder, string localGeoFenceFolder, string localDriverFolder,
        string localTaskFolder, string localImplementsFolder, string localMapFolder, string localReportFolder, string localDesktopFolder,
        string reportDownloadErrorCaption, Form parentForm)
    {
        _dataLoader = dataLoader;

        _syncFileTypes.Add(SyncFileType.Devices, new SyncFolderRule($"Devices{GlobalSettings.DSC}".ToLower(), new[] { ".xml", ".ser" }, localDevicesFolder));
        _syncFileTypes.Add(SyncFileType.GeoFences, new SyncFolderRule($"GeoFences{GlobalSettings.DSC}".ToLower(), new[] { ".json", "" }, localGeoFenceFolder));
        _syncFileTypes.Add(SyncFileType.Tasks, new SyncFolderRule($"Task{GlobalSettings.DSC}".ToLower(), new[] { ".json" }, localTaskFolder));
        _syncFileTypes.Add(SyncFileType.Implements, new SyncFolderRule($"Implements{GlobalSettings.DSC}".ToLower(), new[] { ".cs" }, localImplementsFolder));
        _syncFileTypes.Add(SyncFileType.Drivers, new SyncFolderRule($"Driver{GlobalSettings.DSC}".ToLower(), new[] { ".json" }, localDriverFolder));

        _syncFileTypes.Add(SyncFileType.Security, new SyncFolderRule($"Scheme{GlobalSettings.DSC}".ToLower(), new[] {"Security.agm"}, localSchemaFolder));

        _localSchemaFolder = localSchemaFolder;
        _localMapFolder = localMapFolder;
        _localReportFolder = localReportFolder;
        _localDesktopFolder = localDesktopFolder;
        _reportDownloadErrorCaption = reportDownloadErrorCaption;
        _parentForm = parentForm;
    }

    /// <summary>
    /// The path is recorded even when the file is missing; LocalDT and LocalLength then keep their
    /// defaults, which marks an item with no local copy. The int cast is unchecked by default, so a
    /// length above int.MaxValue does not fit.
    /// </summary>
    private void FillFileInfo(SyncFileItem syncFileItem, string localFullName)
    {
        syncFileItem.LocalFullName = localFullName;
        if (!File.Exists(localFullName))
            return;

        var info = new FileInfo(localFullName);
        syncFileItem.LocalDT = info.LastWriteTime;
        syncFileItem.LocalLength = (int)info.Length;
    }

    /// <summary>
    /// The continuation runs after the list request finishes. A loader failure is logged,
    /// optionally shown, and turned into a context with an empty SyncFiles array and no Rights
    /// rather than a faulted task. The parameter is passed only to the loader; local paths always
    /// use _localSchemaFolder.
    /// </summary>
    internal Task<SyncContext> LoadFileListAsync(string localSchemaFolder = null)
    {
        return _dataLoader.GetFileListAsync(localSchemaFolder).ContinueWith(task =>
        {
            ServerErrorCode code;
            var ex = task.TaskException();
            if (ex != null)
            {
                GlobalSettings.LogError($"Exception to sync. Message: {ex.Message}", ex);
                // A message box is shown only when a parent form exists and its window handle has
                // been created.
                if (_parentForm != null && _parentForm.IsHandleCreated)
                {
                    string caption = _reportDownloadErrorCaption;
                    string message;
                    if (ex is DataLoader.DataLoaderException dataLoaderException)
                    {
                        code = dataLoaderException.ErrorCode;
                        message = code.ToString();
                    }
                    else
                        message = ex.Message;

                    // The caption is used as a format string whose first placeholder receives
                    // either the DataLoaderException error code name or the plain exception
                    // message.
                    XtraMessageBox.Show(string.Format(caption, message),
                        Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                return new SyncContext { SyncFiles = new SyncFileItem[] { } };
            }

            // Holds only scheme items with their server entries; LoadServerInformation later
            // downloads these to read version headers.
            Dictionary<SyncFileItem, ResponseFileItem> syncResultFileItems = new Dictionary<SyncFileItem, ResponseFileItem>();
            ResponseFileItem[] responseFileItems = task.Result.Items;
            // Заполнение списка файлов с сервера
            var items = responseFileItems.Where(item =>
                    item.FileName.StartsWith(_schemaFilePrefix, StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(_mapFilePrefix, StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(_reportFilePrefix, StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(_desktopFilePrefix, StringComparison.CurrentCultureIgnoreCase)
                    || _syncFileTypes.Any(f => item.FileName.StartsWith(f.Value.Prefix, StringComparison.CurrentCultureIgnoreCase))
                    || _schemaFileExtension.Any(e => item.FileName.EndsWith(e, StringComparison.CurrentCultureIgnoreCase))
                )
                .Select(item =>
                {
                    // Used only by the old-format branch to collect rule-based linked files.
                    SyncFileItem? result;
                    // Both scheme formats require the scheme prefix and the .age ending; the
                    // NewFormat flag of the created item then chooses the folder layout.
                    if (item.FileName.StartsWith(_schemaFilePrefix, StringComparison.CurrentCultureIgnoreCase) 
                        && item.FileName.EndsWith(".age", StringComparison.CurrentCultureIgnoreCase) 
                        && !item.FileName.EndsWith(".agt", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SyncFileItem schemeItem = new SyncFileItem(item, SyncFileType.Scheme);
                        if (schemeItem.NewFormat)
                        {
                            // New-format schemes live in a subfolder named after the file without
                            // extension, so a server file named abc.age maps to
                            // {_localSchemaFolder}abc\abc.age.
                            string localCurrentSchemaFolder = $@"{_localSchemaFolder}{Path.GetFileNameWithoutExtension(item.FileName)}\";
                            FillFileInfo(schemeItem, $"{localCurrentSchemaFolder}{Path.GetFileName(item.FileName)}");
                            // Length is set before the entry is queued; LoadServerInformation
                            // sends these entries to GetFile and sets Length to 0 for a single
                            // retry when the header cannot be parsed.
                            item.Length = 1024;
                            syncResultFileItems[schemeItem] = item;

                            // Заполнение раскладки и связанных файлов
                            var files = responseFileItems.Where(e => e.FileName.Contains($@"{GlobalSettings.DSC}{schemeItem.SchemaName}{GlobalSettings.DSC}")).ToList();
                            // files holds every server entry whose name contains DSC, SchemaName,
                            // DSC, which means any file in a folder named after the scheme. The
                            // info entry must match exactly with the .agi ending, but its local
                            // copy is looked up with the .agg ending in the scheme subfolder.
                            var schemaInfoFile = files.FirstOrDefault(e => e.FileName == $"age{GlobalSettings.DSC}{schemeItem.SchemaName}{GlobalSettings.DSC}{schemeItem.FileName}.agi");
                            if (schemaInfoFile != null)
                            {
                                SyncFileItem? schemeItemInfo = new SyncFileItem(schemaInfoFile, SyncFileType.Info);
                                FillFileInfo(schemeItemInfo, $@"{localCurrentSchemaFolder}{Path.GetFileNameWithoutExtension(item.FileName)}.agg");
                                schemeItem.LinkedFiles.Add(schemeItemInfo);
                            }

                            // Security is matched by one exact name, while every other type
                            // matches names starting with its enum name. That comparison is
                            // case-sensitive, unlike the prefix checks above, and the local path
                            // is always prefix plus FileName plus .json, whatever the rule's
                            // Patterns say.
                            foreach (var type in _syncFileTypes)
                            {
                                if (type.Key == SyncFileType.Security)
                                {
                                    var securityFile = files.FirstOrDefault(e => e.FileName == $"Scheme{GlobalSettings.DSC}{schemeItem.SchemaName}{GlobalSettings.DSC}{schemeItem.FileName}Security.agm");
                                    if (securityFile == null)
                                        continue;

                                    var securityItem = new SyncFileItem(securityFile, type.Key);
                                    FillFileInfo(securityItem, $"{localCurrentSchemaFolder}{Path.GetFileNameWithoutExtension(item.FileName)}Security.agm");
                                    schemeItem.LinkedFiles.Add(securityItem);
                                    continue;
                                }

                                foreach (var linkedFile in files.Where(e => e.FileName.StartsWith(type.Key.ToString())))
                                {
                                    var linkedItem = new SyncFileItem(linkedFile, type.Key);
                                    FillFileInfo(linkedItem, $"{localCurrentSchemaFolder}{type.Value.Prefix}{linkedItem.FileName}.json");
                                    schemeItem.LinkedFiles.Add(linkedItem);
                                }
                            }

                            // Заполнение связанного отчета
                            var desktopFileName = Path.Combine("Desktop", schemeItem.SchemaName, $"{schemeItem.FileName}.agd");
                            // The desktop name is built with Path.Combine, so its separator is the
                            // platform one, and it is compared exactly and case-sensitively; the
                            // local copy sits flat in _localDesktopFolder.
                            var desktopItem = responseFileItems.FirstOrDefault(e => e.FileName == desktopFileName);
                            if (desktopItem != null)
                            {
                                var desktopSyncItem = new SyncFileItem(desktopItem, SyncFileType.Desktop);
                                FillFileInfo(desktopSyncItem, $"{_localDesktopFolder}{Path.GetFileName(desktopItem.FileName)}");
                                schemeItem.LinkedFiles.Add(desktopSyncItem);
                            }
                        }
                        else
                        {
                            // Old-format schemes sit directly in _localSchemaFolder with their
                            // server file name.
                            FillFileInfo(schemeItem, $"{_localSchemaFolder}{Path.GetFileName(item.FileName)}");
                            item.Length = 1024;
                            syncResultFileItems[schemeItem] = item;

                            foreach (var type in _syncFileTypes)
                            {
                                // Each rule contributes at most one linked file, the first server
                                // entry matching one of its patterns.
                                result = CreateSyncFileItem(schemeItem, responseFileItems, type.Key, type.Value);
                                if (result != null)
                                    schemeItem.LinkedFiles.Add(result);
                            }

                            string desktopFile = $"{schemeItem.SchemaName}.agd";
                            // Unlike the new-format lookup, this match ignores case and uses the
                            // lowercase desktop prefix followed by SchemaName.agd.
                            var desktopItem = responseFileItems.FirstOrDefault(e => String.Compare(e.FileName, $"{_desktopFilePrefix}{desktopFile}", StringComparison.CurrentCultureIgnoreCase) == 0);
                            if (desktopItem != null)
                            {
                                var desktopSyncItem = new SyncFileItem(desktopItem, SyncFileType.Desktop);
                                FillFileInfo(desktopSyncItem, $"{_localDesktopFolder}{Path.GetFileName(desktopItem.FileName)}");
                                schemeItem.LinkedFiles.Add(desktopSyncItem);
                            }
                        }

                        return schemeItem;
                    }
                    else if (item.FileName.StartsWith(_mapFilePrefix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var mapItem = new SyncFileItem(item, SyncFileType.Map);
                        FillFileInfo(mapItem, $"{_localMapFolder}{Path.GetFileName(item.FileName)}");
                        return mapItem;
                    }
                    else if (item.FileName.StartsWith(_reportFilePrefix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var reportItem = new SyncFileItem(item, SyncFileType.Report);
                        FillFileInfo(reportItem, $"{_localReportFolder}{Path.GetFileName(item.FileName)}");
                        return reportItem;
                    }
                    // Entries admitted only through a linked-type prefix or a scheme extension end
                    // here as null and are filtered out; they reach the caller only as LinkedFiles
                    // of their scheme.
                    return null;
                }

                ).Where(item => item != null).ToArray();

            // Заполнение даты файлов на сервере
            if (syncResultFileItems.Any())
                LoadServerInformation(syncResultFileItems);
            // Rights come from the same server response as the file list.
            return new SyncContext
            {
                SyncFiles = items,
                Rights = task.Result.UserRights
            };
        });
    }

    /// <summary>
    /// Downloads all queued scheme entries in one call and pairs results with keys by index. This
    /// relies on Keys and Values of the same Dictionary enumerating in matching order and on
    /// GetFile returning results in request order. If the batch call throws or returns null, no
    /// ServerDT is set and the error is only logged.
    /// </summary>
    private void LoadServerInformation(Dictionary<SyncFileItem, ResponseFileItem> fileItems)
    {
        GetFileItem[] responseItems;
        try
        {
            responseItems = _dataLoader.GetFile(fileItems.Values.ToArray()).ToArray();
        }
        catch (Exception ex)
        {
            // Не смогли загрузить файлы
            GlobalSettings.LogError($"Не удалось загрузить файл с сервера");
            return;
        }

        if (responseItems == null)
            return;

        SyncFileItem[] keyItemCollection = fileItems.Keys.ToArray();
        // Only as many keys as there are responses are processed; with fewer responses, the
        // remaining items keep no ServerDT.
        for (int i = 0; i < responseItems.Length; i++)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(responseItems[i].Data))
                {
                    AGSchemeInfo schemaInfo = new AGSchemeInfo(ms, false);
                    keyItemCollection[i].ServerDT = schemaInfo.Modified.ToLocalTime();
                }
            }
            catch (Exception ex)
            {
                // When the header cannot be parsed, Length is set to 0 and the file is requested
                // again on its own; if that copy also fails to parse, only a log entry is written.
                fileItems[keyItemCollection[i]].Length = 0;

                responseItems[i].Data = _dataLoader.GetFile(fileItems[keyItemCollection[i]]);
                try
                {
                    using MemoryStream ms = new MemoryStream(responseItems[i].Data);
                    AGSchemeInfo schemaInfo = new AGSchemeInfo(ms, false);
                    keyItemCollection[i].ServerDT = schemaInfo.Modified.ToLocalTime();
                }
                catch (Exception e)
                {
                    // Не смогли получить файлы
                    GlobalSettings.LogError("Не смогли получить информацию о версии обновленной раскладки " + keyItemCollection[i].SchemaName, e);
                }
            }

            // A readable local header replaces the LocalDT that FillFileInfo took from the file
            // system, so both dates come from scheme headers and compare like with like; failures
            // here are only logged.
            try
            {
                // Получаем локальную дату последней мождификации файла
                if (!string.IsNullOrWhiteSpace(keyItemCollection[i].LocalFullName))
                {
                    if (File.Exists(keyItemCollection[i].LocalFullName))
                    {
                        AGSchemeInfo schemaInfo = new AGSchemeInfo(keyItemCollection[i].LocalFullName);
                        keyItemCollection[i].LocalDT = schemaInfo.Modified.ToLocalTime();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError($"Не удалось получить информацию о {keyItemCollection[i].SchemaName}", ex);
            }
        }
    }

    /// <summary>
    /// Builds candidate names as rule prefix + SchemaName + DSC + pattern and takes the first
    /// server entry equal to any of them, ignoring case. For the Tasks rule, a scheme named abc
    /// yields task{DSC}abc{DSC}.json. The local copy goes into the rule's folder under the server
    /// file name, and null means the scheme has no file of this type.
    /// </summary>
    private SyncFileItem CreateSyncFileItem(SyncFileItem schemaItem, ResponseFileItem[] responseFileItems, SyncFileType syncFileType, SyncFolderRule syncFileTypeStructure)
    {
        var fileNames = syncFileTypeStructure.Patterns.Select(pattern => $"{schemaItem.SchemaName}{GlobalSettings.DSC}{pattern}").ToArray();
        var responseFile = responseFileItems.FirstOrDefault(e => fileNames.Any(fileName => string.Compare(e.FileName, syncFileTypeStructure.Prefix + fileName, true) == 0));
        if (responseFile == null)
            return null;

        SyncFileItem syncFileItem = new SyncFileItem(responseFile, syncFileType);
        FillFileInfo(syncFileItem, $"{syncFileTypeStructure.FolderPath}{Path.GetFileName(responseFile.FileName)}");
        return syncFileItem;
    }
}
