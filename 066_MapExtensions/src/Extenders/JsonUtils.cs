using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Map.Extensions.Extenders
{
    public static class JsonUtils
    {
        /// <summary>
        /// A stored value as a T: the value itself when the store already gave a T, else filled from its JSON text
        /// without running T's constructor (stored classes may have none without arguments); null for no value or an
        /// empty text. Invalid JSON throws.
        /// </summary>
        public static T TryDeserializeNoConstructor<T>(object value) where T : class
        {
            if (value is T item)
                return item;
            var json = value as string;
            if (string.IsNullOrEmpty(json))
                return null;
            var obj = (T)FormatterServices.GetUninitializedObject(typeof(T));
            JsonConvert.PopulateObject(json, obj);
            return obj;
        }
    }
}
