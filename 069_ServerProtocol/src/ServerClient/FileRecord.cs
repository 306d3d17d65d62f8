using System.IO;
using System.Text;

namespace ServerClient
{
    /// <summary>
    /// Запись о файле пользователя
    /// </summary>
    internal class FileRecord
    {
        #region Поля

        /// <summary>
        /// Имя пользователя
        /// </summary>
        string m_Username;

        /// <summary>
        /// Имя файла
        /// </summary>
        string m_Filename;

        /// <summary>
        /// Смещение
        /// </summary>
        int m_Offset;

        /// <summary>
        /// Длина
        /// </summary>
        int m_Length;

        /// <summary>
        /// Флаги доступа
        /// </summary>
        AccessFlags m_Flags;

        /// <summary>
        /// Содержимое
        /// </summary>
        byte[] m_Data;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор, заполняющий свойства класса из потока
        /// </summary>
        /// <param name="stream">Бинарый поток, содержащий запись о файле</param>
        public FileRecord(BinaryReader stream)
        {
            // The leading 4-byte field is read only to advance the stream, and its value is not
            // used.
            stream.ReadInt32();

            // The size is in bytes, not characters, because the name is decoded as UTF-16. For
            // example, 10 bytes give 5 characters. ReadBytes can return fewer bytes at end of
            // stream without throwing.
            int nameSize = stream.ReadInt16();//Считать размер имени пользователя
            byte[] nameData = stream.ReadBytes(nameSize);//Считать имя пользователя
            Username = Encoding.Unicode.GetString(nameData);

            // 256 bytes is a fixed UTF-16 field of up to 128 characters. The unused tail is
            // zero-filled, so the trailing '\0' characters are trimmed. A name that fills all 128
            // characters has no terminator.
            byte[] fileNameData = stream.ReadBytes(256);//Считать имя файла фиксированной длины
            Filename = Encoding.Unicode.GetString(fileNameData).TrimEnd('\0');

            Offset = stream.ReadInt32();//Считать смещение
            Length = stream.ReadInt32();//Считать длину
            Flags = (AccessFlags)stream.ReadInt16();//Считать флаги
            // The header carries no content. Data stays null until a caller sets it through the
            // public setter.
            Data = null;
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string Username
        {
            get
            {
                return m_Username;
            }
            private set
            {
                m_Username = value;
            }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public string Filename
        {
            get
            {
                return m_Filename;
            }
            private set
            {
                m_Filename = value;
            }
        }

        /// <summary>
        /// Смещение
        /// </summary>
        public int Offset
        {
            get
            {
                return m_Offset;
            }
            private set
            {
                m_Offset = value;
            }
        }

        /// <summary>
        /// Длина
        /// </summary>
        public int Length
        {
            get
            {
                return m_Length;
            }
            private set
            {
                m_Length = value;
            }
        }

        /// <summary>
        /// Флаги доступа
        /// </summary>
        public AccessFlags Flags
        {
            get
            {
                return m_Flags;
            }
            private set
            {
                m_Flags = value;
            }
        }

        /// <summary>
        /// Содержимое
        /// </summary>
        public byte[] Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }
        #endregion
    }
}
