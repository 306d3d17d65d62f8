using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет реализацию <see cref="IMivotixObject"/> и <see cref="IMivotixName"/> с признаком наследования.
    /// </summary>
    public class MivotixObjectInherited : InheritedObjectBase, IMivotixObject, IMivotixName, IHasOwnerName
    {
        /// <summary>
        /// Name, Type and OwnerName stay null or default until set; inheritance data comes from
        /// InheritedObjectBase.
        /// </summary>
        public MivotixObjectInherited()
        {
        }

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Тип объекта.
        /// </summary>
        public ObjectType Type { get; set; }

        /// <summary>
        /// Имя владельца.
        /// </summary>
        public string OwnerName { get; set; }
    }
}
