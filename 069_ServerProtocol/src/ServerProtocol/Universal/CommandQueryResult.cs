using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Результат обработки запроса о состоянии команды.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CommandQueryResult
    {
        /// <summary>
        /// Запрос обработан.
        /// </summary>
        [EnumMember(Value = "ok")]
        Ok = 0,

        /// <summary>
        /// Запрос не найден в списке.
        /// </summary>
        [EnumMember(Value = "query_not_found")]
        QueryNotFound = 8,
        NotFound = QueryNotFound,

        /// <summary>
        /// Запрос не обработан.
        /// </summary>
        [EnumMember(Value = "not_processed")]
        NotProcessed = 7,
    }
}
