using Newtonsoft.Json;
using ServerClient;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет реализацию <see cref="IObjectAttribute"/>.
    /// </summary>
    public class ObjectAttributeBase : IObjectAttribute
    {
        public ObjectAttributeBase()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="ObjectAttributeBase"/>.
        /// </summary>
        /// <param name="name">Имя атрибута.</param>
        /// <param name="value">Значение атрибута.</param>
        public ObjectAttributeBase(string name, string value)
        {
            // Both values are stored as given, including null.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Имя атрибута.
        /// </summary>
        [JsonProperty(PropertyName = "attribute_name")]
        public string Name { get; set; }

        /// <summary>
        /// Значение атрибута.
        /// </summary>
        [JsonProperty(PropertyName = "attribute_value")]
        public string Value { get; set; }

        public override string ToString()
        {
            // A null Name or Value concatenates as an empty piece rather than throwing.
            return Name + LocalizedStrings.GetString2(367) + Value;
        }
    }
}
