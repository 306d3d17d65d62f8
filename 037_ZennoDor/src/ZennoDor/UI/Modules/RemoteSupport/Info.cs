using MsgPack.Serialization;

namespace ZennoDor.UI.Modules.RemoteSupport
{
    public class Info
    {

        object value1;
        object value2;
        string group;
        [MessagePackRuntimeType]
        public object Value1 { get => value1; set => value1 = value; }
        [MessagePackRuntimeType]
        public object Value2 { get => value2; set => value2 = value; }
        public string Group { get => group; set => group = value; }

        public Info(object value1, object value2, string group)
        {
            Value1 = value1;
            Value2 = value2;
            Group = group;
        }

    }
}
