using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Результат обработки команды.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DeviceCommandResult
    {
        /// <summary>
        /// Команда обработана.
        /// </summary>
        [EnumMember(Value = "ok")]
        Ok = 0,
        Success = Ok,

        /// <summary>
        /// Не удалось отправить команду, устройство занято.
        /// </summary>
        [EnumMember(Value = "busy")]
        Busy = 25,

        /// <summary>
        /// Неизвестный формат команды.
        /// </summary>
        [EnumMember(Value = "wrong_format")]
        WrongFormat = 26,

        /// <summary>
        /// Не удалось отправить команду, все каналы заняты.
        /// </summary>
        [EnumMember(Value = "wrong_channel")]
        WrongChannel = 27,

        /// <summary>
        /// Запрос отклонен.
        /// </summary>
        [EnumMember(Value = "reject")]
        Rejected = 28,

        /// <summary>
        /// Не удалось отправить команду, целевое устройство заблокировано.
        /// </summary>
        [EnumMember(Value = "locked")]
        Locked = 29,

        /// <summary>
        /// Ответ не получен.
        /// </summary>
        [EnumMember(Value = "do_not_reply")]
        NoReply = 30,

        /// <summary>
        /// Причина не показывается получателям запроса без прав администратора.
        /// </summary>
        [EnumMember(Value = "unknown")]
        Unknown = 31,
    }
}
