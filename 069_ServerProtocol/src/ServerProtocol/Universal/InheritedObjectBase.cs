/*
 * Base for objects that may inherit from a parent named in JSON by inherited_name and
 * inherited_type; Parent builds that MivotixObject on first use and caches it.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public abstract class InheritedObjectBase : IInheritedObject
    {
        private IMivotixObject _parent;

        [JsonProperty(PropertyName = "inherited_name")]
        internal string ParentName { get; set; }
        [JsonProperty(PropertyName = "inherited_type")]
        internal ObjectType ParentType { get; set; }

        public IMivotixObject Parent
        {
            get
            {
                // An empty ParentName yields null, which is not cached, so each access checks
                // again.
                if (_parent == null)
                    _parent = CreateParent();
                return _parent;
            }
        }

        private IMivotixObject CreateParent()
        {
            return string.IsNullOrEmpty(ParentName) ? null : new MivotixObject(ParentName, ParentType);
        }
    }
}
