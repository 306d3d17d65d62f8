/*
 * Serializes values of T to XML text with SharpSerializer, using the shared
 * GlobalSettings.serializerXmlSettings, and reads them back. Copy and Paste move that text through
 * the WinForms clipboard under a caller-chosen format name, so both calls must pass the same name.
 * CopyToStreamString and PasteFromStreamString do the same round trip through a plain string,
 * without the clipboard. No method throws: each failure is logged through GlobalSettings, and the
 * caller gets default(T) or an empty string instead.
 */
using ZennoDor.Classes;

using System.Text;

namespace ZennoDor.UI
{
    /// <summary>
    ///     Класс копирования/вставки в/из буфера обмена WinForm
    /// </summary>
    public static class CopyPaste<T>
    {
        /// <summary>
        /// Shared log messages; the clipboard-empty text is also used when the format is missing.
        /// </summary>
        private const string copyError = "Can't copy, clipboard or serialization error";
        private const string pasteError = "Can't paste (clipboard contain incorrect data)";
        private const string clipboardEmpty = "Clipboard contain no data";

        /// <summary>
        ///     Копирование в буфер
        /// </summary>
        /// <param name="obj">Объект</param>
        public static void Copy(T obj, string dataFormatName)
        {
            try
            {
                using(var ms = new MemoryStream())
                {
                    var ss = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
                    ss.Serialize(obj, ms);
                    // The serialized bytes are decoded as UTF-8 so the clipboard holds a string,
                    // and Paste re-encodes that string as UTF-8 before deserializing.
                    Clipboard.SetDataObject(new DataObject(dataFormatName, Encoding.UTF8.GetString(ms.ToArray())));
                }
            }
            catch(Exception ex)
            {
                // The caller is not told that the copy failed; the error is only logged.
                GlobalSettings.LogError(copyError, ex);
            }
        }

        /// <summary>
        ///     Вставка из буфера
        /// </summary>
        /// <returns></returns>
        public static T Paste(string dataFormatName)
        {
            T result;
            // Only data stored under this exact format name counts; anything else is logged as a
            // warning and gives default(T).
            if(Clipboard.ContainsData(dataFormatName))
            {
                try
                {
                    var dataInClipboard = Clipboard.GetDataObject();
                    if(dataInClipboard == null)
                    {
                        GlobalSettings.LogWarn(clipboardEmpty);
                        return default(T);
                    }

                    // The stored value must be a string; any other value, or null, throws and ends
                    // in the catch below.
                    var s = (string)dataInClipboard.GetData(dataFormatName);
                    using(var ms = new MemoryStream(Encoding.UTF8.GetBytes(s)))
                    {
                        // A clipboard entry that was serialized from a different type fails this
                        // cast and is caught below.
                        result = (T)new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(ms);
                    }
                }
                catch(Exception ex)
                {
                    GlobalSettings.LogError(pasteError, ex);
                    return result = default(T);
                }
            }
            else
            {
                GlobalSettings.LogWarn(clipboardEmpty);
                result = default(T);
            }
            return result;
        }

        /// <summary>
        ///     Проверка объекта в буфере
        /// </summary>
        /// <returns></returns>
        public static bool CheckDataFormat(string dataFormatName)
        {
            // Reports only that the format is present, not that its content will deserialize.
            return Clipboard.ContainsData(dataFormatName);
        }

        /// <summary>
        ///     Копирование объекта в строку с сериализатором
        /// </summary>
        /// <param name="obj">Объект</param>
        public static string CopyToStreamString(T obj)
        {
            try
            {
                using(var ms = new MemoryStream())
                {
                    var ss = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
                    ss.Serialize(obj, ms);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch(Exception ex)
            {
                GlobalSettings.LogError(copyError, ex);
                // On failure this returns an empty string instead of XML text.
                return string.Empty;
            }
        }

        /// <summary>
        /// Извлекает объект из строки стрима с десериализатором
        /// </summary>
        /// <param name="streamStr"></param>
        /// <returns></returns>
        public static T PasteFromStreamString(string streamStr)
        {
            // For a reference type T, this default is null.
            T data = default(T);
            try
            {
                using(var ms = new MemoryStream(Encoding.UTF8.GetBytes(streamStr)))
                {
                    data = (T)new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(ms);
                }
            }
            catch(Exception ex)
            {
                GlobalSettings.LogError(pasteError, ex);
                data = default(T);
            }
            return data;
        }
    }
}
