using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Extenders;
using DataLoader;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Объект синхронизации данных с сервером
/// </summary>
internal sealed class FileSyncManager
{
    #region Fields

    internal static string BaseFolderName = ResourceStrings.DecryptString("", 61223);

    /// <summary>
    /// Объект для работы с сервером
    /// </summary>
    private readonly IDataLoader dataLoader;
    /// <summary>
    /// Каталог файлов схем
    /// </summary>
    private readonly string schemesDataFolder;
    /// <summary>
    /// Каталог файлов карты
    /// </summary>
    private readonly string mapsDataFolder;
    /// <summary>
    /// Каталог файлов отчетов
    /// </summary>
    private readonly string reportsDataFolder;
    /// <summary>
    /// Каталог файлов рабочего стола
    /// </summary>
    private readonly string desktopsDataFolder;
    /// <summary>
    /// Шаблон сообщения об ошибке
    /// </summary>
    private readonly string loadErrorMessage;
    /// <summary> 
    /// Форма, запускающая синхронизацию 
    /// </summary>
    private readonly Form ownerForm;
    /// <summary>
    /// Разрешенные типы файлов
    /// </summary>
    private readonly string[] allowedFileTypes = new string[] { "ready", "security", "userrights", "userinfo", "registrance" };
    /// <summary>
    /// Типы файлов и их правила
    /// </summary>
    private readonly Dictionary<SyncFileType, SyncTarget> typeRules = new Dictionary<SyncFileType, SyncTarget>();

    /// <summary>
    /// Префикс файлов схем
    /// </summary>
    private readonly string schemaFilesPrefix;
    /// <summary>
    /// Префикс файлов карт
    /// </summary>
    private readonly string mapsFilesPrefix;
    /// <summary>
    /// Префикс файлов отчетов
    /// </summary>
    private readonly string reportsFilesPrefix;
    /// <summary>
    /// Префикс файлов рабочего стола
    /// </summary>
    private readonly string desktopFilesPrefix;

    #endregion
    #region Constructor

    /// <summary>
    /// Создает объект синхронизации с сервером
    /// </summary>
    /// <param name="dataLoader">Объект для взаимодействия с сервером данных</param>
    /// <param name="schemasFolder">Каталог для записи временных файлов схем</param>
    /// <param name="devicesFolder">Каталог для записи временных файлов устройств</param>
    /// <param name="geoFencesFolder">Каталог для записи временных файлов геозон</param>
    /// <param name="driversFolder">Каталог для записи временных файлов драйверов</param>
    /// <param name="tasksFolder">Каталог для записи временных файлов информации заданий/языков</param>
    /// <param name="implementsFolder">Каталог для записи временных файлов регистрации реализации</param>
    /// <param name="mapsFolder">Каталог для записи временных файлов карт</param>
    /// <param name="reportsFolder">Каталог для записи временных файлов отчетов</param>
    /// <param name="desktopFolder">Каталог для записи временных файлов рабочего стола</param>
    /// <param name="loadErrorMessage">Ресурсная строка сообщения об ошибке</param>
    /// <param name="ownerForm">Форма-владелец окна выполнения синхронизации</param>
    internal FileSyncManager(IDataLoader dataLoader,
        string schemasFolder, string devicesFolder, string geoFencesFolder, string driversFolder,
        string tasksFolder, string implementsFolder, string mapsFolder, string reportsFolder, string desktopFolder,
        string loadErrorMessage, Form ownerForm)
    {
        this.dataLoader = dataLoader;

        this.schemesDataFolder = schemasFolder;
        this.mapsDataFolder = mapsFolder;
        this.reportsDataFolder = reportsFolder;
        this.desktopsDataFolder = desktopFolder;

        this.typeRules.Add(SyncFileType.Devices, new SyncTarget("devices".ToLower() + GlobalSettings.DSC.ToString(),
                                                                new string[] { '.' + "hardwares", '.' + "scheme" },
                                                                devicesFolder));
        this.typeRules.Add(SyncFileType.GeoFences, new SyncTarget("geofence".ToLower() + GlobalSettings.DSC.ToString(),
            new string[] { '.' + "map", '.' + "binary" }, geoFencesFolder));
        this.typeRules.Add(SyncFileType.Tasks, new SyncTarget("tasks".ToLower() + GlobalSettings.DSC.ToString(),
            new string[] { '.' + "langs" }, tasksFolder));
        this.typeRules.Add(SyncFileType.Implements, new SyncTarget("implements".ToLower() + GlobalSettings.DSC.ToString(),
            new string[] { '.' + "register" }, implementsFolder));
        this.typeRules.Add(SyncFileType.Drivers, new SyncTarget("drivers".ToLower() + GlobalSettings.DSC.ToString(),
            new string[] { '.' + "bins" }, driversFolder));
        this.typeRules.Add(SyncFileType.Security, new SyncTarget("security".ToLower() + GlobalSettings.DSC.ToString(),
            new string[] { '.' + "userinfo" }, schemasFolder));

        this.schemaFilesPrefix = (@"device-configs\" + GlobalSettings.DSC.ToString()).ToLower();
        this.mapsFilesPrefix = (@"device-configs\maps").ToLower() + GlobalSettings.DSC.ToString();
        this.reportsFilesPrefix = (@"device-configs\reports").ToLower() + GlobalSettings.DSC.ToString();
        this.desktopFilesPrefix = @"device-configs\desktops".ToLower() + GlobalSettings.DSC.ToString();

        this.loadErrorMessage = loadErrorMessage;
        this.ownerForm = ownerForm;
    }

    #endregion

    #region Fetch new remote content

    /// <summary>
    /// Получает с сервера список файлов для синхронизации
    /// </summary>
    internal Task<FileListResult> GetFileListAsync(string dispatcherPassword = null)
    {
        return dataLoader.GetFileListAsync(dispatcherPassword)
            .ContinueWith(task =>
            {
                var exception = task.TaskException();
                if (exception != null)
                {
                    GlobalSettings.LogError("Ошибка получения списка файлов:\r\n" + exception.Message, exception);
                    if (ownerForm != null && ownerForm.IsHandleCreated)
                        XtraMessageBox.Show(String.Format(this.loadErrorMessage, (exception is DataLoaderException) ? (exception as DataLoaderException).ErrorCode.ToString() : exception.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return new FileListResult() { Files = new SyncFileItem[0] };
                }

                var getFileListResult = task.Result;
                var itemMap = new Dictionary<SyncFileItem, ResponseFileItem>();
                var responseItems = getFileListResult.Items;

                var resp = responseItems
                        .Where(responseItem => responseItem.FileName.StartsWith(this.schemaFilesPrefix, StringComparison.CurrentCultureIgnoreCase) || responseItem.FileName.StartsWith(this.desktopFilesPrefix, StringComparison.CurrentCultureIgnoreCase) || responseItem.FileName.StartsWith(this.mapsFilesPrefix, StringComparison.CurrentCultureIgnoreCase) || responseItem.FileName.StartsWith(this.reportsFilesPrefix, StringComparison.CurrentCultureIgnoreCase) ||
                                  this.typeRules.Any(r => responseItem.FileName.StartsWith(r.Value.FilePrefix, StringComparison.CurrentCultureIgnoreCase)) ||
                                  this.allowedFileTypes.Any(t => responseItem.FileName.EndsWith(t, StringComparison.CurrentCultureIgnoreCase)))
                        .Select(i =>
                        {
                            if (i.FileName.StartsWith(this.schemaFilesPrefix, StringComparison.CurrentCultureIgnoreCase) && i.FileName.EndsWith(FileExtension.SCHEMA, StringComparison.CurrentCultureIgnoreCase) && !i.FileName.EndsWith("__INFO__" + FileExtension.SCHEMA, StringComparison.CurrentCultureIgnoreCase))
                            {
                                var item = new SyncFileItem(i, SyncFileType.Scheme);
                                if (item.NewFormat)
                                {
                                    // В метод GetFile отправляем данные о файлах, ответ которых мы хотим получить
                                    i.Length = 1024;
                                    var schemaDataFolder = this.schemesDataFolder + Path.GetFileNameWithoutExtension(i.FileName) + ResourceStrings.DecryptString("", 60196);

                                    setFileItemFilePath(item, schemaDataFolder + Path.GetFileName(i.FileName));
                                    itemMap[item] = i;

                                    var otherFiles = responseItems.Where(f => f.FileName.Contains(GlobalSettings.DSC.ToString() + item.SchemaName + GlobalSettings.DSC.ToString())).ToList();

                                    var resultSchemaFiles = otherFiles.FirstOrDefault(f => f.FileName == ResourceStrings.DecryptString("", 58847) + ResourceStrings.DecryptString("", 59897) + item.SchemaName + ResourceStrings.DecryptString("", 59897) + item.FileName + ResourceStrings.DecryptString("", 61797));
                                    if (resultSchemaFiles != null)
                                    {
                                        var schemaFiles = new SyncFileItem(resultSchemaFiles, SyncFileType.Info);
                                        setFileItemFilePath(schemaFiles, schemaDataFolder + Path.GetFileNameWithoutExtension(i.FileName) + @"\__INFO__.zip");
                                        item.LinkedFiles.Add(schemaFiles);
                                    }

                                    foreach (var target in this.typeRules)
                                    {
                                        if (target.Key == SyncFileType.Security)
                                        {
                                            var securityFile = otherFiles.FirstOrDefault(f => f.FileName == ResourceStrings.DecryptString("", 62335) + ResourceStrings.DecryptString("", 63243) + item.SchemaName + ResourceStrings.DecryptString("", 63243) + item.FileName + ResourceStrings.DecryptString("", 60958));
                                            if (securityFile == null)
                                            {
                                                continue;
                                            }

                                            var securityItem = new SyncFileItem(securityFile, target.Key);
                                            setFileItemFilePath(securityItem, schemaDataFolder + Path.GetFileNameWithoutExtension(i.FileName) + ResourceStrings.DecryptString("", 61383));
                                            item.LinkedFiles.Add(securityItem);
                                            continue;
                                        }

                                        foreach (var otherFile in otherFiles.Where(f => f.FileName.StartsWith(target.Key.ToString())))
                                        {
                                            var newOtherFile = new SyncFileItem(otherFile, target.Key);
                                            setFileItemFilePath(newOtherFile, schemaDataFolder + target.Value.FilePrefix + newOtherFile.FileName + @".zip");
                                            item.LinkedFiles.Add(newOtherFile);
                                        }
                                    }

                                    var targetPath = Path.Combine(ResourceStrings.DecryptString("", 60979), item.SchemaName, item.FileName + @".device");
                                    var foundResult = responseItems.FirstOrDefault(f => f.FileName == targetPath);
                                    if (foundResult != null)
                                    {
                                        var deviceFile = new SyncFileItem(foundResult, SyncFileType.Desktop);
                                        setFileItemFilePath(deviceFile, this.desktopsDataFolder + Path.GetFileName(foundResult.FileName));
                                        item.LinkedFiles.Add(deviceFile);
                                    }
                                }
                                else
                                {
                                    // В метод GetFile отправляем данные о файлах, ответ которых мы хотим получить
                                    i.Length = 1024;
                                    setFileItemFilePath(item, this.schemesDataFolder + Path.GetFileName(i.FileName));
                                    itemMap[item] = i;
                                    foreach (var defRule in this.typeRules)
                                    {
                                        var otherFile = setFilesInfo(item, responseItems, defRule.Key, defRule.Value);
                                        if (otherFile != null)
                                        {
                                            item.LinkedFiles.Add(otherFile);
                                        }
                                    }

                                    var schemaKey = item.SchemaName + @".device";
                                    var foundResult = responseItems.FirstOrDefault(f => String.Compare(f.FileName, this.desktopFilesPrefix + schemaKey, true) == 0);
                                    if (foundResult != null)
                                    {
                                        var deviceFile = new SyncFileItem(foundResult, SyncFileType.Desktop);
                                        setFileItemFilePath(deviceFile, this.desktopsDataFolder + Path.GetFileName(foundResult.FileName));
                                        item.LinkedFiles.Add(deviceFile);
                                    }
                                }

                                return item;
                            }
                            else if (i.FileName.StartsWith(this.mapsFilesPrefix, StringComparison.CurrentCultureIgnoreCase))
                            {                                     // Это файл карты
                                var mapItem = new SyncFileItem(i, SyncFileType.Map);
                                setFileItemFilePath(mapItem, this.mapsDataFolder + Path.GetFileName(i.FileName));
                                return mapItem;
                            }
                            else if (i.FileName.StartsWith(this.reportsFilesPrefix, StringComparison.CurrentCultureIgnoreCase))
                            {                                     // Это файл отчета
                                var reportItem = new SyncFileItem(i, SyncFileType.Report);
                                setFileItemFilePath(reportItem, this.reportsDataFolder + Path.GetFileName(i.FileName));
                                return reportItem;
                            }
                            return null;
                        })
                        .Where(schemaFileItem => schemaFileItem != null)
                        .ToArray();

                if (itemMap.Any())
                {
                    this.FetchLocalFilesInfo(itemMap);
                }

                return new FileListResult() { Files = resp, Rights = getFileListResult.UserRights };
            });
    }

    /// <summary>
    /// Заполняет даты изменения схем на сервере и на локальном компьютере.
    /// </summary>
    /// <param name="items">Элементы синхронизации и соответствующие им файлы сервера.</param>
    /// <remarks>
    /// Метод запрашивает заголовки архивов схем через <see cref="IDataLoader.GetFile(ResponseFileItem[], FileProgressDelegate)"/>,
    /// извлекает из схемы дату изменения и заполняет <see cref="SyncFileItem.ServerDT"/>.
    /// Если архив повреждён, запрашивает файл повторно и при неудаче пишет ошибку в лог.
    /// Затем для каждого элемента с существующим локальным файлом <see cref="SyncFileItem.LocalFullName"/>
    /// читает дату изменения схемы и записывает её в <see cref="SyncFileItem.LocalDT"/>.
    /// </remarks>
    private void FetchLocalFilesInfo(Dictionary<SyncFileItem, ResponseFileItem> items)
    {
        GetFileItem[] filesData = null;
        try
        {
            // Запрашиваем все архивы в одном запросе
            filesData = this.dataLoader.GetFile(items.Values.ToArray(), null).ToArray();
        }
        catch (Exception)
        {
            GlobalSettings.LogError(@"Один или несколько файлов схем/данных устройств не загружены.");
        }

        // Получили массив файлов, которые успешно загрузились с сервера?
        if (filesData == null)
        {
            return;
        }

        var fileKeys = items.Keys.ToArray();
        for (var i = 0; i < filesData.Length; i++)
        {
            var syncFileItem = fileKeys[i];
            try
            {
                AGSchemeInfo archive = null;

                using (var stream = new MemoryStream(filesData[i].Data))
                {
                    archive = new AGSchemeInfo(stream, false);
                    syncFileItem.ServerDT = archive.Modified.ToLocalTime();
                }
            }
            catch (Exception)
            {
                // Архив поврежден, можно перепотребовать?
                items[syncFileItem].Length = 0;
                filesData[i].Data = this.dataLoader.GetFile(items[syncFileItem], null);

                // Пробуем проинициализировать информацию заново
                try
                {
                    using var stream = new MemoryStream(filesData[i].Data);

                    var archive = new AGSchemeInfo(stream, false);
                    syncFileItem.ServerDT = archive.Modified.ToLocalTime();
                }
                catch (Exception ex)
                {
                    // Получили поврежденный файл
                    GlobalSettings.LogError("Файл с архивом, хранящим схему, поврежден. Схема - " + syncFileItem.SchemaName, ex);
                }
            }

            // Файл уже найден на компе?
            try
            {
                if (!String.IsNullOrWhiteSpace(syncFileItem.LocalFullName) && File.Exists(syncFileItem.LocalFullName))
                {
                    var fileInfo = new AGSchemeInfo(syncFileItem.LocalFullName);
                    syncFileItem.LocalDT = fileInfo.Modified.ToLocalTime();
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Неизвестная ошибка получения информации по файлу схемы. Схема - " + syncFileItem.SchemaName, ex);
            }
        }
    }

    /// <summary>
    /// Ищет среди файлов сервера файл, связанный со схемой по правилу типа файлов.
    /// </summary>
    /// <param name="schemaItem">Элемент синхронизации схемы, для которой ищется файл.</param>
    /// <param name="localFilesResults">Список всех файлов с сервера (<see cref="ResponseFileItem"/>).</param>
    /// <param name="fileSyncType">Тип синхронизируемого файла.</param>
    /// <param name="target">Правило типа файлов: префикс, шаблоны и локальный каталог.</param>
    /// <returns>
    /// <see cref="SyncFileItem"/> с локальными и серверными полями, если совпадение найдено,
    /// иначе <c>null</c>.
    /// </returns>
    private SyncFileItem setFilesInfo(SyncFileItem schemaItem, ResponseFileItem[] localFilesResults, SyncFileType fileSyncType, SyncTarget target)
    {
        var patterns = target.Patterns.Select(pattern => schemaItem.SchemaName + @"\" + pattern).ToArray();
        var localFileResult = localFilesResults.FirstOrDefault(responseItem => patterns.Any(pattern => String.Compare(responseItem.FileName, target.FilePrefix + pattern, true) == 0));
        if (localFileResult == null)
        {
            return null;
        }

        var newFileItem = new SyncFileItem(localFileResult, fileSyncType);
        setFileItemFilePath(newFileItem, target.FolderName + Path.GetFileName(localFileResult.FileName));
        return newFileItem;
    }

    private void setFileItemFilePath(SyncFileItem fileItem, string filePath)
    {
        fileItem.LocalFullName = filePath;
        if (!File.Exists(filePath))
        {
            return;
        }

        var fileInfo = new FileInfo(filePath);
        fileItem.LocalDT = fileInfo.LastWriteTime;
        fileItem.LocalLength = (int)fileInfo.Length;
    }
    #endregion

    /// <summary>
    /// Правило синхронизации для типа файлов
    /// </summary>
    private class SyncTarget
    {
        /// <summary>
        /// Префикс файлов на сервере
        /// </summary>
        internal readonly string FilePrefix;
        /// <summary>
        /// Локальный каталог файлов
        /// </summary>
        internal readonly string FolderName;
        /// <summary>
        /// Шаблоны имен файлов
        /// </summary>
        internal readonly string[] Patterns;

        internal SyncTarget(string filePrefix, string[] patterns, string folderName)
        {
            this.FilePrefix = filePrefix;
            this.FolderName = folderName;
            this.Patterns = patterns;
        }
    }
}
