/*
 * Turns objects of type T into text and back using SharpSerializer with the shared
 * GlobalSettings.serializerXmlSettings, encoding the serialized bytes as UTF-8. Copy puts that
 * text on the Windows clipboard under a caller-chosen format name, and Paste reads it back under
 * the same name. CopyToStreamString and PasteFromStreamString do the same round trip without the
 * clipboard. Each catch block logs the error and returns an empty or default value instead of
 * throwing, so callers must check for null or default.
 */
using System;
using System.IO;
using System.Text;

using Polenter.Serialization;
using System.Windows.Forms;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
    /// <summary>
    /// The deserialized object is cast to T, so text read back must have been produced from a T or
    /// a type derived from it.
    /// </summary>
    public static class CopyPaste<T>
    {
        private const string message0 = "Can't copy, clipboard or serialization error";
        private const string message1 = "Can't paste (clipboard contain incorrect data)";
        private const string message2 = "Clipboard contain no data";

        /// <summary>
        /// Copy object to clipboard
        /// </summary>
        /// <param name="obj">T</param>
        /// <param name="dataFormatName">Data format name (must be unique) string</param>
        public static void Copy(T obj, string dataFormatName)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // A new serializer is built on each call; copy and paste must use the same
                    // settings for the text to read back.
                    SharpSerializer serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                    serializer.Serialize(obj, memoryStream);
                    // The serialized bytes are decoded to a UTF-8 string and stored under
                    // dataFormatName; Paste re-encodes that string with GetBytes before
                    // deserializing.
                    Clipboard.SetDataObject(new DataObject(dataFormatName, Encoding.UTF8.GetString(memoryStream.ToArray())));
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed, so the caller gets no signal other than the log
                // entry.
                GlobalSettings.LogError(message0, e);
            }
        }

        /// <summary>
        /// Get object from clipboard
        /// </summary>
        /// <param name="dataFormatName">Data format name (must be unique) string</param>
        /// <returns>T</returns>
        public static T Paste(string dataFormatName)
        {
            // If nothing is stored under this format name, a warning is logged and default(T) is
            // returned, which is null for reference types.
            if (!Clipboard.ContainsData(dataFormatName))
            {
                GlobalSettings.LogWarn(message2);
                return default;
            }

            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData == null)
                {
                    GlobalSettings.LogWarn(message2);
                    return default(T);
                }
                
                // If the data under this format is not a string, the cast throws
                // InvalidCastException; the catch below logs it and returns default(T).
                string serializedObject = (string)iData.GetData(dataFormatName);
                
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(serializedObject)))
                {
                    SharpSerializer serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);

                    // If the serialized object is not a T, the cast throws and the same catch
                    // block handles it.
                    T t = (T)serializer.Deserialize(memoryStream);

                    return t;
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError(message1, e);
                return default(T);
            }
        }

        /// <summary>
        /// Check data format on clipboard
        /// </summary>
        /// <param name="dataFormatName">Data format name (must be unique) string</param>		
        /// <returns>True if data format contains object</returns>
        public static bool CheckDataFormat(string dataFormatName)
        {
            // Reports only that the format is present; it does not check that the stored text
            // deserializes into a T.
            return Clipboard.ContainsData(dataFormatName);
        }


        /// <summary>
        /// Copies an object and serializes it as a string.
        /// </summary>
        /// <param name="obj">The object.</param>		
        /// <returns>string</returns>
        public static string CopyToStreamString(T obj)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    SharpSerializer serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                    serializer.Serialize(obj, memoryStream);

                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Невозможно скопировать", e);
                // On failure the caller receives string.Empty, not null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Restores an object from its serialized form in a string.
        /// </summary>
        /// <param name="streamStr"></param>
        /// <returns>Restored object</returns>
        public static T PasteFromStreamString(string streamStr)
        {
            try
            {
                // A null streamStr makes GetBytes throw ArgumentNullException, which the catch
                // below turns into default(T).
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(streamStr)))
                {
                    SharpSerializer serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                    return (T)serializer.Deserialize(memoryStream);
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Невозможно вставить из буфера обмена", e);
                return default;
            }
        }
    }
}
