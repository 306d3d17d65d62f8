using ServerClient;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет атрибут объекта.
    /// </summary>
    public class ObjectAttribute : ObjectAttributeBase
    {
        public ObjectAttribute()
        {
        }

        /// <summary>
        /// Объект, которому принадлежит атрибут.
        /// </summary>
        public IMivotixObject Parent { get; set; }

        public override string ToString()
        {
            // A null Parent adds nothing after the separator, because string.Concat treats null as
            // empty.
            return string.Concat(base.ToString(), LocalizedStrings.GetString2(974), Parent);
        }
    }
}
