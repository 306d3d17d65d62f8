using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Результат отправки команды.
    /// </summary>
    public enum DeviceCommandSendingResult
    {
        /// <summary>
        /// Команда обработана.
        /// </summary>
        [EnumMember(Value = "ok")]
        Ok = 0,

        /// <summary>
        /// Команда не обработана.
        /// </summary>
        [EnumMember(Value = "unsupported")]
        Unsupported = 16,

        /// <summary>
        /// Причина не показывается получателям запроса без прав администратора.
        /// </summary>
        [EnumMember(Value = "unknown")]
        Unknown = 31,
    }
}
