using System;
using System.Collections.Generic;

namespace GarraTix.UI
{
    /// <summary>
    /// Chat module contract for sending files and getting driver message notices.
    /// </summary>
    public interface IChat
    {
        /// <summary>
        /// Проверка возможности отправки команды или файла.
        /// </summary>
        bool CheckAbilitySending();

        /// <summary>
        /// Поставить файлы в очередь отправки сервера
        /// </summary>
        /// <param name="files">Пути к файлам</param>
        void ExternalSendingFiles(string[] files);

        /// <summary>
        /// Поставить файлы в очередь отправки оборудования заданного Guid.
        /// </summary>
        /// <param name="files">Пути к файлам</param>
        void ExternalSendingFiles(Guid deviceId, string[] files);

        /// <summary>
        /// Поставить файлы в очередь отправки.
        /// Параметр Dictionary задает выходные имена файлов и их содержимое в байтах
        /// </summary>
        /// <param name="files">передаваемые файлы в Dictionary</param>
        void ExternalSendingFiles(Dictionary<string, byte[]> files);

        /// <summary>
        /// Поставить файлы в очередь отправки устройства deviceId.
        /// Параметр Dictionary задает выходные имена файлов и их содержимое в байтах
        /// </summary>
        /// <param name="files">передаваемые файлы в Dictionary</param>
        void ExternalSendingFiles(Guid deviceId, Dictionary<string, byte[]> files);

        // получить массив идентификаторов устройств, по которым есть непросмотренные сообщения от водителя
        Guid[] GetMessageArray(IZennoDor shellProvider);
    }
}
