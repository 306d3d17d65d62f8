/*
 * Wraps one IContextBarItem for MessagePack serialization; the attribute stores its runtime type
 * so the concrete subclass can be restored.
 */
using MsgPack.Serialization;

namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    public class ContextBarItemSetting
    {
        [MessagePackRuntimeType]
        public IContextBarItem ContextBarItem { get; set; }

        public ContextBarItemSetting() { }

        public ContextBarItemSetting(IContextBarItem contextBarItems)
        {
            this.ContextBarItem = contextBarItems;
        }
    }
}
