/*
 * Carries a ServerErrorCode together with a message for failures reported by the data loader. The
 * code-only constructor maps the code to a localized text, which then overrides Message. The
 * message constructor keeps the caller's text, and both constructors keep the inner exception. The
 * localized texts are looked up anew for each instance through field initializers.
 */
using System;
using ServerClient;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет исключение, выбрасыемое <see cref="IDataLoader"/> при возникновении ошибок,
    /// связанных с сервером, обслуживающим данные.
    /// </summary>
    public class DataLoaderException : Exception
    {
        /// <summary>
        /// Set only by the code-only constructor; when non-null it takes precedence over the base
        /// message in Message.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Field initializers run before any constructor body, so these texts are ready when
        /// GetErrorMessage reads them; because they are protected, subclasses can also see them.
        /// </summary>
        protected string str_InternalServerError = LocalizedStrings.GetString2(370);
        protected string str_RequestCorrupted = LocalizedStrings.GetString2(413);
        protected string str_AuthError = LocalizedStrings.GetString2(448);
        protected string str_AccessDenied = LocalizedStrings.GetString2(489);
        protected string str_RequestInOldFormat = LocalizedStrings.GetString2(516);
        protected string str_RequestTooSlow = LocalizedStrings.GetString2(567);
        protected string str_MalformedPacket = LocalizedStrings.GetString2(630);
        protected string str_UnknownRequestType = LocalizedStrings.GetString2(663);
        protected string str_LengthError = LocalizedStrings.GetString2(704);
        protected string str_RequestCountError = LocalizedStrings.GetString2(747);
        protected string str_SerialNumberError = LocalizedStrings.GetString2(804);
        protected string str_UnpackError = LocalizedStrings.GetString2(859);
        protected string str_NoConnect = LocalizedStrings.GetString2(884);
        protected string str_UnknownError = LocalizedStrings.GetString2(947);

        /// <summary>
        /// Leaves ErrorCode at the enum's zero value and errorMessage null, so Message falls back
        /// to the base exception's default text.
        /// </summary>
        public DataLoaderException()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="DataLoaderException"/> с сообщением, соответствующим коду ошибки.
        /// </summary>
        /// <param name="errorCode">Код ошибки сервера.</param>
        /// <param name="innerException">Внутреннее исключение.</param>
        public DataLoaderException(ServerErrorCode errorCode, Exception innerException = null)
            : base(innerException != null ? innerException.Message : null, innerException)
        {
            ErrorCode = errorCode;
            errorMessage = GetErrorMessage(errorCode);
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="DataLoaderException"/> с указанным сообщением.
        /// </summary>
        /// <param name="errorCode">Код ошибки сервера.</param>
        /// <param name="message">Сообщение об ошибке.</param>
        /// <param name="innerException">Внутреннее исключение.</param>
        public DataLoaderException(ServerErrorCode errorCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            // errorMessage stays null here, so Message returns the given message unchanged.
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Код ошибки сервера.
        /// </summary>
        public ServerErrorCode ErrorCode { get; private set; }

        public override string Message
        {
            get
            {
                // A code of NoError maps to a non-null empty text, so Message is empty rather than
                // the base message.
                if (errorMessage != null)
                    return errorMessage;
                return base.Message;
            }
        }

        private string GetErrorMessage(ServerErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ServerErrorCode.NoError:
                    return string.Empty;
                case ServerErrorCode.InternalServerError:
                    return str_InternalServerError;
                case ServerErrorCode.RequestCorrupted:
                    return str_RequestCorrupted;
                case ServerErrorCode.AuthError:
                    return str_AuthError;
                case ServerErrorCode.AccessDenied:
                    return str_AccessDenied;
                case ServerErrorCode.RequestInOldFormat:
                    return str_RequestInOldFormat;
                case ServerErrorCode.RequestTooSlow:
                    return str_RequestTooSlow;
                case ServerErrorCode.MalformedPacket:
                    return str_MalformedPacket;
                case ServerErrorCode.UnknownRequestType:
                    return str_UnknownRequestType;
                case ServerErrorCode.LengthError:
                    return str_LengthError;
                case ServerErrorCode.RequestCountError:
                    return str_RequestCountError;
                case ServerErrorCode.SerialNumberError:
                    return str_SerialNumberError;
                case ServerErrorCode.UnpackError:
                    return str_UnpackError;
                case ServerErrorCode.NoConnect:
                    return str_NoConnect;
                // Any value without a case, such as an integer cast to the enum that names no
                // member, gets the generic unknown-error text.
                default:
                    return str_UnknownError;
            }
        }
    }
}
