using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
    /// <summary>
    /// Excluded from renaming so that reflection-based module loading keeps the names.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataBase : IAutoGRAPHModule
    {
        /// <summary>
        /// Удалить единицу из источника устройства
        /// </summary>
        /// <param name="shellProvider">шелл</param>
        /// <param name="guid">guid устройства</param>
        /// <param name="fileEntries">словарь формата [ИмяФайла, ИндексЕдиницы, Колво]</param>
        bool EraseItem(IZennoDor shellProvider, Guid guid,
                       Dictionary<string, int[]> fileEntries);

        /// <summary>
        /// Отрезать файл с указанной позиции на два файла
        /// </summary>
        /// <param name="shellProvider">шелл</param>
        /// <param name="guid">guid устройства</param>
        /// <param name="fileName">имя файла</param>
        /// <param name="pos">позиция, начиная с которой отрезать</param>
        /// <param name="newFileName1">имя первого файла после отрезания</param>
        /// <param name="newFileName2">имя второго файла после отрезания</param>
        bool SplitFile(IZennoDor shellProvider, Guid guid, string fileName, int pos, string newFileName1, string newFileName2);
        /// <summary>
        /// True when the named file exists among the device's data files.
        /// </summary>
        bool FileExists(IZennoDor shellProvider, Guid guid, string fileName);
        /// <summary>
        /// Сохранить единицы в новый файл
        /// </summary>
        /// <param name="shellProvider">шелл</param>
        /// <param name="guid">guid устройства</param>
        /// <param name="fileEntries">Словарь [ИмяИсходногоФайла, [ИндексЕдиницы, ИндексЕдиницы]</param>
        /// <param name="fileName">Имя нового файла</param>
        bool SaveEntriesToFile(IZennoDor shellProvider, Guid guid,
                               Dictionary<string, int[]> fileEntries, string fileName);

        // получить все роли
        SortedDictionary<string, ServerSecurityInfo> GetAllRoles();

        // получить информацию о правах доступа по серийному номеру
        ServerSecurityInfo GetSecurityInfo(int serialNo);

        // сообщить шеллу об нулелвом уровне доступа по switchedElementGuids
        void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType);

        // принудительное обновление сужения допуска к трекерам
        void UpdateDeviceAccess(IZennoDor shellProvider);

        /// <summary>
        /// Serial numbers of the devices known to this database.
        /// </summary>
        int[] GetSNArray();
    }
}
