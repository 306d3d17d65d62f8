using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет результат операции с объектом.
    /// </summary>
    public class MivotixObjectResult : IMivotixName, IMivotixId
    {
        public MivotixObjectResult()
        {
            // -1 marks an id that has not been set; a response without an id keeps this value
            // instead of 0.
            Id = -1;
        }

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Результат операции.
        /// </summary>
        [JsonProperty("result")]
        public AccessResult Result { get; set; }
    }
}
