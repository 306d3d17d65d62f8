using System.IO;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version4;

namespace ServerClient
{
    /// <summary>
    /// Элементы GDP файла
    /// </summary>
    internal class ResponseHeader
    {
        #region Константы

        /// <summary>
        /// Минимальная длина заголовка GDP
        /// </summary>
        const int HeaderLength = 14;

        #endregion

        #region Поля

        /// <summary>
        /// Длина ответа
        /// </summary>
        int m_ResponseLength;

        /// <summary>
        /// Тип запроса
        /// </summary>
        RequestTypeV4 m_Type;

        /// <summary>
        /// Атрибуты ответа
        /// </summary>
        BinaryFlag m_Attributes;

        /// <summary>
        /// Права доступа клиента
        /// </summary>
        Permissions m_Permissions;

        /// <summary>
        /// Количество получаемых файлов
        /// </summary>
        int m_CountResponses;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор, заполняющий свойства класса из потока
        /// </summary>
        /// <param name="stream">Бинарый поток, содержащий GDP файл</param>
        public ResponseHeader(BinaryReader stream)
        {
            // Header layout: 4 bytes length, 1 type, 1 attributes, 4 permissions, then either 2
            // bytes of error code or 4 bytes of count. The full header is 4+1+1+4+4 = 14 bytes.
            ResponseLength = stream.ReadInt32();//Считать размер ответа
            // This rejects a length shorter than the 14-byte header before any further field is
            // read.
            if (ResponseLength < HeaderLength)//По протоколу длина GDP не может заканчиватся ранее этой границы
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);//Выбросить исключение и оборвать загрузку

            Type = (RequestTypeV4)stream.ReadByte();//Считать тип
            // The type is validated before any type-dependent branching, so an unknown byte cannot
            // be mistaken for a valid request type.
            if (!EnumHelper.IsDefined(typeof(RequestTypeV4), Type))//Если значение выходит за границы перечисления ...
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);//Выбросить исключение и оборвать загрузку

            Attributes = (BinaryFlag)stream.ReadByte();//Считать аттрибуты

            // Permissions are read before the error check, so they are consumed from the stream
            // even for an error reply.
            Permissions = (Permissions)stream.ReadUInt32();//Считать права доступа

            // For an error reply, the next two bytes are the error code, not a count, so reading
            // stops here and CountResponses is never set.
            if (Type == RequestTypeV4.ServerError)//При ошибке в запросе ...
                throw new DataLoaderException((ServerErrorCode)stream.ReadInt16(), null);//Выбросить исключение и оборвать загрузку

            CountResponses = stream.ReadInt32();//Считать количество ответов
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Длина ответа
        /// </summary>
        public int ResponseLength
        {
            get
            {
                return m_ResponseLength;
            }
            private set
            {
                m_ResponseLength = value;
            }
        }

        /// <summary>
        /// Тип запроса
        /// </summary>
        public RequestTypeV4 Type
        {
            get
            {
                return m_Type;
            }
            private set
            {
                m_Type = value;
            }
        }

        /// <summary>
        /// Атрибуты ответа
        /// </summary>
        public BinaryFlag Attributes
        {
            get
            {
                return m_Attributes;
            }
            private set
            {
                m_Attributes = value;
            }
        }

        /// <summary>
        /// Права доступа клиента
        /// </summary>
        public Permissions Permissions
        {
            get
            {
                return m_Permissions;
            }
            private set
            {
                m_Permissions = value;
            }
        }

        /// <summary>
        /// Количество получаемых файлов
        /// </summary>
        public int CountResponses
        {
            get
            {
                return m_CountResponses;
            }
            private set
            {
                m_CountResponses = value;
            }
        }
        #endregion
    }
}
