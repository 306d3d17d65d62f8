using MsgPack.Serialization;

namespace ZennoDor.UI.Modules.RemoteSupport
{
    public class Info
    {
        [MessagePackRuntimeType]
        public object Value1 { get; set; }

        [MessagePackRuntimeType]
        public object Value2 { get; set; }

        public string Group { get; set; }

        public Info(object value1, object value2, string group)
        {
            this.Value1 = value1;
            this.Value2 = value2;
            this.Group = group;
        }
    }
}
