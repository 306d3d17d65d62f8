/*
 * An integer parameter with no formatting of its own, so NumberParameter writes 42 as "42".
 */
namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public class IntParameter : NumberParameter<int>
    {
        public IntParameter() : base() {}
        public IntParameter(string name, string description) : base(name, description) {}        
    }
}
