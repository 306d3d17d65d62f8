/*
 * Holds two values of any type together with a group name, for MsgPack serialization.
 */
using System.Xml.Serialization;

using MsgPack;
using MsgPack.Serialization;

namespace ZennoDor.Modules.RemoteSupport
{
    public class Info
    {
        private object _value1;
        private object _value2;
        private string _group;

        public Info(object value1, object value2, string group)
        {
            _value1 = value1;
            _value2 = value2;
            _group = group;
        }

        /// <summary>
        /// Tells the serializer to store each value's runtime type beside it, so an object-typed
        /// property deserializes back to its actual type.
        /// </summary>
        [MessagePackRuntimeType]
        public object Value1
        {
            get 
            {
                return _value1;
            }
            set 
            {
                _value1 = value;
            }
        }

        [MessagePackRuntimeType]
        public object Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }

        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;
            }
        }
    }
}
