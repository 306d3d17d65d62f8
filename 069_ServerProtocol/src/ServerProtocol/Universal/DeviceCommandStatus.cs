using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Статус команды.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DeviceCommandStatus
    {
        /// <summary>
        /// Ожидает обработки.
        /// </summary>
        [EnumMember(Value = "waiting_for_device")]
        Waiting = 0,

        /// <summary>
        /// Обрабатывается.
        /// </summary>
        [EnumMember(Value = "processing")]
        Processing = 1,

        /// <summary>
        /// Завершена.
        /// </summary>
        [EnumMember(Value = "completed")]
        Completed = 2,
        // the name 066's command manager reads a completed (sent and answered) command by
        Sent = Completed,
    }
}
